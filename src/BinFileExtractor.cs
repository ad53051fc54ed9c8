/*
 * Writes a plain-text dump of formation data to a file. The constructor opens the file,
 * WriteHeader and WriteComment add fixed lines, and each WriteFormation call prints one formation,
 * descending through WriteFactions, WriteBlocks, WriteUnknownInt2 and WriteUnits for its nested
 * collections. One StreamWriter is shared by every method and flushed after each public write, so
 * Close must come last and no write may follow it.
 */
using System;
using System.IO;

namespace ETW_Formations_Extractor
{
	class BinFileExtractor
	{
		private StreamWriter sw;

		public BinFileExtractor(string filename)
		{
			// The false argument truncates any existing file instead of appending; ASCII encoding
			// turns characters outside that range, for example in names, into '?'.
			sw = new StreamWriter(filename, false, System.Text.Encoding.ASCII);
		}

		public void Close()
		{
			sw.Close();
		}


		public void WriteHeader()
		{
			sw.Write("This is extracted groupformations .bin file for ETW game.");
			sw.WriteLine();
			sw.WriteLine("major version: 1");
			sw.WriteLine("minor version: 0");
			sw.WriteLine("output format: txt ");
			sw.WriteLine("float size: 0032");
			sw.WriteLine();
			sw.WriteLine("Made by Braritix, August 2009");
			sw.WriteLine();
			sw.WriteLine();
			// Flushing after each public write puts the text written so far on disk even if a
			// later formation fails part way.
			sw.Flush();
		}

		public void WriteComment(string comment)
		{
			// The comment line is followed by two blank lines, the same spacing that separates
			// formations.
			sw.WriteLine("// " + comment);
			sw.WriteLine();
			sw.WriteLine();
			sw.Flush();
		}

		public void WriteFormation(string formationName, 
			float formationPriority,
			uint formationType, 
			uint countArtillery, 
			uint countCavalry, 
			uint countInfantry, 
			uint allowedFactionsCount,
			AllowedFactions allowedFactions,
			uint formationBlocksCount, 
			FormationBlocks formationBlocksList)
		{
			sw.WriteLine("Formation {");
			sw.WriteLine("Name:\t{0}", formationName);
			// These values go through the writer's own formatting, not the invariant culture used
			// by AllowedUnit.ToString, so decimal separators may follow the machine's settings.
			sw.WriteLine("AI priority:\t\t{0}", formationPriority);
			sw.WriteLine("Formation Type:\t{0}", formationType);
			sw.WriteLine("Artillery Units Count:\t{0}", countArtillery);
			sw.WriteLine("Cavalry Units Count:\t{0}", countCavalry);
			sw.WriteLine("Infantry Units Count:\t{0}", countInfantry);
			sw.WriteLine("Allowed Factions Count:\t{0}", allowedFactionsCount);
			// The count, not the collection, decides whether the factions line appears, so a zero
			// count prints no names even if the collection has some.
			if (allowedFactionsCount != 0)
				WriteFactions(allowedFactions);
			sw.WriteLine("Blocks Count:\t{0}", formationBlocksCount);
			sw.WriteLine();
			// Blocks are written whatever Blocks Count says; the number of Block sections follows
			// the collection's own length.
			WriteBlocks(formationBlocksList);
			sw.WriteLine("}");
			sw.WriteLine();
			sw.WriteLine();
			sw.Flush();
		}

		private void WriteFactions(AllowedFactions factions)
		{
			sw.Write("Allowed Factions: ");
			foreach (AllowedFaction allowFaction in factions)
			{
				// Every name, including the last, is followed by "; ", so two factions give a line
				// such as "Allowed Factions: A; B; ".
				sw.Write(allowFaction.Name + "; ");
			}
			sw.WriteLine();
		}

