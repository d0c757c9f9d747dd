/*
 * Represents a sequenced object whose name joins LocationName and StringNumber with an underscore,
 * whose equality rests on the base CompareTo, and which clones by constructing a new instance from
 * the same location and number.
 */
namespace MineSched.Model
{
	public class SequencedSolid : SequencedObject, System.ICloneable
	{
		public SequencedSolid(LocationDefinition location, int objectNumber)
			: base(location, objectNumber)
		{
		}

		public override string Name
		{
			get { return string.Format("{0}_{1}", LocationName, StringNumber); }
		}

		public override string ToString()
		{
			return base.ToString();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// An argument that is not a SequencedSolid becomes null before reaching CompareTo, so
			// how CompareTo handles null decides the result.
			return CompareTo(obj as SequencedSolid) == 0;
		}

		#region ICloneable Members

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		SequencedSolid Clone()
		{
			return new SequencedSolid(Location, StringNumber);
		}

		#endregion
	}
}
