/*
 * Stores single unsigned values listed for a virtual block, copies them into an enumerable
 * collection, and walks that collection through a hand-written enumerator sharing its array.
 */
using System;
using System.Globalization;

namespace ETW_Formations_Extractor
{
	public class UnknownInt2
	{
		public uint int2;

		public uint Int2
		{
			get { return this.int2;}
		}

		public UnknownInt2(uint ui2)
		{
			int2 = ui2;
		}
		/// <summary>
		/// returns int2 followed by ';'
		/// </summary>
		public override string ToString()
		{
			// Invariant culture keeps the digits the same on every machine; a value of 7 gives
			// "7;".
			return this.int2.ToString(CultureInfo.InvariantCulture) + ";";
		}
	}

	public class UnknownInt2s : System.Collections.IEnumerable
	{
		private UnknownInt2[] unknownInt2s;

		public UnknownInt2s(UnknownInt2[] ui2Array)
		{
			// Only the references are copied, so the collection keeps no link to the caller's
			// array.
			this.unknownInt2s = new UnknownInt2[ui2Array.Length];
			for (int i=0; i<ui2Array.Length; i++)
			{
				unknownInt2s[i] = ui2Array[i];
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
		{
			return new UnknownInt2sEnum(unknownInt2s);
		}
	}

	internal class UnknownInt2sEnum : System.Collections.IEnumerator
	{
		public UnknownInt2[] unknownInt2s;

		// Enumerators are positioned before the first element
		// until the first MoveNext() call.
		int position = -1;

		public UnknownInt2sEnum(UnknownInt2[] list)
		{
			this.unknownInt2s = list;
		}

		public bool MoveNext()
		{
			position++;
			return (position < unknownInt2s.Length);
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
					return unknownInt2s[position];
				}
				catch (IndexOutOfRangeException)
				{
					// Current before the first MoveNext or past the end hits an out-of-range
					// index, reported as InvalidOperationException as the IEnumerator contract
					// expects.
					throw new InvalidOperationException();
				}
			}
		}
	}
}
