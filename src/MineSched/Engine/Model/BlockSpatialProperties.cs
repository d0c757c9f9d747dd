using System;
using System.Collections.Generic;

using MineSched.Maths;
using MineSched.Util.Localization;

namespace MineSched.Engine.Model
{
	/// <summary>
	/// Type of mining, more descriptive than a direction of front movement
	/// This allows partitioning of activities into blocks, subblocks,
	/// polygons, polygon segments, intersections with constraint 
	/// files, etc.
	/// </summary>
	[NonLocalised]
	public enum MiningOrFillMethodType
	{
		/// <summary>
		/// Benches is zero, so a properties object that is not set up reads as bench mining.
		/// </summary>
		Benches = 0,
		BenchPolygons,
		Polygons,
		Solids,
		Whole,
		SlopingFaces,
		Floor,
		Path,
		Solid1,
		Solid2,
		Solid3,
		Seam
	}

	/// <summary>
	/// Possible constraint configurations. This allows partitioning of activities
	/// into blocks, subblocks, polygons, polygon segments, intersections with 
	/// constraint files, etc.<br/><br/>
	/// Undefined - There is no partial percentage processing instructions.<br/>
	/// Polygon - Partial percentages are calculated on a per polygon ID basis.<br/>
	/// Solid -  Partial percentages are calculated on a per solid object basis.<br/>
	/// Constraint1 through to Constraint6 reference the constraints that the
	/// block is intersected with.<br/>
	/// </summary>
	[NonLocalised]
	public enum PartialConstraintType
	{
		/// <summary>
		/// Undefined is zero, so partial percentages have no target unless one is set.
		/// </summary>
		Undefined = 0,
		Polygon,
		Solid,
		/// <summary>
		/// Constraint1 to Constraint6 refer to the block's constraints by position; the enum covers
		/// no more than six.
		/// </summary>
		Constraint1,
		Constraint2,
		Constraint3,
		Constraint4,
		Constraint5,
		Constraint6,
		None,
		Millions,
		Mass,
		Thousands,
		Hundreds,
		Tens,
		Units,
		Tenths,
		Hundredths,
		Thousandths
	}

	/// <summary>
	/// Shared by production and fill locations to say how work is split into blocks.
	/// </summary>
	public class BlockSpatialProperties
	{
		/// <value> Mining method </value>
		public MiningOrFillMethodType Method;
		public string AssociatedPolylineURI;
		public string AssociatedSolidURI;
		/// <summary>
		/// Direction and the bench elevations are strings, so their format is not checked here.
		/// </summary>
		public string Direction;
		public decimal XBlockSize;
		public decimal YBlockSize;
		public BenchPositionType BenchPosition;
		public string FirstMidBenchElevation;
		public string LastMidBenchElevation;
		public string BenchHeight;
		public bool IsBlockConsolidatedEnabled;

		/// <summary>
		/// Starts empty so constraints can be added at once; the order matters for the Constraint1
		/// to Constraint6 references.
		/// </summary>
		public List<Constraint> Constraints = new List<Constraint>();

		#region PartialPercentageData
		/// <summary>
		/// PartialPrecision and PartialOn are only meaningful when this flag is true.
		/// </summary>
		public bool IsPartialPercentagesEnabled;
		public int PartialPrecision;
		public PartialConstraintType PartialOn;
		#endregion

		
		public string GeologicalSourceName;
	}
}
