/*
 * Holds a report group's column definitions along with settings that apply to the whole group:
 * location grouping, global location filters, header and empty-row flags, and grouping field
 * order. Setters raise PropertyChanged only when the value actually changes. Some getters depend
 * on the owning Report's type. For a bench report, the production filter comes from the first
 * column and development locations are reported as Nothing. ReportIndividually is true only for
 * summary reports. The constructor subscribes to the column list so that every added column is
 * detached from its previous group and pointed at this one. FormatColumnTitle expands bracketed
 * placeholders in a title template.
 */
namespace MineSched.Model
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;
    using MineSched.Util;

    /// <summary>
    /// A collection of custom report columns.
    /// </summary>
    public class CustomReportCodeGroup : INotifyPropertyChanged, INamedObject
    {
        /// <summary>
        /// These filter fields may hold null; the matching getters substitute FilterHelper.All for
        /// null, so callers never receive null.
        /// </summary>
        private ItemFilter _globalProductionStockpileAndFillLocationFilter;
        private ItemFilter _globalDevelopmentLocationFilter;
        private LocationGrouping _locationGrouping;
        private bool _displayCodeGroupHeader;
        private bool _stripEmptyRows;
        /// <summary>
        /// This list is never replaced, only cleared and refilled by the GroupingInfo setter, which
        /// makes sure every GroupingFields value appears exactly once.
        /// </summary>
        private readonly List<GroupingFieldInfo> _groupingInfo = new List<GroupingFieldInfo>();
        private FixedBindingList<CustomReportColumnDefinition> _columns;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomReportCodeGroup"/> class.
        /// </summary>
        public CustomReportCodeGroup()
        {
            this._columns = new FixedBindingList<CustomReportColumnDefinition>();
            // The subscription is made before any column is added, so every column that enters the
            // list is claimed by this group.
            this._columns.ListChanged += columns_ListChanged;
            // Default order is Location, Group, Elevation (descending), then Material;
            // ValidateGroupingInfo appends any other enum values as excluded.
            this.GroupingInfo = new[] { new GroupingFieldInfo(GroupingFields.Location),
                new GroupingFieldInfo(GroupingFields.Group),
                new GroupingFieldInfo(GroupingFields.Elevation) { SortOrder = FieldSortOrder.Descending },
                new GroupingFieldInfo(GroupingFields.Material) 
            };

            this.LocationGrouping = MineSched.Model.LocationGrouping.Combined;
            this.GlobalProductionStockpileAndFillLocationFilter = FilterHelper.All;
            this.GlobalDevelopmentLocationFilter = FilterHelper.All;
            this.DisplayHeader = true;
            this.StripEmptyRows = true;
        }

        /// <summary>
        /// Reference to the report.
        /// </summary>
        public CustomReportDefinition Report { get; internal set; }

        /// <summary>
        /// Name of the code group.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Display a header for each code item if true.
        /// </summary>
        [DefaultValue(true)]
        public bool DisplayHeader
        {
            get { return this._displayCodeGroupHeader; }

            set
            {
                if (this._displayCodeGroupHeader != value)
                {
                    this._displayCodeGroupHeader = value;
                    // The event carries the name DisplayCodeGroupHeader rather than DisplayHeader,
                    // so listeners that filter on the name must use that string.
                    this.RaisePropertyChanged("DisplayCodeGroupHeader");
                }
            }
        }

        /// <summary>
        /// Removes empty rows from the report if true.
        /// </summary>
        [DefaultValue(true)]
        public bool StripEmptyRows
        {
            get { return this._stripEmptyRows; }

            set
            {
                if (this._stripEmptyRows != value)
                {
                    this._stripEmptyRows = value;
                    this.RaisePropertyChanged("StripEmptyRows");
                }
            }
        }

        /// <summary>
        /// Gets or sets the location grouping.
        /// </summary>
        /// <value>
        /// The location grouping.
        /// </value>
        public LocationGrouping LocationGrouping
        {
            get { return this._locationGrouping; }

            set
            {
                if (this._locationGrouping != value)
                {
                    this._locationGrouping = value;
                    this.RaisePropertyChanged("LocationGrouping");
                }
            }
        }

        /// <summary>
        /// Indicates whether row data is reported individually per code or
        /// combined for all codes if true.
        /// </summary>
        public bool ReportIndividually
        {
            get 
            {
                // Both conditions are required: with no Report, or with a non-summary report, this
                // returns false even when LocationGrouping is Individual.
                bool summary = (this.Report != null) && (this.Report.ReportType == CustomReportType.Summary);
                return summary && (this.LocationGrouping == LocationGrouping.Individual);
            }

            set
            {
                // The comparison is against the derived getter. With no Report, setting true still
                // switches LocationGrouping to Individual and raises both events, yet the getter
                // keeps returning false.
                if (this.ReportIndividually != value)
                {
                    this.LocationGrouping = value ? LocationGrouping.Individual : LocationGrouping.Combined;
                    this.RaisePropertyChanged("ReportIndividually");
                }
            }
        }

        /// <summary>
        /// Sets or gets the grouping field settings for the report.
        /// </summary>
        /// <value>The grouping information.</value>
        public GroupingFieldInfo[] GroupingInfo
        {
            get
            {
                // A new array is built on every call, so replacing entries in it leaves the group
                // unchanged; the GroupingFieldInfo objects themselves are shared, not copied.
                return this._groupingInfo.ToArray();
            }

            set
            {
                // A null value is accepted: the list is cleared and then refilled entirely with
                // excluded fields.
                this._groupingInfo.Clear();
                this._groupingInfo.AddRange(this.ValidateGroupingInfo(value));                
            }
        }

        /// <summary>
        /// Forces all grouping fields to be present, appending missing fields as disabled in the order they appear in <see cref="T:GroupingFields"/>.
        /// </summary>
        /// <param name="groupInfo">Grouping information to override the default configurations.</param>
        /// <returns>A reordered and complete list of grouping field information configurations.</returns>
        private IEnumerable<GroupingFieldInfo> ValidateGroupingInfo(IEnumerable<GroupingFieldInfo> groupInfo)
        {                        
            List<GroupingFieldInfo> ordered = new List<GroupingFieldInfo>();

            Dictionary<GroupingFields, GroupingFieldInfo> infoByField = new Dictionary<GroupingFields, GroupingFieldInfo>();

            if (groupInfo != null)
            {
                // Where is evaluated lazily, so the ContainsKey check sees entries added by
                // earlier iterations. As a result, only the first entry for each field is kept and
                // the caller's order is preserved.
                foreach (GroupingFieldInfo info in groupInfo.Where(info => infoByField.ContainsKey(info.Field) == false))
                {
                    infoByField[info.Field] = info;
                    ordered.Add(info);
                }
            }

            // AddRange enumerates this only after the dictionary is complete. For input [Material,
            // Location, Material], the result is Material, Location, then the remaining enum
            // values such as Group and Elevation, each with Include false, in Enum.GetValues
            // order.
            var missing = Enum.GetValues(typeof(GroupingFields)).OfType<GroupingFields>().Where(field => infoByField.ContainsKey(field) == false);
            ordered.AddRange(missing.Select(field => new GroupingFieldInfo(field) { Include = false }));

            // ensure every field is present
            return ordered;
        }

        /// <summary>
        /// Gets or sets the global production stockpile and fill location filter.
        /// </summary>
        /// <value>
        /// The global production stockpile and fill location filter.
        /// </value>
        public ItemFilter GlobalProductionStockpileAndFillLocationFilter
        {
            get
            {
                // For a bench report that has at least one column, the first column's filter
                // overrides the stored field; otherwise the stored field is used.
                bool bench = (this.Report != null) && (this.Report.ReportType == CustomReportType.Bench);
                if (bench)
                {
                    var column = this._columns.FirstOrDefault();
                    if (column != null)
                    {
                        return column.ProductionStockpileAndFillLocationFilter ?? FilterHelper.All;
                    }
                }

                return this._globalProductionStockpileAndFillLocationFilter ?? FilterHelper.All;
            }

            set
            {
                // The comparison uses the effective getter value, which is never null. For a bench
                // report with columns, the new value is stored, but the getter continues to return
                // the first column's filter.
                if (this.GlobalProductionStockpileAndFillLocationFilter.Equals(value) == false)
                {
                    this._globalProductionStockpileAndFillLocationFilter = value;
                    this.RaisePropertyChanged("GlobalProductionStockpileAndFillLocationFilter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the global development location filter.
        /// </summary>
        /// <value>
        /// The global development location filter.
        /// </value>
        public ItemFilter GlobalDevelopmentLocationFilter
        {
            get
            {
                bool bench = (this.Report != null) && (this.Report.ReportType == CustomReportType.Bench);
                if (bench)
                {
                    // Bench reports ignore the stored development filter completely.
                    return FilterHelper.Nothing;
                }

                return this._globalDevelopmentLocationFilter ?? FilterHelper.All;
            }

            set
            {
                // For a bench report, a value equal to Nothing is treated as no change and is not
                // stored.
                if (this.GlobalDevelopmentLocationFilter.Equals(value) == false)
                {
                    this._globalDevelopmentLocationFilter = value;
                    this.RaisePropertyChanged("GlobalDevelopmentLocationFilter");
                }
            }
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        public FixedBindingList<CustomReportColumnDefinition> Columns
        {
            get { return this._columns; }
        }

        /// <summary>
        /// Produces a copy of this instance, including columns.
        /// </summary>
        /// <returns>
        /// A copy of this instance.
        /// </returns>
        public CustomReportCodeGroup Clone()
        {
            CustomReportCodeGroup group = new CustomReportCodeGroup();
            // LocationGrouping is copied directly rather than through ReportIndividually, so
            // Individual survives even though the clone has no Report yet.
            group.LocationGrouping = this.LocationGrouping;
            group.Name = this.Name;
            // The filters are read through their getters, so the clone stores the original's
            // effective values. For example, a bench original passes Nothing for development, and
            // the clone, having no Report, returns that stored value.
            group.GlobalProductionStockpileAndFillLocationFilter = (ItemFilter)this.GlobalProductionStockpileAndFillLocationFilter.Clone();
            group.GlobalDevelopmentLocationFilter = (ItemFilter)this.GlobalDevelopmentLocationFilter.Clone();
            group.DisplayHeader = this.DisplayHeader;
            group.StripEmptyRows = this.StripEmptyRows;

            group.Columns.Clear();
            // Cloned columns enter through the list, so the ListChanged handler can set their
            // CodeGroup to the new group.
            group.Columns.AddRange(Columns.Select(c => c.Clone()).ToArray());
            // The setter revalidates the grouping info, and each entry is cloned so the two groups
            // do not share GroupingFieldInfo objects.
            group.GroupingInfo = GroupingInfo.Select(i => i.Clone()).ToArray();
            return group;
        }

        /// <summary>
        /// Applies default titles to columns.
        /// </summary>
        public void ApplyDefaultTitles()
        {
            foreach (CustomReportColumnDefinition column in this.Columns)
            {
                // Each column's title lines are replaced by a single default line. The individual
                // or summary choice follows ReportIndividually, so it depends on the Report's
                // type.
                column.TitleLines.Set(new[] { this.ReportIndividually ? CustomReportColumnDefinition.DefaultIndividualTitle : CustomReportColumnDefinition.DefaultSummaryTitle });
            }
        }

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="name">The name.</param>
        private void RaisePropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Formats the column title.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="column">The column.</param>
        /// <param name="title">The title.</param>
        /// <param name="individualReporting">if set to <c>true</c> [individual reporting].</param>
        /// <returns></returns>
        public static string FormatColumnTitle(
            ScenarioConfigurations configuration, 
            CustomReportColumnDefinition column, 
            string title,
            bool individualReporting)
        {
            // A null title throws here, because Trim is called on it.
            title = title.Trim();
            // This is false only when the title ends with a movement placeholder and does not also
            // start with one. In that case the bare verb is used; otherwise a preposition is added
            // so the word can precede a location. For example, "[Material] [Movement]" gives
            // "added", while "[Movement] [Location]" gives "added to".
            bool skipAppendMovement = (!title.EndsWith("[Movement]", StringComparison.CurrentCultureIgnoreCase) &&
                                      !title.EndsWith("[Movements]", StringComparison.CurrentCultureIgnoreCase)) ||
                                     title.StartsWith("[Movement]", StringComparison.CurrentCultureIgnoreCase) ||
                                     title.StartsWith("[Movements]", StringComparison.CurrentCultureIgnoreCase);

            var builder = new System.Text.StringBuilder(title.Trim());
            // Movement values not handled below leave the placeholder replaced by an empty string.
            string movement = "";
            switch (column.MaterialMovement)
            {
                case CustomReportMaterialMovement.Added:
                    movement = skipAppendMovement ? "added to" : "added";
                    break;

                case CustomReportMaterialMovement.Removed:
                    movement = skipAppendMovement ? "removed from" : "removed";
                    break;

                case CustomReportMaterialMovement.Balance:
                    movement = skipAppendMovement ? "balance on" : "balance";
                    break;
            } 
            
            string materials = column.Materials.ToString();
            // The materials filter prints "*" when everything is selected, and that is rendered as
            // readable text.
            if (materials == "*")
            {
                materials = "all materials";
            }

            string locationName;
            // Individual reporting uses a fixed location label. Surface configurations show only
            // the production filter. Other configurations also append the development filter.
            if (individualReporting)
            {
                locationName = CustomReportColumnDefinition.IndividualLocation;
            }
            else if (configuration == ScenarioConfigurations.Surface)
            {
                locationName = column.ProductionStockpileAndFillLocationFilter.ToString();
            }
            else
            {
                locationName = column.ProductionStockpileAndFillLocationFilter.ToString();

                // The development filter is appended only when it exists and is not Nothing,
                // giving text of the form "A and B".
                if ((column.DevelopmentLocationFilter != null) 
                    && (column.DevelopmentLocationFilter.Equals(FilterHelper.Nothing) == false))
                {
                    locationName += " and " + column.DevelopmentLocationFilter;
                }
            }

            // Both plural and singular placeholder spellings are supported, all matched
            // case-insensitively.
            StringTools.Replace(builder, "[Locations]", locationName, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Materials]", materials, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Movements]", movement, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Resources]", column.Resources.ToString(), StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Location]", locationName, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Material]", materials, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Movement]", movement, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Resource]", column.Resources.ToString(), StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Value]", column.Code, StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "[Code]", column.Code, StringComparison.CurrentCultureIgnoreCase);
            // These rewrites run after the placeholders are filled, so they apply to substituted
            // text as well as to the template.
            StringTools.Replace(builder, "MASS", "Tonnes", StringComparison.CurrentCultureIgnoreCase);
            StringTools.Replace(builder, "VOLUME", "Volume", StringComparison.CurrentCultureIgnoreCase);
            return builder.ToString();            
        }

        /// <summary>
        /// Keeps each column's CodeGroup pointing at the group whose list holds it; only additions
        /// are handled, so a removed column keeps its old CodeGroup.
        /// </summary>
        private void columns_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                CustomReportColumnDefinition column = this._columns[e.NewIndex];
                if (column != null)
                {
                    // A column that belongs to another group is first removed from that group's
                    // list, so a column sits in at most one group's list through this path.
                    if ((column.CodeGroup != null) && (column.CodeGroup != this))
                    {
                        column.CodeGroup.Columns.Remove(column);
                    }

                    column.CodeGroup = this;
                }
            }
        }
    }
}
