using System;
using System.Collections;

namespace ETW_Formations_Extractor
{
    //classe das formações
    public class FormationsList : IEnumerable
    { 
        /// <summary>
        /// Holds its own array, so the list is not affected if the caller later changes which
        /// Formation sits in a slot of fArray; the Formation objects themselves are shared.
        /// </summary>
        private Formation[] formations;

        public FormationsList(Formation[] fArray)
        {
            formations = new Formation[fArray.Length];
         
            for (int i = 0; i < fArray.Length; i++)
            {
                formations[i] = fArray[i];
            }
        }

        //enumerator definition
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new FormationsListEnum(formations);
        }

        //copy array procedure
        public Formation[] CopyToArray(int arrayLength)
        {
            // arrayLength must not exceed the stored count, or an IndexOutOfRangeException is
            // thrown; a smaller value returns only the first entries.
            Formation[] formationsArray = new Formation[arrayLength];
		
            for (int i = 0; i < arrayLength; i++)
            {
                formationsArray[i] = formations[i];
            }
            return formationsArray;
        }
   }

    //enumerator class
    internal class FormationsListEnum : IEnumerator
    {
        public Formation[] formations;
       
        /// <summary>
        /// Starts before the first element, so MoveNext must be called before Current.
        /// </summary>
        int position = -1;

        public FormationsListEnum(Formation[] list)
        {
            formations = list;
        }

        public bool MoveNext()
        {
            position++;
            return (position < formations.Length);
        }

        public void Reset()
        { position = -1; }
       
        public object Current
        {
            get
            {
                try
                {
                    return formations[position];
                }
                catch (IndexOutOfRangeException)
                {
                    // Reading Current before the first MoveNext or after the end raises
                    // InvalidOperationException.
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
