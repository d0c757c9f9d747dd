using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Util;

namespace MineSched.Model
{
	/// <summary>
	/// Defines a report for a period. The report definition 
	/// acts as a prototype that can be used to build tables and
	/// other forms of reporting
	/// </summary>
	public class CustomReportDefinition : OptionalEntity, ICloneable, INamedObject
	{
		#region fields
		private FileReference csvFilename;
		private CustomReportType reportType;
		private CustomReportPeriodOrder periodOrder;
		private CustomReportCSVOptions csvOptions;
		private string excelTemplateFilename;
		private bool computeTotals;
		private bool automaticTitles;
		private FixedBindingList<CustomReportCodeGroup> groups;
		private int titleLineCount;
		#endregion

		#region ctor
		/// <summary>
		/// Constructs an instance of <see cref="CustomReportDefinition"/>
		/// </summary>
		public CustomReportDefinition()
		{
			// Subscribing here lets every group added later be given this report as its parent.
			this.groups = new FixedBindingList<CustomReportCodeGroup>();
			this.groups.ListChanged += CodeGroups_ListChanged;
			this.csvOptions = new CustomReportCSVOptions();
			this.ComputeTotals = true;
			this.titleLineCount = 1;
			this.AutomaticTitles = true;
			// The default template name is a suffix that the CSVFilename setter prefixes with the
			// base name.
			this.ExcelTemplateFilename = (FileReference) "_template.xls";
		}
		#endregion

		#region INamedObject members

