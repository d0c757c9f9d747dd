namespace MineSched.Model
{
	using global::System;
	using global::System.ComponentModel;

	/// <summary>
	/// Represents a quality calculation on 
	/// a set of production locations in a planned scenario.
	/// </summary>
	[TypeConverter(typeof(ChartableQualityConverter))]
	public class ChartableQuality : IEquatable<ChartableQuality>
	{
		/// <summary>
		/// Gets the type of chartable quality.
		/// </summary>
		/// <value>The type.</value>
		public ChartableQualityType Type { get; private set; }

		/// <summary>
		/// Gets the name of the quality calculation.
		/// Names are case insensitive.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; private set; }

		/// <summary>
		/// Constructs an instance of this class and sets the
		/// name and type of the quality algorithm.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="type">The type.</param>
		public ChartableQuality(string name, ChartableQualityType type)
		{
			// There is no validation, so a null name is stored as is.
			Name = name;
			Type = type;
		}

		/// <summary>
		/// Returns true if the two qualities are of equivalent type and name.
		/// </summary>
		/// <param name="other">The other item to compare to.</param>
		/// <returns>
		/// True if all fields are the same.
		/// </returns>
		public bool Equals(ChartableQuality other)
		{
			// Both type and name must match, so a Measure and an Activity with the same name are
			// not equal. Names are compared through Scenario.NameEqualityComparer, not ordinal
			// equality.
			return (other != null) && (this.Type == other.Type)
				&& Scenario.NameEqualityComparer.Equals(this.Name, other.Name);
		}

		/// <summary>
		/// Returns true if the two qualities are of 
		/// equivalent type and name.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>
		/// True if all fields are the same.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Any object that is not a ChartableQuality casts to null and compares unequal.
			return this.Equals(obj as ChartableQuality);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// Only the name is hashed, so a Measure and an Activity with the same name share a
			// hash.
			return this.Name.GetHashCode();
		}

		/// <summary>
		/// Compare to instances of a chartable quality for equality.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns><c>true</c> if the instances represent the same measure quality type; otherwise <c>false</c>.</returns>
		public static bool operator ==(ChartableQuality lhs, ChartableQuality rhs)
		{
			// ReferenceEquals is used so the null checks do not re-enter this operator.
			bool leftNull = ReferenceEquals(lhs, null);
			bool rightNull = ReferenceEquals(rhs, null);

			if (leftNull && rightNull)
			{
				return true;
			}

			if (leftNull || rightNull)
			{
				return false;
			}

			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Compare to instances of a chartable quality for inequality.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns><c>true</c> if not the same quality type; otherwise <c>false</c>.</returns>
		public static bool operator !=(ChartableQuality lhs, ChartableQuality rhs)
		{
			// This is defined through == so both operators handle nulls the same way.
			return !(lhs == rhs);
		}

		/// <summary>
		/// Converts a <see cref="T:MineSched.Model.ChartableQuality" /> to string.
		/// </summary>
		/// <param name="item">The chartable quality.</param>
		/// <returns>The quality name as a string.</returns>
		public static implicit operator string(ChartableQuality item)
		{
			// A null quality converts to a null string rather than throwing.
			return item == null ? (string)null : item.Name;
		}

		/// <summary>
		/// Converts a string to a <see cref="T:MineSched.Model.ChartableQuality" />.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The chartable measure based on the string.</returns>
		public static implicit operator ChartableQuality(string item)
		{
			// A string always converts to a Measure, never an Activity. A null string gives an
			// empty-named Measure, not a null reference.
			return Measure(item ?? string.Empty);
		}

		/// <summary>
		/// Returns string representation.
		/// </summary>
		/// <returns>The quality name.</returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Creates a chartable Measure.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The chartable quality created from the name passed.</returns>
		public static ChartableQuality Measure(string name)
		{
			return new ChartableQuality(name, ChartableQualityType.Measure);
		}

		/// <summary>
		/// Creates a chartable Activity.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The chartable quality created from the name passed.</returns>
		public static ChartableQuality Activity(string name)
		{
			return new ChartableQuality(name, ChartableQualityType.Activity);
		}

		/// <summary>
		/// Determines whether the specified code is null or empty.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <returns>
		///   <c>true</c> if the specified code is null or empty; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsNullOrEmpty(ChartableQuality code)
		{
			// Treats a null reference and an empty-named instance alike, such as the result of
			// converting a null string.
			return code == null || string.IsNullOrEmpty(code.Name);
		}
	}
}
