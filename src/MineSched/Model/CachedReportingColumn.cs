namespace MineSched.Model
{
	using System;

	/// <summary>
	/// Represents a column in a report. This is an immutable class.
	/// </summary>
	/// <remarks>
	/// This represents a cached column, as opposed to
	/// the Custom Report Column (Definition) that is editable
	/// via the UI.
	/// </remarks>
	[Serializable]
	public class CachedReportingColumn : IEquatable<CachedReportingColumn>, IComparable<CachedReportingColumn>
	{
		/// <summary>
		/// Extra data that must uniquely indentify this column.
		/// </summary>
		/// <remarks>
		/// This class must incorporate a value
		/// for each field that should be distinct between columns
		/// in the same graph or report. This value must be immutable.
		/// </remarks>
		private readonly string value;

		/// <summary>
		/// Initializes a new instance of the <see cref="CachedReportingColumn" /> class.
		/// </summary>
		/// <param name="column">The report column.</param>
		public CachedReportingColumn(IReportingColumn column)
		{
			// The resources text becomes part of the identity key built below.
			string resources = column.Resources.ToString();
			// When a movement is set, resources are collapsed to "*". Columns that differ only in
			// resources then get the same key and count as one column.
			if (column.Movement != CustomReportMaterialMovement.None)
			{
			    resources = "*";
			}

			// This string is the whole identity, used for equality, hashing and ordering. A field
			// that should tell columns apart must be added here. Field order sets the sort order.
			this.value = string.Format("'{0}' '{1}' '{2}' '{3}' '{4}' '{5}' '{6}'", 
                column.Quality, 
                column.ProductionStockpileAndFillLocations,
                column.DevelopmentLocations,     
                column.Materials,
                resources,
                column.Movement, 
				column.TextParameters);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CachedReportingColumn" /> class from its string representation.
		/// </summary>
		/// <param name="value">The value.</param>
		private CachedReportingColumn(string value)
		{
			this.value = value;
		}

		/// <summary>
		/// Creates a column definition from its string representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static CachedReportingColumn FromString(string value)
		{
			// The string is stored as given, without parsing. It only matches a constructed column
			// if it came from ToString.
			return new CachedReportingColumn(value);
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
			return value;
		}

		/// <summary>
		/// Compares two objects for equality.
		/// </summary>
		/// <param name="obj">The object to compare to.</param>
		/// <returns>True if the object are equal.</returns>
		public override bool Equals(object obj)
		{
			// The exact type must match, so a subclass instance never equals a base instance.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			return this.Equals((CachedReportingColumn)obj);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			return this.value.GetHashCode();
		}

		/// <summary>
		/// Compares this instance to another instance.
		/// </summary>
		/// <param name="other">The column to compare to.</param>
		/// <returns>True if the two instances are equal.</returns>
		public bool Equals(CachedReportingColumn other)
		{
			return this.CompareTo(other) == 0;
		}

		/// <summary>
		/// Compares this instance to another instance to determine order.
		/// </summary>
		/// <param name="other">The column to compare to.</param>
		/// <returns>
		/// A negative value if this instance is &lt; other, 0 if they are equal, or a positive value if this instance is > other.
		/// </returns>
		public int CompareTo(CachedReportingColumn other)
		{
			// A null other compares as a null string, which sorts before any instance, so
			// Equals(null) is false.
			string otherValue = other != null ? other.value : null;
			return string.Compare(this.value, otherValue, StringComparison.InvariantCulture);
		}
	}
}
