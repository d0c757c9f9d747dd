/*
 * Shows a scenario's scheduling results as a Gantt chart inside a dashboard part, reading activity
 * date ranges and precedences from two XML results files. RefreshData loads the files, SetData
 * turns each DateRange element into a ScheduledItem and links predecessors, and SetItems binds the
 * items, sorted by start, to the chart together with the period definitions. Grouping levels,
 * single-line grouping and time scales are held on the chart control itself. SetGrouping writes
 * them, and the persistence helpers turn them into and back from a semicolon-separated key=value
 * string. Connecting a scenario triggers a refresh and then scrolls the chart to the scheduling
 * start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using MineSched.Logic;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Gantt;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.UI.Properties;
using MineSched.WinForms.TimeSlider;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System.Xml.Serialization;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public class GanttPart : DashboardPart
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private MineSched.UI.Gantt.GanttTaskAndBarView ganttViewControl1;

        /// <summary>
        /// Sets the default grouping of Location then Group, with scales Months, Weeks, Days and
        /// Period. SetGrouping then recomputes the separators, so only Weeks ends up drawing one,
        /// replacing the designer's Months and Weeks separators.
        /// </summary>
        public GanttPart()
        {
            InitializeComponent();

            CanCopy = false;
            CanCustomise = true;
            Caption = Localizer.Format(() => Resources.Dashboard_Activities_Gantt_Chart);

            CanCustomise = true;
            var grouping = new List<string>{
                "Location",
                "Group"
            };
            SetGrouping(
                grouping, 
                false,
                new TimeScale[] {
                    new TimeScale(TimeScaleType.Months),
                    new TimeScale(TimeScaleType.Weeks),
                    new TimeScale(TimeScaleType.Days),
                    new TimeScale(TimeScaleType.Period)
                }
            );
        }

        /// <summary>
        /// This property and the two after it read straight from the chart control, so they always
        /// reflect the last SetGrouping call.
        /// </summary>
        public IEnumerable<string> Levels
        {
            get
            {
                return ganttViewControl1.Levels;
            }
        }

        public bool GroupLastLevelOntoSingleLine
        {
            get
            {
                return ganttViewControl1.GroupLastLevelOntoSingleLine;
            }
        }

        public IEnumerable<TimeScale> TimeScales
        {
            get
            {
                return ganttViewControl1.TimeScales;
            }
        }

        public override string PersistName
        {
            get
            {
                return "gantt";
            }
        }

        public override string PersistData
        {
            get
            {
                // With the constructor defaults this yields
                // "levels=Location|Group;timescales=months|weeks+separator|days|periods;".
                return GetPersistData(Levels.ToArray(), GroupLastLevelOntoSingleLine, TimeScales.ToArray());
            }
        }

        public void SetFromPersistData(string value)
        {
            // A null value is treated as empty. An empty string splits into no entries, so the
            // chart ends up with no levels and no time scales.
            ParsePersistData(value ?? string.Empty);
        }

        /// <summary>
        /// Copies only grouping and time scales, not data or scenario. The TimeScale objects are
        /// passed by reference, so the clone's chart holds the same instances.
        /// </summary>
        public GanttPart Clone()
        {
            var clone = new GanttPart();
            clone.SetGrouping(Levels, GroupLastLevelOntoSingleLine, TimeScales);
            return clone;
        }

        /// <summary>
        /// Falls back to an empty chart whenever either file is missing or any exception is thrown
        /// during loading. Because dataLoaded is set only after SetData returns, a failure partway
        /// through parsing also leaves the default state.
        /// </summary>
        public void RefreshData()
        {
            bool dataLoaded = false;

            try
            {
                string activitiesPath = SchedulingHelper.EnsureResultsPath(CurrentScenario, "ActivityDateRanges.xml");
                string precedencesPath = SchedulingHelper.EnsureResultsPath(CurrentScenario, "Precedences.xml");

                // Both files are required. Activities without precedences are not shown.
                if (File.Exists(activitiesPath) && File.Exists(precedencesPath))
                {
                    SetData(XDocument.Load(activitiesPath), XDocument.Load(precedencesPath));
                    dataLoaded = true;
                }
            }
            catch (IOException)
            {
                // Allow Results files to be generated and opened with no errors. 
                // Refresh called each time a BackgroundTask is finished but it wont load until the results files are closed.
                // Exceptions can also occur if the file is saved while we are parsing the results.
            }
            catch (Exception)
            {
            }

            // if data wasn't loaded, set to default state
            if (!dataLoaded){
                // SetItems also rebuilds the chart's periods, so the time axis stays valid even
                // with no items.
                SetItems(new ScheduledItem[0]);

                // The view range is set only when periods exist. InitPeriodDatesAndResultsRange is
                // invoked before the last period's ComputedEndDate is read for the range end.
                if (CurrentSchedule.PeriodDefinitions.Count > 0)
                {
                    PeriodsHelper.InitPeriodDatesAndResultsRange(CurrentScenario);
                    ganttViewControl1.ViewRange = new DateRange(CurrentSchedule.SchedulingStartDate, CurrentSchedule.PeriodDefinitions.Last().ComputedEndDate);
                }
            }
        }

        /// <summary>
        /// The dialog is seeded with the current settings, and they are applied only on OK.
        /// SetGrouping recomputes separators afterwards, so any separator choice made in the dialog
        /// is replaced.
        /// </summary>
        public override void Customise()
        {
            using (var customiseForm = new CustomiseGanttForm())
            {
                customiseForm.Grouping = Levels;
                customiseForm.GroupLastLevelOntoSingleLine = GroupLastLevelOntoSingleLine;
                customiseForm.TimeScales = TimeScales;

                if (customiseForm.ShowDialog(this) == DialogResult.OK)
                {
                    SetGrouping(customiseForm.Grouping, customiseForm.GroupLastLevelOntoSingleLine, customiseForm.TimeScales);
                }
            }
        }

        #region Persistence

        /// <summary>
        /// The singleline flag is written only when it is true and there are at least three levels.
        /// With two levels and the flag set, the output omits it, and parsing restores false.
        /// </summary>
        internal static string GetPersistData(string[] levels, bool groupOnSingleLine, TimeScale[] scales)
        {
            var builder = new StringBuilder();

            builder.Append("levels=");
            builder.Append(ToString(levels));
            builder.Append(";");

            if (groupOnSingleLine && levels.Count() >= 3)
            {
                builder.Append("singleline=true");
                builder.Append(";");
            }

            builder.Append("timescales=");
            builder.Append(ToString(scales));
            builder.Append(";");

            return builder.ToString();
        }

        /// <summary>
        /// The output collections are cleared first. Keys match case-insensitively and unknown keys
        /// are ignored. A repeated levels or timescales key appends, while a repeated singleline
        /// key overwrites. Convert.ToBoolean accepts "true" or "false" in any case and throws
        /// FormatException on other text.
        /// </summary>
        internal static void ParsePersistData(string persistData, List<string> levels, out bool groupOnSingleLine, List<TimeScale> timescales)
        {
            groupOnSingleLine = false;
            levels.Clear();
            timescales.Clear();

            foreach (var subData in persistData.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = subData.Split('=');
                var key = parts[0];
                var val = parts[1];

                if (string.Equals("levels", key, StringComparison.OrdinalIgnoreCase))
                {
                    // A "None" level is dropped, so "levels=None|Location" yields just Location.
                    levels.AddRange(val.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Where(groupString => groupString != "None"));
                } 
                else if (string.Equals("singleline", key, StringComparison.OrdinalIgnoreCase))
                {
                    groupOnSingleLine = Convert.ToBoolean(val);
                }
                else if (string.Equals("timescales", key, StringComparison.OrdinalIgnoreCase))
                {
                    timescales.AddRange(val.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(scale => ToTimeScale(scale)));
                }
            }
        }

        /// <summary>
        /// Appended to a scale name when it draws a separator, for example "weeks+separator".
        /// </summary>
        private const string SeparatorSuffix = "+separator";

        /// <summary>
        /// An unrecognised enum value maps to an empty string, which the collection overload then
        /// drops from the output.
        /// </summary>
        private static string ToString(TimeScaleType value)
        {
            switch (value)
            {
                case TimeScaleType.Days: return "days";
                case TimeScaleType.Weeks: return "weeks";
                case TimeScaleType.Months: return "months";
                case TimeScaleType.Years: return "years";
                case TimeScaleType.Period: return "periods";
                default: return string.Empty;
            }
        }

        private static string ToString(TimeScale value)
        {
            if (value.DrawSeparator)
            {
                return ToString(value.Scale) + SeparatorSuffix;
            }
            else
            {
                return ToString(value.Scale);
            }
        }

        /// <summary>
        /// The suffix is stripped case-insensitively before the name is matched. An unknown name
        /// gives a parameterless TimeScale. The parsed separator flag is later overwritten by
        /// AddSeparator in SetGrouping.
        /// </summary>
        private static TimeScale ToTimeScale(string value)
        {
            var drawSeparator = false;

            if (value.EndsWith(SeparatorSuffix, StringComparison.OrdinalIgnoreCase))
            {
                drawSeparator = true;
                value = value.Substring(0, value.Length - SeparatorSuffix.Length);
            }

            if (string.Equals(value, "years", StringComparison.OrdinalIgnoreCase))
            {
                return new TimeScale(TimeScaleType.Years, drawSeparator);
            }
            else if (string.Equals(value, "months", StringComparison.OrdinalIgnoreCase))
            {
                return new TimeScale(TimeScaleType.Months, drawSeparator);
            }
            else if (string.Equals(value, "weeks", StringComparison.OrdinalIgnoreCase))
            {
                return new TimeScale(TimeScaleType.Weeks, drawSeparator);
            }
            else if (string.Equals(value, "days", StringComparison.OrdinalIgnoreCase))
            {
                return new TimeScale(TimeScaleType.Days, drawSeparator);
            }
            else if (string.Equals(value, "periods", StringComparison.OrdinalIgnoreCase))
            {
                return new TimeScale(TimeScaleType.Period, drawSeparator);
            }
            else
            {
                return new TimeScale();
            }
        }

        private static string ToString(IEnumerable<string> levels)
        {
            // Null or empty level names are skipped rather than written as empty segments.
            return string.Join("|", levels.Where(level => !string.IsNullOrEmpty(level)).ToArray());
        }

        private static string ToString(IEnumerable<TimeScale> scales)
        {
            return string.Join("|", scales.Select(level => ToString(level)).Where(scaleStr => !string.IsNullOrEmpty(scaleStr)).ToArray());
        }
        #endregion

        /// <summary>
        /// The data is refreshed before the first visible day is moved to the scheduling start, so
        /// the chart already holds the new scenario's items when it scrolls.
        /// </summary>
        protected override void OnConnectScenario()
        {
            RefreshData();
            ganttViewControl1.FirstVisibleDay = CurrentSchedule.SchedulingStartDate;
        }

        /// <summary>
        /// A null element or a missing attribute gives an empty string. FindItem compares against
        /// these same empty strings, so elements without the attribute still match.
        /// </summary>
        private static string GetLocationValue(XElement elem)
        {
            if (elem != null && elem.Attribute("location") != null)
            {
                return elem.Attribute("location").Value;
            }
            return string.Empty;
        }

        private static string GetActivityValue(XElement elem)
        {
            if (elem != null && elem.Attribute("activity") != null)
            {
                return elem.Attribute("activity").Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// "group" takes precedence when both attributes are present.
        /// </summary>
        private static string GetGroupValue(XElement elem)
        {
            if (elem != null)
            {
                if (elem.Attribute("group") != null)
                {
                    return elem.Attribute("group").Value;
                }

                // legacy bench prop on Precedences.xml
                if (elem.Attribute("bench") != null)
                {
                    return elem.Attribute("bench").Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears every separator flag, then walks automaticOrder and flags the first scale
        /// matching the first type that is present. At most one scale draws a separator. For
        /// example, with scales Days, Period and Months, Weeks is absent, so Months gets the
        /// separator.
        /// </summary>
        private static void AddSeparator(IEnumerable<TimeScale> result, params TimeScaleType[] automaticOrder)
        {
            foreach (var thingy in result)
            {
                thingy.DrawSeparator = false;
            }

            // Each pass takes the head of the remaining order and skips it for the next pass,
            // stopping once a match is found.
            var orderings = automaticOrder.AsEnumerable();
            var foundOne = false;
            while (!foundOne && orderings.Any())
            {
                var current = orderings.First();
                orderings = orderings.Skip(1);
                foreach (var item in result)
                {
                    if (item.Scale == current)
                    {
                        item.DrawSeparator = true;
                        foundOne = true;
                        break;
                    }
                }
            }
        }

        private void SetGrouping(IEnumerable<string> levels, bool groupOnSingleLine, IEnumerable<TimeScale> timeScalesEnum)
        {
            // Materialised so that the same objects flagged by AddSeparator are the ones added to
            // the chart.
            var timeScales = timeScalesEnum.ToArray();
            AddSeparator(timeScales,
                TimeScaleType.Weeks,
                TimeScaleType.Months,
                TimeScaleType.Years,
                TimeScaleType.Period,
                TimeScaleType.Days
            );

            ganttViewControl1.GroupLastLevelOntoSingleLine = groupOnSingleLine;
            // Duplicate levels collapse, so Location|Location becomes a single level.
            ganttViewControl1.Levels = levels.Distinct().ToArray();
            // Clearing first makes this a replacement rather than an append to the designer's
            // scales.
            ganttViewControl1.TimeScales.Clear();
            ganttViewControl1.TimeScales.AddRange(timeScales);
        }

        private void ParsePersistData(string persistData)
        {
            var levels = new List<string>();
            var groupOnSingleLine = false;
            var timeScales = new List<TimeScale>();

            ParsePersistData(persistData, levels, out groupOnSingleLine, timeScales);
           
            SetGrouping(levels, groupOnSingleLine, timeScales);
        }

        /// <summary>
        /// Null arguments become empty strings to match the attribute getters. The comparison is
        /// ordinal and case-sensitive. The first match wins, so when two items share the same
        /// location, group and activity, only the first receives predecessors.
        /// </summary>
        private static ScheduledItem FindItem(IEnumerable<ScheduledItem> elems, string location, string group, string activity)
        {
            location = location ?? string.Empty;
            group = group ?? string.Empty;
            activity = activity ?? string.Empty;

            return elems.FirstOrDefault(i => string.Equals(i.Location, location) && string.Equals(i.Group, group) && string.Equals(i.Activity, activity));
        }

        /// <summary>
        /// A heading's own value wins. When it is null, the default looked up by the same key is
        /// used. A key missing from the defaults gives null.
        /// </summary>
        private static Dictionary<string, string> GetHeadingTextParameters(Heading heading, IDictionary<string, string> defaultUserParameterValues)
        {
            var textParams = new Dictionary<string, string>(); 
            
            foreach (var key in heading.TextParameters)
            {
                string defaultValue = null;
                defaultUserParameterValues.TryGetValue(key.Key, out defaultValue);

                textParams[key.Key] = (key.Value ?? defaultValue);
            }

            return textParams;
        }

        /// <summary>
        /// Only Text parameters are included, keyed by lower-cased Code. ToDictionary throws if two
        /// codes differ only by case.
        /// </summary>
        private static Dictionary<string, string> GetLocationTextParameters(ScheduleDefinition schedule, LocationDefinition location)
        {
            var textParams = schedule.UserDefinedParameters
                .Where(up => up.Type == UserDefinedParameterType.Text)
                .ToDictionary(
                    up => up.Code.ToLower(), 
                    up => LocationHelper.GetLocationUserParameterValue(schedule, location, up));

            return textParams;
        }
         
        /// <summary>
        /// The headings lookup is checked before mining locations. An empty or unmatched location
        /// name returns null, and that null is passed on to the ScheduledItem.
        /// </summary>
        private Dictionary<string, string> GetTextParameterValues(XElement elem, Dictionary<string, string> defaultUserParameterValues)
        {
            Dictionary<string, string> textParams = null;

            string locationName = GetLocationValue(elem);
            if (locationName != string.Empty)
            {
                if (CurrentSchedule.DevelopmentSetup.Design.HeadingsLookup.ContainsKey(locationName))
                {
                    var heading = CurrentSchedule.DevelopmentSetup.Design.HeadingsLookup[locationName];
                    textParams = GetHeadingTextParameters(heading, defaultUserParameterValues);
                }
                else if (CurrentSchedule.MiningLocations.Any(m => m.Name == locationName))
                {
                    var location = CurrentSchedule.MiningLocations.First(m => m.Name == locationName);
                    textParams = GetLocationTextParameters(CurrentSchedule, location);
                }
            }

            return textParams;
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. A DateRange element missing
        /// start_date or end_date throws, and RefreshData then shows the empty state.
        /// </summary>
        private void SetData(XDocument activities, XDocument precedences)
        {
            var defaultUserParameterValues = GetUserParameterDefaultValues(CurrentSchedule);

            var activityData = activities.Root.Elements("DateRange").Select(
                    elem => new ScheduledItem(
                        GetActivityValue(elem),
                        GetLocationValue(elem),
                        GetGroupValue(elem),
                        GetTextParameterValues(elem, defaultUserParameterValues),
                        Convert.ToDateTime(elem.Attribute("start_date").Value),
                        Convert.ToDateTime(elem.Attribute("end_date").Value)
                    )
                );

            // The items must be materialised here. Re-enumerating the lazy Select would create new
            // ScheduledItem instances, and the predecessors added below would not land on the
            // items that are bound to the chart.
            var items = activityData.ToArray();

            // Only Precedence elements that have both a PrimaryTask and a SecondaryTask child are
            // kept.
            var precedenceData = precedences
                .Root
                .Elements("Precedence")
                .Select(elem => new
                        {
                            elem = elem,
                            primary = elem.Element("PrimaryTask"),
                        })
                .Select(a => new
                        {
                            withPrimary = a,
                            secondary = a.elem.Element("SecondaryTask"),
                        })
                .Where(a => a.withPrimary.primary != null && a.secondary != null);

            foreach (var precedence in precedenceData.Select(
                a => new
                {
                    primary = new
                    {
                        Location = GetLocationValue(a.withPrimary.primary),
                        Activity = GetActivityValue(a.withPrimary.primary),
                        Group = GetGroupValue(a.withPrimary.primary),
                    },
                    secondary = new
                    {
                        Location = GetLocationValue(a.secondary),
                        Activity = GetActivityValue(a.secondary),
                        Group = GetGroupValue(a.secondary),
                    },
                })
            ) {              
                var primary = FindItem(items, precedence.primary.Location, precedence.primary.Group, precedence.primary.Activity);
                var secondary = FindItem(items, precedence.secondary.Location, precedence.secondary.Group, precedence.secondary.Activity);
                
                // Precedences that name an item absent from the activities file are skipped.
                // Otherwise the primary task becomes a predecessor of the secondary one.
                if (primary != null && secondary != null)
                {
                    secondary.Predecessors.Add(primary);
                }
            }

            SetItems(items);
        }

        /// <summary>
        /// Every parameter gets an entry, and inactive ones map to null. Numeric defaults are
        /// formatted with the current culture. A later parameter with an equal name, under the
        /// scenario comparer, overwrites an earlier one.
        /// </summary>
        private static Dictionary<string, string> GetUserParameterDefaultValues(ScheduleDefinition schedule)
        {
            var defaultUserParameterValues = new Dictionary<string, string>(Scenario.NameEqualityComparer);

            foreach (var userParameter in schedule.UserDefinedParameters)
            {
                string val = null;

                if (userParameter.Active)
                {
                    if (userParameter.Type == UserDefinedParameterType.Numeric)
                    {
                        val = userParameter.BackgroundNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        val = userParameter.BackgroundText;
                    }
                }

                defaultUserParameterValues[userParameter.Name] = val;
            }

            return defaultUserParameterValues;
        }

        private void SetItems(IEnumerable<ScheduledItem> items)
        {
            // Items are sorted by work start before binding. The periods are rebuilt from the
            // scheduling start and period definitions on every call.
            ganttViewControl1.DataSource = new BindingList<ScheduledItem>(items.OrderBy(i => i.Work.Start).ToList());
            ganttViewControl1.Periods = TimePeriodHelper.MakeDefinitions(CurrentSchedule.SchedulingStartDate, CurrentSchedule.PeriodDefinitions.ToArray());
        }

        #region Event Handlers
        private void ganttViewControl1_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change rather than once, so the Text parameter codes passed
            // reflect the schedule's parameter list at the moment the chart is shown or hidden.
            ScheduledItemTypes.Setup(CurrentSchedule.UserDefinedParameters.Where(p => p.Type == UserDefinedParameterType.Text).Select(p => p.Code).ToArray(), runTimeCustomisationComponent1.ResourceManager);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// These designer time scales and separators are replaced by the constructor's SetGrouping
        /// call, which runs right after this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttPart));
            MineSched.UI.Gantt.TimeScale timeScale1 = new MineSched.UI.Gantt.TimeScale();
            MineSched.UI.Gantt.TimeScale timeScale2 = new MineSched.UI.Gantt.TimeScale();
            MineSched.UI.Gantt.TimeScale timeScale3 = new MineSched.UI.Gantt.TimeScale();
            MineSched.UI.Gantt.TimeScale timeScale4 = new MineSched.UI.Gantt.TimeScale();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.ganttViewControl1 = new MineSched.UI.Gantt.GanttTaskAndBarView();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // ganttViewControl1
            // 
            resources.ApplyResources(this.ganttViewControl1, "ganttViewControl1");
            this.ganttViewControl1.FirstVisibleDay = new System.DateTime(2011, 3, 25, 0, 0, 0, 0);
            this.ganttViewControl1.GroupLastLevelOntoSingleLine = false;
            this.ganttViewControl1.Levels = ((System.Collections.Generic.IEnumerable<string>)(resources.GetObject("ganttViewControl1.Levels")));
            this.ganttViewControl1.Name = "ganttViewControl1";
            timeScale1.DrawSeparator = true;
            timeScale1.Scale = MineSched.UI.Gantt.TimeScaleType.Months;
            timeScale2.DrawSeparator = true;
            timeScale2.Scale = MineSched.UI.Gantt.TimeScaleType.Weeks;
            timeScale3.DrawSeparator = false;
            timeScale3.Scale = MineSched.UI.Gantt.TimeScaleType.Days;
            timeScale4.DrawSeparator = false;
            timeScale4.Scale = MineSched.UI.Gantt.TimeScaleType.Period;
            this.ganttViewControl1.TimeScales.Add(timeScale1);
            this.ganttViewControl1.TimeScales.Add(timeScale2);
            this.ganttViewControl1.TimeScales.Add(timeScale3);
            this.ganttViewControl1.TimeScales.Add(timeScale4);
            this.ganttViewControl1.VisibleChanged += new System.EventHandler(this.ganttViewControl1_VisibleChanged);
            // 
            // GanttPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ganttViewControl1);
            this.Image = MineSched.UI.Properties.Resources.chart_bar;
            this.Name = "GanttPart";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
