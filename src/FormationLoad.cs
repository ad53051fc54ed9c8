/// This is the code for updated to reading the formations.bin file.

namespace ETW_Formations_Extractor
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;


	/// <summary>
	/// Reads one formation record starting at the stream's current position. The stream is left
	/// wherever the last read or seek put it.
	/// </summary>
	class FormationLoad
	{
		/// <summary>
		/// Defines the items required in a Formation class.
		/// </summary>
		public Formation formation;
		public string formationName;
		public float formationPriority;
		public uint formationType;
		public uint countArtillery;
		public uint countCavalry;
		public uint countInfantry;
		public uint allowedFactionsCount;
		public AllowedFactions allowedFactions;
		public uint formationBlocksCount;
		public FormationBlocks formationBlocksList;

		/// <summary>
		/// The ETW formation extracted by this class.
		/// </summary>
		/// <remarks>
		/// Holds the arrays of FormationBlocks and AllowedUnits which make up the ETW formation.
		/// </remarks>
		public Formation Formation
		{
			get { return formation; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Initiates the class methods to read a formations.bin file.
		/// </remarks>
		/// <param name="s"></param>
		public FormationLoad(Stream s)
		{
			// The reader is not disposed here, because disposing a BinaryReader also closes the
			// underlying stream, which the caller still owns.
			BinaryReader br = new BinaryReader(s);

			// The order matches the record layout. Each count is read before the array it sizes,
			// so moving a call changes which bytes fill each field.
			ReadFormationName(br);
			ReadFormationPriority(br);
			ReadFormationType(br);
			ReadCountUnits(br);
			ReadAllowedFactionsCount(br);
			ReadAllowedFactions(br);
			ReadFormationBlocksCount(br);
			ReadFormationBlocks(br);

			formation = new Formation(formationName, formationPriority, formationType,
				countArtillery, countCavalry, countInfantry, allowedFactionsCount, allowedFactions,
				formationBlocksCount, formationBlocksList);
		}

		private void ReadFormationName(BinaryReader br)
		{
			//  Read count of characters in formaton name.
			int characterCountN = br.ReadUInt16();
			// Names are stored as a UInt16 character count followed by UTF-16LE text, two bytes
			// per character: a count of 7 means 14 bytes. At the end of the stream ReadBytes
			// returns fewer bytes and the name comes out shorter.
			int numBytesN = 2 * characterCountN;
			formationName = Encoding.Unicode.GetString(br.ReadBytes(numBytesN));
		}

		private void ReadFormationPriority(BinaryReader br)
		{
			formationPriority = br.ReadSingle();
		}

		private void ReadFormationType(BinaryReader br)
		{
			formationType = br.ReadUInt32();
		}

		private void ReadCountUnits(BinaryReader br)
		{
			countArtillery = br.ReadUInt32();
			countCavalry = br.ReadUInt32();
			countInfantry = br.ReadUInt32();
		}

		///ETW's formations.bin file lists the allowed factions names, and their count.
		public void ReadAllowedFactionsCount(BinaryReader br)
		{
			allowedFactionsCount = br.ReadUInt32();
		}

		private void ReadAllowedFactions(BinaryReader br)
		{
			AllowedFaction[] allowedFactionsArray = new AllowedFaction[allowedFactionsCount];

			// An allowedFactionsCount of 0 gives an empty array, and no bytes are read here.
			for (int n = 0; n < allowedFactionsCount; n++)
			{
				//  Read count of characters in formaton name.
				int characterCountAll = br.ReadUInt16();
				// Faction names use the same layout as the formation name: a UInt16 character
				// count, then twice that many bytes.
				int numBytesAll = 2 * characterCountAll;
				string allowedFactionName = Encoding.Unicode.GetString(br.ReadBytes(numBytesAll));

				///Create a new allowed faction based on AllowedFaction class.
				AllowedFaction allowedFaction = new AllowedFaction(allowedFactionName);
				allowedFactionsArray[n] = allowedFaction; //  The nicely formatted text.
			}
			allowedFactions = new AllowedFactions(allowedFactionsArray);
		}

		///ETW's formations.bin file lists the count of the formation blocks.
		public void ReadFormationBlocksCount(BinaryReader br)
		{
			formationBlocksCount = br.ReadUInt32();
		}

		private void ReadFormationBlocks(BinaryReader br)
		{
			//  Generate formation block list array
			FormationBlock[] formationBlocksArray = new FormationBlock[formationBlocksCount];

			//  Loop through to get each formation block.
			// Here, the formationBlockCount is used as a counter to loop through the logic,
			// in the following loop. and each iteration of the loop acts as a 
			// toggle to maintain the same number of steps to read formation block information.
			//
			for (int n = 0; n < formationBlocksCount; n++)
			{
				// A value at or above the block count is treated as the start of later data rather
				// than a block header. The 4 bytes are put back and the loop ends, leaving the
				// remaining array slots null.
				uint blockNumber = br.ReadUInt32();

				//if the next block number is >= the fratotal number of blocks, then u
				//uwind back 4 bytes so we do not drop into an error loop, because there is no
				// block # to read when blockNumber >= formationBlocksCount.
				if (blockNumber >= formationBlocksCount)
				{
					br.BaseStream.Seek(-4, SeekOrigin.Current);
					break;
				}
				uint readOfPlaceholder = 0;
				//  Check to see if block number is zero
				ushort blockNumberCheck = 0;
				// Probes forward until a nonzero UInt16 appears in the second half of a 4-byte
				// word. Each pass moves 4 bytes (skip 2, read 2), and the seek below undoes the
				// whole probe.
				while (blockNumberCheck == 0)
				{
					// skip 2 bytes to see this combination:
					// 03 00 00 00  00 00 01 00 | FF FF FF FF cc cc cc cc 
					// when removed|03 00 00 00| |00 00 01 00| |FF FF FF FF| |CC CC CC CC| -- 
					//index to next unsigned int is 12 bytes later, and this is backed up by
					// multiplying the number of loops which contains 0 for block number
					// multiplied by -4, where -4 is the size of the uint.
					br.BaseStream.Seek(2, SeekOrigin.Current);  // step forward 2 bytes only, which should get us past the 00 00 00 00
					ushort integerCompare = br.ReadUInt16();    //= 00 01
					blockNumberCheck = integerCompare;          // used to break this loop- when it gets to 01.
					readOfPlaceholder++;
				}
				// Move back count of integers (4 bytes, so back up by 4, per integer).
				// readOfPlaceholder is the number of times this has to go back and forth to
				// read the complete list of floats.
				long backOfSize = -4 * readOfPlaceholder; ;
				// Backs up 4 bytes per pass, returning to the byte right after blockNumber: 3
				// passes moved 12 bytes, so this seeks -12. blockType is then read from that
				// point.
				br.BaseStream.Seek(backOfSize, SeekOrigin.Current);
				readOfPlaceholder--; // go back one read, since this loop initially index
				// on reading count
				uint blockType = br.ReadUInt32();

				uint unknownInt2sCount;
				// Only block type 3 carries an UnknownInt2 count. For any other type the count is
				// 0 and no bytes are read for it.
				if (blockType == 3)
				{
					unknownInt2sCount = br.ReadUInt32();    // I believe this is used only with block number 0.
															// If you read the block 0, then the
															// unit execution sequence can be broken when editing.
				}
				else
					unknownInt2sCount = 0;

				UnknownInt2[] unknownInt2sArray = new UnknownInt2[unknownInt2sCount];
				// reads list of unknownInt2s into code. These will be rewritten to file
				// on save after edits, if present. Otherwise unknowInt2Count is zero,
				//  and list is not written.
				if (unknownInt2sCount != 0)
				{
					for (int k = 0; k < unknownInt2sCount; k++)
					{
						uint unknownInt2Read = br.ReadUInt32();
						UnknownInt2 unknownInt2 = new UnknownInt2(unknownInt2Read);
						unknownInt2sArray[k] = unknownInt2;
					}
					// In this branch nothing after the UnknownInt2 list is read from the stream.
					// Every other field gets a fixed default, and the block gets exactly one
					// allowed unit.
					UnknownInt2s blockUnknownInt2s = new UnknownInt2s(unknownInt2sArray);

					// Now, write the variables for the unknownInt2s condition.
					// Initial float, forces blocks to right (I think)
					float blockPriority = 0f;
					// uint, block number to the right of this block
					uint blockRelativeTo = 0;
					// uint, has no value-I think
					uint unknownInt4b = 0;
					// float, spacing between men.
					float interunitSpacing = 0f;
					// float, formation width (I think)
					float unknownFloat6 = 0f;
					// float, placeholder in RAM
					float xPosition = 0f;
					// float, placeholder in RAM
					float yPosition = 0f;
					// int, placeholder in RAM
					int unknownFloat9 = 0;
					// bool, placeholder in RAM
					int unknownBoolean10 = 0;
					// uint, ETW formation blocks always have 1 x Unkown Unit at ends of blocks.
					uint allowedUnitsCount = 1;

					// uint, formation filling priority - SPECIAL.
					// array of UPriorities_UnitIDs, people will find in ETW formations.bin editor tutorial.
					//List the allowed units for this block  
					AllowedUnit[] allowedUnitForOnes = new AllowedUnit[allowedUnitsCount];
					//  Loop through to get each allowed unit.
					for (int r = 0; r < allowedUnitsCount; r++)
					{
						//  Read unit priority flaot and unit class ID uint
						float unitPriority = 0f;
						// Class 45 and priority 0 are fixed values here, not read from the file.
						uint unitClassID = 45;
						AllowedUnit allowedUnitForOne = new AllowedUnit(unitClassID, unitPriority);
						//  Store in list.
						allowedUnitForOnes[r] = allowedUnitForOne;
					}
					AllowedUnits allowedUnitForOnesList = new AllowedUnits(allowedUnitForOnes);

					FormationBlock formationBlock = new FormationBlock(blockNumber, blockType,
						unknownInt2sCount, blockUnknownInt2s,
						blockPriority, blockRelativeTo, unknownInt4b, interunitSpacing, unknownFloat6, xPosition, yPosition, unknownFloat9, unknownBoolean10,
						allowedUnitsCount, allowedUnitForOnesList);

					//  Add unit to list
					formationBlocksArray[n] = formationBlock;
				}

				else //when unknownInt2sCount = 0 go here.
				{
					// read the UnknownInt2 variables values as integers
					unknownInt2sArray = new UnknownInt2[unknownInt2sCount];
					for (int k = 0; k < unknownInt2sCount; k++)
					{
						uint unknownInt2Read = br.ReadUInt32();
						UnknownInt2 unknownInt2 = new UnknownInt2(unknownInt2Read);
						unknownInt2sArray[k] = unknownInt2;
					}
					UnknownInt2s blockUnknownInt2s = new UnknownInt2s(unknownInt2sArray);

					//  Looks like this might be random padding, not sure. Can't see any pattern.
					//  No critical, so just skip for now.


					//  Read floats
					float blockPriority = br.ReadSingle(); // Initial float- forces blocks to the left (I think).
					uint blockRelativeTo = 0;
					// blockRelativeTo is read only for blocks numbered other than 0. Block 0 gets
					// 0, and its following fields start 4 bytes earlier.
					if (blockNumber != 0)
					{
						blockRelativeTo = br.ReadUInt32();
					}
					else
						blockRelativeTo = 0;

					uint unknownInt4b = br.ReadUInt32();
					float interunitSpacing = br.ReadSingle();  // spacing between men
					float unknownFloat6 = br.ReadSingle(); // formation width (I think)
					float xPosition = br.ReadSingle();
					float yPosition = br.ReadSingle();
					int unknownFloat9 = br.ReadInt32();
					int unknownBoolean10 = br.ReadInt32(); // ? Has some value (Boolean?)

					uint readOfPlaceholder3 = 0;
					// allowed units loop starts here.
					ushort allowedUnitsCountCheck = 63;
					ushort unitNumberCheck = 0;
					// The check starts at 63 only so the loop runs at least once; any nonzero
					// start would do. The probe stops when the second UInt16 is nonzero or the
					// first one is zero.
					while (unitNumberCheck == 0 && allowedUnitsCountCheck != 0)
					{
						try
						{
							// I discovered a random string of bytes that separate the indexing parameter in 5.1, so this is to skip those.
							//  These wrongly read as zero or nonzero integers, depending on if place to start the read is correct or not.
							// This skips forward.
							br.BaseStream.Seek(6, SeekOrigin.Current);  // step forward 6 bytes only, which should get us to where 2 bytes are,
																		// until we read a '27', then we
																		// will back out the extra '27'.

							ushort integerFinalCompare = br.ReadUInt16();    //= 00 01
							allowedUnitsCountCheck = integerFinalCompare;          // used to break this loop- when it gets to 01.
							br.BaseStream.Seek(2, SeekOrigin.Current);  // step forward 2 bytes only, which should get us past the 00 00 00 00

							ushort integerFinalCompare2 = br.ReadUInt16();    //= 00 01
							unitNumberCheck = integerFinalCompare2;          // used to break this loop- when it gets to 01.
							// Each pass moves a net 8 bytes forward: 6, plus 2 read, plus 2, plus
							// 2 read, minus 4.
							br.BaseStream.Seek(-4, SeekOrigin.Current);

							readOfPlaceholder3++;
						}
						catch (EndOfStreamException)
						{
							//This catch finds the rest of the formations file, which contains
							//variables in the last formation in formations.bin, that differ from all others.
							// The last formation, "reg_chassuers", appears to have the installed
							// hash directory appended to the ned of the file.
							//Note- "reg_chassuers" does not have the "skirmish_light_behind_line" variable
							//  or others. So, the AvailableUnits array has only one entry,
							// not 26, meaning 09 00 00 00 is small, its missing most of the labels.
							allowedUnitsCountCheck = 0;
							// Moves to the end of the stream. With allowedUnitsCountCheck now 0,
							// the loop ends after this pass.
							br.BaseStream.Seek(0, SeekOrigin.End);
							//This moves the file index pointer to the end of the binary file,
							// no syntax found to do so in 5.1.

							readOfPlaceholder3++;
						}
						catch (IOException e)
						{
							// If some other IO exception occurs, maybe off-disk (e.g. closed or lost),
							// then clean up, and break the loop.
							Console.WriteLine(e.Message + "Read error."); break;
						}
					}
					// When the probe ended without an exception, this undoes it at 8 bytes per
					// pass and returns to the byte after unknownBoolean10, so the allowed-units
					// count is read next. For example, 2 passes moved 16 bytes, so this seeks -16.
					long undoOfReads3 = -8 * readOfPlaceholder3;
					br.BaseStream.Seek(undoOfReads3, SeekOrigin.Current);
					//Previous Available Unit values are read with backward addition, by multiplying with original number  Weird but works.
					uint allowedUnitsCount = br.ReadUInt32();
					AllowedUnit[] allowedUnitForOnes = new AllowedUnit[allowedUnitsCount];
					//  Loop through to get each allowed unit.
					for (int r = 0; r < allowedUnitsCount; r++)
					{
						//  Read unit priority flaot and unit class ID uint
						float unitPriority = br.ReadSingle();
						// Each allowed unit is 8 bytes, a float priority followed by a UInt32
						// class ID, in that order: 3 units take 24 bytes.
						uint unitClassID = br.ReadUInt32();
						AllowedUnit allowedUnitForOne = new AllowedUnit(unitClassID, unitPriority);

						//  Store in list.
						allowedUnitForOnes[r] = allowedUnitForOne;

					} // end of allowed units reading loop.
					AllowedUnits allowedUnitForOnesList = new AllowedUnits(allowedUnitForOnes);

					//  Add unit to list
					FormationBlock formationBlock = new FormationBlock(blockNumber, blockType,
						unknownInt2sCount, blockUnknownInt2s, blockPriority, blockRelativeTo, unknownInt4b,
						interunitSpacing, unknownFloat6, xPosition, yPosition, unknownFloat9, unknownBoolean10,
						allowedUnitsCount, allowedUnitForOnesList);


					//  Add unit to list
					formationBlocksArray[n] = formationBlock;
				}
			} // end of formation block reading loop.

			// The array always has formationBlocksCount slots, even when the loop broke early, so
			// trailing entries can be null.
			formationBlocksList = new FormationBlocks(formationBlocksArray);

		}
	}
}
