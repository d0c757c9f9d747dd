/*
 * Holds one constraint record and the enums used by constraints and block spatial settings. Fields
 * are grouped by region per constraint kind. Nothing in the class ties a group to Type, so groups
 * that are not used keep their default values.
 */
using MineSched.Util.Localization;

namespace MineSched.Engine.Model
{
	/// <summary> A definition of a constraining "skin" for a mining location.  </summary>
	public class Constraint
	{
		/// <value> The type of constraint. </value>
		public ConstraintType Type;

		#region Constraint - Solid/Grid/Triangulation/Objects;  Plane/XPlane/YPlane/ZPlane
		public string ConstraintFilePath;

		public string GridFilePath;
		public string TriangulationURI;
		public string ObjectRange;
		public string TrisolationRange;
		public bool Above;
		public bool Inside;
		#endregion Constraint - Solid/Grid/Triangulation/Objects;  Plane/XPlane/YPlane/ZPlane

		#region Constraint - String
		public string PolylineURI;
		public string StringRange;
		public string SegmentRange;
		public StringConstraintExtensionType ExtendDirection;
		#endregion Constraint - String

		#region Constraint block

		/// <summary>
		/// Bounds are kept as strings, not numbers.
		/// </summary>
		public string UpperBound;
		public string LowerBound;

		#endregion Constraint block

		#region X-Y-Z values
		public string BlockAttributeName;
		public ConstraintOperatorType Operator;
		public string BlockValue;
		/// <summary>
		/// A decimal, unlike the string BlockValue beside it; it is zero when not set.
		/// </summary>
		public decimal XYZValue;
		#endregion X-Y-Z values

		#region A-B-C-D values
		/// <summary>
		/// Four decimal values, each zero until assigned.
		/// </summary>
		public decimal AValue;
		public decimal BValue;
		public decimal CValue;
		public decimal DValue;
		#endregion A-B-C-D values

	}

	/// <summary> An enumeration for the supported constraint types. </summary>
	[NonLocalised]
	public enum ConstraintType
	{
		/// <value> A block based constraint </value>
		Block = 0,
		/// <summary>
		/// Values count on from Block = 0, so Surface is 1 and ConstraintFile is 9. Reordering
		/// members changes these numbers.
		/// </summary>
		Surface,
		Grid,
		Solid,
		String,
		Plane,
		XPlane,
		YPlane,
		ZPlane,
		ConstraintFile
	}

	/// <summary>
	/// Top = 0, so Centre is 5; the default for an unset field is Top.
	/// </summary>
	[NonLocalised]
	public enum BenchPositionType
	{
		Top = 0,
		Middle,
		Bottom,
		Flooring,
		Floating,
		Centre
	}

	/// <summary>
	/// Less = 0 through Greater = 5, so an unset Operator reads as Less.
	/// </summary>
	[NonLocalised]
	public enum ConstraintOperatorType
	{
		Less = 0,
		LessOrEqual,
		Equal,
		NotEqual,
		GreaterOrEqual,
		Greater
	}

	/// <summary>
	/// X = 0 through End = 5, so an unset ExtendDirection is X, not None.
	/// </summary>
	[NonLocalised]
	public enum StringConstraintExtensionType
	{
		X = 0,
		Y,
		Z,
		None,
		Start,
		End
	}
}
