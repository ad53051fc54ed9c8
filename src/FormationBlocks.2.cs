using System;
using System.Collections.Generic;
using System.Collections;

namespace ETW_Formations_Extractor
{
    /// <summary>
    /// Keeps a private copy of the blocks array. Every edit in Formation builds a new instance
    /// rather than changing this one.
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

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new FormationBlocksEnum(blocks);
        }

        /// <summary>
        /// Copies the first arrayLength blocks. A length larger than the stored array throws
        /// IndexOutOfRangeException, and a smaller one silently truncates the copy.
        /// </summary>
        public FormationBlock[] CopyToArray(int arrayLength)
        {
            FormationBlock[] blocksArray = new FormationBlock[arrayLength];

            for (int i = 0; i < arrayLength; i++)
            {
                blocksArray[i] = blocks[i];
            }

            return blocksArray;
        }
    }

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
            position++;
            return (position < blocks.Length);
        }

        public void Reset()
        {
            position = -1;
        }

        /// <summary>
        /// Reading Current before MoveNext, or after the end, throws InvalidOperationException
        /// rather than IndexOutOfRangeException.
        /// </summary>
        public object Current
        {
            get
            {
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
