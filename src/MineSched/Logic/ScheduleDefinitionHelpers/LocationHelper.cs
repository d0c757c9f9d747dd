/*
 * Static extension helpers for a schedule's locations. They copy locations onto the canvas and
 * group locations and headings by collection, and they retire collections by moving members to the
 * default collection and dropping material movement rules that name them. They also rebuild a
 * location's DTM from cached triangle meshes and turn per-material summaries into chart points and
 * a location detail report table. The largest part fills a dictionary keyed by
 * LocationSchedulingAttributes that says which scheduling fields are enabled. For one location, a
 * fixed chain of Set* helpers fills it, and later steps overwrite earlier keys. For a
 * multi-location edit, every key starts false. The file ends with partial-percentage compatibility
 * rules, azimuth lookup, resolving user parameters, syncing underground solids and preloading
 * triangle meshes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Diagram;
using MineSched.Logic.DataPresentation;
using static MineSched.Logic.DataPresentation.ChartDefinition;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.Outputs;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using MineSched.Model.Results.Material;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    /// <summary>
    /// Stateless extension methods. Every method works only on the schedule, scenario or location
    /// objects passed in, plus the shared TriangleMeshCache.
    /// </summary>
    public static class LocationHelper
    {
        /// <summary>
        /// Clones src and shifts its canvas position by offset. It gives the copy a name built from
        /// src.Name with an "_" separator, made unique against schedule.MaterialHolders. The copy
        /// is added to schedule.Locations before it is returned, so the caller gets an object that
        /// is already part of the schedule.
        /// </summary>
        private static LocationDefinition CreateCopy(this ScheduleDefinition schedule, LocationDefinition src, PointD offset)
        {
            var copy = src.Clone();
            copy.CanvasLocation += offset;
            copy.Name = ScheduleDefinition.GetUniqueName(schedule.MaterialHolders, src.Name, "_", -1);
            schedule.Locations.Add(copy);
            return copy;
        }
       
        /// <returns>Locations in the specified <paramref name="collections"/></returns>
        private static IEnumerable<LocationDefinition> GetLocationsInCollections(this ScheduleDefinition schedule, IEnumerable<MiningLocationsCollection> collections)
        {
            // Turns the sequence into an array once so the params overload can be reused. This
            // lets RemoveCollections pass in a List.
            return GetLocationsInCollections(schedule, collections.ToArray());
        }

        /// <returns>Locations in the specified <paramref name="collections"/></returns>
        public static IEnumerable<LocationDefinition> GetLocationsInCollections(this ScheduleDefinition schedule, params MiningLocationsCollection[] collections)
        {
            // Null or empty input gives an empty array rather than every location. Locations with
            // a null Collection never match. The result is an array, not a lazy query, so callers
            // can reassign Collection while looping over it without changing which items are
            // visited.
            return (collections != null && collections.Length > 0)
                        ? schedule.MiningLocations.Where(location => location.Collection != null && collections.Contains(location.Collection)).ToArray()
                        : new LocationDefinition[0];
        }

        /// <summary>
        /// The same filter as GetLocationsInCollections, applied to the headings of the development
        /// design. A null or empty argument gives an empty array.
        /// </summary>
        public static IEnumerable<Heading> GetHeadingsInCollections(this ScheduleDefinition schedule, params DevelopmentDefinition[] collections)
        {
            return (collections != null && collections.Length > 0)
                       ? schedule.DevelopmentSetup.Design.Headings.Where(heading => heading.Collection != null && collections.Contains(heading.Collection)).ToArray()
                       : new Heading[0];
        }

        /// <summary>
        /// Uses reference identity, so only the shared Default instance counts; a separate
        /// collection with the same contents does not.
        /// </summary>
        public static bool IsDefaultCollection(MiningLocationsCollection collection)
        {
            return ReferenceEquals(collection, MiningLocationsCollection.Default);
        }

        /// <summary>
        /// Uses reference identity against the shared DevelopmentDefinition.Default instance, like
        /// the mining-collection overload.
        /// </summary>
        public static bool IsDefaultCollection(DevelopmentDefinition collection)
        {
            return ReferenceEquals(collection, DevelopmentDefinition.Default);
        }

        /// <summary>
        /// All or nothing: if any requested collection is the default one, nothing changes and
        /// false is returned. Otherwise every location in the removed collections is moved to
        /// Default. Then every material movement rule whose SourceLocationWildcard refers exactly
        /// to one of them is removed, and true is returned. The collection objects themselves are
        /// not taken out of any schedule list here.
        /// </summary>
        public static bool RemoveCollections(this ScheduleDefinition schedule, IEnumerable<MiningLocationsCollection> collectionsToBeRemoved)
        {
            bool successful = true;

            // Copied to a list so the input is enumerated only once, even though it is read by the
            // default check, the location filter and the rule filter.
            var miningLocationsCollectionsToRemove = collectionsToBeRemoved.ToList();
            // don't allow the default collection to be removed
            if (miningLocationsCollectionsToRemove.Any(IsDefaultCollection))
            {
                successful = false;
            }
            else
            {
                // re-categorize locations that had removed collection as Default
                foreach (var location in schedule.GetLocationsInCollections(miningLocationsCollectionsToRemove))
                {
                    location.Collection = MiningLocationsCollection.Default;
                }

                // remove movements that referred to this collection
                schedule.MaterialMovementRules.RemoveAll(
                    movementRule => miningLocationsCollectionsToRemove.Where(
                            collection => FilterHelper.IsReferringToExactItem(movementRule.SourceLocationWildcard, collection))
                        .Select(collection => movementRule).Any());
            }

            return successful;
        }

        /// <summary>
        /// The development-collection version of RemoveCollections. It refuses to run if Default is
        /// among the requested collections. Otherwise it moves the affected headings to
        /// DevelopmentDefinition.Default and removes movement rules whose source wildcard refers
        /// exactly to a removed collection.
        /// </summary>
        public static bool RemoveCollections(this ScheduleDefinition schedule, IEnumerable<DevelopmentDefinition> collectionsToBeRemoved)
        {
            bool successful = true;

            // Enumerated once into a list, because it is used for the default check, the heading
            // lookup (as an array) and the rule filter.
            var developmentCollectionsToRemove = collectionsToBeRemoved.ToList();
            // don't allow the default collection to be removed
            if (developmentCollectionsToRemove.Any(IsDefaultCollection))
            {
                successful = false;
            }
            else
            {
                // re-categorize headings that had removed collection as Default
                foreach (var heading in schedule.GetHeadingsInCollections(developmentCollectionsToRemove.ToArray()))
                {
                    heading.Collection = DevelopmentDefinition.Default;
                }

                // remove movements that referred to this collection
                schedule.MaterialMovementRules.RemoveAll(
                    movementRule => developmentCollectionsToRemove.Where(
                            collection => FilterHelper.IsReferringToExactItem(movementRule.SourceLocationWildcard, collection))
                        .Select(collection => movementRule).Any());
            }

            return successful;
        }

        /// <summary>
        /// Builds a DTM definition only when TriangleMeshCache has a mesh for the location; with no
        /// mesh, location.DTM is cleared and false is returned. The new definition takes the
        /// location's geometry source, the schedule's mining-locations DTM transparency, the object
        /// id and the image colour. It is then compared field by field with the existing DTM. The
        /// return value is true exactly when a mesh was found.
        /// </summary>
        public static bool LoadDTM(this LocationDefinition location, Scenario scenario)
        {
            var triangles = TriangleMeshCache.Get(location);
            if (triangles != null)
            {
                // ColourMode is not assigned here, so it keeps the default of a new DTMDefinition
                // and is compared in that state below.
                var dev = new DTMDefinition { GeometrySource = location.GeometrySource, Transparency = scenario.ScheduleDefinition.DevelopmentSetup.MiningLocationsDTMDefinition.Transparency };
                // With no DTMObject, ObjectId keeps its default, so a location that had an id and
                // loses it still counts as changed.
                if (location.DTMObject != null)
                {
                    dev.ObjectId = location.DTMObjectInt;
                }

                var imageColor = location.ImageColor;
                if (imageColor != null)
                {
                    // The same image colour goes into both colour slots. With no ImageColor, both
                    // keep the new definition's defaults.
                    dev.Colour1 = location.ImageColor.Value;
                    dev.Colour2 = location.ImageColor.Value;
                }

                // location.DTM is replaced only when there is none yet or one of the compared
                // fields differs; an unchanged definition keeps the existing instance.
                if (location.DTM == null ||
                    dev.GeometrySource != location.DTM.GeometrySource ||
                    dev.ColourMode != location.DTM.ColourMode ||
                    dev.Colour1 != location.DTM.Colour1 ||
                    dev.Colour2 != location.DTM.Colour2 ||
                    dev.Transparency != location.DTM.Transparency ||
                    dev.ObjectId != location.DTM.ObjectId)
                {
                    location.DTM = dev;
                }
            }
            else
            {
                location.DTM = null;
            }

            return location.DTM != null;
        }

        /// <summary>
        /// Copies a group of locations and moves every copy right by the same amount: 200 plus the
        /// X span of the group. Relative layout is kept and Y is unchanged. Example: originals at X
        /// 100 and 400 give a span of 300, so each copy moves by 500, to 600 and 900, clear of the
        /// originals' span. An empty sequence makes Min throw. The input is enumerated three times,
        /// so it should be a stable collection.
        /// </summary>
        public static IEnumerable<LocationDefinition> CreateCopy(this ScheduleDefinition schedule, IEnumerable<LocationDefinition> locations)
        {
            var startX = locations.Min(l => l.CanvasLocation.X);
            var lastX = locations.Max(l => l.CanvasLocation.X);

            var offsetX = lastX - startX;

            var locationsCopies = new List<LocationDefinition>();
            foreach (var location in locations)
            {
                locationsCopies.Add(schedule.CreateCopy(location, new PointD(200 + offsetX, 0)));
            }

            return locationsCopies;
        }

        /// <summary>
        /// Chart points for every given material class, read through the getter of the common
        /// generic value.
        /// </summary>
        public static IEnumerable<DataPoint> GetDataForAllMaterialClasses(IDictionary<string, SummaryData> provider, CommonGenericValues code, IEnumerable<MaterialClassDefinition> materialClasses)
        {
            return GetDataPoints(provider, code.Getter<SummaryData>(), materialClasses);
        }

        /// <summary>
        /// Like the all-classes version, but skips material classes whose CalculateGrades is off,
        /// since grade values only make sense for classes where grades are calculated.
        /// </summary>
        public static IEnumerable<DataPoint> GetDataFromMaterialClassesWithGrades(IDictionary<string, SummaryData> provider, IGenericValue code, IEnumerable<MaterialClassDefinition> materialClasses)
        {
            return GetDataPoints(provider, code.Getter<SummaryData>(), materialClasses.Where(m => m.CalculateGrades));
        }

        /// <summary>
        /// Resolves the user calculation once into a function and reuses it for every class. A null
        /// result from that function is charted as 0.
        /// </summary>
        public static IEnumerable<DataPoint> GetDataFromMaterialClassesWithGrades(IDictionary<string, SummaryData> provider, UserCalculationDefinition code, IEnumerable<MaterialClassDefinition> materialClasses, SummaryDataValueCalculator calculator)
        {
            var inner = calculator.GetFunctionForUserCalc(code);
            return GetDataPoints(provider, summary => inner(summary) ?? 0, materialClasses.Where(m => m.CalculateGrades));
        }

        /// <summary>
        /// A lazy iterator that reads provider only when the result is enumerated. Points follow
        /// the order of materialClasses. A class with no summary under its Name key is skipped
        /// rather than given a zero point, and every yielded point is marked visible.
        /// </summary>
        private static IEnumerable<DataPoint> GetDataPoints(IDictionary<string, SummaryData> provider, Func<SummaryData, double> getter, IEnumerable<MaterialClassDefinition> materialClasses)
        {
            foreach (var rock in materialClasses)
            {
                if (provider.ContainsKey(rock.Name))
                {
                    var summary = provider[rock.Name];
                    yield return new DataPoint
                                    {
                                        Name = rock.Name,
                                        Value = getter(summary),
                                        Visible = true
                                    };
                }
            }
        }

        /// <summary>
        /// Returns clones of the schedule's activity animation definitions, adjusted for chevron
        /// mining locations. For each such location, it collects the AssignStock definitions whose
        /// location filter names exactly that location. If none of them has a StringGeometrySource,
        /// the last one is given the location's string geometry source. Locations with no matching
        /// definition, or where at least one definition already has a source, are left alone.
        /// </summary>
        public static IEnumerable<ActivityAnimationDefinition> GetActivityAnimationRulesForLocations(ScheduleDefinition schedule)
        {
            // Cloning first means the StringGeometrySource override below changes only the
            // returned copies, never the schedule's own definitions.
            var activityAnimationDefinitions = schedule.ActivityAnimationDefinitions.Select(def => def.Clone()).ToList();

            // Special handling for mining locations. Mining location should not have unassign activities as they are permananet. 
            // Although they do not use active assign defintions they might have old unassign definitions which should be ignored.
            var miningLocations =
                schedule.Locations.Where(
                    l => l.MiningMethod == LocationDefinition.MiningMethods.StringChevron || l.MiningMethod == LocationDefinition.MiningMethods.GroupChevron);

            foreach (var location in miningLocations)
            {
                // Equality against a SpecificItemFilter for this location finds definitions that
                // target exactly this location, not wildcard or multi-item filters.
                var filter = new SpecificItemFilter(location);
                var definitionsapplicableToLocation =
                    activityAnimationDefinitions.Where(
                        a => a.Activity != null && a.Activity.Type == ActivityType.AssignStock && a.MiningLocationNames.Equals(filter)).
                        ToArray();
                if (definitionsapplicableToLocation.Any())
                {
                    // If all unassigns on "Mining Location" are set to none
                    if (definitionsapplicableToLocation.All(a => a.StringGeometrySource == null))
                    {
                        // Setting value of last to location's string file overrides:
                        //     1) the geometry file of the first unassign
                        //     2) the unassign of all previous rules                       
                        definitionsapplicableToLocation.Last().StringGeometrySource = location.StringGeometrySource;
                    }
                }
            }

            return activityAnimationDefinitions;
        }

        /// <summary>
        /// Fills a LocationDetailReportDefinition's DataTable from provider. It does nothing if
        /// scenario or provider is null or the definition is another report type. If the provider
        /// reports a mixed set of location types, the report gets an empty table with no columns.
        /// Otherwise the columns are Location, Bench and Group. When materials are present,
        /// Material, Volume, Mass and one column per material quality follow; otherwise only
        /// Volume. Every report also gets one column per user calculation.
        /// </summary>
        public static void UpdateDetailReportData(Scenario scenario, LocationDataProvider provider, ReportDefinition definition)
        {
            var rpt = definition as LocationDetailReportDefinition;
            if (scenario != null && rpt != null && provider != null)
            {
                var table = new DataTable();
                bool hasMaterials;
                // hasMaterials picks the key layout: keys are split into four parts (location,
                // bench, group, material) with materials, and three parts without.
                if (provider.CheckHasUniformLocationType(out hasMaterials))
                {
                    var locationCol = table.Columns.Add("Location", typeof(string));
                    var benchCol = table.Columns.Add("Bench", typeof(double));
                    var groupCol = table.Columns.Add("Group", typeof(double));
                    // The material and mass columns stay null when there are no materials; they
                    // are only touched in the hasMaterials branch below.
                    var matCol = hasMaterials ? table.Columns.Add("Material", typeof(string)) : null;
                    var volCol = table.Columns.Add("Volume", typeof(double));
                    var massCol = hasMaterials ? table.Columns.Add("Mass", typeof(double)) : null;
                    var qCols = new Dictionary<MaterialQualityDefinition, DataColumn>();
                    // One calculator serves every row and every user-calculation column.
                    var calculator = new SummaryDataValueCalculator(scenario.ScheduleDefinition, null);
                    if (hasMaterials)
                    {
                        foreach (var q in scenario.ScheduleDefinition.MaterialQualityDefinitions)
                        {
                            qCols[q] = table.Columns.Add(q.Name, typeof (double));
                        }
                    }
                    var uCols = new Dictionary<UserCalculationDefinition, DataColumn>();
                    foreach (var c in scenario.ScheduleDefinition.UserCalculations)
                    {
                        uCols[c] = table.Columns.Add(c.Name, typeof (double));
                    }
                    // Any DataValues entry whose key does not split into the expected number of
                    // parts is skipped silently, so no row is added for it.
                    foreach (var kvp in provider.DataValues)
                    {
                        var key = kvp.Key;
                        var summary = kvp.Value;
                        string[] split;
                        if (hasMaterials)
                        {
                            if (SummaryDataProvider.SplitGroupingKey(key, 4, out split))
                            {
                                var row = table.Rows.Add();
                                row[locationCol] = split[0];
                                // Bench and group are split text stored into double-typed columns,
                                // which leaves the conversion to the DataTable on assignment.
                                row[benchCol] = split[1];
                                row[groupCol] = split[2];
                                row[matCol] = split[3];
                                row[volCol] = summary.Volume;
                                row[massCol] = summary.Mass;
                                SetRowValues(row, qCols, summary);
                                SetRowValues(row, uCols, summary, calculator);
                            }
                        }
                        else if (SummaryDataProvider.SplitGroupingKey(key, 3, out split))
                        {
                            var row = table.Rows.Add();
                            row[locationCol] = split[0];
                            row[benchCol] = split[1];
                            row[groupCol] = split[2];
                            row[volCol] = summary.Volume;
                            // Rows without materials have no mass or quality values; only volume
                            // and the user calculations are filled.
                            SetRowValues(row, uCols, summary, calculator);
                        }
                    }
                }
                // Assigned even when the table has no columns, so a report with mixed location
                // types shows an empty table.
                rpt.DataTable = table;
            }
        }

        /// <summary>
        /// Resolves each user calculation's function and applies it to the row's summary. The
        /// result goes through EnsureNotNaN, and a null result is stored as DBNull.Value so the
        /// cell stays empty instead of holding a number.
        /// </summary>
        private static void SetRowValues(DataRow row, Dictionary<UserCalculationDefinition, DataColumn> columns, SummaryData summary, SummaryDataValueCalculator calculator)
        {
            foreach (var kvp in columns)
            {
                var value = calculator.GetFunctionForUserCalc(kvp.Key)(summary).EnsureNotNaN();
                row[kvp.Value] = value ?? (object) DBNull.Value;
            }
        }

        /// <summary>
        /// Reads each quality from the summary by its definition. A missing (null) value becomes
        /// DBNull.Value, and a present value goes through EnsureNotNaN before it is stored.
        /// </summary>
        private static void SetRowValues(DataRow row, Dictionary<MaterialQualityDefinition, DataColumn> columns, SummaryData summary)
        {
            foreach (var kvp in columns)
            {
                var g = summary[kvp.Key];
                row[kvp.Value] = g != null ? g.Value.EnsureNotNaN() : (object)DBNull.Value;
            }
        }

        /// <summary>
        /// The reverse of the lookup in GetActivityAnimationRulesForLocations. For an AssignStock
        /// definition, it returns the first StringChevron or GroupChevron location whose
        /// specific-item filter equals the definition's location filter. It returns null for a null
        /// definition, a missing activity, another activity type or no match.
        /// </summary>
        public static LocationDefinition FindLocationForMiningActivityAnimation(Scenario scenario, ActivityAnimationDefinition def)
        {
            LocationDefinition location = null;
            if (def != null && def.Activity != null && def.Activity.Type == ActivityType.AssignStock)
            {
                location = scenario.ScheduleDefinition.Locations.FirstOrDefault(
                    l => (l.MiningMethod == LocationDefinition.MiningMethods.StringChevron || l.MiningMethod == LocationDefinition.MiningMethods.GroupChevron) && def.MiningLocationNames.Equals(new SpecificItemFilter(l)));
            }

            return location;
        }

        /// <summary>
        /// Direction is always enabled. DirectionNumber only applies to Azimuth and DirectionDField
        /// only to DField. The start-position group applies only to Round, Fan and Vertical;
        /// otherwise all six start-position keys are false. Example: a Fan location with
        /// AbsoluteCoordinate enables StartPosition, StartPositionX and StartPositionY, disables
        /// StringNumber and CSVFile, and leaves StringFile to CanSpecifyStartingStringFile.
        /// </summary>
        private static void SetDirectionRelatedAttributes(LocationDefinition location, IDictionary<LocationSchedulingAttributes, bool> result)
        {
            result[LocationSchedulingAttributes.Direction] = true;
            result[LocationSchedulingAttributes.DirectionNumber] = location.Direction == LocationDefinition.Directions.Azimuth;
            result[LocationSchedulingAttributes.DirectionDField] = location.Direction == LocationDefinition.Directions.DField;
            if (location.Direction == LocationDefinition.Directions.Round || location.Direction == LocationDefinition.Directions.Fan ||
                location.Direction == LocationDefinition.Directions.Vertical)
            {
                result[LocationSchedulingAttributes.StartPosition] = true;
                result[LocationSchedulingAttributes.StartPositionStringNumber] = location.StartPosition == LocationDefinition.StartPositionType.StringNumber;
                result[LocationSchedulingAttributes.StartPositionX] = location.StartPosition == LocationDefinition.StartPositionType.AbsoluteCoordinate;
                result[LocationSchedulingAttributes.StartPositionY] = location.StartPosition == LocationDefinition.StartPositionType.AbsoluteCoordinate;
                result[LocationSchedulingAttributes.StartPositionCSVFile] = location.StartPosition == LocationDefinition.StartPositionType.DirectionsFile;
                result[LocationSchedulingAttributes.StartPositionStringFile] = CanSpecifyStartingStringFile(location);
            }
            else
            {
                result[LocationSchedulingAttributes.StartPosition] = false;
                result[LocationSchedulingAttributes.StartPositionStringNumber] = false;
                result[LocationSchedulingAttributes.StartPositionX] = false;
                result[LocationSchedulingAttributes.StartPositionY] = false;
                result[LocationSchedulingAttributes.StartPositionCSVFile] = false;
                result[LocationSchedulingAttributes.StartPositionStringFile] = false;
            }
        }

        /// <returns>If the direction parameters of the <paramref name="constraintReference"/><br/>
        /// is compatible with consideration of partial percentages.</returns>
        public static bool IsPartialsCompatible(this ConstraintReference constraintReference)
        {
            // Only DTM, string and solid constraints (and their subclasses, via is) count as
            // compatible with partial percentages.
            return constraintReference.Constraint is DTMConstraint ||
                   constraintReference.Constraint is StringConstraint ||
                   constraintReference.Constraint is SolidConstraint;
        }

        /// <returns>If the <paramref name="miningMethod"/> supports consideration of partial percentages.</returns>
        public static bool IsPartialsCompatible(this LocationDefinition.MiningMethods miningMethod)
        {
            // Long, CutGroup and the two chevron methods support partial percentages; every other
            // mining method does not.
            return miningMethod == LocationDefinition.MiningMethods.Long
                   || miningMethod == LocationDefinition.MiningMethods.CutGroup
                   || miningMethod == LocationDefinition.MiningMethods.StringChevron
                   || miningMethod == LocationDefinition.MiningMethods.GroupChevron;
        }

        /// <summary>
        /// A location with no constraints gives false.
        /// </summary>
        private static bool HasPartialsCompatibleConstraint(this LocationDefinition location)
        {
            return location.Constraints.Any(IsPartialsCompatible);
        }

        private static bool HasPartialsCompatibleMiningMethod(this LocationDefinition location)
        {
            return IsPartialsCompatible(location.MiningMethod);
        }

        /// <summary>
        /// Partial percentages need a block-model geological source and either a compatible
        /// constraint or a compatible mining method. Example: a Cut location with a block model and
        /// one string constraint qualifies through its constraint alone.
        /// </summary>
        public static bool CanUsePartialPercentages(this LocationDefinition location)
        {
            return location.GeologicalSource != null && location.GeologicalSource is BlockModelSource &&
                   (location.HasPartialsCompatibleConstraint() || location.HasPartialsCompatibleMiningMethod());
        }

        /// <summary>
        /// Checks whether the chosen PartialConstraint value fits the location; false whenever
        /// partial percentages cannot be used at all. NotApplicable fits only Long and CutGroup,
        /// and Spatial fits only the chevron methods. ConstraintN fits when the location has an Nth
        /// constraint and that constraint is compatible. Example: Constraint2 with constraints
        /// [DTM, Solid] matches at index 1 and Solid is compatible, so true. Constraint3 with only
        /// two constraints is never reached, so false.
        /// </summary>
        public static bool HasCompatiblePartialConstraintValue(this LocationDefinition location)
        {
            bool compatible = false;
            if (location.CanUsePartialPercentages())
            {
                if (location.PartialConstraint == LocationDefinition.PartialConstraintType.NotApplicable)
                {
                    if (location.MiningMethod == LocationDefinition.MiningMethods.Long ||
                        location.MiningMethod == LocationDefinition.MiningMethods.CutGroup)
                    {
                        compatible = true;
                    }
                }
                else if (location.PartialConstraint == LocationDefinition.PartialConstraintType.Spatial)
                {
                    if (location.MiningMethod == LocationDefinition.MiningMethods.StringChevron ||
                        location.MiningMethod == LocationDefinition.MiningMethods.GroupChevron)
                    {
                        compatible = true;
                    }
                }
                else
                {
                    var index = 0;
                    var candidates = new List<LocationDefinition.PartialConstraintType>(
                            new[]
                                {
                                    LocationDefinition.PartialConstraintType.Constraint1,
                                    LocationDefinition.PartialConstraintType.Constraint2,
                                    LocationDefinition.PartialConstraintType.Constraint3,
                                    LocationDefinition.PartialConstraintType.Constraint4,
                                    LocationDefinition.PartialConstraintType.Constraint5, LocationDefinition.PartialConstraintType.Constraint6
                                });
                    // Index i of the candidate list stands for constraint i+1. The loop stops at
                    // six, or earlier when the location has fewer constraints.
                    while (index < 6 && index < location.Constraints.Count)
                    {
                        if (location.PartialConstraint == candidates[index] && location.Constraints[index].IsPartialsCompatible())
                        {
                            compatible = true;
                        }
                        index++;
                    }
                }
            }

            return compatible;
        }

        /// <summary>
        /// AllowPartialPercentages comes from CanUsePartialPercentages. PartialConstraint and
        /// PartialPrecision are enabled only when partials are allowed and the location has
        /// UsePartialPercentages switched on. The later keys read the earlier ones from result, so
        /// the assignment order matters.
        /// </summary>
        private static void SetPartialPercentageRelatedAttributes(LocationDefinition location, IDictionary<LocationSchedulingAttributes, bool> result)
        {
            result[LocationSchedulingAttributes.AllowPartialPercentages] = location.CanUsePartialPercentages();
            result[LocationSchedulingAttributes.PartialConstraint] = result[LocationSchedulingAttributes.AllowPartialPercentages] && location.UsePartialPercentages;
            result[LocationSchedulingAttributes.PartialPrecision] = result[LocationSchedulingAttributes.PartialConstraint];
        }

        /// <summary>
        /// Block consolidation is allowed for every direction except Round, Fan, Vertical and
        /// Radial. The bench string file additionally needs the Cut method and consolidation
        /// switched on. BlockSizeZ applies to Slice, Long and the chevron methods. Example:
        /// consolidating with East2West disables BlockSizeX and keeps BlockSizeY.
        /// </summary>
        private static void SetBlockRelatedAttributes(LocationDefinition location, IDictionary<LocationSchedulingAttributes, bool> result)
        {
            result[LocationSchedulingAttributes.AllowConsolidateBlocks] = location.Direction != LocationDefinition.Directions.Round
                && location.Direction != LocationDefinition.Directions.Fan
                && location.Direction != LocationDefinition.Directions.Vertical
                && location.Direction != LocationDefinition.Directions.Radial;

            result[LocationSchedulingAttributes.ConsolidateBlocksBenchStringFile] = result[LocationSchedulingAttributes.AllowConsolidateBlocks] &&
                                                                                    location.MiningMethod == LocationDefinition.MiningMethods.Cut &&
                                                                                    location.ConsolidateBlocksConsideringMiningDirection;

            // When consolidating along the west-east axis the X block size is not enabled; in
            // every other case it is.
            if (!location.ConsolidateBlocksConsideringMiningDirection ||
                (location.Direction != LocationDefinition.Directions.West2East && location.Direction != LocationDefinition.Directions.East2West))
            {
                result[LocationSchedulingAttributes.BlockSizeX] = true;
            }
            else
            {
                result[LocationSchedulingAttributes.BlockSizeX] = false;
            }

            // The north-south version of the rule above, for the Y block size.
            if (!location.ConsolidateBlocksConsideringMiningDirection ||
                (location.Direction != LocationDefinition.Directions.North2South && location.Direction != LocationDefinition.Directions.South2North))
            {
                result[LocationSchedulingAttributes.BlockSizeY] = true;
            }
            else
            {
                result[LocationSchedulingAttributes.BlockSizeY] = false;
            }
            result[LocationSchedulingAttributes.BlockSizeZ] = (location.MiningMethod == LocationDefinition.MiningMethods.Slice ||
                                                               location.MiningMethod == LocationDefinition.MiningMethods.Long ||
                                                               location.MiningMethod == LocationDefinition.MiningMethods.StringChevron ||
                                                               location.MiningMethod == LocationDefinition.MiningMethods.GroupChevron);
        }

        /// <summary>
        /// Resets the mining-method-dependent keys to false, then enables the set for the method.
        /// Slice gives StringFilename and StringPosition, and Long adds StringRange. Cut gives the
        /// four bench keys, and CutGroup gives the bench keys plus StringFilename and StringRange.
        /// StringChevron and GroupChevron give StringPosition, SolidsFilename and GroupRange. Any
        /// other method leaves them all false.
        /// </summary>
        private static void SetMiningMethodRelatedAttributes(LocationDefinition location, IDictionary<LocationSchedulingAttributes, bool> result)
        {
            // default everything to False
            result[LocationSchedulingAttributes.BenchPosition] = false;
            result[LocationSchedulingAttributes.FirstBenchElevation] = false;
            result[LocationSchedulingAttributes.LastBenchElevation] = false;
            result[LocationSchedulingAttributes.BenchHeight] = false;

            result[LocationSchedulingAttributes.StringFilename] = false;
            result[LocationSchedulingAttributes.StringPosition] = false;
            result[LocationSchedulingAttributes.SolidsFilename] = false;
            result[LocationSchedulingAttributes.StringPosition] = false;
            result[LocationSchedulingAttributes.GroupRange] = false;
            result[LocationSchedulingAttributes.StringRange] = false;

            if (location.MiningMethod == LocationDefinition.MiningMethods.Slice)
            {
                result[LocationSchedulingAttributes.StringFilename] = true;
                result[LocationSchedulingAttributes.StringPosition] = true;
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.Long)
            {
                result[LocationSchedulingAttributes.StringFilename] = true;
                result[LocationSchedulingAttributes.StringPosition] = true;
                result[LocationSchedulingAttributes.StringRange] = true;
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.Cut)
            {
                result[LocationSchedulingAttributes.BenchPosition] = true;
                result[LocationSchedulingAttributes.FirstBenchElevation] = true;
                result[LocationSchedulingAttributes.LastBenchElevation] = true;
                result[LocationSchedulingAttributes.BenchHeight] = true;
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.CutGroup)
            {
                result[LocationSchedulingAttributes.BenchPosition] = true;
                result[LocationSchedulingAttributes.FirstBenchElevation] = true;
                result[LocationSchedulingAttributes.LastBenchElevation] = true;
                result[LocationSchedulingAttributes.BenchHeight] = true;

                result[LocationSchedulingAttributes.StringFilename] = true;
                result[LocationSchedulingAttributes.StringRange] = true;
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.StringChevron)
            {
                result[LocationSchedulingAttributes.StringPosition] = true;

                result[LocationSchedulingAttributes.SolidsFilename] = true;
                result[LocationSchedulingAttributes.StringPosition] = true;
                result[LocationSchedulingAttributes.GroupRange] = true;
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.GroupChevron)
            {
                result[LocationSchedulingAttributes.StringPosition] = true;

                result[LocationSchedulingAttributes.SolidsFilename] = true;
                result[LocationSchedulingAttributes.StringPosition] = true;
                result[LocationSchedulingAttributes.GroupRange] = true;
            }
        }

        /// <summary>
        /// Runs the four Set* helpers in a fixed order: direction, partial percentages, blocks,
        /// then mining method. DTMFilePath and DTMObject are never set, so they are absent from the
        /// dictionary, and reading them with the indexer throws.
        /// </summary>
        public static IDictionary<LocationSchedulingAttributes, bool> GetLocationAttributesAffectingPrepareModel(LocationDefinition location)
        {
            var result = new Dictionary<LocationSchedulingAttributes, bool>();

            SetDirectionRelatedAttributes(location, result);
            SetPartialPercentageRelatedAttributes(location, result);
            SetBlockRelatedAttributes(location, result);
            SetMiningMethodRelatedAttributes(location, result);

            // Forced false after the mining-method step, so the range keys are false in this
            // result whatever the method.
            result[LocationSchedulingAttributes.StringRange] = false;
            result[LocationSchedulingAttributes.GroupRange] = false;

            return result;
        }

        /// <summary>
        /// The enabled state for a multi-location edit, where each MultipleLocations property is
        /// nullable when the items differ. Every enum member starts false, so new members are
        /// disabled by default. DTM path, DTM object and direction are always enabled. Unlike the
        /// single-location path, bench, string-file, solids and range keys are never turned on
        /// here. A null ConsolidateBlocks or MiningMethod counts as not set.
        /// </summary>
        public static IDictionary<LocationSchedulingAttributes, bool> GetLocationAttributeEnabledStatus(MultipleLocations location)
        {
            var result = new Dictionary<LocationSchedulingAttributes, bool>();

            // default everything to False
            foreach (LocationSchedulingAttributes attr in Enum.GetValues(typeof(LocationSchedulingAttributes)))
            {
                result[attr] = false;
            }
            // some autonomous params should be enabled even if mining method does not dependent them.
            result[LocationSchedulingAttributes.DTMFilePath] = true;
            result[LocationSchedulingAttributes.DTMObject] = true;
            result[LocationSchedulingAttributes.Direction] = true;

            result[LocationSchedulingAttributes.DirectionNumber] = location.Direction == LocationDefinition.Directions.Azimuth;
            result[LocationSchedulingAttributes.DirectionDField] = location.Direction == LocationDefinition.Directions.DField;
            result[LocationSchedulingAttributes.BlockSizeZ] = location.MiningMethod == LocationDefinition.MiningMethods.Slice ||
                                                              location.MiningMethod == LocationDefinition.MiningMethods.Long ||
                                                              location.MiningMethod == LocationDefinition.MiningMethods.StringChevron ||
                                                              location.MiningMethod == LocationDefinition.MiningMethods.GroupChevron;
            // StringPosition is enabled exactly for the methods that enable BlockSizeZ: Slice,
            // Long and the two chevrons.
            result[LocationSchedulingAttributes.StringPosition] = result[LocationSchedulingAttributes.BlockSizeZ];
            if (location.Direction == LocationDefinition.Directions.Round || location.Direction == LocationDefinition.Directions.Fan || location.Direction == LocationDefinition.Directions.Vertical)
            {
                result[LocationSchedulingAttributes.StartPosition] = true;
                result[LocationSchedulingAttributes.StartPositionStringNumber] = location.StartPosition == LocationDefinition.StartPositionType.StringNumber;
                result[LocationSchedulingAttributes.StartPositionX] = location.StartPosition == LocationDefinition.StartPositionType.AbsoluteCoordinate;
                result[LocationSchedulingAttributes.StartPositionY] = location.StartPosition == LocationDefinition.StartPositionType.AbsoluteCoordinate;
                result[LocationSchedulingAttributes.StartPositionCSVFile] = location.StartPosition == LocationDefinition.StartPositionType.DirectionsFile;
                result[LocationSchedulingAttributes.StartPositionStringFile] = CanSpecifyStartingStringFile(location);
            }
            result[LocationSchedulingAttributes.AllowConsolidateBlocks] = location.Direction != LocationDefinition.Directions.Round
                && location.Direction != LocationDefinition.Directions.Fan
                && location.Direction != LocationDefinition.Directions.Vertical
                && location.Direction != LocationDefinition.Directions.Radial;
            // A null MiningMethod or ConsolidateBlocks disables the bench string file.
            result[LocationSchedulingAttributes.ConsolidateBlocksBenchStringFile] = result[LocationSchedulingAttributes.AllowConsolidateBlocks] &&
            location.MiningMethod != null && location.MiningMethod.Value == LocationDefinition.MiningMethods.Cut &&
            (location.ConsolidateBlocks != null && location.ConsolidateBlocks.Value);

            // With exactly one item, the full single-location rule runs, which also checks
            // constraints and mining method. With several items, only a shared block-model source
            // and a shared UsePartialPercentages are checked.
            if (location.Items.Count() == 1)
            {
                SetPartialPercentageRelatedAttributes(location.Items[0], result);
            }
            else
            {
                result[LocationSchedulingAttributes.AllowPartialPercentages] = location.GeologicalSource != null && location.GeologicalSource is BlockModelSource;
                result[LocationSchedulingAttributes.PartialConstraint] = result[LocationSchedulingAttributes.AllowPartialPercentages] && (location.UsePartialPercentages != null && location.UsePartialPercentages.Value);
                result[LocationSchedulingAttributes.PartialPrecision] = result[LocationSchedulingAttributes.PartialConstraint];
            }

            // These only switch the key on; when consolidating along the west-east axis BlockSizeX
            // keeps its initial false. A null ConsolidateBlocks counts as off, so the key is
            // enabled.
            if (location.ConsolidateBlocks == null || !location.ConsolidateBlocks.Value ||
                (location.Direction != LocationDefinition.Directions.West2East &&
                location.Direction != LocationDefinition.Directions.East2West))
            {
                result[LocationSchedulingAttributes.BlockSizeX] = true;
            }

            // The north-south version of the rule above; BlockSizeY keeps its initial false only
            // when consolidating along that axis.
            if (location.ConsolidateBlocks == null || !location.ConsolidateBlocks.Value ||
                (location.Direction != LocationDefinition.Directions.North2South &&
                location.Direction != LocationDefinition.Directions.South2North))
            {
                result[LocationSchedulingAttributes.BlockSizeY] = true;
            }


            return result;
        }

        /// <summary>
        /// A starting string file can be given for the StringFile start position, and for Cut
        /// locations also for StringNumber.
        /// </summary>
        private static bool CanSpecifyStartingStringFile(LocationDefinition location)
        {
            if (location.MiningMethod == LocationDefinition.MiningMethods.Cut)
            {
                return location.StartPosition == LocationDefinition.StartPositionType.StringFile ||
                       location.StartPosition == LocationDefinition.StartPositionType.StringNumber;
            }
            return location.StartPosition == LocationDefinition.StartPositionType.StringFile;
        }

        /// <summary>
        /// The same rule as the single-location overload, applied to the shared (possibly null)
        /// properties of a multi-location edit.
        /// </summary>
        private static bool CanSpecifyStartingStringFile(MultipleLocations location)
        {
            if (location.MiningMethod == LocationDefinition.MiningMethods.Cut)
            {
                return location.StartPosition == LocationDefinition.StartPositionType.StringFile ||
                       location.StartPosition == LocationDefinition.StartPositionType.StringNumber;
            }
            return location.StartPosition == LocationDefinition.StartPositionType.StringFile;
        }

        /// <summary>
        /// Gives every location whose configuration is still Unknown a full-scenario type. It is
        /// underground when the scenario configuration has underground, otherwise surface.
        /// Locations with a known configuration are not touched.
        /// </summary>
        public static void EnsureLocationConfiguration(Scenario scenario)
        {
            const LocationDefinition.LocationTypeAndConfig surface = LocationDefinition.LocationTypeAndConfig.FullScenarioSurface;
            const LocationDefinition.LocationTypeAndConfig underground = LocationDefinition.LocationTypeAndConfig.FullScenarioUnderground;

            foreach (var loc in scenario.ScheduleDefinition.Locations)
            {
                if (loc.Configuration == LocationDefinition.LocationConfiguration.Unknown)
                {
                    loc.TypeAndConfiguration = scenario.Configuration.HasUnderground() ? underground : surface;
                }
            }
        }

        /// <summary>
        /// Returns an Azimuth of a Location (an Azimuth location's DirectionNumber) or null if it doesn't have a fixed orientation (such as Radial)
        /// </summary>
        public static double? GetAzimuth(this LocationDefinition location)
        {
            // Fixed directions map to 0, 180, 90 and 270. Azimuth uses DirectionNumber. Every other
            // direction has no azimuth and returns null.
            if (location.Direction == LocationDefinition.Directions.West2East)
            {
                return 0.0f;
            }
            if (location.Direction == LocationDefinition.Directions.East2West)
            {
                return 180.0f;
            }
            if (location.Direction == LocationDefinition.Directions.North2South)
            {
                return 90.0f;
            }
            if (location.Direction == LocationDefinition.Directions.South2North)
            {
                return 270.0f;
            }
            if (location.Direction == LocationDefinition.Directions.Azimuth)
            {
                return (double)location.DirectionNumber;
            }
            return null;
        }

        /// <summary>
        /// Starts from the location's own value, or the parameter's background value when the
        /// location has none. Then it looks for active production properties whose Property equals
        /// the parameter code, ignoring case, and which include this location. The last match in
        /// list order wins. Example: two such properties with values 5 then 8 give "8".
        /// </summary>
        public static string GetLocationUserParameterValue(this ScheduleDefinition schedule, LocationDefinition location, UserDefinedParameterDefinition userParam)
        {
            var value = location.UserParameters[userParam] ?? userParam.BackgroundValue.ToString();

            var p =
                schedule.ProductionProperties.Where(
                    x => x.Active && string.Equals(userParam.Code, x.Property, StringComparison.InvariantCultureIgnoreCase) && x.IsIncluded(location))
                    .LastOrDefault();
            if (p != null)
            {
                value = p.Value;
            }

            return value.ToString();
        }

        /// <summary>
        /// Updates the location's geometry source and DTM Object ID to reflect its 3D represenation.
        /// </summary>
        public static void SyncTo3DRepresentation(Scenario scenario, LocationDefinition location)
        {
            // Runs only for underground mining locations with no geometry source yet and exactly
            // one constraint, which must be a solid constraint.
            if (location.LocationType == LocationDefinition.LocationTypes.Mining &&
                location.Configuration == LocationDefinition.LocationConfiguration.Underground &&
                location.GeometrySource == null &&
                location.Constraints.Count == 1 &&
                location.Constraints[0].Constraint is SolidConstraint)
            {
                var solid = (SolidConstraint)location.Constraints[0].Constraint;

                //Only update the truth if its "mining-like".
                if (solid.Inside)
                {
                    int solidRange;
                    // Applies only when ObjectRange is empty or a single integer; any other text
                    // leaves the location unchanged.
                    if (string.IsNullOrEmpty(solid.ObjectRange) || int.TryParse(solid.ObjectRange, out solidRange))
                    {
                        //This honours what we know of the true object ID.
                        location.GeometrySource = solid.GeometrySource;
                        location.DTMObject = solid.ObjectRange;

                        //If ImageColor is still the default color, we supply a random color
                        if (location.ImageColor.HasValue && location.ImageColor.Value == scenario.DefaultSettings.UndergroundMiningLocation.DefaultImageColor)
                        {
                            // Only a location still using the scenario's default underground image
                            // colour gets a random one; a colour the user picked is kept.
                            location.ImageColor = ScheduleDefinition.GetRandomColor();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills TriangleMeshCache for every location with a geometry source so later DTM loads
        /// find meshes. Progress runs over the full location count, and the counter also moves for
        /// locations without geometry. A failing location is logged and skipped, and loading goes
        /// on with the rest. The header message is logged only before the first error, and each
        /// exception message follows it.
        /// </summary>
        public static void PreLoadTriangleMeshes(Scenario scenario, IProgressFeedback progress)
        {
            progress.SetProgressRange(0, scenario.ScheduleDefinition.Locations.Count);
            var exceptionThrown = false;
            var counter = 0;
            foreach (var location in scenario.ScheduleDefinition.Locations)
            {
                if (location.GeometrySource != null)
                {
                    progress.SubTask = GeometrySourceFactory.ToSerialized(location.GeometrySource);
                    progress.Progress = counter;
                    try
                    {
                        TriangleMeshCache.Get(location);
                    }
                    catch (Exception e)
                    {
                        if (!exceptionThrown)
                        {
                            MSLog.LogLiteMessage(LogSeverity.LoadCSScheduling,
                                                 String.Format("While opening the scenario {0}, No valid triangle information found for the following DTMs:",
                                                               scenario.Name));
                        }
                        exceptionThrown = true;
                        MSLog.LogLiteMessage(LogSeverity.LoadCSScheduling, e.Message);
                    }
                }
                counter++;
            }
        }

        /// <summary>
        /// The keys of the enabled-status dictionaries. GetLocationAttributeEnabledStatus iterates
        /// all members, so new members start false there. The single-location path only contains
        /// keys that its helpers assign.
        /// </summary>
        [NonLocalised]
        public enum LocationSchedulingAttributes
        {
            DTMFilePath,
            DTMObject,
            BenchPosition,
            FirstBenchElevation,
            LastBenchElevation,
            BenchHeight,
            StringFilename,
            StringRange,
            SolidsFilename,
            GroupRange,
            StringPosition,

            Direction,
            DirectionNumber,
            DirectionDField,

            StartPosition,
            StartPositionStringNumber,
            StartPositionX,
            StartPositionY,
            StartPositionStringFile,
            StartPositionCSVFile,

            AllowConsolidateBlocks,
            ConsolidateBlocksBenchStringFile,
            BlockSizeX,
            BlockSizeY,
            BlockSizeZ,

            AllowPartialPercentages,
            PartialConstraint,
            PartialPrecision
        }
    }
}
