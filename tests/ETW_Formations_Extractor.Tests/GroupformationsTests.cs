/*
 * Checks Groupformations against a small test file. It covers what loading reads, that saving
 * writes a file that loads the same, how a unit of class 45 is saved, which inputs loading
 * refuses, and what the text extract holds. Every test loads from a fresh copy made by
 * CopyOfTestFile. The editor and main window tests use CopyOfTestFile and Load as well.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ETW_Formations_Extractor.Tests
{
    public class GroupformationsTests
    {
        /// <summary>A copy of the test file, since every load appends four bytes to it.</summary>
        internal static string CopyOfTestFile()
        {
            // A new directory for each copy keeps the file name groupformations.bin, which the
            // tree root and the export file name checked elsewhere depend on, while no two tests
            // share a file.
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            string filepath = Path.Combine(directory, "groupformations.bin");
            // The source file is copied from the Data folder beside the test assembly, and
            // File.Copy throws if it is missing.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "groupformations.bin"), filepath);
            return filepath;
        }

        internal static Groupformations Load(string filepath)
        {
            Groupformations groupformations = new Groupformations();
            groupformations.LoadFromFile(filepath);
            return groupformations;
        }

        [Fact]
        public void LoadReadsFormationsFactionsBlocksAndUnits()
        {
            Groupformations groupformations = Load(CopyOfTestFile());

            Assert.Equal(2, groupformations.FormationsCount);
            Formation[] formations = groupformations.FormationsList.Cast<Formation>().ToArray();
            Formation line = formations[0];
            Assert.Equal("Line_Infantry_Test", line.FormationName);
            Assert.Equal(1.5f, line.FormationPriority);
            // Counts are checked in the order artillery, cavalry, infantry.
            Assert.Equal(new uint[] { 1, 2, 3 }, new[] { line.CountArtillery, line.CountCavalry, line.CountInfantry });
            Assert.Equal(new[] { "britain", "france" }, line.AllowedFactions.Cast<AllowedFaction>().Select(f => f.Name));

            FormationBlock[] blocks = line.FormationBlocksList.Cast<FormationBlock>().ToArray();
            Assert.Equal(3, blocks.Length);
            Assert.Equal(new[] { "18 1.000000;", "17 0.500000;" }, blocks[0].AllowedUnits.Cast<AllowedUnit>().Select(u => u.ToString()));
            Assert.Equal(10f, blocks[0].UnknownFloat6);
            Assert.Equal(1, blocks[0].UnknownBoolean10);
            Assert.Equal(-5f, blocks[1].XPosition);
            Assert.Equal(3f, blocks[1].YPosition);
            Assert.Equal(3u, blocks[2].BlockType);
            Assert.Equal(new uint[] { 0, 1 }, blocks[2].UnknownInt2s.Cast<UnknownInt2>().Select(i => i.Int2));

            Assert.Equal("Skirmish_Test", formations[1].FormationName);
            Assert.Equal(0u, formations[1].AllowedFactionsCount);
            Assert.Equal(46u, formations[1].FormationBlocksList.Cast<FormationBlock>().Single().AllowedUnits.Cast<AllowedUnit>().Single().UnitClassID);
        }

        [Fact]
        public void SavedFileLoadsWithTheSameFormations()
        {
            string filepath = CopyOfTestFile();
            Groupformations groupformations = Load(filepath);

            // Save takes no path: it writes to the file the object was loaded from, which is the
            // file the reload below reads.
            groupformations.Save(groupformations.FormationsList);

            string[] before = groupformations.FormationsList.Cast<Formation>().Select(f => f.ToString()).ToArray();
            Assert.Equal(before, Load(filepath).FormationsList.Cast<Formation>().Select(f => f.ToString()).ToArray());
        }

        [Fact]
        public void SaveLeavesAUnitOfClass45OutOfTheUnitsAndTheirCount()
        {
            string filepath = CopyOfTestFile();
            Groupformations groupformations = Load(filepath);
            FormationBlock block = groupformations.FormationsList.Cast<Formation>().First().FormationBlocksList.Cast<FormationBlock>().First();
            block.allowedUnits = new AllowedUnits(new[] { new AllowedUnit(45, 2f), new AllowedUnit(18, 1f) });

            // The second formation is read after this block, so finding Skirmish_Test below shows
            // that the unit count written agrees with the units written.
            groupformations.Save(groupformations.FormationsList);

            Formation[] formations = Load(filepath).FormationsList.Cast<Formation>().ToArray();
            Assert.Equal(new[] { "18 1.000000;" }, formations[0].FormationBlocksList.Cast<FormationBlock>().First().AllowedUnits.Cast<AllowedUnit>().Select(u => u.ToString()));
            Assert.Equal("Skirmish_Test", formations[1].FormationName);
        }

        [Fact]
        public void LoadRejectsOtherExtensionsAndUnknownHeaders()
        {
            // The extension is checked first, so a .txt file is refused with its own message.
            string textFile = Path.ChangeExtension(CopyOfTestFile(), ".txt");
            File.WriteAllText(textFile, "text");
            Assert.Equal("Unknown groupformation type", Assert.Throws<Exception>(() => Load(textFile)).Message);

            string unknownHeader = CopyOfTestFile();
            // A file with the .bin name but a header the loader does not accept gets the second
            // message.
            File.WriteAllBytes(unknownHeader, new byte[] { 2, 0, 1, 0 });
            Assert.Equal("Unknown groupformations bin file format", Assert.Throws<Exception>(() => Load(unknownHeader)).Message);
        }

        [Fact]
        public void ExtractWritesEveryFormationBlockAndUnit()
        {
            string filepath = CopyOfTestFile();
            string textFilepath = Path.ChangeExtension(filepath, ".txt");

            Load(filepath).SaveToTxtFile(textFilepath);

            string text = File.ReadAllText(textFilepath);
            Assert.Contains("Name:\tSkirmish_Test", text);
            Assert.Contains("Allowed Factions: britain; france; ", text);
            Assert.Contains("Blocks in Virtual Block: 0;1;", text);
            // 0.5f.ToString() follows the current culture and Substring(1) keeps its separator, so
            // "0.5" gives ".5" and "0,5" gives ",5".
            Assert.Contains("infantry_light\t\t0" + 0.5f.ToString().Substring(1), text);
            Assert.Contains("any\t\t\t1", text);
            // Splitting on the marker gives one more piece than there are markers, so two
            // formations give three pieces.
            Assert.Equal(2, text.Split(new[] { "Formation {" }, StringSplitOptions.None).Length - 1);
        }
    }
}
