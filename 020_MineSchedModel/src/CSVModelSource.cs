using System;
using System.Linq;
using Diagram;
using MineSched.Model.GeoData;

namespace MineSched.Model
{
	/// <summary>
	/// A model source that loads data from a CSV file
	/// </summary>
	[Serializable]
	public class CSVModelSource : GeologicalModelSource
	{
		private string xColumn;
		private string yColumn;
		private string zColumn;
		private string materialColumn;
		private string volumeColumn;
		private string massColumn;
		private string volumeAdjustmentColumn;
		private int headerRow;

		/// <summary>
		/// Create a new instance
		/// </summary>
		/// <param name="schedule">The schedule this model source belongs to</param>
		public CSVModelSource(ScheduleDefinition schedule)
		{
			Model = new CSVModelReference(schedule);
			// Assumes headers are on the first row. Values below 1 mean there is no header, and
			// default column names are used.
			HeaderRow = 1;
		}

		/// <summary>
		/// The reference to the instance to load GeologicalModel for
		/// </summary>
		public CSVModelReference Model
		{
			// Null when the base model is not a CSVModelReference.
			get { return  base.Model as CSVModelReference; }
			set { base.Model = value; }
		}

		/// <summary>
		/// A summary of the reference
		/// </summary>
		/// <remarks>Derived classes should override this to return a summary of the reference to identify it</remarks>
		public override string Summary
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The row number that the header data is defined on, 
		/// if less than 1 no header data is assumed and a 
		/// default set of column names are used
		/// </summary>
		public int HeaderRow
		{
			get { return headerRow; }
			set
			{
				// Change events are raised only on a real change, so copying equal values in
				// AssignFrom raises nothing.
				if (headerRow != value)
				{
					headerRow = value;
					RaisePropertyChanged("HeaderRow");
				}
			}
		}

		/// <summary>
		/// The X column
		/// </summary>
		public string XColumn
		{
			get { return xColumn; }
			set
			{
				if (xColumn != value)
				{
					xColumn = value;
					RaisePropertyChanged("XColumn");
				}
			}
		}

		/// <summary>
		/// The Y column
		/// </summary>
		public string YColumn
		{
			get { return yColumn; }
			set
			{
				if (yColumn != value)
				{
					yColumn = value;
					RaisePropertyChanged("YColumn");
				}
			}
		}

		/// <summary>
		/// The Z column
		/// </summary>
		public string ZColumn
		{
			get { return zColumn; }
			set
			{
				if (zColumn != value)
				{
					zColumn = value;
					RaisePropertyChanged("ZColumn");
				}
			}
		}

		/// <summary>
		/// The Material column
		/// </summary>
		public string MaterialColumn
		{
			get { return materialColumn; }
			set
			{
				if (materialColumn != value)
				{
					materialColumn = value;
					RaisePropertyChanged("MaterialColumn");
				}
			}
		}

		/// <summary>
		/// The Mass Column
		/// </summary>
		public string MassColumn
		{
			get { return massColumn; }
			set
			{
				if (massColumn != value)
				{
					massColumn = value;
					RaisePropertyChanged("MassColumn");
				}
			}
		}

		/// <summary>
		/// The Volume column
		/// </summary>
		public string VolumeColumn
		{
			get { return volumeColumn; }
			set
			{
				if (volumeColumn != value)
				{
					volumeColumn = value;
					RaisePropertyChanged("VolumeColumn");
				}
			}
		}

		/// <summary>
		/// The volume adjustment column
		/// </summary>
		public string VolumeAdjustmentColumn
		{
			get { return volumeAdjustmentColumn; }
			set
			{
				if (volumeAdjustmentColumn != value)
				{
					volumeAdjustmentColumn = value;
					RaisePropertyChanged("VolumeAdjustmentColumn");
				}
			}
		}

		/// <summary>
		/// Assigns the property values from another instance to this instance of the same type
		/// </summary>
		/// <param name="other">The other instance of the same type to assign values from</param>
		/// <exception cref="System.ArgumentException">Exception is thrown if the sub-classes are invalid (no base functionality is provided)</exception> 
		/// <remarks>Do not call FirePropertyChanged in this method (the event will be raised upon returning from the method)</remarks>
		public override void AssignFrom(GeologicalModelSource other)
		{
			// Base values are copied first. Column settings are copied only when other is a
			// CSVModelSource, and any other type leaves them unchanged.
			base.AssignFrom(other);
			var source = other as CSVModelSource;
			if (source != null)
			{
				HeaderRow = source.HeaderRow;
				XColumn = source.XColumn;
				YColumn = source.YColumn;
				ZColumn = source.ZColumn;
				MaterialColumn = source.MaterialColumn;
				MassColumn = source.MassColumn;
				VolumeColumn = source.VolumeColumn;
				VolumeAdjustmentColumn = source.VolumeAdjustmentColumn;
			}
		}

		/// <summary>
		/// Creates a clone of this object.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		public override object Clone()
		{
			// Built through the constructor, so the clone gets a new CSVModelReference for the
			// same schedule before the values are copied in.
			var result = new CSVModelSource(Model.Schedule);
			result.AssignFrom(this);
			return result;
		}
	}
}
