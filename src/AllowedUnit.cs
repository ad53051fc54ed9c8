/*
 * Holds unit class and priority pairs for a formation block and copies them into a collection that
 * foreach walks through a hand-written enumerator reading that collection's array.
 */
using System;
using System.Globalization;

namespace ETW_Formations_Extractor
{
	public class AllowedUnit
	{
		public uint unitClassID;
		public float unitPriority;

		public uint UnitClassID
		{
			get { return this.unitClassID; }
		}
		public float UnitPriority
		{
			get { return this.unitPriority; }
		}

		public AllowedUnit(uint uClassID, float uPriority)
		{
			unitClassID = uClassID;
			unitPriority = uPriority;
		}
		/// <summary>
		/// Returns unitClassID followed by space followed by unitPriority and then ';'
		/// </summary>
		public override string ToString()
		{
			// Invariant culture and F6 keep the text the same on every machine: class 18 with
			// priority 0.5 gives "18 0.500000;".
			return unitClassID.ToString(CultureInfo.InvariantCulture) + " " + unitPriority.ToString("F6", CultureInfo.InvariantCulture) + ";";
		}
	}

	public class AllowedUnits : System.Collections.IEnumerable
	{
		private AllowedUnit[] units;

		public AllowedUnits(AllowedUnit[] auArray)
		{
			// References are copied into a new array, so later changes to the caller's array do
			// not reach this collection.
			this.units = new AllowedUnit[auArray.Length];
			for (int i=0; i<auArray.Length; i++)
			{
				units[i] = auArray[i];
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
		{
			return new AllowedUnitsEnum(units);
		}
		public AllowedUnit[] CopyToArray(int arrayLength)
		{
			AllowedUnit[] returnedUnits = new AllowedUnit[arrayLength];
			// An arrayLength above the stored count makes units[i] throw IndexOutOfRangeException;
			// a smaller one returns just the leading entries.
			for (int i=0; i<arrayLength; i++)
			{
				returnedUnits[i] = units[i];
			}
			return returnedUnits;
		}
	}

	internal class AllowedUnitsEnum : System.Collections.IEnumerator
	{
		public AllowedUnit[] units;

		// Enumerators are positioned before the first element
		// until the first MoveNext() call.
		int position = -1;

		public AllowedUnitsEnum(AllowedUnit[] list)
		{
			this.units = list;
		}

		public bool MoveNext()
		{
			position++;
			return (position < units.Length);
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
					// Before the first MoveNext or past the end this index is out of range, and
					// the error is reported as InvalidOperationException instead, as the
					// IEnumerator contract expects.
					return units[position];
				}
				catch (IndexOutOfRangeException)
				{
					throw new InvalidOperationException();
				}
			}
		}
	}
}
