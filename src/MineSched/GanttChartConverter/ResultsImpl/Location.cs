/*
 * Base for locations built from schedule results; it wraps one MiningLocation together with the
 * results reader. Quantities added and removed are taken from material movement rows whose
 * destination or source is this location. The filtering is deferred until the first quantity
 * request and then reused for the object's lifetime. Labels are resolved through named text user
 * parameters: the location's own value when one exists, otherwise the parameter's background
 * value. Subclasses supply the sub-locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Helpers;

namespace MineSched.GanttChartConverter.ResultsImpl
{
	public abstract class Location : ILocation
	{
		protected readonly IScheduleResultsReader Reader;
		/// <summary>
		/// Lazy so the movement table is scanned only when a removed quantity is first asked for,
		/// and at most once per instance.
		/// </summary>
		private readonly Lazy<MaterialMovementContainer> removedMaterial;
		private readonly Lazy<MaterialMovementContainer> addedMaterial;
		public readonly MiningLocation ResultMiningLocation;

		public abstract IEnumerable<ISubLocation> SubLocations { get; }

		protected Location(IScheduleResultsReader reader, MiningLocation resultMiningLocation)
		{
			this.Reader = reader;
			this.ResultMiningLocation = resultMiningLocation;
			// The lambdas capture this and read Reader and ResultMiningLocation only when first
			// evaluated. Rows are matched to the location with the == operator.
			this.addedMaterial = new Lazy<MaterialMovementContainer>(() => new MaterialMovementContainer(this.Reader.MaterialMovementTable.MaterialMovement.Where(m => m.DestinationLocation == this.ResultMiningLocation)));	
			this.removedMaterial = new Lazy<MaterialMovementContainer>(() => new MaterialMovementContainer(this.Reader.MaterialMovementTable.MaterialMovement.Where(m => m.SourceLocation == this.ResultMiningLocation)));
		}

		#region Implementation of ILocation

		public string Name
		{
			get { return this.ResultMiningLocation.Name; }
		}

		public double GetQuantityRemoved(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
		{
			return measure.GetValueFromMaterial(this.Reader, materialClasses, this.removedMaterial.Value.MaterialMoved);
		}

		public double GetQuantityAdded(IMaterialMeasure measure, IEnumerable<IMaterialClass> materialClasses)
		{
			return measure.GetValueFromMaterial(this.Reader, materialClasses, this.addedMaterial.Value.MaterialMoved);
		}        

        #endregion

		#region Implementation of IEquatable<ILocation>

		/// <summary>
		/// Only other Location instances can be equal, compared by their MiningLocation with ==;
		/// null or any other ILocation implementation gives false.
		/// </summary>
		public bool Equals(ILocation other)
		{
			var location = other as Location;
			return location != null && this.ResultMiningLocation == location.ResultMiningLocation;
		}

		#endregion

		#region Implementation of IHasLabels

		/// <summary>
		/// True whenever a parameter with this name exists anywhere, even if this location has no
		/// value of its own; GetLabelValue then returns the background value.
		/// </summary>
		public bool HasLabel(string labelName)
		{
			TextUserParameter tup = this.GetTextUserParameterByName(labelName);
			return tup != null;
		}

		/// <summary>
		/// Three outcomes. With no parameter of that name the result is String.Empty. With a
		/// parameter but no row for this location, the parameter's BackgroundValue is returned.
		/// Otherwise the row's value is returned. For example, a label "Zone" with background
		/// "None" and no row for this location yields "None".
		/// </summary>
		public string GetLabelValue(string labelName)
		{
			TextUserParameter tup = this.GetTextUserParameterByName(labelName);
			if (tup == null)
			{
				return String.Empty;
			}

			MiningLocationTextUserParameterValue mlup = this.Reader.LocationTable.MiningLocationTextUserParameterValues.FirstOrDefault(t => t.MiningLocation == this.ResultMiningLocation && t.TextUserParameter == tup);

			if (mlup == null)
			{
				return tup.BackgroundValue;
			}
			return mlup.Value;
		}

		private TextUserParameter GetTextUserParameterByName(string userParameterName)
		{
			// Parameters are looked up in the material table by exact, case-sensitive name, and
			// the first match is used.
			return this.Reader.MaterialTable.TextUserParameters.FirstOrDefault(tup => tup.Name == userParameterName);
		}

		#endregion

		public override string ToString()
		{
			return String.Format("Location: {0}", this.Name);
		}
	}
}
