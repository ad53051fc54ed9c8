/*
 * Models the blocks of a formation and the units each block allows, and lets them be edited by
 * building new objects. FormationBlockWrite and AllowedUnitWrite each take an existing object and
 * a full set of values. They copy the old object into a new one, overwrite each value that
 * differs, and expose the result through a read-only property. FormationBlock also rebuilds
 * AllowedUnits collections to insert, replace or delete a unit at a 1-based position, and returns
 * a new collection instead of changing its own field. FormationBlocks wraps an array of blocks so
 * it can be enumerated through FormationBlocksEnum and partly copied.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ETW_Formations_Extractor
{
    //classes para efectivar as mudanças
    internal class FormationBlockWrite
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced afterwards; the Write helpers change
        /// its fields, not the reference.
        /// </summary>
        private FormationBlock newFormationBlock;

        /// <summary>
        /// Read-only access to the edited copy, which is complete as soon as the constructor
        /// returns.
        /// </summary>
        public FormationBlock NewFormationBlock
        {
            get
            {
                return newFormationBlock;
            }
        }

        //construtor
        public FormationBlockWrite(uint blockNumber, uint blockType, uint unknownInt2sCount, UnknownInt2s unknownInt2s,
                                   float blockPriority, uint blockRelativeTo, uint unknownInt4b, float interunitSpacing, float unknownFloat6,
                                   float xPosition, float yPosition, int unknownFloat9, int unknownBoolean10, uint allowedUnitsCount,
                                   AllowedUnits allowedUnits, FormationBlock oldFormationBlock)
        {
            // The new block first takes all fifteen values from oldFormationBlock, so an argument
            // equal to the old value needs no further step. Nothing below assigns to the old
            // block's fields.
            newFormationBlock = new FormationBlock(oldFormationBlock.BlockNumber, oldFormationBlock.BlockType, oldFormationBlock.UnknownInt2sCount, oldFormationBlock.UnknownInt2s, oldFormationBlock.BlockPriority, oldFormationBlock.BlockRelativeTo,
                                                   oldFormationBlock.UnknownInt4b, oldFormationBlock.InterunitSpacing, oldFormationBlock.UnknownFloat6, oldFormationBlock.XPosition, oldFormationBlock.YPosition, oldFormationBlock.UnknownFloat9, oldFormationBlock.UnknownBoolean10,
                                                   oldFormationBlock.AllowedUnitsCount, oldFormationBlock.AllowedUnits);

            // Each comparison decides whether to overwrite one copied value, and the net result
            // holds the arguments: for example, old XPosition 10 with xPosition 12 gives 12, while
            // an equal argument keeps the copied value. For UnknownInt2s and AllowedUnits the !=
            // test uses whatever equality those types define; when it reports equal, the old
            // block's value stays.
            if (oldFormationBlock.BlockNumber != blockNumber) WriteBlockNumber(blockNumber, newFormationBlock);
            if (oldFormationBlock.BlockType != blockType) WriteBlockType(blockType, newFormationBlock);
            if (oldFormationBlock.BlockPriority != blockPriority) WriteBlockPriority(blockPriority, newFormationBlock);
            if (oldFormationBlock.BlockRelativeTo != blockRelativeTo) WriteBlockRelativeTo(blockRelativeTo, newFormationBlock);
            if (oldFormationBlock.UnknownInt4b != unknownInt4b) WriteUnknownInt4b(unknownInt4b, newFormationBlock);
            if (oldFormationBlock.InterunitSpacing != interunitSpacing) WriteInterunitSpacing(interunitSpacing, newFormationBlock);
            if (oldFormationBlock.UnknownFloat6 != unknownFloat6) WriteUnknownFloat6(unknownFloat6, newFormationBlock);
            if (oldFormationBlock.XPosition != xPosition) WriteXPosition(xPosition, newFormationBlock);
            if (oldFormationBlock.YPosition != yPosition) WriteYPosition(yPosition, newFormationBlock);
            if (oldFormationBlock.UnknownFloat9 != unknownFloat9) WriteUnknownFloat9(unknownFloat9, newFormationBlock);
            if (oldFormationBlock.UnknownBoolean10 != unknownBoolean10) WriteUnknownBoolean10(unknownBoolean10, newFormationBlock);
            if (oldFormationBlock.UnknownInt2sCount != unknownInt2sCount) WriteUnknownInt2sCount(unknownInt2sCount, newFormationBlock);
            if (oldFormationBlock.UnknownInt2s != unknownInt2s) WriteUnknownInt2s(unknownInt2s, newFormationBlock);
            if (oldFormationBlock.AllowedUnitsCount != allowedUnitsCount) WriteAllowedUnitsCount(allowedUnitsCount, newFormationBlock);
            if (oldFormationBlock.AllowedUnits != allowedUnits) WriteAllowedUnits(allowedUnits, newFormationBlock);
        }

        /// <summary>
        /// Each Write helper sets one public field on the block it receives. The constructor always
        /// passes its own newFormationBlock, so the parameter and the field name the same object.
        /// </summary>
        private void WriteBlockNumber(uint blockNumber, FormationBlock newFormationBlock)
        {
            newFormationBlock.blockNumber = blockNumber;
        }

        private void WriteBlockType(uint blockType, FormationBlock newFormationBlock)
        {
            newFormationBlock.blockType = blockType;
        }

        private void WriteBlockPriority(float blockPriority, FormationBlock newFormationBlock)
        {
            newFormationBlock.blockPriority = blockPriority;
        }

        private void WriteBlockRelativeTo(uint blockRelativeTo, FormationBlock newFormationBlock)
        {
            newFormationBlock.blockRelativeTo = blockRelativeTo;
        }

        private void WriteUnknownInt4b(uint unknownInt4b, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownInt4b = unknownInt4b;
        }

        private void WriteInterunitSpacing(float interunitSpacing, FormationBlock newFormationBlock)
        {
            newFormationBlock.interunitSpacing = interunitSpacing;
        }

        private void WriteUnknownFloat6(float unknownFloat6, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownFloat6 = unknownFloat6;
        }

        private void WriteXPosition(float xPosition, FormationBlock newFormationBlock)
        {
            newFormationBlock.xPosition = xPosition;
        }

        private void WriteYPosition(float yPosition, FormationBlock newFormationBlock)
        {
            newFormationBlock.yPosition = yPosition;
        }

        /// <summary>
        /// FormationBlock stores unknownFloat9 as an int, so this helper takes an int to match that
        /// field.
        /// </summary>
        private void WriteUnknownFloat9(int unknownFloat9, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownFloat9 = unknownFloat9;
        }

        private void WriteUnknownBoolean10(int unknownBoolean10, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownBoolean10 = unknownBoolean10;
        }

        private void WriteUnknownInt2sCount(uint unknownInt2sCount, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownInt2sCount = unknownInt2sCount;
        }

        private void WriteUnknownInt2s(UnknownInt2s unknownInt2s, FormationBlock newFormationBlock)
        {
            newFormationBlock.unknownInt2s = unknownInt2s;
        }

        private void WriteAllowedUnitsCount(uint allowedUnitsCount, FormationBlock newFormationBlock)
        {
            newFormationBlock.allowedUnitsCount = allowedUnitsCount;
        }

        private void WriteAllowedUnits(AllowedUnits allowedUnits, FormationBlock newFormationBlock)
        {
            newFormationBlock.allowedUnits = allowedUnits;
        }
    }

    /// <summary>
    /// Uses the same copy-then-overwrite pattern as FormationBlockWrite, applied to the two values
    /// of an allowed unit.
    /// </summary>
    internal class AllowedUnitWrite
    {
        private AllowedUnit newAllowedUnit;

        public AllowedUnit NewAllowedUnit
        {
            get
            {
                return newAllowedUnit;
            }
        }

        //construtor
        public AllowedUnitWrite(uint unitClassID, float unitPriority, AllowedUnit oldAllowedUnit)
        {
            // Starts from the old unit's ID and priority so only differing arguments need writing;
            // nothing here assigns to oldAllowedUnit.
            newAllowedUnit = new AllowedUnit(oldAllowedUnit.UnitClassID, oldAllowedUnit.UnitPriority);

            // Example: an old unit with ID 5 and priority 1.0, called with 7 and 1.0, gives a new
            // unit with ID 7 and priority 1.0.
            if (oldAllowedUnit.UnitClassID != unitClassID) WriteUnitClassID(unitClassID, newAllowedUnit);
            if (oldAllowedUnit.UnitPriority != unitPriority) WriteUnitPriority(unitPriority, newAllowedUnit);
        }

        private void WriteUnitClassID(uint unitClassID, AllowedUnit newAllowedUnit)
        {
            newAllowedUnit.unitClassID = unitClassID;
        }

        private void WriteUnitPriority(float unitPriority, AllowedUnit newAllowedUnit)
        {
            newAllowedUnit.unitPriority = unitPriority;
        }
    }

    //classes para criar objetos
    public class FormationBlock
    {
        /// <summary>
        /// The fields are public because the Write classes assign them directly, while the
        /// properties below only read them. Their order matches the constructor's parameters and
        /// the order ToString prints them.
        /// </summary>
        public uint blockNumber;
        public uint blockType;
        public uint unknownInt2sCount;
        public UnknownInt2s unknownInt2s;
        public float blockPriority;
        public uint blockRelativeTo;
        public uint unknownInt4b;
        public float interunitSpacing;
        public float unknownFloat6;
        public float xPosition;
        public float yPosition;
        public int unknownFloat9;
        public int unknownBoolean10;
        public uint allowedUnitsCount;
        public AllowedUnits allowedUnits;

        //get methods
        public uint BlockNumber { get { return blockNumber; } }
        public uint BlockType { get { return blockType; } }
        public uint UnknownInt2sCount { get { return unknownInt2sCount; } }
        public UnknownInt2s UnknownInt2s { get { return unknownInt2s; } }
        public float BlockPriority { get { return blockPriority; } }
        public uint BlockRelativeTo { get { return blockRelativeTo; } }
        public uint UnknownInt4b { get { return unknownInt4b; } }
        public float InterunitSpacing { get { return interunitSpacing; } }
        public float UnknownFloat6 { get { return unknownFloat6; } }
        public float XPosition { get { return xPosition; } }
        public float YPosition { get { return yPosition; } }
        public int UnknownFloat9 { get { return unknownFloat9; } }
        public int UnknownBoolean10 { get { return unknownBoolean10; } }
        public uint AllowedUnitsCount { get { return allowedUnitsCount; } }
        public AllowedUnits AllowedUnits { get { return allowedUnits; } }

        /// <summary>
        /// Stores each argument in the matching field without any checks, so null collections or
        /// counts that differ from their collections are kept exactly as given.
        /// </summary>
        public FormationBlock(uint bblockNumber,
                              uint bblockType,
                              uint bunknownInt2sCount,
                              UnknownInt2s bunknownInt2s,
                              float bblockPriority,
                              uint bblockRelativeTo,
                              uint bunknownInt4b,
                              float binterunitSpacing,
                              float bunknownFloat6,
                              float bxPosition,
                              float byPosition,
                              int bunknownFloat9,
                              int bunknownBoolean10,
                              uint ballowedUnitsCount,
                              AllowedUnits ballowedUnits)
        {
            blockNumber = bblockNumber;
            blockType = bblockType;
            unknownInt2sCount = bunknownInt2sCount;
            unknownInt2s = bunknownInt2s;
            blockPriority = bblockPriority;
            blockRelativeTo = bblockRelativeTo;
            unknownInt4b = bunknownInt4b;
            interunitSpacing = binterunitSpacing;
            unknownFloat6 = bunknownFloat6;
            xPosition = bxPosition;
            yPosition = byPosition;
            unknownFloat9 = bunknownFloat9;
            unknownBoolean10 = bunknownBoolean10;
            allowedUnitsCount = ballowedUnitsCount;
            allowedUnits = ballowedUnits;
        }

        /// <summary>
        /// Produces "Block N {", then one value per line each ending in ";", then "}". Integers use
        /// invariant culture, and floats use F6 with invariant culture, so 1.5 prints as 1.500000
        /// with a point in any system locale. The two collections print through their own ToString,
        /// so a null one makes this throw NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return "Block " + blockNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + " {" + Environment.NewLine +
                          blockType.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          unknownInt2sCount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                                unknownInt2s.ToString() + ";" + Environment.NewLine +
                          blockPriority.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          blockRelativeTo.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          unknownInt4b.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          interunitSpacing.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          unknownFloat6.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          xPosition.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          yPosition.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          unknownFloat9.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          unknownBoolean10.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          allowedUnitsCount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + Environment.NewLine +
                          allowedUnits.ToString() + ";" + Environment.NewLine +
                      "}";
        }

        //função para adicionar uma allowed unit a uma formation block
        public AllowedUnits AddAllowedUnit(AllowedUnit unit, AllowedUnits units, int unitsCount, int unitNumber)
        {
            // Works only on its arguments: this block's allowedUnits and allowedUnitsCount are
            // neither read nor changed, so the caller has to keep the returned collection.
            AllowedUnit[] unitsArray = units.CopyToArray(unitsCount);

            unitsArray = AddAllowedUnitToArray(unit, unitsArray, unitsCount, unitNumber);

            units = new AllowedUnits(unitsArray);

            return units;
        }

        /// <summary>
        /// unitNumber is 1-based and may run from 1 to unitsCount + 1; the top value appends after
        /// every existing unit. Example: units [A, B] with unitsCount 2 and unitNumber 1 gives
        /// index 0 and the result [new, A, B].
        /// </summary>
        private AllowedUnit[] AddAllowedUnitToArray(AllowedUnit allowedUnitNamed, AllowedUnit[] allowedUnitsArray, int unitsCount, int unitNumber)
        {
            //offset da numeração da unit
            unitNumber -= 1;

            // Rejects an input that already has a spare slot. An input longer than unitsCount
            // instead makes the CopyTo below throw ArgumentException.
            if (allowedUnitsArray.Length == unitsCount + 1) throw new ArgumentException("AllowedUnit Array is already full.");

            //cria um array temporário (guarda os dados do allowedunits antigo)
            AllowedUnit[] tempAllowedUnitsArray = new AllowedUnit[unitsCount];

            allowedUnitsArray.CopyTo(tempAllowedUnitsArray, 0);

            AllowedUnit[] tempArray;
            int tempArrayLength = unitsCount + 1;

            tempArray = new AllowedUnit[tempArrayLength];

            //escreve 1ª parte da unitsList
            for (int i = 0; i < unitNumber; i++)
            {
                // Units before the insertion point keep their indices.
                tempArray[i] = tempAllowedUnitsArray[i];
            }
            // escreve a nova unitsNamed no à posição selecionada
            int pos1 = unitNumber;
            // A unitNumber outside 1 to unitsCount + 1 makes one of these indexing steps throw
            // IndexOutOfRangeException.
            tempArray[pos1] = allowedUnitNamed;

            //escreve a segunda parte da unitsList
            for (int i = unitNumber; i < unitsCount; i++)
            {
                // Every unit from the insertion point onward moves up one slot, so in the example
                // A at index 0 lands at index 1 and B at index 2.
                int pos2 = i + 1;
                tempArray[pos2] = tempAllowedUnitsArray[i];
            }

            return tempArray;
        }

        //função para substituir uma allowed unit a uma formation block
        public AllowedUnits ReplaceAllowedUnit(AllowedUnit unit, AllowedUnits units, int unitsCount, int unitNumber)
        {
            // As with AddAllowedUnit, only the returned collection carries the change; the block's
            // own fields are untouched.
            AllowedUnit[] unitsArray = units.CopyToArray(unitsCount);

            unitsArray = ReplaceAllowedUnitInArray(unit, unitsArray, unitsCount, unitNumber);

            units = new AllowedUnits(unitsArray);

            return units;
        }

        private AllowedUnit[] ReplaceAllowedUnitInArray(AllowedUnit allowedUnitNamed, AllowedUnit[] allowedUnitsArray, int unitsCount, int unitNumber)
        {
            //cria um array temporário (guarda os dados do allowedunits antigo)
            AllowedUnit[] tempAllowedUnitsArray = new AllowedUnit[unitsCount];

            allowedUnitsArray.CopyTo(tempAllowedUnitsArray, 0);

            // unitNumber is 1-based and must be 1 to unitsCount, and the length stays unitsCount.
            // Example: [A, B, C] with unitNumber 3 writes index 2 and gives [A, B, new].
            int pos = unitNumber - 1;
            tempAllowedUnitsArray[pos] = allowedUnitNamed;

            return tempAllowedUnitsArray;
        }

        //função para apagar uma allowed unit a uma formation block
        public AllowedUnits DeleteAllowedUnit(AllowedUnits units, int unitsCount, int unitNumber)
        {
            // The result has one unit fewer than unitsCount; this block's allowedUnits and
            // allowedUnitsCount are not updated.
            AllowedUnit[] unitsArray = units.CopyToArray(unitsCount);

            unitsArray = DeleteAllowedUnitFromArray(unitsArray, unitsCount, unitNumber);

            units = new AllowedUnits(unitsArray);

            return units;
        }

        private AllowedUnit[] DeleteAllowedUnitFromArray(AllowedUnit[] allowedUnitsArray, int unitsCount, int unitNumber)
        {
            //cria um array temporário (guarda os dados do allowedunits antigo)
            AllowedUnit[] tempAllowedUnitsArray = new AllowedUnit[unitsCount];

            allowedUnitsArray.CopyTo(tempAllowedUnitsArray, 0);

            AllowedUnit[] tempArray;
            // With unitsCount 0 this length is -1, and creating the array throws
            // OverflowException.
            int tempArrayLength = unitsCount - 1;

            tempArray = new AllowedUnit[tempArrayLength];

            //escreve 1ª parte da unitsList
            for (int i = 0; i < unitNumber - 1; i++)
            {
                // Copies the indices below unitNumber - 1, which is the slot being removed.
                tempArray[i] = tempAllowedUnitsArray[i];
            }

            //escreve a segunda parte da unitsList
            for (int i = unitNumber; i < unitsCount; i++)
            {
                // Units after the removed slot shift down one. Example: [A, B, C] with unitNumber
                // 2 copies A, skips B and moves C from index 2 to index 1, giving [A, C].
                int pos2 = i - 1;
                tempArray[pos2] = tempAllowedUnitsArray[i];
            }

            return tempArray;
        }
    }

    /// <summary>
    /// Keeps its own array of block references, so replacing slots in the caller's array later does
    /// not change this collection.
    /// </summary>
    public class FormationBlocks : IEnumerable
    {
        FormationBlock[] blocks;

        public FormationBlocks(FormationBlock[] fbArray)
        {
            blocks = new FormationBlock[fbArray.Length];

            for (int i = 0; i < fbArray.Length; i++)
            {
                blocks[i] = fbArray[i];
            }
        }

        /// <summary>
        /// Explicit implementation: foreach works on a FormationBlocks value, but GetEnumerator can
        /// be called directly only through IEnumerable. Each call gives a fresh enumerator over the
        /// shared internal array.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new FormationBlocksEnum(blocks);
        }

        public FormationBlock[] CopyToArray(int arrayLength)
        {
            // Returns a new array holding the first arrayLength blocks. A length of 0 gives an
            // empty array, and a length above the stored count throws IndexOutOfRangeException.
            FormationBlock[] blocksArray = new FormationBlock[arrayLength];

            for (int i = 0; i < arrayLength; i++)
            {
                blocksArray[i] = blocks[i];
            }

            return blocksArray;
        }
    }

    /// <summary>
    /// Walks the array it is given without copying it; position -1 means before the first element.
    /// </summary>
    class FormationBlocksEnum : IEnumerator
    {
        public FormationBlock[] blocks;

        int position = -1;

        public FormationBlocksEnum(FormationBlock[] list)
        {
            blocks = list;
        }

        public bool MoveNext()
        {
            // Advances first and then tests, so with 3 blocks the calls return true at positions
            // 0, 1 and 2 and false at 3.
            position++;
            return (position < blocks.Length);
        }

        public void Reset()
        {
            position = -1;
        }

        public object Current
        {
            get
            {
                // Reading Current before the first MoveNext or after the end hits an invalid
                // index, which is reported as InvalidOperationException, the exception IEnumerator
                // uses for that case.
                try
                {
                    return blocks[position];
                }

                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
