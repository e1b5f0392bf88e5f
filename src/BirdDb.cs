/*
 * Holds an in-memory list of bird records that can be filled from a comma-separated file or an XML
 * file, and saved as XML. ImportCSV sets CSV_FileName, and SaveToFile and LoadFromFile name their
 * XML file from it inside a given folder, so it must be set first or the file is just ".xml". Each
 * loader replaces the whole list, and each method reports failure by returning false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BirdDatabase
{
    public class BirdDb
    {
        public List<BirdInfo> Birds = new List<BirdInfo>();
        public string CSV_FileName;

        /// <summary>
        /// Linear search that returns the first record whose Code matches exactly and
        /// case-sensitively, or null when none does.
        /// </summary>
        public BirdInfo FindBird(string code)
        {
            BirdInfo bird = null;

            foreach (BirdInfo birdInDb in Birds)
            {
                if (birdInDb.Code == code)
                {
                    bird = birdInDb;
                    break;
                }
            }

            return bird;
        }

        public bool SaveToFile(string path)
        {
            bool result = false;
            // E.g. path "data" and CSV_FileName "birds.csv" give "data/birds.csv.xml", with the
            // platform's separator.
            string xmlFile = System.IO.Path.Combine(path, CSV_FileName + ".xml");

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<BirdInfo>));
                TextWriter writer = new StreamWriter(xmlFile);
                serializer.Serialize(writer, Birds);
                writer.Close();
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// skipLines is the number of leading lines to ignore, one header row by default. Other
        /// lines are read as Name,Code, and any later fields are ignored.
        /// </summary>
        public bool ImportCSV(string csvFileName, int skipLines = 1)
        {
            bool result = false;
            TextReader csvReader = null;

            try
            {
                csvReader = new StreamReader(csvFileName);

                // The list is emptied before reading, and the catch empties it again, so a failure
                // leaves no mix of old and new records.
                Birds.Clear();

                string strLine = csvReader.ReadLine();

                while (strLine != null)
                {
                    if (skipLines == 0)
                    {
                        string[] line = strLine.Split(',');

                        // Rows with fewer than two fields or a blank second field are dropped,
                        // e.g. "American Robin,AMRO" gives Name "American Robin" and Code "AMRO".
                        if (line != null && line.Length >=2 && line[1].Trim().Length > 0)
                        {
                            BirdInfo info = new BirdInfo();

                            info.Code = line[1].Trim();
                            info.Name = line[0].Trim();
                            info.ScientificName = "";

                            if (info.Code.Length > 0 && info.Name.Length > 0)
                            {
                                Birds.Add(info);
                            }
                        }
                    }
                    else
                    {
                        skipLines--;
                    }

                    strLine = csvReader.ReadLine();
                }

                // Only the bare file name is kept, so the XML goes to whatever folder the later
                // save or load is given.
                CSV_FileName = Path.GetFileName(csvFileName);

                result = true;
            }
            catch
            {
                result = false;
                Birds.Clear();
            }
            finally
            {
                if (csvReader != null)
                {
                    csvReader.Close();
                }
            }


            return result;
        }

        public bool LoadFromFile(string path)
        {
            string xmlFile = System.IO.Path.Combine(path, CSV_FileName  + ".xml");

            TextReader reader = null;
            bool result = false;
            List<BirdInfo> newBirds = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<BirdInfo>));
                reader = new StreamReader(xmlFile);
                newBirds = (List<BirdInfo>)serializer.Deserialize(reader);
                result = true;
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }


            // On any failure Birds becomes a new empty list, and the earlier records are not kept.
            if (!result || newBirds == null)
            {
                Birds = new List<BirdInfo>();
            }
            else
            {
                Birds = newBirds;
            }


            return result;
        }

    }
}
