/*
 * Serialises one formation to a binary file through a BinaryWriter, which writes numbers in
 * little-endian order. Strings are written as a 16-bit character count followed by their UTF-16
 * bytes. WriteFormation writes the formation's header fields, then its factions through
 * WriteFactions and its blocks through WriteBlocks, which in turn calls WriteUnknownInt2 and
 * WriteUnits. How each block is laid out depends on its type and on its unknownInt2sCount. Close
 * releases the writer and its file.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace ETW_Formations_Extractor
{
    internal class BinFileWriter
    {
        private FileStream fs;
        private BinaryWriter bw;

        public BinFileWriter(string filename)
        {
            // OpenOrCreate does not truncate an existing file, and writing starts at its
            // beginning.
            fs = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            bw = new BinaryWriter(fs);
        }

        #region General functions

        public void Close()
        {
            // Closing the BinaryWriter also closes the FileStream it wraps.
            bw.Close();
        }

        /// <summary>
        /// Writes empty integer.
        /// </summary>
        public void WriteHeader()
        {
            // Produces four zero bytes.
            int dataint = 0;

            bw.Write(dataint);
        }

        public void WriteUnicodeStringBytes(string str, int codePage)
        {
            // Code page 1200 is UTF-16 little-endian, and GetBytes adds no byte-order mark, so
            // "Line" yields 8 bytes.
            Encoding unicod = Encoding.GetEncoding(codePage);  // Unicode-16=1200
            byte[] strbytes = unicod.GetBytes(str);

            for (int j = 0; j < strbytes.Length; j++)
                bw.Write(strbytes[j]);
        }

        #endregion General functions

        /// <summary>
        /// Writes all formation data to the binary file.
        /// </summary>
        public void WriteFormation(string formationName, float formationPriority, uint formationType, uint countArtillery,
            uint countCavalry, uint countInfantry, uint allowedFactionsCount, AllowedFactions allowedFactions, uint formationBlocksCount, FormationBlocks formationBlocksList)
        {
            // The prefix is the character count, not the byte count, and it wraps modulo 65536
            // above 65535. For example, "Line" writes 4, then 8 bytes.
            ushort nameLength = (ushort)formationName.Length;
            bw.Write(nameLength);
            WriteUnicodeStringBytes(formationName, 1200);
            bw.Write(formationPriority);
            bw.Write(formationType);
            bw.Write(countArtillery);
            bw.Write(countCavalry);
            bw.Write(countInfantry);
            // Counts are written as passed rather than taken from the collections, so the caller
            // must keep them matching. With a zero faction count, the faction list is not written
            // at all.
            bw.Write(allowedFactionsCount);
            if (allowedFactionsCount != 0)
                WriteFactions(allowedFactions);
            bw.Write(formationBlocksCount);
            WriteBlocks(formationBlocksList);

            bw.Flush();
        }

        private void WriteFactions(AllowedFactions factions)
        {
            ushort factionNameLength;
            foreach (AllowedFaction fac in factions)
            {
                factionNameLength = (ushort)fac.Name.Length;
                bw.Write(factionNameLength);
                WriteUnicodeStringBytes(fac.Name, 1200);
            }
        }

        private void WriteBlocks(FormationBlocks blocks)
        {
            foreach (FormationBlock block in blocks)
            {
                // Only type 3 blocks store unknownInt2sCount. A block whose count is nonzero
                // writes just its Int2 values and none of the fields below.
                bw.Write(block.blockNumber);
                bw.Write(block.blockType);
                if (block.blockType == 3)
                    bw.Write(block.unknownInt2sCount);
                if (block.unknownInt2sCount != 0)
                    WriteUnknownInt2(block.UnknownInt2s);
                if (block.unknownInt2sCount == 0)
                {
                    bw.Write(block.blockPriority);
                    // Block 0 stores no blockRelativeTo field.
                    if (block.blockNumber != 0)
                        bw.Write(block.blockRelativeTo);
                    bw.Write(block.unknownInt4b);
                    bw.Write(block.interunitSpacing);
                    bw.Write(block.unknownFloat6);
                    bw.Write(block.xPosition);
                    bw.Write(block.yPosition);
                    bw.Write(block.unknownFloat9);
                    bw.Write(block.unknownBoolean10);
                    // The count leaves out the class 45 units that WriteUnits skips.
                    bw.Write((uint)block.AllowedUnits.Cast<AllowedUnit>().Count(unit => unit.UnitClassID != 45));
                    WriteUnits(block.AllowedUnits);
                }
            }
        }

        private void WriteUnknownInt2(UnknownInt2s int2s)
        {
            foreach (UnknownInt2 int2 in int2s)
            {
                bw.Write(int2.Int2);
            }
        }

        private void WriteUnits(AllowedUnits units)
        {
            foreach (AllowedUnit unit in units)
            {
                // For example, units with classes 12, 45 and 7 give a count of 2 and two priority
                // and class pairs.
                if (unit.UnitClassID != 45)
                {
                    bw.Write(unit.UnitPriority);
                    bw.Write(unit.UnitClassID);
                }
            }
        }
    }
}
