/*
 * Orders sequenced objects by sequence number. Nulls come first, objects with sequence number zero
 * come after all numbered ones, and ties are broken by string number.
 */
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.Logic.DataPresentation
{
	public class SequencedPolygonComparer : IComparer<SequencedObject>
	{
		public int Compare (SequencedObject x, SequencedObject y)
		{
			if (x == null && y == null) {
				return 0;
			}
			if (x == null) {
				return -1;
			}
			if (y == null) {
				return 1;
			}
			var compareSequenceNumber = x.SequenceNumber.CompareTo (y.SequenceNumber);
			if (compareSequenceNumber == 0) {
				return x.StringNumber.CompareTo (y.StringNumber);
			}
			// For example, sequence numbers 0 and 3 compare as 1, so the object numbered 0 sorts
			// after the one numbered 3.
			if (x.SequenceNumber == 0) {
				return 1;
			}
			if (y.SequenceNumber == 0) {
				return -1;
			}
			return compareSequenceNumber;
		}
	}
}
