/*
 * Builds the DevExpress SuperTip content shown when hovering over schedule objects in the
 * production views. The untyped entry point tests the object's runtime type and hands it to the
 * matching typed overload. Each overload records the object on the ToolTipControlInfo and appends
 * a title and localized text lines. Locations, stockpiles and processes also get lines derived
 * from the schedule's rule tables: the initial maximum rate capped by resource capacity, quality
 * targets and material ratio targets. The entry point reports whether the tooltip ended up with
 * any items, so the caller knows whether there is anything to show.
 */
namespace MineSched.UI.Production
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Utils;
    using MineSched.Logic.DataPresentation.Location;
    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.Model;
    using MineSched.Model.Development;
    using MineSched.Model.Haulage;
    using MineSched.Model.Results.Material;
    using MineSched.Results3D;
    using MineSched.Util;
    using MineSched.Util.Localization;
    using MineSched.Util.RuntimeResources;

    /// <summary>
    /// Holds no state of its own; everything a call needs comes from the schedule, the hovered
    /// object and the ToolTipControlInfo being filled.
    /// </summary>
    public static class ScheduleItemTooltips
    {
        /// <summary>
        /// Dispatches on the runtime type of obj, and the first matching type test wins. If one of
        /// these types derived from another listed earlier, the earlier overload would handle it.
        /// For an object of any other type nothing is added. getExtendedTooltip only affects
        /// locations.
        /// </summary>
        public static bool GetObjectInfo(ScheduleDefinition schedule, object obj, ToolTipControlInfo result, bool getExtendedTooltip)
        {
            // Spacing is set before any type test, so it is applied even when obj matches no type
            // and no items are added.
            result.SuperTip.DistanceBetweenItems = 2;

            if (obj is LocationDefinition)
            {
                GetObjectInfo(schedule, (LocationDefinition)obj, result, getExtendedTooltip);
            }
            else if (obj is StockpileDefinition)
            {
                GetObjectInfo(schedule, (StockpileDefinition)obj, result);
            }
            else if (obj is ProcessDefinition)
            {
                GetObjectInfo(schedule, (ProcessDefinition)obj, result);
            }
            else if (obj is MaterialMovementRule)
            {
                GetObjectInfo(schedule, (MaterialMovementRule)obj, result);
            }
            else if (obj is MiningResource)
            {
                GetObjectInfo(schedule, (MiningResource)obj, result);
            }
            else if (obj is Model.Development.Heading)
            {
                GetObjectInfo(schedule, (Model.Development.Heading)obj, result);
            }
            else if (obj is Model.Development.HeadingParameter)
            {
                GetObjectInfo(schedule, (Model.Development.HeadingParameter)obj, result);
            }
            else if (obj is Model.Development.TrackedActual)
            {
                GetObjectInfo(schedule, (Model.Development.TrackedActual)obj, result);
            }
            else if (obj is DevelopmentDefinition)
            {
                GetObjectInfo(schedule, (DevelopmentDefinition)obj, result);
            }
            else if (obj is AnimationTag)
            {
                GetObjectInfo(schedule, (AnimationTag)obj, result);
            }
            else if (obj is MiningLocationsCollection)
            {
                GetObjectInfo(schedule, (MiningLocationsCollection)obj, result);
            }
            else if (obj is SequencedPolygon)
            {
                GetObjectInfo(schedule, (SequencedPolygon)obj, result);
            }
            else if (obj is SequencedSolid)
            {
                GetObjectInfo(schedule, (SequencedSolid)obj, result);
            }
            else if (obj is HaulLine)
            {
                GetObjectInfo(schedule, (HaulLine)obj, result);
            }
            else if (obj is HaulageResultLine)
            {
                GetObjectInfo(schedule, (HaulageResultLine)obj, result);
            }

            // Counts every item in the collection, including any already present before the call,
            // so the result is not strictly "this call added something".
            return result.SuperTip.Items.Count > 0;
        }

        /// <summary>
        /// The route name becomes the title only when it is non-empty. The period, source and
        /// destination lines are added in every case.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, HaulageResultLine item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
			if (!string.IsNullOrEmpty(item.HaulRouteName))
				items.AddTitle(item.HaulRouteName);
            items.Add(Localizer.Format(() => Properties.Resources.HaulageResults3DCanvasTooltipPeriod, item.Period));
            items.Add(Localizer.Format(() => Properties.Resources.HaulageResults3DCanvasTooltipSource, item.Source));
            items.Add(Localizer.Format(() => Properties.Resources.HaulageResults3DCanvasTooltipDestination, item.Destination));
        }

        /// <summary>
        /// The title appears only for a named line, while the collection name and length lines are
        /// always added.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, HaulLine item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            if (!string.IsNullOrEmpty(item.Name))
                items.AddTitle(item.Name);
            items.Add(Localizer.Format(() => Properties.Resources.HaulageGeometry3DcanvasTooltipCollection, item.CollectionName));
            items.Add(Localizer.Format(() => Properties.Resources.HaulageGeometry3DcanvasTooltipLength, item.Length));
        }

        /// <summary>
        /// Lists the process's rate first, then its quality targets and material ratio targets, all
        /// worked out from the schedule's rules.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, ProcessDefinition item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);

            AddProcessRateInfo(schedule, item, items);
            AddQualityTargetInfo(schedule, item, items);
            AddMaterialRatioTargetInfo(schedule, item, items);
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, MaterialMovementRule item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            // The rule has no name, so its material-class wildcard, in string form, serves as the
            // title.
            items.AddTitle(item.MaterialClassesWildcard.ToString());
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, MiningResource item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);
        }

        /// <summary>
        /// A named heading shows its name as the title. An unnamed one is identified instead by its
        /// centreline's ID and sub-ID. Elevation and length lines follow in both cases.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, Model.Development.Heading item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            if (!string.IsNullOrEmpty(item.Name))
                items.AddTitle(item.Name);
            else
            {
                items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_StringID, item.Centreline.ID));
                items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_SegmentID, item.Centreline.SubID));
            }
            items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_Elevation, item.GetLengthWeightedElevation()));
            items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_Length, item.Length));
        }

        /// <summary>
        /// Only a parameter change attached to a heading gets a tooltip. With a null Heading,
        /// nothing is added and result.Object is left unchanged, so the dispatcher returns false
        /// unless items already existed.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, Model.Development.HeadingParameter item, ToolTipControlInfo result)
        {
            if (item.Heading != null)
            {
                result.Object = item;
                var items = result.SuperTip.Items;
                if (!string.IsNullOrEmpty(item.Heading.Name))
                    items.AddTitle(item.Heading.Name);
                items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_ParameterChange_LengthAlong, item.LengthAlong));
                // Profile, density and model are optional settings of the parameter change, and
                // each is listed only when set.
                if (item.Profile != null)
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_ParameterChange_Profile, item.Profile.Name));
                if (item.Density != null)
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_ParameterChange_Density, item.Density.Value));
                if (item.Model != null)
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_ParameterChange_Model, item.Model.Name));
                // Walks every user-defined parameter of the schedule and lists it as "name, value"
                // only when this change has a value whose string form is non-empty.
                foreach (var udp in schedule.UserDefinedParameters)
                {
                    var value = item.Get<object>(udp);
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_ParameterChange_UserParameter, udp.Name, value.ToString()));
                }
            }
        }

        /// <summary>
        /// Like parameter changes, a tracked actual shows nothing unless it belongs to a heading.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, Model.Development.TrackedActual item, ToolTipControlInfo result)
        {
            if (item.Heading != null)
            {
                result.Object = item;
                var items = result.SuperTip.Items;
                if (!string.IsNullOrEmpty(item.Heading.Name))
                    items.AddTitle(item.Heading.Name);
                items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_TrackedActual_LengthAlong, item.LengthAlong));

                if (item.DateReached != null)
                {
                    // A time of exactly 00:00:00 is treated as a date with no time. For example, a
                    // reading at 00:00:00 uses the date-only text, while 06:30:00 uses the
                    // date-and-time text. Milliseconds are not checked.
                    if (item.DateReached.Value.Hour == 0 && item.DateReached.Value.Minute == 0 && item.DateReached.Value.Second == 0)
                        items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_TrackedActual_Date_Only, item.DateReached));
                    else
                        items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_TrackedActual_Date_And_Time, item.DateReached));
                }
                else
                {
                    // Without a reached date, a fixed "undefined" line still shows the position
                    // along the heading.
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Heading_TrackedActual_Date_Undefined));
                }
            }
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, DevelopmentDefinition item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);
        }

        /// <summary>
        /// Tag text is shown line by line, in the tag's own order, with no title.
        /// </summary>
        internal static void GetObjectInfo(ScheduleDefinition schedule, AnimationTag item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            foreach (var text in item.Text)
            {
                items.Add(text);
            }
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, MiningLocationsCollection item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, SequencedPolygon item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.Add(Localizer.Format(() => Properties.Resources.Info_SequencedPolygon_String, item.StringNumber));
            // Only the first entry of ResultElevations is shown as the polygon's elevation.
            items.Add(Localizer.Format(() => Properties.Resources.Info_SequencedObject_Elevation, item.ResultElevations[0]));
            items.Add(Localizer.Format(() => Properties.Resources.Info_SequencedObject_Sequence, item.SequenceNumber));
        }

        public static void GetObjectInfo(ScheduleDefinition schedule, SequencedSolid item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.Add(Localizer.Format(() => Properties.Resources.Info_SequencedSolid_Object, item.StringNumber));
            items.Add(Localizer.Format(() => Properties.Resources.Info_SequencedObject_Sequence, item.SequenceNumber));
        }

        /// <summary>
        /// showExpandedTooltip adds the mining or fill method, the direction, the consolidation
        /// flag, the total volume and the rule-based lines. Without it, the tooltip holds just the
        /// title and the total mass, if that mass is positive.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, LocationDefinition item, ToolTipControlInfo result, bool showExpandedTooltip)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);

            if (showExpandedTooltip)
            {
                // In expanded mode, a location type other than Mining or Fill throws
                // InvalidOperationException instead of producing a partial tooltip.
                if (item.LocationType == LocationDefinition.LocationTypes.Mining)
                {
                    // Mining and fill locations both display MiningMethod, resolved through the
                    // enum localizer. Only the resource-key prefix differs: "TooltipInfoMineBy"
                    // versus "TooltipInfoFillBy".
                    items.Add(EnumLocalizer.GetEnumDisplayValue(item.MiningMethod, "TooltipInfoMineBy", Properties.Resources.Culture, Properties.Resources.ResourceManager, RuntimeResourceManager.Default));
                }
                else if (item.LocationType == LocationDefinition.LocationTypes.Fill)
                {
                    items.Add(EnumLocalizer.GetEnumDisplayValue(item.MiningMethod, "TooltipInfoFillBy", Properties.Resources.Culture, Properties.Resources.ResourceManager, RuntimeResourceManager.Default));
                }
                else
                {
                    throw new InvalidOperationException();
                }

                // Normal direction shows the D-field, and azimuth shows the numeric bearing. Any
                // other direction value is shown through its localized enum text under the
                // "TooltipInfo" prefix.
                if (item.Direction == LocationDefinition.Directions.Normal)
                {
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Location_MineDirection_DField, item.DirectionDField));
                }
                else if (item.Direction == LocationDefinition.Directions.Azimuth)
                {
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Location_MineDirection_Azimuth, item.DirectionNumber));
                }
                else
                {
                    items.Add(EnumLocalizer.GetEnumDisplayValue(item.Direction, "TooltipInfo", Properties.Resources.Culture, Properties.Resources.ResourceManager, RuntimeResourceManager.Default));
                }

                if (item.ConsolidateBlocksConsideringMiningDirection)
                {
                    items.Add(Localizer.Format(() => Properties.Resources.Info_Location_ConsolidateBlocks));
                }
            }

            // Gets the location's summary data keyed by material class name, and totals it below.
            var locationDataProvider = new LocationDataProvider(schedule.Scenario, item, Logic.DataPresentation.SummaryDataFormat.Summary);

            var location2MaterialsData = locationDataProvider.GetSummaryItemData(item);
            
            var total = new SummaryData();
            // Iterates the schedule's material classes rather than the dictionary keys, so data
            // under a name that is not a schedule class is left out of the total. Classes with
            // CalculateGrades use CumulateFrom and the rest use CumulateFromNoGrades.
            foreach (var materialClass in schedule.MaterialClasses)
            {
                if (location2MaterialsData.ContainsKey(materialClass.Name))
                {
                    if (materialClass.CalculateGrades)
                    {
                        total.CumulateFrom(location2MaterialsData[materialClass.Name]);
                    }
                    else
                    {
                        total.CumulateFromNoGrades(location2MaterialsData[materialClass.Name]);
                    }
                }
            }
            // Zero or negative totals are never shown. Volume needs expanded mode, but mass is
            // shown in both modes.
            if (showExpandedTooltip && total.Volume > 0)
            {
                items.Add(Localizer.Format(() => Properties.Resources.Info_Location_TotalVolume, NumberFormatHelper.ToString(total.Volume, 3)));
            }
            if (total.Mass > 0)
            {
                items.Add(Localizer.Format(() => Properties.Resources.Info_Location_TotalMass, NumberFormatHelper.ToString(total.Mass, 3)));
            }

            if (showExpandedTooltip)
            {
                AddMaxRateInfo(schedule, item, items);                
                AddQualityTargetInfo(schedule, item, items);
                AddMaterialRatioTargetInfo(schedule, item, items);
            }
        }

        /// <summary>
        /// Stockpiles have no expanded flag, so the rate, quality and ratio lines are always added
        /// after the starting-balance line.
        /// </summary>
        public static void GetObjectInfo(ScheduleDefinition schedule, StockpileDefinition item, ToolTipControlInfo result)
        {
            result.Object = item;
            var items = result.SuperTip.Items;
            items.AddTitle(item.Name);

            // Matches the quality name "MASS" with ordinal, case-sensitive string equality. For
            // example, balances of 100 and 250 under "MASS" give a starting mass of 350. A balance
            // recorded as "Mass" would not be counted.
            var massBalances = item.StartingBalances.Where(s => s.MaterialQuality == "MASS").ToArray();

            if (massBalances.Any())
            {
                decimal totalMass = 0;
                foreach (var mass in massBalances)
                {
                    totalMass += mass.Value;
                }
                items.Add(Localizer.Format(() => Properties.Resources.Info_Stockpile_Starting_Mass, NumberFormatHelper.ToString(totalMass, 3)));
            }
            else if (!string.IsNullOrEmpty(item.StartingBalancesCSV))
            {
                items.Add(Localizer.Format(() => Properties.Resources.Info_Stockpile_Starting_Balances_From_File, item.StartingBalancesCSV));
            }
            
            AddMaxRateInfo(schedule, item, items);
            AddQualityTargetInfo(schedule, item, items);
            AddMaterialRatioTargetInfo(schedule, item, items);
        }

        /// <summary>
        /// Keeps the active MAX_RATE production rules that match this holder, have zero delay, and
        /// either have no date or event or start at ScheduleStart on the schedule's start date. In
        /// other words, rules already in force when scheduling begins.
        /// </summary>
        private static void AddMaxRateInfo(ScheduleDefinition schedule, IMaterialHolder item, ToolTipItemCollection items)
        {
            var rules = schedule.ProductionRateRules
                .Where(r => r.Active &&
                    r.LocationWildcard.AcceptItem(item) &&
                    r.Parameter == "MAX_RATE" &&
                    r.Delay == 0 &&
                    (string.IsNullOrEmpty(r.DateOrEvent.ToString()) || r.DateOrEvent.Any(p => p.Type == SchedulingEventType.ScheduleStart && p.Date == schedule.SchedulingStartDate)))
                    .Select(r => new { Rate = r.Value, Resource = r.ResourceWildcard })
                    .ToList();

            // Both maps are keyed by resource name. One holds the capacity rule to list, and the
            // other the rate that resource contributes after capping.
            var rateOutCapacity = new Dictionary<string, ResourceCapacityRule>();
            var ruleCap = new Dictionary<string, double>();

            // The Where predicate writes each parsed value into ruleMaxRate through TryParse.
            // Because the filter runs lazily, just before each loop body, ruleMaxRate holds the
            // current rule's rate inside the body. Rules whose value does not parse as a double
            // are skipped.
            double ruleMaxRate = 0;
            foreach (var rate in rules.Where(p => double.TryParse(p.Rate, out ruleMaxRate)))
            {
                foreach (var resource in schedule.MiningResources.Where(r => r.Active && rate.Resource.AcceptItem(r)))
                {
                    // Of the active capacity rules for this resource that are set and in force at
                    // schedule start, the last one in list order wins.
                    var capRule = schedule.ResourceCapacityRules.Where(r => r.Active && r.ResourcesWildcard.AcceptItem(resource) && r.Capacity.HasValue && r.Delay == 0 && (string.IsNullOrEmpty(r.DateOrEvent.ToString()) || r.DateOrEvent.Any(p => p.Type == SchedulingEventType.ScheduleStart && p.Date == schedule.SchedulingStartDate))).LastOrDefault();

                    if (capRule != null)
                    {
                        var currentRuleMax = ruleMaxRate;
                        // The resource contributes the smaller of the rule rate and its capacity.
                        // For example, a rule of 1000 with resource A capped at 600 and B at 1500
                        // gives A 600 and B 1000. A resource matched by several rate rules keeps
                        // only the value from the last of them.
                        if ((double)capRule.Capacity.Value < ruleMaxRate)
                        {
                            currentRuleMax = (double)capRule.Capacity.Value;
                        }
                        rateOutCapacity[resource.Name] = capRule;
                        ruleCap[resource.Name] = currentRuleMax;

                    }

                }
            }

            // Resources without a capacity rule contribute nothing, so with no such rules the line
            // still appears, showing 0. In the example above the total is 1600.
            var maxRate = ruleCap.Sum(rate => rate.Value);
            items.Add(Localizer.Format(() => Properties.Resources.Info_General_Max_Rate_Initial, FormatNumber(maxRate)));

            // Lists each resource that limited the rate with its capacity and production unit, in
            // the order the dictionary enumerates them.
            foreach (var resource in rateOutCapacity)
            {
                items.Add(Localizer.Format(() => Properties.Resources.Info_General_Resource_Capacity, resource.Key, NumberFormatHelper.ToString(resource.Value.Capacity.Value, 3), resource.Value.ProductionUnit));
            }

        }

        /// <summary>
        /// A lazy sequence pairing each rate, in string form, with the date or event it applies
        /// from. The process's own rate rules are yielded first. Unlike the location max-rate
        /// logic, the production rules that follow are not filtered by Active, Delay or start date.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, EventList>> GetProcessRates(ScheduleDefinition schedule, ProcessDefinition item)
        {
            foreach (var rateRule in item.RateRules)
            {
                yield return new KeyValuePair<string, EventList>(rateRule.Rate.ToString(), rateRule.DateOrEvent);
            }

            foreach(var rule in schedule.ProductionRateRules) {
                if (!rule.LocationWildcard.AcceptItem(item)) continue;
                
                // Only MAX_RATE rules whose location wildcard accepts this process are used. Other
                // parameters are skipped.
                if (rule.Parameter == "MAX_RATE") {
                    yield return new KeyValuePair<string, EventList>(rule.Value.ToString(), rule.DateOrEvent);
                }
            }
        }

        /// <summary>
        /// Sorts by date or event and shows only the first rate. OrderBy is stable, so on equal
        /// dates the process's own rules come before production rules. Any and First each re-run
        /// the iterator and the sort. No line is added when there are no rates.
        /// </summary>
        private static void AddProcessRateInfo(ScheduleDefinition schedule, ProcessDefinition item, ToolTipItemCollection items)
        {
            var rates = GetProcessRates(schedule, item)
                .OrderBy(r => r.Value);

            if (rates.Any())
                items.Add(Localizer.Format(() => Properties.Resources.Info_Process_Rate, FormatNumber(rates.First().Key)));
        }

        /// <summary>
        /// Takes the active targets whose destination name exactly equals the holder's name, sorted
        /// by date or event, then grouped by target code. Grouping keeps that order, so First is
        /// the earliest rule for each code.
        /// </summary>
        private static void AddQualityTargetInfo(ScheduleDefinition schedule, IMaterialHolder item, ToolTipItemCollection items)
        {
            var targets = schedule.QualityTargetRules
                .Where(q => q.Active && q.DestinationLocationName == item.Name)
                .OrderBy(q => q.DateOrEvent)
                .GroupBy(q => q.TargetCode);

            foreach (var target in targets)
            {
                // A code with more than one rule uses the "Initial" wording and shows the earliest
                // value. A single rule uses the plain wording.
                if (target.Count() > 1)
                    items.Add(Localizer.Format(() => Properties.Resources.Info_General_Quality_Target_Initial, target.First().TargetCode, FormatNumber(target.First().TargetValue)));
                else
                    items.Add(Localizer.Format(() => Properties.Resources.Info_General_Quality_Target, target.First().TargetCode, FormatNumber(target.First().TargetValue)));
            }
        }

        /// <summary>
        /// Mining locations get no ratio targets at all, because the IsMiningLocation check sits
        /// inside the filter. Other holders match when either the from or the to location wildcard
        /// accepts them.
        /// </summary>
        private static void AddMaterialRatioTargetInfo(ScheduleDefinition schedule, IMaterialHolder item, ToolTipItemCollection items)
        {
            var targets = schedule.MaterialRatioTargetRules
                .Where(r => r.Active &&
                    !item.IsMiningLocation() &&
                    (r.RatioFromLocationsWildcard.AcceptItem(item) ||
                     r.RatioToLocationsWildcard.AcceptItem(item))
                )
                .OrderBy(r => r.DateOrEvent)
                .GroupBy(r => r.FromMaterialClassesWildcard + " " + r.RatioFromLocationsWildcard + " " + r.ToMaterialClassesWildcard + " " + r.RatioToLocationsWildcard);

            foreach (var target in targets)
            {
                var first = target.First();
                // Text is chosen in priority order. First is "all materials", when both class
                // wildcards equal FilterHelper.All. Next is "same location", when the from and to
                // location wildcards are equal. Otherwise the generic text lists all four
                // wildcards.
                var all = first.FromMaterialClassesWildcard.Equals(FilterHelper.All) && first.ToMaterialClassesWildcard.Equals(FilterHelper.All);
                var sameLocation = first.RatioFromLocationsWildcard.Equals(first.RatioToLocationsWildcard);
                // As with quality targets, several rules for the same pair use the "Initial"
                // wording with the earliest rule's value.
                if (target.Count() > 1)
                {
                    if (all)
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_All_Materials_Initial, first.TargetValue, first.RatioFromLocationsWildcard, first.RatioToLocationsWildcard));
                    else if (sameLocation)
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_Same_Location_Initial, first.TargetValue, first.FromMaterialClassesWildcard, first.ToMaterialClassesWildcard, first.RatioFromLocationsWildcard));
                    else
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_Generic_Initial, first.TargetValue, first.FromMaterialClassesWildcard, first.ToMaterialClassesWildcard, first.RatioFromLocationsWildcard, first.RatioToLocationsWildcard));
                }
                else
                {
                    if (all)
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_All_Materials, first.TargetValue, first.RatioFromLocationsWildcard, first.RatioToLocationsWildcard));
                    else if (sameLocation)
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_Same_Location, first.TargetValue, first.FromMaterialClassesWildcard, first.ToMaterialClassesWildcard, first.RatioFromLocationsWildcard));
                    else
                        items.Add(Localizer.Format(() => Properties.Resources.Info_General_Ratio_Target_Generic, first.TargetValue, first.FromMaterialClassesWildcard, first.ToMaterialClassesWildcard, first.RatioFromLocationsWildcard, first.RatioToLocationsWildcard));
                }
            }
        }
        
        /// <summary>
        /// Takes an object so string rates and numeric target values share one formatting path.
        /// </summary>
        private static string FormatNumber(object value) 
        {
            return NumberFormatHelper.TryToFormatNumber(value);
        }
    }
}
