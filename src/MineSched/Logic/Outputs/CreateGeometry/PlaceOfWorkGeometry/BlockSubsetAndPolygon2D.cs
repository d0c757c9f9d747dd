/*
 * Pairs a block subset worked in a period with its 2D polygon, so one object can be handed on both
 * as the place of work and as its outline. Location is passed in, copied from another place in a
 * period, or taken from the subset's containing location.
 */
using Diagram;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry {
	public class BlockSubsetAndPolygon2D : IBlockSubsetInPeriod, IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod> {
		public Period Period { get; private set; }

		public Location Location { get; private set; }

		public BlockSubset BlockSubset { get; private set; }

		public Polygon2D Polygon { get; private set; }

		/// <summary>
		/// Returns the object itself, since it already implements IBlockSubsetInPeriod.
		/// </summary>
		public IBlockSubsetInPeriod Place => this;

		public BlockSubsetAndPolygon2D(Period period, Location location, BlockSubset blockSubset, Polygon2D polygon) {
			this.Period = period;
			this.Location = location;
			this.BlockSubset = blockSubset;
			this.Polygon = polygon;
		}

		public BlockSubsetAndPolygon2D(IBlockSubsetInPeriod bip, Polygon2D polygon) {
			this.Period = bip.Period;
			this.Location = bip.Location;
			this.BlockSubset = bip.BlockSubset;
			this.Polygon = polygon;
		}
		/// <summary>
		/// Location always comes from the subset here, so it cannot differ from the subset's
		/// containing location as it can with the first constructor.
		/// </summary>
		public BlockSubsetAndPolygon2D(Period period, BlockSubset blockSubset, Polygon2D polygon) {
			this.Period = period;
			this.Location = blockSubset.ContainingLocation;
			this.BlockSubset = blockSubset;
			this.Polygon = polygon;
		}
		/// <summary>
		/// Keeps only the subset the block belongs to, with no reference to the block itself.
		/// </summary>
		public BlockSubsetAndPolygon2D(Period period, Block block, Polygon2D polygon) {
			this.Period = period;
			this.Location = block.Subset.ContainingLocation;
			this.BlockSubset = block.Subset;
			this.Polygon = polygon;
		}
	}
}
