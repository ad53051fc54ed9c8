/*
 * Keeps its own array of AllowedFaction references and enumerates it through a hand-written,
 * non-generic enumerator. The constructor copies each slot into a new array, so later changes to
 * the caller's array slots don't reach it, though the faction objects themselves are shared.
 * Current outside the valid range raises InvalidOperationException instead of an index error.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ETW_Formations_Extractor
{
    public class AllowedFactions : IEnumerable
    {
        AllowedFaction[] allowedFactions;

        public AllowedFactions(AllowedFaction[] afArray)
        {
            allowedFactions = new AllowedFaction[afArray.Length];

            for (int i = 0; i < afArray.Length; i++)
            {
                allowedFactions[i] = afArray[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new AllowedFactionsEnum(allowedFactions);
        }
    }

    class AllowedFactionsEnum : IEnumerator
    {
        public AllowedFaction[] allowedFactions;

        int position = -1;

        public AllowedFactionsEnum(AllowedFaction[] list)
        {
            allowedFactions = list;
        }

        public bool MoveNext()
        {
            position++;
            // Position starts at -1, so with three factions MoveNext returns true at positions 0,
            // 1 and 2, then false at 3.
            return (position < allowedFactions.Length);
        }

        public void Reset()
        {
            position = -1;
        }

        public object Current
        {
            get
            {
                try
                {
                    return allowedFactions[position];
                }

                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
