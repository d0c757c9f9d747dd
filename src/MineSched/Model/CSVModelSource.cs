using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using MineSched.Util.IO;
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
		/// Whether the column names are read with ColumnPrefix in front
		/// </summary>
		public bool UseColumnPrefix { get; set; }

		public string ColumnPrefix { get; set; }

		/// <summary>
		/// The optional chainage column
		/// </summary>
		public string ChainageColumn { get; set; }

		/// <summary>
		/// The columns that model properties are read from
		/// </summary>
		public List<CSVPropertyColumn> PropertyColumns { get; } = new List<CSVPropertyColumn>();

		/// <summary>
		/// An expression over the row's columns; a row is processed only where it is true. Blank
		/// processes every row.
		/// </summary>
		public string ProcessingPredicate { get; set; }

		/// <summary>
		/// Loads the file from the header row on into a table whose column types are guessed from
		/// their values; empty when the file cannot be read.
		/// </summary>
		public DataTable LoadDataTable()
		{
			int lineCount;
			using (var reader = FileTools.ReadTextFileLines(Model.GeometrySource.FinalAddress, Math.Max(HeaderRow - 1, 0), int.MaxValue, out lineCount))
				return reader == null ? new DataTable() : CSVTools.LoadCSV(reader, HeaderRow >= 1 ? CSVTools.ColumnCreationMethod.UseHeader : CSVTools.ColumnCreationMethod.UseRawCells);
		}

		/// <summary>
		/// Evaluates the predicate with the row's values as its parameters, by column name.
		/// </summary>
		public static bool EvaluatePredicate(DataRow row, string predicate)
		{
			var expression = new NCalc.Expression(predicate);
			foreach (DataColumn column in row.Table.Columns)
				expression.Parameters[column.ColumnName] = row[column];
			return Convert.ToBoolean(expression.Evaluate(), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts a raw value to the column's type; throws when it cannot.
		/// </summary>
		public static object ConvertColumn(DataColumn column, object value)
		{
			return Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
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

	/// <summary>
	/// A model property read from a CSV column
	/// </summary>
	[Serializable]
	public class CSVPropertyColumn
	{
		public string PropertyName { get; set; }
		public string ColumnName { get; set; }
		public bool IsReadOnly { get; set; }
		public object DefaultValue { get; set; }
	}
}
