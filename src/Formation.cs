using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace ETW_Formations_Extractor
{
    /// <summary>
    /// Holds one formation definition. The stored counts are not kept in step with the lists:
    /// editing blocks returns a new FormationBlocks and leaves formationBlocksCount and
    /// formationBlocksList unchanged.
    /// </summary>
    public class Formation
    {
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

        public string FormationName
        {
            get { return formationName; }
        }
        public float FormationPriority
        {
            get { return formationPriority; }
        }
        public uint FormationType
        {
            get { return formationType; }
        }
        public uint CountArtillery
        {
            get { return countArtillery; }
        }
        public uint CountCavalry
        {
            get { return countCavalry; }
        }
        public uint CountInfantry
        {
            get { return countInfantry; }
        }
        public uint AllowedFactionsCount
        {
            get { return allowedFactionsCount; }
        }
        public AllowedFactions AllowedFactions
        {
            get { return allowedFactions; }
        }
        public uint FormationBlocksCount
        {
            get { return formationBlocksCount; }
        }
        public FormationBlocks FormationBlocksList
        {
            get { return formationBlocksList; }
        }


        public Formation(string fformationName, float fformationPriority, uint fformationType, 
            uint fcountArtillery, uint fcountCavalry, uint fcountInfantry, 
            uint fallowedFactionsCount, AllowedFactions fallowedFactions, uint fformationBlocksCount, 
            FormationBlocks fformationBlocksList)
        {
            formationName = fformationName;
            formationPriority = fformationPriority;
            formationType = fformationType;
            countArtillery = fcountArtillery;
            countCavalry = fcountCavalry;
            countInfantry = fcountInfantry;
            allowedFactionsCount = fallowedFactionsCount;
            allowedFactions = fallowedFactions;
            formationBlocksCount = fformationBlocksCount;
            formationBlocksList = fformationBlocksList;
        }

        /// <summary>
        /// Writes each field on its own line ending in ";", using invariant culture so the priority
        /// always prints with a dot and six decimals, e.g. 1.5 becomes "1.500000". Throws if
        /// formationName, allowedFactions or formationBlocksList is null.
        /// </summary>
        public override string ToString()
        {
            return "Formation " + 
                formationName.ToString(CultureInfo.InvariantCulture) + " {" + 
                Environment.NewLine +
                
                formationPriority.ToString("F6", CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine +
                
                formationType.ToString(CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine + 
                
                countArtillery.ToString(CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine +
                
                countCavalry.ToString(CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine +
                
                countInfantry.ToString(CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine +
                
                allowedFactionsCount.ToString(CultureInfo.InvariantCulture) + ";" + 
                Environment.NewLine +
                
                allowedFactions.ToString() + ";" + 
                Environment.NewLine +
                
                formationBlocksCount.ToString(CultureInfo.InvariantCulture) + ";" +
                Environment.NewLine + 
                
                formationBlocksList.ToString() + ";" + 
                Environment.NewLine +
                
                "}";
        }

        /// <summary>
        /// Returns a new list with block inserted at the 1-based blockPositionNumber; the passed
        /// blocks object is not changed. The caller's count must match the real number of blocks,
        /// or an ArgumentException is thrown before anything is copied.
        /// </summary>
        public FormationBlocks AddFormationBlock(FormationBlock block, FormationBlocks blocks, int blocksCount, int blockPositionNumber)
        {
            // Count real amount of blocks in the Formation
            int realblocksCount = 0;
            // Counting by enumeration gives the real length of the list, which is the value the
            // caller's count is checked against.
            foreach (FormationBlock bl in blocks)
            {
                realblocksCount++;
            }

            // compare send Count To Row CountToRow in Formation
            if (blocksCount != realblocksCount)
            {
                // throw error that blocksCount is Different to the Count of Blocks in the Formation
                throw new System.ArgumentException("Count of the Blocks in Edited Formation is different from the Send Parameter blocksCount.");
            }

            // if checkpoint passed than save count of blocks to blocksCount
            blocksCount = realblocksCount;

            // convert blocks FormationBlocks to FormationBlock[]
            FormationBlock[] blocksArray = blocks.CopyToArray(blocksCount);

            // Add new blockes to Array 
            blocksArray = AddFormationBlockToArray(block, blocksArray, blocksCount, blockPositionNumber);

            // convert blockes FormationBlock[] to FormationBlocks
            blocks = new FormationBlocks(blocksArray);

            return blocks;
        }

        /// <summary>
        /// blockPositionNumber is 1-based and may range from 1 to blocksCount + 1, where the upper
        /// end appends. With 3 blocks and position 2, the old blocks 0, 1 and 2 land at 0, 2 and 3,
        /// and the new block lands at 1. Position 0 makes the index -1 and throws
        /// IndexOutOfRangeException.
        /// </summary>
        private FormationBlock[] AddFormationBlockToArray(FormationBlock formationBlockNamed, FormationBlock[] formationBlocksArray, int blocksCount, int blockPositionNumber)
        {
            // decrement block position number because of foreach loops started from zero 
            blockPositionNumber = blockPositionNumber - 1;

            // Rejects an array that already holds one element more than blocksCount, because the
            // copy below only has room for blocksCount items.
            if (formationBlocksArray.Length == blocksCount + 1)
            {
                // throw error that Formation Blocks Array is already full.
                throw new System.ArgumentException("Formation Blocks Array is already full.");
            }

            // create new Block Array with same size as original one (without new block included)
            FormationBlock[] tempFormationBlocksArray1 = new FormationBlock[blocksCount];
            // Copy original Block Array into Temp Block Array
            formationBlocksArray.CopyTo(tempFormationBlocksArray1, 0);

            // create new Block Array with +1 size as original one
            FormationBlock[] tempFormationBlocksArray2 = new FormationBlock[blocksCount + 1];

            // for loop < blockPositionNumber .. copy all previously saved blockes to tempFormationBlocksArray2
            for (int ii = 0; ii < blockPositionNumber; ii++)
            {
                // Copies the elements that come before the insertion point unchanged.
                tempFormationBlocksArray2[ii] = tempFormationBlocksArray1[ii];
            }
            // insert formationBlockNamed to position blockPositionNumber in tempFormationBlocksArray2
            tempFormationBlocksArray2[blockPositionNumber] = formationBlockNamed;
            // for loop >= blockPositionNumber .. pass all blockes after >= blockPositionNumber + 1
            for (int ii = blockPositionNumber; ii < blocksCount; ii++)
            {
                // Shifts every element from the insertion point onward one place to the right,
                // which leaves the gap free for the new block.
                tempFormationBlocksArray2[ii + 1] = tempFormationBlocksArray1[ii];
            }

            // and return tempFormationBlocksArray2
            return tempFormationBlocksArray2;
        }

        /// <summary>
        /// Returns a new list in which the block at the 1-based blockPositionNumber is swapped for
        /// block. Unlike add and delete, the count is not checked here, so a blocksCount larger
        /// than the list makes CopyToArray throw.
        /// </summary>
        public FormationBlocks ReplaceFormationBlock(FormationBlock block, FormationBlocks blocks, int blocksCount, int blockPositionNumber)
        {
            // convert blocks FormationBlocks to FormationBlock[]
            FormationBlock[] blocksArray = blocks.CopyToArray(blocksCount);

            // Replace block in Array 
            blocksArray = ReplaceFormationBlockInArray(block, blocksArray, blocksCount, blockPositionNumber);

            // convert blockes FormationBlock[] to FormationBlocks
            blocks = new FormationBlocks(blocksArray);

            return blocks;
        }

        /// <summary>
        /// Valid positions run from 1 to blocksCount, and any other value throws
        /// IndexOutOfRangeException. The length stays the same.
        /// </summary>
        private FormationBlock[] ReplaceFormationBlockInArray(FormationBlock formationBlockNamed, FormationBlock[] formationBlocksArray, int blocksCount, int blockPositionNumber)
        {

            // create new Block Array with samesize as original one
            FormationBlock[] tempFormationBlocksArray1 = new FormationBlock[blocksCount];
            // Copy original Block Array into Temp Block Array
            formationBlocksArray.CopyTo(tempFormationBlocksArray1, 0);

            // Replace old block with new one
            int blockPositionNumberCorected = blockPositionNumber - 1;
            tempFormationBlocksArray1[blockPositionNumberCorected] = formationBlockNamed;

            // and return tempFormationBlocksArray1
            return tempFormationBlocksArray1;
        }


        /// <summary>
        /// Returns a new list without the block at the 1-based blockPositionNumber. The count is
        /// checked against the real length first, the same way as in AddFormationBlock.
        /// </summary>
        public FormationBlocks DeleteFormationBlock(FormationBlocks blocks, int blocksCount, int blockPositionNumber)
        {
            // Count real amount of blocks in the Formation
            int realblocksCount = 0;
            foreach (FormationBlock bl in blocks)
            {
                realblocksCount++;
            }

            // compare send Count To Row CountToRow in Formation
            if (blocksCount != realblocksCount)
            {
                // throw error that blocksCount is Different to the Count of Blocks in the Formation
                throw new System.ArgumentException("Count of the Blocks in Edited Formation is different from the Send Parameter blocksCount.");
            }

            // if checkpoint passed than save count of blocks to blocksCount
            blocksCount = realblocksCount;

            // convert blocks FormationBlocks to FormationBlock[]
            FormationBlock[] blocksArray = blocks.CopyToArray(blocksCount);

            // delete block from Array 
            blocksArray = DeleteFormationBlockFromArray(blocksArray, blocksCount, blockPositionNumber);

            // convert blockes FormationBlock[] to FormationBlocks
            blocks = new FormationBlocks(blocksArray);

            return blocks;
        }

        /// <summary>
        /// With 4 blocks and position 2, the elements at 0, 2 and 3 become 0, 1 and 2. If
        /// blocksCount is 0, creating the array of size -1 throws OverflowException.
        /// </summary>
        private FormationBlock[] DeleteFormationBlockFromArray(FormationBlock[] formationBlocksArray, int blocksCount, int blockPositionNumber)
        {
            // create new Block Array with same size as original one
            FormationBlock[] tempFormationBlocksArray1 = new FormationBlock[blocksCount];
            // Copy original Block Array into Temp Block Array
            formationBlocksArray.CopyTo(tempFormationBlocksArray1, 0);

            // create new Block Array with -1 size as original one
            FormationBlock[] tempFormationBlocksArray2 = new FormationBlock[blocksCount - 1];

            // for loop < blockPositionNumber .. copy all previously saved blockes to tempFormationBlocksArray2
            for (int ii = 0; ii < blockPositionNumber - 1; ii++)
            {
                // Copies the elements that come before the deleted one, which are indices 0 to
                // position - 2.
                tempFormationBlocksArray2[ii] = tempFormationBlocksArray1[ii];
            }
            // for loop >= blockPositionNumber .. pass all blockes after >= blockPositionNumber + 1
            for (int ii = blockPositionNumber; ii < blocksCount; ii++)
            {
                // Starting at the 0-based index equal to position, each later element moves one
                // place left, covering the deleted slot.
                tempFormationBlocksArray2[ii - 1] = tempFormationBlocksArray1[ii];
            }
            // and return tempFormationBlocksArray2
            return tempFormationBlocksArray2;
        }


    }
}
