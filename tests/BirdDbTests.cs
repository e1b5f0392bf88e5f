/*
 * xUnit tests for BirdDb importing, saving, loading and lookup, the two BirdInfo comparers, and
 * DisplayName. Each test that touches files first gets its own temporary folder from NewFolder, so
 * saved files from different tests never meet. ImportSample writes one fixed CSV and imports it,
 * and most assertions rely on the three birds it should yield.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BirdDatabase.Tests
{
    public class BirdDbTests
    {
        private static string NewFolder()
        {
            // The "N" format writes the GUID as 32 hex digits with no hyphens, giving a new folder
            // name on each call.
            string folder = Path.Combine(Path.GetTempPath(), "birddb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static BirdDb ImportSample(string folder)
        {
            string csv = Path.Combine(folder, "birds.csv");
            // The rows are a header, a plain row, a row with padded fields, a row with an empty
            // code and a plain row, so the expected birds are Robin, Blue Tit and Wren at indexes
            // 0, 1 and 2.
            File.WriteAllText(csv, "Name,Code\nRobin,ROBI\n  Blue Tit , BLUT \nNo Code,\nWren,WREN\n");
            BirdDb db = new BirdDb();
            Assert.True(db.ImportCSV(csv));
            return db;
        }

        [Fact]
        public void ImportCSV_SkipsHeaderTrimsFieldsAndLeavesOutEmptyCodes()
        {
            BirdDb db = ImportSample(NewFolder());

            Assert.Equal(3, db.Birds.Count);
            Assert.Equal("Blue Tit", db.Birds[1].Name);
            Assert.Equal("BLUT", db.Birds[1].Code);
            // Only the bare file name is expected, not the temporary folder path.
            Assert.Equal("birds.csv", db.CSV_FileName);
        }

        [Fact]
        public void ImportCSV_MissingFileFailsWithNoBirds()
        {
            BirdDb db = new BirdDb();
            // The bird added first shows that a failed import clears the list instead of leaving
            // old entries.
            db.Birds.Add(new BirdInfo());

            Assert.False(db.ImportCSV(Path.Combine(NewFolder(), "none.csv")));
            Assert.Empty(db.Birds);
        }

        [Fact]
        public void SaveToFile_LoadFromFile_RoundTrip()
        {
            string folder = NewFolder();
            BirdDb db = ImportSample(folder);
            // Rank and DisplayIndex do not come from the CSV, so these values check that saving
            // keeps them too.
            db.Birds[0].Rank = 2;
            db.Birds[0].DisplayIndex = 7;

            Assert.True(db.SaveToFile(folder));
            Assert.True(File.Exists(Path.Combine(folder, "birds.csv.xml")));

            BirdDb loaded = new BirdDb();
            loaded.CSV_FileName = db.CSV_FileName;
            Assert.True(loaded.LoadFromFile(folder));
            Assert.Equal(3, loaded.Birds.Count);
            Assert.Equal("ROBI", loaded.Birds[0].Code);
            Assert.Equal("Robin", loaded.Birds[0].Name);
            Assert.Equal(2, loaded.Birds[0].Rank);
            Assert.Equal(7, loaded.Birds[0].DisplayIndex);
        }

        [Fact]
        public void LoadFromFile_MissingFileFailsWithEmptyList()
        {
            BirdDb db = new BirdDb();
            db.CSV_FileName = "birds.csv";

            Assert.False(db.LoadFromFile(NewFolder()));
            // Even after a failed load the list is expected to exist and be empty.
            Assert.NotNull(db.Birds);
            Assert.Empty(db.Birds);
        }

        [Fact]
        public void FindBird_GivesTheBirdOrNull()
        {
            BirdDb db = ImportSample(NewFolder());

            // Assert.Same requires the very instance held in the list, not an equal copy.
            Assert.Same(db.Birds[2], db.FindBird("WREN"));
            Assert.Null(db.FindBird("NONE"));
        }

        private static BirdInfo Bird(string code, int rank, int displayIndex)
        {
            BirdInfo bird = new BirdInfo();
            bird.Code = code;
            bird.Rank = rank;
            bird.DisplayIndex = displayIndex;
            return bird;
        }

        [Fact]
        public void Comparers_OrderByRankThenCode_AndByDisplayIndex()
        {
            // Ranks 2, 1, 2 put ROBI first; the rank-2 tie is broken by code, so BLUT comes before
            // WREN; display indexes 1, 2, 3 give WREN, BLUT, ROBI.
            List<BirdInfo> birds = new List<BirdInfo>();
            birds.Add(Bird("WREN", 2, 1));
            birds.Add(Bird("ROBI", 1, 3));
            birds.Add(Bird("BLUT", 2, 2));

            birds.Sort(new BirdComparer());
            Assert.Equal(new string[] { "ROBI", "BLUT", "WREN" }, birds.ConvertAll(b => b.Code));

            birds.Sort(new BirdDisplayComparer());
            Assert.Equal(new string[] { "WREN", "BLUT", "ROBI" }, birds.ConvertAll(b => b.Code));
        }

        [Fact]
        public void DisplayName_GivesCodeDashName()
        {
            BirdDb db = ImportSample(NewFolder());

            // The expected form is the code, a spaced dash, then the trimmed name.
            Assert.Equal("BLUT - Blue Tit", db.Birds[1].DisplayName());
        }
    }
}
