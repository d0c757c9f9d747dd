using System;
using MineSched.Util;

namespace MineSched.Model.IO
{
	/// <summary>
	/// Represents version numbers in scenarios.
	/// </summary>
	public class ScenarioVersion : IComparable<ScenarioVersion>
	{
		private readonly string version;

		/// <summary>
		/// Initializes a new instance of the <c>ScenarioVersion</c> class.
		/// </summary>
		/// <param name="versionString">The version number as a string.</param>
		public ScenarioVersion(string versionString)
		{
			this.version = versionString;
		}

		/// <summary>
		/// Gets a value indicating whether this is the unknown version.
		/// </summary>
		public bool IsUnknown
		{
			// Both a null and an empty version string count as unknown.
			get{return string.IsNullOrEmpty(this.version);}
		}

		/// <summary>
		/// The 9.0 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V90 = new ScenarioVersion("9.0");

		/// <summary>
		/// The 8.0 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V80 = new ScenarioVersion("8.0");

		/// <summary>
		/// The 7.1 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V71 = new ScenarioVersion("7.1");

		/// <summary>
		/// The 7.0 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V70 = new ScenarioVersion("7.0");

		/// <summary>
		/// The 6.1 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V61 = new ScenarioVersion("6.1");

		/// <summary>
		/// The 6.0 scenario version.
		/// </summary>
		public static readonly ScenarioVersion V60 = new ScenarioVersion("1");

		/// <summary>
		/// The latest known compatible scenario version.
		/// </summary>
		public static readonly ScenarioVersion Current = V90;

		/// <summary>
		/// The unknown scenario version.
		/// </summary>
		public static readonly ScenarioVersion Unknown = new ScenarioVersion(string.Empty);


		/// <summary>
		/// The left operand must not be null because CompareTo is called on it. A null right
		/// operand counts as smaller.
		/// </summary>
		public static bool operator <(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return lhs.CompareTo(rhs) < 0;
		}

		public static bool operator <=(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return lhs.CompareTo(rhs) < 0 || lhs.CompareTo(rhs) == 0;
		}

		public static bool operator ==(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return lhs.CompareTo(rhs) == 0;
		}

		public static bool operator !=(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return !(lhs.CompareTo(rhs) == 0);
		}

		public static bool operator >(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return lhs.CompareTo(rhs) > 0;
		}

		public static bool operator >=(ScenarioVersion lhs, ScenarioVersion rhs)
		{
			return lhs.CompareTo(rhs) > 0 || lhs.CompareTo(rhs) == 0;
		}

		public override string ToString()
		{
			// The stored string comes back unchanged, so this is null if the version was built
			// from null.
			return this.version;
		}

		public override int GetHashCode()
		{
			return this.version.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// An object that is not a ScenarioVersion becomes null here and so never compares
			// equal.
			return this.CompareTo(obj as ScenarioVersion) == 0;
		}

		#region IComparable<ScenarioVersion> Members

		public int CompareTo(ScenarioVersion other)
		{
			// A null version sorts before every version, so CompareTo returns 1 and Equals returns
			// false for null.
			if (ReferenceEquals(other, null))
				return 1;
			// The ordering and equality of all versions come from NaturalComparer with the current
			// culture, ignoring case.
			return NaturalComparer.CurrentCultureIgnoreCase.Compare(this.version, other.version);
		}

		#endregion
	}
}
