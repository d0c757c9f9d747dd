using System;
using System.Linq;
using MineSched.Logic.Outputs;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Logic.Development
{
	/// <summary>
	/// Holds the geometry, position along its heading, size, mass and output data of one
	/// development chunk cut from a heading.
	/// </summary>
	public class Chunk
	{
		/// <summary>
		/// The heading whose centreline the chunk was cut from.
		/// </summary>
		public Heading Heading;
		/// <summary>
		/// Points along the heading path that make up this chunk.
		/// </summary>
		public PointOnPath[] Points;
		/// <summary>
		/// Centre point of the chunk.
		/// </summary>
		public Vector3 Centre;
		/// <summary>
		/// Stringer number (null if the heading is not in a stringer)
		/// </summary>
		public int? StringID;
		/// <summary>
		/// Index of the segment that the chunk is part of
		/// </summary>
		public int SegmentID;
		/// <summary>
		/// The distance from the start of the heading at which this chunk starts.
		/// </summary>
		public double StartDistanceAlongHeading;
		/// <summary>
		/// Length stored as linear feet, this will be the length of the associated geologcial model
		/// (if it exists) 
		/// </summary>
		public double Length;
		/// <summary>
		/// Width, of the centreline along which the chunk was produced
		/// (not of the inflated according to the profile)
		/// </summary>
		public double Width;
		/// <summary>
		/// Height, of the centreline along which the chunk was produced
		/// (not of the inflated according to the profile)
		/// </summary>
		public double Height;
		/// <summary>
		/// Volume of the chunk based on height, width and length.
		/// Length will be defined by the geology (if potential surfaces exist)
		/// </summary>
		public double Volume;
		/// <summary>
		/// Mass, of the chunk based on the mass and volume of the geological model.
		/// Will be the numerical integral of the mass over the length of the chunk
		/// (of you want to use <see cref="SummaryDataItem.Mass"/> to compute the distribution
		/// of the mass within chunks.)
		/// </summary>
		public double Mass;
		/// <summary>
		/// This is the model used to draw the geology and profile of the chunk.
		/// </summary>
		public GeologicalModelSource GeologicalSource;
		/// <summary>
		/// This is the profile that the heading will actually be inflated according to.
		/// </summary>
		public Profile Profile;
		/// <summary>
		/// Additional description columns for the chunk output
		/// (found from the centreline's special data, as with centerline descriptors)
		/// </summary>
		public string[] ExtraInfo;
		/// <summary>
		/// Progress details used when writing the chunk to the development outputs; only visible
		/// inside this assembly.
		/// </summary>
		internal OutputsHelper.DevelopmentProgressInfo DevelopmentProgressInfo;
	}
}