		public string Name
		{
			get
			{
				return (string) CSVFilename;
			}
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets/sets the base name of the report files. 
		/// This name will be the base name for all files written out
		/// where other files will have additional suffixes added to the base name
		/// </summary>
		public FileReference CSVFilename
		{
			get
			{
				return this.csvFilename;
			}
			set
			{
				// Both old values are read before csvFilename is assigned, because the template is
				// re-based on the previous base name. Example: base "" and template
				// "_template.xls", then set "pit" to get "pit_template.xls". Setting "north"
				// afterwards gives "north_template.xls". A template that doesn't start with the
				// old base is left as the user set it.
				var previousTemplate = (string) this.ExcelTemplateFilename;
				var previousBase = (string) this.CSVFilename;
				// Update Template if appropiate
				if (string.IsNullOrEmpty(previousBase))
				{
					this.ExcelTemplateFilename = (FileReference) ((string) value + previousTemplate);
				}
				else if (previousTemplate.StartsWith(previousBase))
				{
					this.ExcelTemplateFilename = (FileReference) ((string) value + previousTemplate.Substring(previousBase.Length));
				}

				// Update value
				this.csvFilename = value;

				// Update dependent properties
				RaisePropertyChanged("CSVFilename");
				// Name is derived from CSVFilename, so its binding must be notified too.
				RaisePropertyChanged("Name");
			}
		}

		/// <summary>
		/// Gets/sets the content type of the report
		/// </summary>
		public CustomReportType ReportType
		{
			get
			{
				return this.reportType;
			}
			set
			{
				this.reportType = value;
				RaisePropertyChanged("ReportType");
			}
		}

		public CustomReportPeriodOrder DisplayPeriodOrder
		{
			get
			{
				// Bench reports always put periods in columns. The user's PeriodOrder is still
				// stored and reappears for other types.
				return this.ReportType == CustomReportType.Bench ? CustomReportPeriodOrder.Column : this.PeriodOrder;
			}
			set
			{
				this.PeriodOrder = value;
			}
		}

		public CustomReportPeriodOrder PeriodOrder
		{
			get
			{
				return this.periodOrder;
			}
			set
			{
				this.periodOrder = value;
				RaisePropertyChanged("PeriodOrder");
			}
		}

		/// <summary>
		/// Options governing CSV export
		/// </summary>
		public CustomReportCSVOptions CSVOptions
		{
			get
			{
				return this.csvOptions;
			}
			set
			{
				// Null is replaced with defaults, so CSVOptions is never null.
				this.csvOptions = value ?? new CustomReportCSVOptions();
				RaisePropertyChanged("CSVOptions");
			}
		}

		/// <summary>
		/// Gets/sets the template file name used to construct the excel file name
		/// </summary>
		public FileReference ExcelTemplateFilename
		{
			get
			{
				return (FileReference) this.excelTemplateFilename;
			}
			set
			{
				this.excelTemplateFilename = (string) value;
				RaisePropertyChanged("ExcelTemplateFilename");
			}
		}

		/// <summary>
		/// Gets/sets whether totals for each code group should be computed and displayed or not
		/// </summary>
		public bool ComputeTotals
		{
			get
			{
				// Only Standard and Bench reports show totals. The stored flag survives type
				// changes.
				return this.computeTotals && ((this.ReportType == CustomReportType.Summary) || (this.ReportType == CustomReportType.Bench));
			}
			set
			{
				this.computeTotals = value;
				RaisePropertyChanged("ComputeTotals");
			}
		}

		/// <summary>
		/// Gets/sets whether the column titles in this report should be determined automatically as opposed
		/// to being specified by the user
		/// </summary>
		public bool AutomaticTitles
		{
			get
			{
				return this.automaticTitles;
			}
			set
			{
				// Guarded so that re-assigning the same value doesn't reset titles. Switching on
				// overwrites every group's titles with defaults and goes back to one title line.
				if (this.automaticTitles != value)
				{
					this.automaticTitles = value;
					if (this.automaticTitles)
					{
						foreach (var g in this.CodeGroups)
						{
							g.ApplyDefaultTitles();
						}
						this.TitleLineCount = 1;
					}
					RaisePropertyChanged("AutomaticTitles");
				}
			}
		}

		/// <summary>
		/// Gets the groups in this report
		/// </summary>
		public FixedBindingList<CustomReportCodeGroup> CodeGroups
		{
			get
			{
				return this.groups;
			}
		}

		/// <summary>
		/// Gets/sets the number of titles for all columns in this report
		/// </summary>
		public int TitleLineCount
		{
			get
			{
				return this.titleLineCount;
			}
			set
			{
				// Negative counts clamp to 0.
				this.titleLineCount = Math.Max(0, value);
				RaisePropertyChanged("TitleLineCount");
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Clones a copy of this custom-report definition
		/// </summary>
		/// <returns></returns>
		public CustomReportDefinition Clone()
		{
			// The constructor's defaults come first, and the listed properties then overwrite
			// them. AutomaticTitles defaults to true, so copying true causes no title reset.
			var clone = new CustomReportDefinition();
			clone.ReportType = ReportType;
			clone.CSVFilename = CSVFilename;
			clone.PeriodOrder = PeriodOrder;
			clone.CSVOptions = CSVOptions;
			clone.ComputeTotals = ComputeTotals;
			clone.TitleLineCount = TitleLineCount;
			clone.AutomaticTitles = AutomaticTitles;
			clone.ExcelTemplateFilename = ExcelTemplateFilename;
			clone.CodeGroups.Clear();
			// Each cloned group gets this clone as its Report through the ListChanged handler.
			clone.CodeGroups.AddRange(this.CodeGroups.Select(g => g.Clone()).ToArray());
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		private void CodeGroups_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Only additions are handled. A removed group keeps its Report reference.
			if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				var newCodeGroup = this.groups[e.NewIndex];
				if (newCodeGroup != null)
				{
					// See if we are moving the code group from some other report
					if ((newCodeGroup.Report != null) && (newCodeGroup.Report != this))
					{
						// Remove it from the old one
						newCodeGroup.Report.CodeGroups.Remove(newCodeGroup);
					}

					// Ensure we become this code group's report parent
					newCodeGroup.Report = this;
				}
			}
		}

		#endregion
	}
}
