/*
 * Imports a bird list from a CSV file, saves it into a folder, reloads it into a second BirdDb,
 * and prints every bird sorted with BirdComparer. If a code is passed as the third argument, it is
 * looked up and printed. A failed import or save prints a message and returns exit code 1.
 */
using System;

namespace BirdDatabase.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example BIRDS_CSV FOLDER [CODE]");
                return 1;
            }

            BirdDb db = new BirdDb();

            if (!db.ImportCSV(args[0]))
            {
                Console.WriteLine("Cannot read " + args[0]);
                return 1;
            }

            if (!db.SaveToFile(args[1]))
            {
                Console.WriteLine("Cannot save the bird list into " + args[1]);
                return 1;
            }

            BirdDb loaded = new BirdDb();
            // The copied CSV name lets LoadFromFile, which is given only the folder, find the file
            // that SaveToFile wrote there.
            loaded.CSV_FileName = db.CSV_FileName;
            loaded.LoadFromFile(args[1]);
            loaded.Birds.Sort(new BirdComparer());

            foreach (BirdInfo bird in loaded.Birds)
            {
                Console.WriteLine(bird.DisplayName());
            }

            // The third argument is optional; with only two arguments no lookup is done.
            if (args.Length > 2)
            {
                BirdInfo found = loaded.FindBird(args[2]);
                Console.WriteLine(found != null ? found.DisplayName() : args[2] + " not found");
            }

            return 0;
        }
    }
}
