/*
 * Turns the activity, priority and development sections of a scenario XML document into model
 * objects on _Scenario.ScheduleDefinition, mostly by passing element-reading delegates to
 * ReadList. Cross-references are resolved through lookups that this reader fills as it goes.
 * idToActivity is filled by ReadActivityInline and used by ReadActivityPrecedence, and
 * headingsLookup is built in ReadDevelopment and then used by GetHeading, GetSequenceNode and
 * ReadGroupLocationConstraint. Because of this, activities must be read before precedences, and
 * headings before anything that names a heading. Missing elements generally fall back to per-field
 * defaults, while unknown enum strings either fall back to a fixed value or throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq.Expressions;
using MineSched.Util;
using MineSched.Util.Shared;
using MineSched.Util.Shared.Geometry;
using MineSched.Model.Activities;
using System.Collections;

namespace MineSched.Model.IO.XML
{   
    public partial class ScenarioReader : IPathResolver
    {
        #region Reader Methods

        /// <summary>
        /// Reads the shared activity fields into an activity the caller has already created.
        /// Defaults are used for absent elements, such as 50 for the split percentage and 1 for the
        /// object count.
        /// </summary>
        private void ReadActivityInline(XElement x, Activity result)
        {
            // The activity is registered under its id before any other field is read, so
            // precedences read later can resolve it. An absent id becomes 0, and a repeated id
            // replaces the earlier activity in idToActivity.
            var id = ReadInt(x.Element("id"), 0);
            idToActivity[id] = result;
            result.CustomName = ReadString(x.Element("name"));
            result.EqualResourceDistribution = ReadBool(x.Element("equalresourcedistribution"), true);
            result.AllowReducedRates = ReadBool(x.Element("allowreducedrates"), true);
            result.AllowResourceReallocation = ReadBool(x.Element("allowresourcereallocation"), true);
            result.SplittingEnabled = ReadBool(x.Element("splittingenabled"), false);
            result.Splitting = ReadActivitySplitBy(x.Element("splitby"));
            result.SplitByObjectCount = ReadInt(x.Element("splitbyobjectcount"), 1);
            result.SplitByQuantityValue = ReadDecimal(x.Element("splitbyquantityvalue"), 0);
            // The unit kind and any user-defined unit text come from the same element, so both are
            // read in one call and stored together.
            ActivitySplittingUnits units; string userUnits;
            ReadActivityUnits(x.Element("splitbyquantityunits"), out units, out userUnits);
            result.SplitByQuantityUnits = units;
            result.SplitByQuantityUnitsUser = userUnits;
            result.SplitByPercentageValue = ReadDecimal(x.Element("splitbypercentagevalue"), 50);
            result.Comments = ReadString(x.Element("comments"));
            ReadCanvasItem(x.Element("canvas"), result);
        }

        /// <summary>
        /// Maps the split unit string to a unit kind. For the three known strings the user text is
        /// empty. Any other string, including an absent element, selects User units and keeps the
        /// raw string as the user's unit name.
        /// </summary>
        private void ReadActivityUnits(XElement x, out ActivitySplittingUnits units, out string userUnits)
        {
            switch (ReadString(x))
            {
                case "mass": units = ActivitySplittingUnits.Mass; userUnits = string.Empty; return;
                case "volume": units = ActivitySplittingUnits.Volume; userUnits = string.Empty; return;
                case "length": units = ActivitySplittingUnits.Length; userUnits = string.Empty; return;
                default: units = ActivitySplittingUnits.User; userUnits = ReadString(x); break;
            }
            return;
        }

        /// <summary>
        /// Unknown or absent split methods trigger Debug.Fail, which only fires in debug builds,
        /// and otherwise fall back to Polygon.
        /// </summary>
        private ActivitySplitting ReadActivitySplitBy(XElement x)
        {
            switch (ReadString(x))
            {
                case "percentage": return ActivitySplitting.Percentage;
                case "quantity": return ActivitySplitting.Quantity;
                case "polygon": return ActivitySplitting.Polygon;
                default:
                    Debug.Fail("This is an unknown splitting method"); 
                    return ActivitySplitting.Polygon;
            }
        }

        /// <summary>
        /// Unknown type strings fall back to Custom after Debug.Fail.
        /// </summary>
        private ActivityType ReadActivityType(XElement x)
        {
            switch (ReadString(x))
            {
                case "backfill": return ActivityType.Backfill;
                case "barricade": return ActivityType.Barricade;
                case "blasting": return ActivityType.Blasting;
                case "custom": return ActivityType.Custom;
                case "drilling": return ActivityType.Drilling;
                case "mining": return ActivityType.Mining;
                default:
                    Debug.Fail("?");
                    return ActivityType.Custom;
            }
        }

        /// <summary>
        /// Looks up both ends of a precedence by id in idToActivity. An id that was never
        /// registered, or an absent element read as 0 with no activity 0, leaves that end null
        /// rather than throwing.
        /// </summary>
        private ActivityPrecedence ReadActivityPrecedence(XElement x)
        {
            var result = new ActivityPrecedence();
            var predecessorId = ReadInt(x.Element("predecessor"), 0);
            var successorId = ReadInt(x.Element("successor"), 0);
            result.Predecessor = idToActivity.ContainsKey(predecessorId) ? idToActivity[predecessorId] : null;
            result.Successor = idToActivity.ContainsKey(successorId) ? idToActivity[successorId] : null;
            return result;
        }


        /// <summary>
        /// Sets the priority column names from the prioritylevelname children, in document order.
        /// When the whole element is absent, a single column named "Imported_Priority" is created,
        /// so PriorityDefinition objects always have at least one column to bind to.
        /// </summary>
        private void ReadPriorityLevels(XElement x)
        {
            if (x != null)
            {
                var priorityLevelNames = new List<string>();
                ReadList(priorityLevelNames, x, "prioritylevelname", ReadPriorityLevel);
                _Scenario.ScheduleDefinition.PriorityColumns.Names = priorityLevelNames.ToArray();
            }
            else
            {
                _Scenario.ScheduleDefinition.PriorityColumns.Names = new[] { "Imported_Priority" };
            }
        }

        /// <summary>
        /// The XElement string cast yields null when the name child is absent, so such a level gets
        /// a null name.
        /// </summary>
        private string ReadPriorityLevel(XElement x)
        {
            return (string)x.Element("name");
        }

        /// <summary>
        /// The next six methods differ only in the target list and in the lookup used to resolve
        /// location names. Development rules resolve against design schedule items, initial
        /// production and surface rules against all locations, and change rules against their own
        /// location-and-stockpile lookups.
        /// </summary>
        private void ReadDevelopmentPriorityDefinitionChanges(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentPriorityDefinitionChanges, _Scenario.ScheduleDefinition.DevelopmentSetup.Design.ScheduleItemsLookup);
        }

        private void ReadDevelopmentInitialPriorityDefinitions(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.DevelopmentSetup.DevelopmentInitialPriorityDefinitions, _Scenario.ScheduleDefinition.DevelopmentSetup.Design.ScheduleItemsLookup);
        }

        private void ReadProductionInitialPriorityDefinitions(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.ProductionInitialPriorityDefinitions, _Scenario.ScheduleDefinition.LocationsLookup);
        }

        private void ReadProductionPriorityDefinitionChanges(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.ProductionPriorityDefinitionChanges, _Scenario.ScheduleDefinition.UndergroundMiningLocationsAndStockpilesLookup);
        }

        private void ReadSurfaceInitialPriorityDefinitions(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.SurfaceInitialPriorityDefinitions, _Scenario.ScheduleDefinition.LocationsLookup);
        }

        private void ReadSurfacePriorityDefinitionChanges(XElement x)
        {
            ReadPriorityDefinitionsList(x, _Scenario.ScheduleDefinition.SurfacePriorityDefinitionChanges, _Scenario.ScheduleDefinition.SurfaceLocationsAndStockpilesLookup);
        }

        /// <summary>
        /// Reads every prioritydefinition child using the given name lookup. The target binding
        /// list is replaced only when at least one definition was read, so an absent or empty
        /// element keeps whatever the list already holds.
        /// </summary>
        private void ReadPriorityDefinitionsList(XElement x, FixedBindingList<PriorityDefinition> bindingList, IDictionary<string, INamedObject> lookup)
        {
            var parameters = new List<PriorityDefinition>();
            ReadList(parameters, x, "prioritydefinition", xml => ReadPriorityDefinition(xml, lookup));
            if (parameters.Count > 0)
            {
                bindingList.Clear();
                bindingList.AddRange(parameters);
            }
        }

        /// <summary>
        /// Each definition is built against the scenario's shared PriorityColumns, so the columns
        /// must already be named by ReadPriorityLevels.
        /// </summary>
        private PriorityDefinition ReadPriorityDefinition(XElement x, IDictionary<string, INamedObject> lookup)
        {
            var pd = new PriorityDefinition(_Scenario.ScheduleDefinition.PriorityColumns);
            ReadPriorityDefinition(x, pd, lookup);
            return pd;
        }

        /// <summary>
        /// Column 0 comes from the plain "priority" element and column i from "priority" + (i + 1).
        /// For example, with three columns the loop reads priority2 into index 1 and priority3 into
        /// index 2. Absent values fall back to DefaultPriority.
        /// </summary>
        private void ReadPriorityDefinition(XElement x, PriorityDefinition pd, IDictionary<string, INamedObject> lookup)
        {
            PriorityColumns pc = _Scenario.ScheduleDefinition.PriorityColumns;

            ReadHasDateOrEvent(x, pd);
            // Location names are resolved against the lookup chosen by the caller, while resource
            // names always use the mining resources lookup.
            pd.LocationWildcard = ReadItemFilter(x.Element("locations"), lookup);
            pd.ResourceWildcard = ReadItemFilter(x.Element("resources"), _Scenario.ScheduleDefinition.MiningResourcesLookup);
            pd.Priority = ReadDecimal(x.Element("priority"), PriorityDefinition.DefaultPriority);
            for (int i = 1; i < pc.Count; i++)
            {
                pd.SetPriorityValue(i, ReadDecimal(x.Element("priority" + (i + 1))) ?? PriorityDefinition.DefaultPriority);
            }
        }

        /// <summary>
        /// Only the exact string "text" gives Text. Anything else, including an absent element,
        /// whose string cast is null, gives Numeric.
        /// </summary>
        private UserDefinedParameterType ReadUserDefinedParameterType(XElement x)
        {
            var result = (string)x;
            switch (result)
            {
                case "text": return UserDefinedParameterType.Text;
                default: return UserDefinedParameterType.Numeric;
            }
        }

        /// <summary>
        /// Unlike the other enum readers, an unknown weighting is not given a default and throws
        /// InvalidDataException.
        /// </summary>
        private ValueWeighting ReadParameterWeighting(XElement x)
        {
            switch ((string)x)
            {
                case "mass": return ValueWeighting.Mass;
                case "volume": return ValueWeighting.Volume;
                case "length": return ValueWeighting.Length;
                case "none": return ValueWeighting.None;
                default:
                    Debug.Fail("Unknown weighting");
                    throw new System.IO.InvalidDataException("Unexpected data");
            }
        }

        /// <summary>
        /// Resolves a heading name through headingsLookup, so it gives useful results only after
        /// ReadDevelopment has built that dictionary. An empty name, an unknown name or an entry
        /// that is not a Heading all return null.
        /// </summary>
        private Development.Heading GetHeading(string name)
        {
            INamedObject heading = null;
            if (!string.IsNullOrEmpty(name))
            {
                headingsLookup.TryGetValue(name, out heading);
            }
            return heading as Development.Heading;
        }

        /// <summary>
        /// Builds a case-insensitive name index over the design's named wildcard definitions on
        /// first use and keeps the first definition for each name. Because it is rebuilt whenever
        /// the index is empty, a call made before those definitions are loaded does not cache an
        /// empty result permanently.
        /// </summary>
        private LocationDefinition GetNamedWildcardLocationDefinition(string name)
        {
            LocationDefinition definition = null;
            if (!string.IsNullOrEmpty(name))
            {
                if (namedWildcardLocationDefinitionLookup == null || namedWildcardLocationDefinitionLookup.Count == 0)
                {
                    namedWildcardLocationDefinitionLookup = new Dictionary<string, LocationDefinition>(StringComparer.OrdinalIgnoreCase);
                    foreach (var item in _Scenario.ScheduleDefinition.DevelopmentSetup.Design.NamedWildcardLocationDefinitions)
                    {
                        if (!namedWildcardLocationDefinitionLookup.ContainsKey(item.Name))
                            namedWildcardLocationDefinitionLookup.Add(item.Name, item);
                    }
                }
                namedWildcardLocationDefinitionLookup.TryGetValue(name, out definition);
            }
            return definition;
        }

        /// <summary>
        /// Resolves a name to a sequence node, trying headings and scenario locations first and
        /// then named wildcard location definitions. The combined dictionary is filled once, the
        /// first time it is found empty, using default case-sensitive keys, while the wildcard
        /// fallback matches case-insensitively.
        /// </summary>
        private Development.ISequenceNode GetSequenceNode(string name)
        {
            Development.ISequenceNode heading = null;
            if (!string.IsNullOrEmpty(name))
            {
                locationsLookup = locationsLookup ?? new Dictionary<string, Development.ISequenceNode>();
                if (locationsLookup.Count == 0)
                {
                    locationsLookup.SafeAddRange(headingsLookup, named => named as Development.ISequenceNode);
                    locationsLookup.SafeAddRange(_Scenario.ScheduleDefinition.Locations, l => l.Name, l => l);
                }
                if (!locationsLookup.TryGetValue(name, out heading))
                    heading = GetNamedWildcardLocationDefinition(name);
            }
            return heading;
        }

        /// <summary>
        /// Reads the development design in a fixed order. Headings and their lookup come before
        /// centrelines, rates, connections and tracking, which refer to headings by name. Profiles
        /// are collected locally and only added to the design at the end, after the heading
        /// parameters have been read against them.
        /// </summary>
        private void ReadDevelopment(XElement x)
        {
            if (x == null)
                return;

            var scheduleDefinition = _Scenario.ScheduleDefinition;
            var setup = scheduleDefinition.DevelopmentSetup;
            var design = setup.Design;

            // The geometry source is read from "designgeometrysource", with "designfile" passed
            // along as an alternative element.
            design.GeometrySource = ReadGeometrySourceElement(x.Element("designgeometrysource"), _Scenario.WorkingDirectory, x.Element("designfile"), this, "");
            // The modification stamp is taken from whichever of the two elements exists,
            // preferring the geometry source. With neither present, the snapshot holds
            // DateTime.MinValue and checksum 0.
            var designFile = (x.Element("designgeometrysource") ?? x.Element("designfile"));
            DateTime? centrelineFileModificationStamp = designFile != null ? ReadUTCDateTime(designFile.Attribute("modifiedUTC")) : null;
            uint centrelineFileModificationCheckSum = designFile != null ? ReadUInt(designFile.Attribute("modificationCheckSum")) : 0u;
            design.CentrelineFileModificationStamp = new ModificationSnapshot() { ModificationCheckSum = centrelineFileModificationCheckSum, ModifiedUtc = centrelineFileModificationStamp ?? DateTime.MinValue };
            var profiles = new List<Development.Profile>();
            ReadList(profiles, x.Element("profiles"), "profile", ReadProfile);

            ReadList(scheduleDefinition.ResourceCapacityRules, x.Element("capacities"), "capacity", ReadCapacity);

            var headings = new List<Development.Heading>();
            ReadList(headings, x.Element("headings"), "heading", h => ReadHeading(h));
            // Built right after the headings are read, because every later step that names a
            // heading goes through GetHeading.
            headingsLookup = ToDictionarySafe(headings);

            design.Headings = headings.ToArray();
            var namedWildcardLocationDefinitions = new List<LocationDefinition>();
            // Named wildcard definitions are added to the design here, so
            // GetNamedWildcardLocationDefinition can only find them from this point on.
            ReadList(namedWildcardLocationDefinitions, x.Element("namedwildcardlocationdefinitions"), "namedwildcardlocationdefinition", ReadNamedWildcardLocationDefinition);
            foreach (var item in namedWildcardLocationDefinitions)
            {
                design.NamedWildcardLocationDefinitions.Add(item);
            }

            ReadHeadingCentrelines();
            ReadList(setup.DevelopmentRateRules, x.Element("rates"), "rate", ReadDevelopmentRate);
            ReadList(setup.ManualConnections, x.Element("connections"), "precedence", ReadManaulConnection);

            ReadTracking(x.Element("tracking"));
            ReadHeadingParameters(profiles);

            // remove the default profiles
            profiles.RemoveAll(p => Scenario.NameComparer.Compare(p.Name, Development.Profile.Default.Name) == 0);

            design.Profiles.AddRange(profiles);

            if (x.Element("displayoptions") != null)
            {
                ReadDevelopmentDisplayOptions(_Scenario.ScheduleDefinition, x.Element("displayoptions"));
            }

            if (x.Element("autoprecedences") != null)
            {
                ReadAutoPrecedences(setup, x.Element("autoprecedences"));
            }

            // Called even when the element is absent, because ReadPartialPercentages checks for
            // null itself.
            ReadPartialPercentages(setup, x.Element("partialpercentages"));
        }

        /// <summary>
        /// Change definitions are read before the initial ones. Each replaces its list only when
        /// its element contains definitions.
        /// </summary>
        private void ReadDevelopmentPriorities(XElement x)
        {
            ReadDevelopmentPriorityDefinitionChanges(x.Element("devprioritychanges"));
            ReadDevelopmentInitialPriorityDefinitions(x.Element("devinitialpriorities"));
        }

        #region Defaults
        /// <summary>
        /// Only the name is read from the file. The collection, the type and the working directory
        /// are always set to fixed values.
        /// </summary>
        private LocationDefinition ReadNamedWildcardLocationDefinition(XElement arg)
        {
            var locationDefinition = new LocationDefinition()
            {
                DefaultWorkingDirectory = Scenario.WorkingDirectory,
                Name = (string)arg.Element("name"),
                Collection = MiningLocationsCollection.Default,
                TypeAndConfiguration =  LocationDefinition.LocationTypeAndConfig.SurfaceMining
            };
            return locationDefinition;
        }
        #endregion
        /// <summary>
        /// When the element is absent, both settings keep their current values. When it is present,
        /// missing children give false and a precision of 3.
        /// </summary>
        private void ReadPartialPercentages(DevelopmentSetup setup, XElement x)
        {
            if (x != null)
            {
                setup.UsePartialPercentages = ReadBool(x.Element("enabled"), false);
                setup.PartialPercentagesPrecision = ReadDecimal(x.Element("precision"), 3);
            }
        }

        /// <summary>
        /// The two single layers are copied into the existing definition objects with AssignFrom
        /// rather than replacing them, so anything holding those objects sees the new values.
        /// </summary>
        private void ReadDevelopmentDisplayOptions(ScheduleDefinition schedule, XElement x)
        {
            ReadDisplayedParameters(schedule, x);
            ReadList(schedule.DevelopmentSetup.DTMDefinitions, x.Element("dtmlayers"), "dtmlayer", ReadDtmLayer);

            if (x.Element("wallsolidslayer") != null)
            {
                var definition = ReadDtmLayer(x.Element("wallsolidslayer"));
                schedule.DevelopmentSetup.WallSolidsDTMDefinition.AssignFrom(definition);
            }

            if (x.Element("mininglocationslayer") != null)
            {
                var definition = ReadDtmLayer(x.Element("mininglocationslayer"));
                schedule.DevelopmentSetup.MiningLocationsDTMDefinition.AssignFrom(definition);
            }
        }

        /// <summary>
        /// Used both for entries in the layer list and for the two single layers. Visibility
        /// defaults to true and transparency to 0.
        /// </summary>
        private Development.DTMDefinition ReadDtmLayer(XElement x)
        {
            var result = new Development.DTMDefinition
            {
                Visible = ReadBool(x.Element("visible"), true),
                ColourMode = ReadDTMColourMode(x.Element("colourmode")),
                Colour1 = ReadColor(x.Element("colour1")),
                Colour2 = ReadColor(x.Element("colour2")),
                Transparency = ReadInt(x.Element("transparency"), 0),
                GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory, x.Element("filename"), this, "")
            };
            return result;
        }

        /// <summary>
        /// Unknown or absent colour modes fall back to Solid after Debug.Fail.
        /// </summary>
        private Development.DTMDefinition.DTMColourMode ReadDTMColourMode(XElement x)
        {
            switch ((string)x)
            {
                case "solid": return Development.DTMDefinition.DTMColourMode.Solid;
                case "verticalgradient": return Development.DTMDefinition.DTMColourMode.VerticalGradient;
                default:
                    Debug.Fail("This is an unknown colourmode");
                    return Development.DTMDefinition.DTMColourMode.Solid;
            }
        }

        /// <summary>
        /// The user's display options are filled first and then mirrored into the scenario options.
        /// The scenario gets the same parameter array and a copy of each standard flag, so both
        /// sets start out identical.
        /// </summary>
        private void ReadDisplayedParameters(ScheduleDefinition schedule, XElement x)
        {
            if (x != null)
            {
                var userOptions = schedule.DevelopmentSetup.UserDisplayOptions;
                var scenarioOptions = schedule.DevelopmentSetup.DisplayOptions;
                ReadDisplayedStandardParameters(schedule, x.Element("standardparameters"));
                userOptions.DisplayedOptionalParameters = ReadDisplayedUserParameters(schedule, x.Element("userparameters")).ToArray();
                scenarioOptions.DisplayedOptionalParameters = userOptions.DisplayedOptionalParameters;
                foreach (var parameter in DisplayOptions.AllStandardParameters)
                {
                    scenarioOptions[parameter] = userOptions[parameter];
                }
            }
        }

        /// <summary>
        /// Standard parameters that are absent are hidden, because each flag defaults to false.
        /// </summary>
        private void ReadDisplayedStandardParameters(ScheduleDefinition schedule, XElement x)
        {
            if (x != null)
            {
                var options = schedule.DevelopmentSetup.UserDisplayOptions;
                options[DisplayOptions.StandardParameter.Width] = ReadBool(x.Element("width"), false);
                options[DisplayOptions.StandardParameter.Height] = ReadBool(x.Element("height"), false);
                options[DisplayOptions.StandardParameter.Density] = ReadBool(x.Element("density"), false);
                options[DisplayOptions.StandardParameter.Profile] = ReadBool(x.Element("profile"), false);
                options[DisplayOptions.StandardParameter.Model] = ReadBool(x.Element("model"), false);
            }
        }

        /// <summary>
        /// Lazily yields the definitions for the listed user parameter ids. Ids that
        /// FindUserDefinedParameter cannot resolve are silently dropped, so the displayed list can
        /// be shorter than the file's list.
        /// </summary>
        private IEnumerable<UserDefinedParameterDefinition> ReadDisplayedUserParameters(ScheduleDefinition schedule, XElement x)
        {
            // validate that the parameters exist...
            foreach (var item in x.Elements("userparameter"))
            {
                var id = (string)item;
                var parameterDefinition = schedule.FindUserDefinedParameter(id);
                if (parameterDefinition != null)
                {
                    yield return parameterDefinition;
                }
            }
        }

        /// <summary>
        /// The tolerance defaults to 1.0, and heading shortening and length adjustment default to
        /// off.
        /// </summary>
        private void ReadAutoPrecedences(DevelopmentSetup setup, XElement x)
        {
            setup.AutomaticTolerance = ReadDecimal(x.Element("tolerance"), 1.0m);
            setup.ShortenHeadings = ReadBool(x.Element("shortenheadings"), false);
            setup.AdjustLengthValues = ReadBool(x.Element("adjustlengthvalues"), false);
            var connections = new List<Development.AutomaticConnection>();
            // Connections under both "autosequences" and "automaticconnections" are read into the
            // same list, the first group before the second.
            ReadList(connections, x.Element("autosequences"), "autosequence", ReadAutomaticConnetion);
            ReadList(connections, x.Element("automaticconnections"), "connection", ReadAutomaticConnetion);
            setup.AutomaticConnections = new FixedBindingList<Development.AutomaticConnection>(connections);
            setup.AutomaticConnections = new FixedBindingList<Development.AutomaticConnection>(connections);
        }

        /// <summary>
        /// Both ends are looked up through GetHeading, so an unknown heading name leaves Primary or
        /// Secondary null. All distances and delays default to 0.
        /// </summary>
        private Development.AutomaticConnection ReadAutomaticConnetion(XElement x)
        {
            var result = new Development.AutomaticConnection()
            {
                Primary = GetHeading(ReadString(x.Element("primary"))),
                PrimaryDistanceAlong = ReadDouble(x.Element("primarydistancealong") , 0.0),
                Adjustment = ReadDouble(x.Element("adjustment"), 0),
                Secondary = GetHeading(ReadString(x.Element("secondary"))),
                OpeningLength = ReadDouble(x.Element("openinglength"), 0.0),
                DelayDays = ReadDouble(x.Element("primarydelay"), 0),
                SecondaryDelayDays = ReadDouble(x.Element("secondarydelay"), 0)
            };
            ReadOptionalEntity(x, result);
            return result;
        }

        /// <summary>
        /// When tracking is absent, the setup's tracking settings and actuals are left unchanged.
        /// </summary>
        private void ReadTracking(XElement x)
        {
            if (x == null)
                return;

            var scheduleDefinition = _Scenario.ScheduleDefinition;
            var setup = scheduleDefinition.DevelopmentSetup;

            setup.TrackingEnabled = ReadBool(x.Element("enabled"), false);
            setup.TrackingEndDate = ReadDateAndTime(x.Element("enddate"));
            ReadList(setup.TrackedActuals, x.Element("actuals"), "actual", ReadTrackedActual);
        }

        /// <summary>
        /// Builds a name index over the headings with the default ordinal, case-sensitive comparer.
        /// Null headings and unnamed headings are skipped, and a later heading with a repeated name
        /// replaces the earlier one instead of throwing as Add would.
        /// </summary>
        private static Dictionary<string, INamedObject> ToDictionarySafe(IEnumerable<Development.Heading> items)
        {
            var dictionary = new Dictionary<string, INamedObject>();
            foreach (var item in items)
            {
                if (item != null && item.Name != null)
                {
                    dictionary[item.Name] = item;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// The date and the heading are set only when their elements exist, so absent ones keep the
        /// TrackedActual defaults. The heading is resolved by name and is null if unknown.
        /// </summary>
        private Development.TrackedActual ReadTrackedActual(XElement x)
        {
            var result = new Development.TrackedActual();
            result.LengthAlong = ReadDouble(x.Element("lengthalong"), 0.0);
            if (x.Element("date") != null)
                result.DateReached = ReadDateAndTime(x.Element("date"));
            ReadOptionalEntity(x, result);
            if (x.Element("heading") != null)
                result.Heading = GetHeading(ReadString(x.Element("heading")));

            return result;
        }

        /// <summary>
        /// Reads constraint children into the scenario's existing constraint list.
        /// </summary>
        private void ReadGroupLocationConstraints(XElement x)
        {
            ReadList(_Scenario.ScheduleDefinition.GroupLocationConstraints, x, "constraint", ReadGroupLocationConstraint);
        }

        private GroupLocationConstraintRule ReadGroupLocationConstraint(XElement x)
        {
            var result = new GroupLocationConstraintRule();
            ReadHasDateOrEvent(x, result);
            ReadUserOrder(x, result);
            // Heading filters resolve through headingsLookup, so constraints must be read after
            // ReadDevelopment has built it.
            result.Headings = ReadItemFilter(x.Element("headings"), headingsLookup);
            result.Locations = ReadItemFilter(x.Element("locations"), _Scenario.ScheduleDefinition.LocationsLookup);
            result.Materials = ReadItemFilter(x.Element("materials"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            result.Value = ReadDecimal(x.Element("value"), 0);
            result.Unit = ReadProductionUnit(x.Element("unit"), string.Empty);
            return result;
        }
        #region Profiles
        /// <summary>
        /// A profile flagged as default, or named like the default profile under
        /// Scenario.NameComparer, returns the shared Default instance and ignores its other fields.
        /// Any other profile gets a width and height of 3 and a maximum chunk length of 50 when
        /// these are absent. Minimum and maximum height are read without a default value.
        /// </summary>
        private Development.Profile ReadProfile(XElement x)
        {
            var name = ReadString(x.Element("name"));
            var isDefault = ReadBool(x.Element("default"), false);
            if (isDefault || Scenario.NameComparer.Equals(name, Development.Profile.Default.Name)) return Development.Profile.Default;
            var result = new Development.Profile()
            {
                Name = name,
                Type = ReadProfileType(x.Element("type")),
                RectangleWidth = ReadDecimal(x.Element("width"), 3),
                RectangleHeight = ReadDecimal(x.Element("height"), 3),
                MinHeight = ReadDecimal(x.Element("minheight")),
                MaxHeight = ReadDecimal(x.Element("maxheight")),
                MaximumChunkLength = ReadDecimal(x.Element("maxChunkLength"), 50M),
                GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory, x.Element("filename"), this, ""),
            };

            return result;
        }

        #endregion

        #endregion
    }
}
