/*
 * Root of the sub-location hierarchy. It holds the reader and the owning MiningLocation and leaves
 * name, parent location, material quantities and text fields to subclasses. Equality and ToString
 * are built on those abstract members, so a subclass's Name affects whether two sub-locations are
 * treated as the same.
 */
using System;
using System.Collections.Generic;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.GanttChartConverter.ResultsImpl
{
	public abstract class SubLocation : ISubLocation
	{
		protected readonly IScheduleResultsReader Reader;
		protected readonly MiningLocation ResultsMiningLocation;

		public abstract ILocation Location { get; }

		#region Implementation of ISubLocation

		public abstract string Name { get; }

		#region Implementation of IHasMaterialMovement

		public abstract double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses);

		public abstract double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses);

        #endregion

        #region Implementation of IHasTextFieldData

        public abstract bool HasTextFieldData(string fieldName);

        public abstract string GetTextFieldData(string fieldName);        

        #endregion
        #endregion

		protected SubLocation(IScheduleResultsReader reader, MiningLocation resultsMiningLocation)
		{
			this.Reader = reader;
			this.ResultsMiningLocation = resultsMiningLocation;
		}

		#region Implementation of IEquatable<ISubLocation>

		/// <summary>
		/// Equal when both are SubLocation instances with the same MiningLocation (by ==) and the
		/// same Name string; the concrete subclass is not compared, and null gives false.
		/// </summary>
		public bool Equals(ISubLocation other)
		{
			var subLocation = other as SubLocation;
			return subLocation != null && this.ResultsMiningLocation == subLocation.ResultsMiningLocation && this.Name == subLocation.Name;
		}

		#endregion

		/// <summary>
		/// Reads the abstract Location property, so a subclass returning null there makes this
		/// throw.
		/// </summary>
		public override string ToString()
		{
			return String.Format("Location: {0}, Sub-location: {1}", this.Location.Name, this.Name);
		}
	}
}