		private void WriteBlocks(FormationBlocks blocks)
		{
			foreach (FormationBlock block in blocks)
			{
				sw.WriteLine("Block {");
				sw.WriteLine("Block Number:\t{0}", block.blockNumber);
				sw.WriteLine("Block Type:\t{0}", block.blockType);
				// Type 3 adds a line with the virtual block's member count before the member list.
				if (block.blockType == 3)
					sw.WriteLine("Count of Blocks in Virtual Block: " + block.unknownInt2sCount);
				// A block with a non-zero member count gets only the member list, while one with
				// zero gets the full field list below; the two branches exclude each other.
				if (block.unknownInt2sCount != 0)
					WriteUnknownInt2(block.UnknownInt2s);
				if (block.unknownInt2sCount == 0)
				{
				// we can't see the following data structures if we have the above kind of data
				// which only occurs in virtual blocks. The types might not even be correct,
				// for example unknownInt2 may not reside preceding the blockPriority.
					sw.WriteLine("Block Priority:\t{0}", block.blockPriority);
					// Block number 0 has no relative-to line, so only later blocks print it.
					if (block.blockNumber != 0)
						sw.WriteLine("Block Relative To Block Number: " + block.blockRelativeTo);
					sw.WriteLine("Unknown 4b:\t{0}", block.unknownInt4b);
					sw.WriteLine("Interunit Spacing: " + block.interunitSpacing);
					sw.WriteLine("Unknown 6:\t{0}", block.unknownFloat6);
					sw.WriteLine("x Position:\t{0}", block.xPosition);
					sw.WriteLine("y Position:\t{0}", block.yPosition);
					sw.WriteLine("Unknown 9:\t{0}", block.unknownFloat9);
					sw.WriteLine("Unknown 10 Boolean: " + block.unknownBoolean10);
					sw.WriteLine("Allowed Units Count: " + block.allowedUnitsCount);
					// WriteUnits walks the block's AllowedUnits collection, so the number of unit
					// lines follows the collection, not the count printed above.
					WriteUnits(block.AllowedUnits);
				}
				sw.WriteLine("}");
				sw.WriteLine();
			}
		}

		private void WriteUnknownInt2(UnknownInt2s int2s)
		{
			sw.Write("Blocks in Virtual Block: ");
			foreach (UnknownInt2 int2 in int2s)
			{
				// Each value is followed by ';' with no space, so members 1 and 2 give "1;2;".
				sw.Write(int2.Int2 + ";");
			}
			sw.WriteLine();
		}

		private void WriteUnits(AllowedUnits units)
		{
			sw.WriteLine("Units: ");
			foreach (AllowedUnit unit in units)
			{
				// Each class ID maps to one fixed label, with tabs padding it to line up the
				// priority column; an ID with no matching test, such as 45, writes nothing for
				// that unit, so the list can be shorter than the count.
				if (unit.UnitClassID == 0) sw.WriteLine("artillery_fixed\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 1) sw.WriteLine("artillery_foot\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 2) sw.WriteLine("artillery_horse\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 3) sw.WriteLine("cavalry_camels\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 4) sw.WriteLine("cavalry_heavy\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 5) sw.WriteLine("cavalry_irregular\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 6) sw.WriteLine("cavalry_lancers\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 7) sw.WriteLine("cavalry_light\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 8) sw.WriteLine("cavalry_missile\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 9) sw.WriteLine("cavalry_standard\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 10) sw.WriteLine("dragoons\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 11) sw.WriteLine("elephants\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 12) sw.WriteLine("general\t\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 13) sw.WriteLine("infantry_berserker\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 14) sw.WriteLine("infantry_elite\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 15) sw.WriteLine("infantry_grenadiers\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 16) sw.WriteLine("infantry_irregulars\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 17) sw.WriteLine("infantry_light\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 18) sw.WriteLine("infantry_line\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 19) sw.WriteLine("infantry_melee\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 20) sw.WriteLine("infantry_militia\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 21) sw.WriteLine("infantry_mob\t\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 22) sw.WriteLine("infantry_skirmishers\t{0}", unit.UnitPriority);
				if (unit.UnitClassID == 23) sw.WriteLine("naval_admiral\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 24) sw.WriteLine("naval_bomb_ketch\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 25) sw.WriteLine("naval_brig\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 26) sw.WriteLine("naval_dhow\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 27) sw.WriteLine("naval_fifth_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 28) sw.WriteLine("naval_first_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 29) sw.WriteLine("naval_fourth_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 30) sw.WriteLine("naval_galleon\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 31) sw.WriteLine("naval_heavy_galley\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 32) sw.WriteLine("naval_indiaman\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 33) sw.WriteLine("naval_light_galley\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 34) sw.WriteLine("naval_lugger\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 35) sw.WriteLine("naval_medium_galley\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 36) sw.WriteLine("naval_over_first_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 37) sw.WriteLine("naval_razee\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 38) sw.WriteLine("naval_rocket_ship\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 39) sw.WriteLine("naval_second_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 40) sw.WriteLine("naval_sixth_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 41) sw.WriteLine("naval_sloop\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 42) sw.WriteLine("naval_steam_ship\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 43) sw.WriteLine("naval_third_rate\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 44) sw.WriteLine("naval_xebec\t\t{0}",unit.UnitPriority);
				if (unit.UnitClassID == 46) sw.WriteLine("any\t\t\t{0}",unit.UnitPriority);
			}
		}
	}
}
