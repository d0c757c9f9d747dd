/*
 * Defines one column of a custom report: a quality code, five item filters, a material movement
 * kind, a scaling factor, a gap and its title lines. Unset filters read back as the all-matching
 * filter. When the column's code group belongs to a bench-type report, some getters override the
 * stored values. Clone deep-copies the filters and title lines, and the explicit IReportingColumn
 * members expose the same data to reporting code.
 */
using System;
using System.ComponentModel;
using System.Linq;
using MineSched.Util;

namespace MineSched.Model
{
	[Serializable()]
	public class CustomReportColumnDefinition : ICloneable, IReportingColumn
	{
		public static readonly string IndividualLocation = "[Individual Location]";
		public static readonly string DefaultSummaryTitle = "[Value] of [Material] [Movement] [Location]";
		/// <summary>
		/// Begins with the IndividualLocation placeholder.
		/// </summary>
		public static readonly string DefaultIndividualTitle = IndividualLocation + " with [Value] of [Material] [Movement]";

		private ItemFilter productionStockpileAndFillLocations;
		private ItemFilter developmentLocations;
		private ItemFilter materials;
		private ItemFilter resources;
		private ItemFilter textParameters;
		private TitleLinesList titleLines;
		private CustomReportMaterialMovement materialMovement;

		public CustomReportColumnDefinition()
		{
			this.Code = ChartableQuality.Measure(string.Empty);
			this.MaterialMovement = CustomReportMaterialMovement.Removed;
			this.titleLines = new TitleLinesList( new[] { DefaultSummaryTitle }) ;
			this.Factor = 1;
			this.GapAfter = 0;
			this.DisplayTitle = true;
		}

		/// <summary>
		/// Set only within the assembly; links the column to its group and, through it, to the
		/// report whose type drives the bench overrides below.
		/// </summary>
		public CustomReportCodeGroup CodeGroup { get; internal set; }
		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All), ]
		public ItemFilter ProductionStockpileAndFillLocationFilter
		{
			get
			{
				return this.productionStockpileAndFillLocations ?? FilterHelper.All;
			}
			set
			{
				this.productionStockpileAndFillLocations = value;
			}
		}

		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All), ]
		public ItemFilter DevelopmentLocationFilter
		{
			get
			{
				// Bench reports never include development locations, whatever filter is stored.
				if (this.IsParentReportBenchType())
				{
					return FilterHelper.Nothing;
				}
				return this.developmentLocations ?? FilterHelper.All;
			}
			set
			{
				this.developmentLocations = value;
			}
		}

		public ChartableQuality Code { get; set; }

		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All), ]
		public ItemFilter Materials
		{
			get
			{
				return this.materials ?? FilterHelper.All;
			}
			set
			{
				this.materials = value;
			}
		}

		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All), ]
		public ItemFilter Resources
		{
			get
			{
				// Bench reports always use every resource; the stored filter is kept but ignored
				// while the report type is bench.
				if (this.IsParentReportBenchType())
				{
					return FilterHelper.All;
				}
				return this.resources ?? FilterHelper.All;
			}
			set
			{
				this.resources = value;
			}
		}

		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All), ]
		public ItemFilter TextParameters
		{
			get
			{
				return this.textParameters ?? FilterHelper.All;
			}
			set
			{
				this.textParameters = value;
			}
		}

		[DefaultValue(CustomReportMaterialMovement.Removed), ]
		public CustomReportMaterialMovement MaterialMovement
		{
			get
			{
				// Bench reports do not support a balance, so Balance reads as Removed. The field
				// keeps Balance, so it reappears if the report type changes.
				if (this.IsParentReportBenchType() && (this.materialMovement == CustomReportMaterialMovement.Balance))
				{
					return CustomReportMaterialMovement.Removed;
				}
				return this.materialMovement;
			}
			set
			{
				this.materialMovement = value;
			}
		}

		[DefaultValue(1), ]
		public decimal Factor { get; set; }

		[DefaultValue(0), ]
		public int GapAfter { get; set; }

		[DefaultValue(true), ]
		public bool DisplayTitle { get; set; }

		public TitleLinesList TitleLines
		{
			get
			{
				return this.titleLines;
			}
		}

		public string FirstTitleLine
		{
			get
			{
				// An empty or missing list reads as an empty string rather than throwing.
				if ((this.titleLines != null) && (this.titleLines.Count > 0))
				{
					return this.titleLines[0];
				}
				return string.Empty;
			}
			set
			{
				// Replaces the whole list with a single line, so any extra title lines are
				// dropped; null becomes an empty line.
				this.titleLines = new TitleLinesList( new [] { value ?? string.Empty });
			}
		}

		#region IReportingColumn members

		string IReportingColumn.InternalName
		{
			get
			{
				// Three parts use the raw fields rather than the getters, so an unset filter
				// formats as an empty segment and the bench overrides do not alter this key.
				return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", this.Code, this.Materials, this.productionStockpileAndFillLocations, this.developmentLocations, this.resources, this.TextParameters);
			}
		}

		ChartableQuality IReportingColumn.Quality
		{
			get
			{
				return this.Code;
			}
		}

		ItemFilter IReportingColumn.ProductionStockpileAndFillLocations
		{
			get
			{
				return this.ProductionStockpileAndFillLocationFilter;
			}
		}

		ItemFilter IReportingColumn.DevelopmentLocations
		{
			get
			{
				return this.DevelopmentLocationFilter;
			}
		}

		ItemFilter IReportingColumn.Materials
		{
			get
			{
				return this.Materials;
			}
		}

		ItemFilter IReportingColumn.Resources
		{
			get
			{
				return this.Resources;
			}
		}

		ItemFilter IReportingColumn.TextParameters
		{
			get
			{
				return this.TextParameters;
			}
		}

		CustomReportMaterialMovement IReportingColumn.Movement
		{
			get
			{
				return this.MaterialMovement;
			}
		}

		#endregion

		#region ICloneable members

		public CustomReportColumnDefinition Clone()
		{
			// MemberwiseClone copies CodeGroup, Code, Factor and the other plain members as they
			// are.
			var clone = (CustomReportColumnDefinition) this.MemberwiseClone();
			// Each filter is cloned through its getter, so an unset filter becomes a clone of the
			// default. In a bench report, the development filter is stored as a clone of the
			// Nothing filter and the resource filter as a clone of All.
			clone.productionStockpileAndFillLocations = (ItemFilter) this.ProductionStockpileAndFillLocationFilter.Clone();
			clone.developmentLocations = (ItemFilter) this.DevelopmentLocationFilter.Clone();
			clone.materials = (ItemFilter) this.Materials.Clone();
			clone.resources = (ItemFilter) this.Resources.Clone();
			clone.textParameters = (ItemFilter) this.TextParameters.Clone();
			clone.titleLines = this.TitleLines.Clone();
			return clone; 
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		public void EnsureTitleLines(int count)
		{
			this.TitleLines.Ensure(count);
		}

		private bool IsParentReportBenchType()
		{
			// A column with no group, or a group with no report, is never treated as bench.
			var report = this.CodeGroup != null ? this.CodeGroup.Report : null;
			return (report != null) && (report.ReportType == CustomReportType.Bench);
		}

	}
}
