/*
 * Base for sub-locations defined by a block subset inside a mining location. Quantities added and
 * removed come from movement rows whose location and block subset name match this sub-location,
 * filtered lazily once per instance. The static factory picks the concrete subclass from the type
 * of the location's mining method. Polygon-based kinds get the string file cache and bench and
 * solid kinds do not. A method matching none of the four checks yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
	public abstract class SubLocationWithBlockSubset : SubLocation
	{
		/// <summary>
		/// Lazy containers built on first quantity request and reused afterwards.
		/// </summary>
		private readonly Lazy<MaterialMovementContainer> removedMaterial;
		private readonly Lazy<MaterialMovementContainer> addedMaterial;
		public readonly BlockSubset ResultsBlockSubset;

		protected SubLocationWithBlockSubset(IScheduleResultsReader reader, MiningLocation resultsMiningLocation, BlockSubset resultsBlockSubset)
			: base(reader, resultsMiningLocation)
		{
			this.ResultsBlockSubset = resultsBlockSubset;
            // Rows are matched by subset Name, not by object identity. For example, a row with
            // destination location L and a destination block in a subset named "S1" counts toward
            // the added material of the sub-location for L and any subset named "S1".
            addedMaterial = new Lazy<MaterialMovementContainer>(() => new MaterialMovementContainer(this.Reader.MaterialMovementTable.MaterialMovement.Where(m => m.DestinationLocation == this.ResultsMiningLocation && m.DestinationBlock.Subset.Name == this.ResultsBlockSubset.Name)));
            removedMaterial = new Lazy<MaterialMovementContainer>(() => new MaterialMovementContainer(this.Reader.MaterialMovementTable.MaterialMovement.Where(m => m.SourceLocation == this.ResultsMiningLocation && m.SourceBlock.Subset.Name == this.ResultsBlockSubset.Name)));
		}

		/// <summary>
		/// The type checks run in order and the first match decides; callers must handle the null
		/// returned for any other mining method.
		/// </summary>
		public static SubLocationWithBlockSubset GetSubLocationObject(BlockSubset subset, IScheduleResultsReader reader, MiningLocation resultsMiningLocation, GanttChartStringFileCache stringFileCache)
		{            
			if (resultsMiningLocation.Description.MiningMethod is BenchesMiningMethod)
				return new BenchSubLocation(reader, resultsMiningLocation, subset);
			if (resultsMiningLocation.Description.MiningMethod is BenchPolygonsMiningMethod)
				return new BenchPolygonSubLocation(reader, resultsMiningLocation, subset, stringFileCache);
			if (resultsMiningLocation.Description.MiningMethod is PolygonMiningMethod)
				return new PolygonSubLocation(reader, resultsMiningLocation, subset, stringFileCache);
			if (resultsMiningLocation.Description.MiningMethod is SolidsMiningMethod)
				return new SolidSubLocation(reader, resultsMiningLocation, subset);
			return null;
		}

        #region Implementation of IHasMaterialMovement

        /// <summary>
        /// Hands the cached removed movements to the measure, which turns them into a value for the
        /// given material classes.
        /// </summary>
        public override double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
        {
            return measure.GetValueFromMaterial(this.Reader, materialClasses, this.removedMaterial.Value.MaterialMoved);
        }

        public override double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
        {
            return measure.GetValueFromMaterial(this.Reader, materialClasses, this.addedMaterial.Value.MaterialMoved);
        }

        /// <summary>
        /// Subclasses decide how source movements are matched to this sub-location.
        /// </summary>
        public abstract IEnumerable<MaterialMovement> GetMaterialMovementFrom();      

        #endregion
	}
}
