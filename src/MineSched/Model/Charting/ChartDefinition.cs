/*
 * Holds the saved settings for one chart and for each of its data series. ChartDefinition keeps
 * chart-wide options such as title, legend placement, colour scheme, 2D/3D style, period and Y
 * ranges, and a list of SeriesDefinition entries. SeriesDefinition says which quality, filters and
 * material movement a series plots, and builds a localised display name from them. Setters that
 * use backing fields raise PropertyChanged, but the auto-properties do not. Clone on
 * ChartDefinition copies every setting and clones each series, so the copy shares no series
 * instances with the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MineSched.Util;
using Localization = MineSched.Util.Localization;

namespace MineSched.Model.Charting
{
    /// <summary>
    /// Chart-level settings plus the owned list of series. Each setter with a backing field raises
    /// PropertyChanged with its own name.
    /// </summary>
    [Serializable]
    public class ChartDefinition : INotifyPropertyChanged, ICloneable
    {
        private string title;
        private bool showTitleInChart;
        private bool enableTargetLines;
        private FixedBindingList<SeriesDefinition> series;
        private LegendPositions legendPosition;
        private SeriesColourAssignmentScheme seriesColourScheme;
        private ChartStyle style;
        private string rotationMatrixSerializable;

        #region Constructors

        /// <summary>
        /// Defaults: legend Outside | Bottom (0x0002 | 0x0008 = 0x000A), target lines on, default
        /// colour scheme, 2D style, and a locked period range from 1 to 100. The primary and
        /// secondary Y ranges both start at -1.
        /// </summary>
        public ChartDefinition()
        {
            LegendPosition = LegendPositions.Outside | LegendPositions.Bottom;
            EnableTargetLines = true;
            SeriesColourScheme = SeriesColourAssignmentScheme.Default;
            Style = ChartStyle.Chart2D;
            LockPeriodRange = true;
            PeriodRangeStart = 1;
            PeriodRangeEnd = 100;
            YRangeMin = -1;
            YRangeMax = -1;
            SecondaryYRangeMin = -1;
            SecondaryYRangeMax = -1;
            PeriodLabellingMethod = ChartPeriodLabelMethod.Number;
            VerticalPeriodDates = false;
        }

        #endregion

        #region Enums

        public enum ChartPeriodLabelMethod
        {
            Number = 0,
            StartDate = 1,
            EndDate = 2
        }

        /// <summary>
        /// Bit flags, so a position is a combination of values, such as Outside | Bottom. The
        /// combined members TopLeft to BottomRight are ORs of two single bits, so TopLeft is
        /// 0x0014.
        /// </summary>
        [Flags, Localization.NonLocalised]
        public enum LegendPositions
        {
            Hidden = 0x0001,
            Outside = 0x0002,
            Top = 0x0004,
            Bottom = 0x0008,
            Left = 0x0010,
            Right = 0x0020,
            TopLeft = Top | Left,
            TopRight = Top | Right,
            BottomLeft = Bottom | Left,
            BottomRight = Bottom | Right
        }

        /// <summary>
        /// Flag values are 1, 2, 4, 16 and 32, each a single bit, so schemes can be combined with
        /// bitwise OR.
        /// </summary>
        [Flags]
        public enum SeriesColourAssignmentScheme
        {
            Default = 1,
            Custom = 1 << 1,
            Location = 1 << 2,
            Material = 1 << 4,
            Resource = 1 << 5
        }

        public enum ChartStyle
        {
            Chart2D = 0,
            Chart3D = 1,
        }

        #endregion

        #region Properties

        public string Title
        {
            // A null title reads back as an empty string, so callers never get null from this
            // getter.
            get { return title ?? string.Empty; }
            set
            {
                title = value;
                RaisePropertyChanged("Title");
            }
        }

        public bool ShowTitleInChart
        {
            get { return showTitleInChart; }
            set
            {
                showTitleInChart = value;
                RaisePropertyChanged("ShowTitleInChart");
            }
        }

        public LegendPositions LegendPosition
        {
            get { return legendPosition; }
            set
            {
                legendPosition = value;
                RaisePropertyChanged("LegendPosition");
            }
        }

        /// <summary>
        /// Auto-properties from here to VerticalPeriodDates raise no PropertyChanged, so bound
        /// views are not told when they change.
        /// </summary>
        public bool LockPeriodRange { get; set; }

        public int PeriodRangeStart { get; set; }
        public int PeriodRangeEnd { get; set; }

        public double YRangeMin { get; set; }
        public double YRangeMax { get; set; }

        public double SecondaryYRangeMin { get; set; }
        public double SecondaryYRangeMax { get; set; }

        public ChartPeriodLabelMethod PeriodLabellingMethod { get; set; }
        public bool VerticalPeriodDates { get; set; }

        /// <summary>
        /// Created on first read, so this getter never returns null, even for an instance whose
        /// field was never set.
        /// </summary>
        public FixedBindingList<SeriesDefinition> Series
        {
            get
            {
                if (series == null)
                {
                    series = new FixedBindingList<SeriesDefinition>();
                }
                return series;
            }
        }

        public ChartStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                RaisePropertyChanged("Style");
            }
        }

        public string RotationMatrixSerializable
        {
            get => rotationMatrixSerializable;
            set
            {
                rotationMatrixSerializable = value;
                RaisePropertyChanged("RotationMatrixSerializable");
            }
        }

        /// <summary>
        /// True when at least one series is on the left axis; false for an empty list.
        /// </summary>
        public bool HasLeftAxis
        {
            get { return Series.Any(s => s.Axis == SeriesDefinition.ChartAxis.Left); }
        }

        /// <summary>
        /// True when at least one series is on the right axis; false for an empty list.
        /// </summary>
        public bool HasRightAxis
        {
            get { return Series.Any(s => s.Axis == SeriesDefinition.ChartAxis.Right); }
        }

        public bool EnableTargetLines
        {
            get { return enableTargetLines; }
            set
            {
                enableTargetLines = value;
                RaisePropertyChanged("EnableTargetLines");
            }
        }

        public SeriesColourAssignmentScheme SeriesColourScheme
        {
            get { return seriesColourScheme; }
            set
            {
                seriesColourScheme = value;
                RaisePropertyChanged("SeriesColourScheme");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The new instance's Series list is still empty before AssignFrom runs, so the result
        /// holds exactly one clone for each source series.
        /// </summary>
        public ChartDefinition Clone()
        {
            ChartDefinition chart = new ChartDefinition();
            chart.AssignFrom(this);
            return chart;
        }

        /// <summary>
        /// Copies every chart setting through the property setters, so PropertyChanged fires for
        /// the notifying properties. Series are cloned one by one, and the clones are added with
        /// AddRange without clearing Series first.
        /// </summary>
        public void AssignFrom(ChartDefinition other)
        {
            Title = other.Title;
            ShowTitleInChart = other.ShowTitleInChart;
            LegendPosition = other.LegendPosition;
            EnableTargetLines = other.EnableTargetLines;
            SeriesColourScheme = other.SeriesColourScheme;
            Style = other.Style;
            RotationMatrixSerializable = other.RotationMatrixSerializable;

            LockPeriodRange = other.LockPeriodRange;
            PeriodRangeStart = other.PeriodRangeStart;
            PeriodRangeEnd = other.PeriodRangeEnd;
            YRangeMin = other.YRangeMin;
            YRangeMax = other.YRangeMax;

            SecondaryYRangeMin = other.SecondaryYRangeMin;
            SecondaryYRangeMax = other.SecondaryYRangeMax;

            PeriodLabellingMethod = other.PeriodLabellingMethod;
            VerticalPeriodDates = other.VerticalPeriodDates;

            // Each series is cloned rather than shared, so editing a series in one chart does not
            // change the other chart.
            Series.AddRange(
                other.Series.Select(s => s.Clone())
            );
        }

        #endregion

        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The explicit ICloneable version returns the typed Clone result boxed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        private void RaisePropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }

    /// <summary>
    /// One plotted series. It defines which quality is charted, through which location, material,
    /// resource and text filters, and for which movement (Removed, Added or Balance). Equality uses
    /// only those data-selecting members, not Type, Axis or Colour.
    /// </summary>
    public class SeriesDefinition : ICloneable, IEquatable<SeriesDefinition>, INotifyPropertyChanged, IReportingColumn
    {
        #region Enums

        public enum ChartType
        {
            Bar = 1,
            Line = 2,
            Step = 3,
            StackedBar = 4,
            FullStackedBar = 5,
            Area = 6,
            StackedArea = 7,
            FullStackedArea = 8,
        }

        public enum ChartAxis
        {
            Left = 1,
            Right = 2
        }

        #endregion

        #region Fields

        private ChartableQuality chartedQuality;
        private ItemFilter productionStockpileAndFillLocations;
        private ItemFilter developmentLocations;
        private ItemFilter materials;
        private ItemFilter resources;
        private ItemFilter textParameters;
        private CustomReportMaterialMovement movement;
        private ChartType type;
        private ChartAxis axis;
        private Color? color;

        #endregion

        #region Constructors

        /// <summary>
        /// Default series: the "MASS" quality, every filter set to FilterHelper.All, Removed
        /// movement, a bar chart and the left axis.
        /// </summary>
        public SeriesDefinition()
        {
            ChartedQuality = (ChartableQuality)"MASS";
            ProductionStockpileAndFillLocations = FilterHelper.All;
            DevelopmentLocations = FilterHelper.All;
            Materials = FilterHelper.All;
            Resources = FilterHelper.All;
            TextParameters = FilterHelper.All;
            Movement = CustomReportMaterialMovement.Removed;
            Type = ChartType.Bar;
            Axis = ChartAxis.Left;
        }

        #endregion

        #region Properties

        public ChartableQuality ChartedQuality
        {
            get { return chartedQuality; }
            set { chartedQuality = value; RaisePropertyChanged("ChartedQuality"); }
        }

        public ItemFilter ProductionStockpileAndFillLocations
        {
            get { return productionStockpileAndFillLocations; }
            set { productionStockpileAndFillLocations = value; RaisePropertyChanged("ProductionStockpileAndFillLocations"); }
        }

        public ItemFilter DevelopmentLocations
        {
            get { return developmentLocations; }
            set { developmentLocations = value; RaisePropertyChanged("DevelopmentLocations"); }
        }

        public ItemFilter Materials
        {
            get { return materials; }
            set { materials = value; RaisePropertyChanged("Materials"); }
        }

        public ItemFilter Resources
        {
            get { return resources; }
            set { resources = value; RaisePropertyChanged("Resources"); }
        }

        public ItemFilter TextParameters
        {
            get { return textParameters; }
            set { textParameters = value; RaisePropertyChanged("TextParameters"); }
        }

        public CustomReportMaterialMovement Movement
        {
            get { return movement; }
            set { movement = value; RaisePropertyChanged("Movement"); }
        }

        public ChartType Type
        {
            get { return type; }
            set { type = value; RaisePropertyChanged("Type"); }
        }

        public ChartAxis Axis
        {
            get { return axis; }
            set { axis = value; RaisePropertyChanged("Axis"); }
        }

        #endregion

        #region Methods

        #region Friendly Names

        /// <summary>
        /// Builds a resource key from fragments joined by "_", looks it up in the model's
        /// resources, and uses the result as a format string. Worked example with the defaults
        /// (non-activity quality, all filters All, Removed) and underground present: the fragments
        /// are Chart_Series_Automatic_Value, All_Material, Removed, All_Production, And,
        /// All_Development and "". Dropping the blank gives
        /// "Chart_Series_Automatic_Value_All_Material_Removed_All_Production_And_All_Development".
        /// Without underground, the "And" and development fragments are left out.
        /// </summary>
        public string GetFriendlyName(ScenarioConfigurations configuration)
        {
            var hasUnderground = configuration.HasUnderground();
            var isNoProduction = ProductionStockpileAndFillLocations.Equals(FilterHelper.Nothing);
            // Without underground in the configuration, development counts as empty whatever its
            // filter says. So a production filter of Nothing alone is enough to reach the Empty
            // key.
            var isNoDevelopment = !hasUnderground || DevelopmentLocations.Equals(FilterHelper.Nothing);
            var isAllDevelopment = DevelopmentLocations.Equals(FilterHelper.All);
            var isAllProduction = ProductionStockpileAndFillLocations.Equals(FilterHelper.All);
            var isAllMaterials = Materials.Equals(FilterHelper.All);
            var isAllResources = Resources.Equals(FilterHelper.All);

            var keys = new List<string>();

            // With neither production nor development selected, nothing is charted, so the single
            // Empty key is used and the other branches are skipped.
            if (isNoProduction && isNoDevelopment)
            {
                keys.Clear();
                keys.Add("Chart_Series_Automatic_Value_Empty");

            }
            else if (ChartedQuality.Type == ChartableQualityType.Activity)
            {
                keys.Add("Chart_Series_Automatic_Activity");
                keys.Add(AddProductionResourceKey(isNoProduction, isAllProduction));
                keys.Add(AddResourceKey(isAllResources));
            }
            else
            {
                keys.Add("Chart_Series_Automatic_Value");
                keys.Add(AddMaterialResourceKey(isAllMaterials));

                // Only Removed can draw on development locations. Added and Balance depend on
                // production locations alone, so for them a production filter of Nothing falls
                // back to the Empty key.
                if (Movement == CustomReportMaterialMovement.Removed)
                {
                    keys.Add("Removed");
                    keys.Add(AddProductionResourceKey(isNoProduction, isAllProduction));

                    if (hasUnderground)
                    {
                        keys.Add("And");
                        keys.Add(AddDevelopmentResourceKey(isNoDevelopment, isAllDevelopment));
                    }

                    keys.Add(AddResourceKey(isAllResources));
                }
                else if (Movement == CustomReportMaterialMovement.Added)
                {
                    if (isNoProduction)
                    {
                        keys.Clear();
                        keys.Add("Chart_Series_Automatic_Value_Empty");
                    }
                    else
                    {
                        keys.Add("Added");
                        keys.Add(AddProductionResourceKey(isNoProduction, isAllProduction));
                    }
                }
                else if (Movement == CustomReportMaterialMovement.Balance)
                {
                    if (isNoProduction)
                    {
                        keys.Clear();
                        keys.Add("Chart_Series_Automatic_Value_Empty");
                    }
                    else
                    {
                        keys.Add("Balance");
                        keys.Add(AddProductionResourceKey(isNoProduction, isAllProduction));
                    }
                }
                else
                {
                    // Any movement value other than the three handled ones stops name building
                    // with an exception, instead of producing a partial key.
                    throw new InvalidOperationException("Unknown movement type " + Movement.ToString());
                }
            }


            // Blank fragments, such as the empty string from AddResourceKey when all resources are
            // chosen, are dropped before joining, so no doubled underscores appear.
            var resourceKey = string.Join("_", keys.Where(p => !string.IsNullOrWhiteSpace(p)));
            // ResourceManager.GetString returns null when no resource has this key, which sends
            // the code to the fixed English fallback below.
            var frName = MineSched.Model.Properties.Resources.ResourceManager.GetString(resourceKey);
            if (frName != null)
            {
                // Resource strings may use placeholders {0} quality, {1} production/stockpile/fill
                // locations, {2} development locations, {3} materials and {4} resources.
                return string.Format(frName, ChartedQuality, productionStockpileAndFillLocations, DevelopmentLocations, Materials, Resources);
            }
            else
            {
                // The fallback uses a different argument order from the resource format: quality,
                // materials, movement name, production locations, development locations, then
                // resources.
                return string.Format("{0} of {1} {2} from {3} and {4} by {5}", ChartedQuality, Materials, Enum.GetName(typeof(CustomReportMaterialMovement), Movement), ProductionStockpileAndFillLocations, DevelopmentLocations, Resources);
            }
        }

        /// <summary>
        /// Returns an empty fragment when all resources are selected. The join then drops it, so
        /// "ByResource" appears only for a narrowed resource filter.
        /// </summary>
        private string AddResourceKey(bool isAllResources)
        {
            if (!isAllResources) return "ByResource";
            return string.Empty;
        }

        /// <summary>
        /// "No" is checked before "All", so a forced no-development state wins over an All filter
        /// when there is no underground.
        /// </summary>
        private string AddDevelopmentResourceKey(bool isNoDevelopment, bool isAllDevelopment)
        {
            if (isNoDevelopment) return "No_Development";
            if (isAllDevelopment) return "All_Development";
            return "Some_Development";
        }

        private string AddMaterialResourceKey(bool isAllMaterials)
        {
            if (isAllMaterials) return "All_Material";
            return "Some_Material";
        }

        /// <summary>
        /// Same order as for development: No_Production, then All_Production, otherwise
        /// Some_Production.
        /// </summary>
        private string AddProductionResourceKey(bool isNoProduction, bool isAllProduction)
        {
            if (isNoProduction) return "No_Production";
            if (isAllProduction) return "All_Production";
            return "Some_Production";
        }

        #endregion

        #region Clone/Equals

        /// <summary>
        /// MemberwiseClone copies every field, so reference-typed values such as the filters are
        /// shared with the original. The event is cleared so that the original's subscribers are
        /// not notified of changes made to the copy.
        /// </summary>
        public SeriesDefinition Clone()
        {
            SeriesDefinition newSeriesDef = this.MemberwiseClone() as SeriesDefinition;
            newSeriesDef.PropertyChanged = null;
            return newSeriesDef;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Null gives false. Type, Axis and Colour are not compared, so two series that differ only
        /// in appearance are equal.
        /// </summary>
        public bool Equals(SeriesDefinition other)
        {
            return other != null
                && ChartedQuality == other.ChartedQuality
                && ProductionStockpileAndFillLocations.Equals(other.ProductionStockpileAndFillLocations)
                && DevelopmentLocations.Equals(other.DevelopmentLocations)
                && Materials.Equals(other.Materials)
                && Resources.Equals(other.Resources)
                && TextParameters.Equals(other.TextParameters)
                && Movement == other.Movement;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SeriesDefinition);
        }

        /// <summary>
        /// XORs the hashes of the same seven members that Equals compares, so equal series always
        /// get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return ChartedQuality.GetHashCode()
                ^ ProductionStockpileAndFillLocations.GetHashCode()
                ^ DevelopmentLocations.GetHashCode()
                ^ Materials.GetHashCode()
                ^ Resources.GetHashCode()
                ^ TextParameters.GetHashCode()
                ^ Movement.GetHashCode();
        }

        #endregion

        #region INotifyPropertyChanged - Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local before the null check, for the same reason as in
        /// ChartDefinition.
        /// </summary>
        private void RaisePropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// A pipe-separated key built from quality, materials, production, development, resources
        /// and text filters. Movement is not part of it, so Removed and Added series with the same
        /// filters give the same string.
        /// </summary>
        public string InternalName
        {
            get
            {
                return (string)ChartedQuality + "|" + Materials + "|"
                    + ProductionStockpileAndFillLocations + "|" + DevelopmentLocations + "|"
                    + this.resources + "|" + TextParameters;
            }
        }

        /// <summary>
        /// Null means no explicit colour has been chosen for this series.
        /// </summary>
        public Color? Colour
        {
            get
            {
                return this.color;
            }
            set
            {
                // Color.Empty is stored as null, so "no colour" has a single representation.
                // PropertyChanged fires even when the value has not changed.
                if (value != null && (value == Color.Empty || value == null))
                {
                    this.color = null;
                }
                else
                {
                    this.color = value;
                }

                RaisePropertyChanged("Colour");
            }
        }

        /// <summary>
        /// The IReportingColumn members are explicit and forward to the public properties, with
        /// Quality mapped to ChartedQuality, so a series can be used wherever a reporting column is
        /// expected.
        /// </summary>
        ChartableQuality IReportingColumn.Quality => this.ChartedQuality;

        ItemFilter IReportingColumn.ProductionStockpileAndFillLocations => this.ProductionStockpileAndFillLocations;

        ItemFilter IReportingColumn.DevelopmentLocations => this.DevelopmentLocations;

        ItemFilter IReportingColumn.Materials => this.Materials;

        ItemFilter IReportingColumn.Resources => this.Resources;

        ItemFilter IReportingColumn.TextParameters => this.TextParameters;

        CustomReportMaterialMovement IReportingColumn.Movement => this.Movement;
    }

    #endregion
}
