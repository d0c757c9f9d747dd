/*
 * Orders and compares decimal priority sequences by length first, then element by element, and
 * gives equal sequences equal hashes for dictionary lookups.
 */
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
	class PriorityComparer : IComparer<decimal[]>, IEqualityComparer<decimal[]>
	{
		public int Compare(decimal[] x, decimal[] y)
		{
			// A shorter sequence always sorts first, whatever its values: [9] precedes [1,1].
			if (x.Length < y.Length)
			{
				return - 1;
			}

			if (x.Length > y.Length)
			{
				return +1;
			}

			for (int i = 0; i < x.Length; i++)
			{
				var compareResult = x[i].CompareTo(y[i]);
				if (compareResult != 0)
				{
					return compareResult;
				}
			}

			return 0;
		}


		public bool Equals(decimal[] x, decimal[] y)
		{
			return x.SequenceEqual(y);
		}

		public int GetHashCode(decimal[] obj)
		{
			int hashCode = 0;

			foreach (var v in obj)
			{
				hashCode ^= v.GetHashCode();
			}

			return hashCode;
		}
	}
}
