/*
 * Reads haulage, activity, rate, precedence, target and dashboard settings from scenario XML into
 * the scenario's schedule definition, and turns MAX_RATE mining rate rules into priority
 * definitions. Most Read methods take one XElement and return a new model object, and are passed
 * as callbacks to ReadList, which fills a collection from the matching child elements. References
 * by name (trucks, haul lines, haul line collections, legacy routes, activity resources) are
 * looked up in collections already on the schedule definition, so those items need to be loaded
 * before the elements that refer to them are read. ConvertPriorities is static and works only on
 * its arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

using MineSched.IO.Zip;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioReader : IPathResolver
    {
        /// <summary>
        /// Splits MAX_RATE rules that have a priority into per-location initial priorities and
        /// timed priority changes. Both output collections are cleared first, so they hold only
        /// this call's results. For example, a rule with priority 5, no date or event, delay 0,
        /// resources set to All and length 0 gives an initial priority of 5 to every non-stockpile
        /// location its wildcard accepts. The same rule with length 10 instead becomes one change
        /// whose events end with a LENGTH quantity of 10.
        /// </summary>
        private static void ConvertPriorities (IEnumerable<MiningRateRule> rateRules,
                                              IEnumerable<INamedObject> sortedNamedLocations,
                                              ICollection<PriorityDefinition> priorityInitials,
                                              ICollection<PriorityDefinition> priorityChanges,
                                              PriorityColumns columns)
        {

            priorityInitials.Clear();
            priorityChanges.Clear();

            // The rules are copied to an array because they are walked once per location and once
            // more at the end.
            MiningRateRule[] rules = rateRules.ToArray();
            // Each qualifying change rule is collected once, however many locations are visited.
            HashSet<MiningRateRule> used = new HashSet<MiningRateRule>();
            List<MiningRateRule> toBeAdded = new List<MiningRateRule>();

            foreach (INamedObject location in sortedNamedLocations)
            {
                // Reset for each location; if several unconditioned rules accept this location,
                // the last one in rule order wins.
                PriorityDefinition initial = null;

                foreach (MiningRateRule rate in rules)
                {
                    if((rate.Priority == null) || (rate.Parameter != "MAX_RATE"))
                    {
                        continue;
                    }

                    // A rule has no "when" only if it has no date or event, zero delay and a
                    // resource filter equal to All; any of these makes it a timed change instead.
                    bool noWhen = (EventList.IsNullOrEmpty(rate.DateOrEvent) && rate.Delay == 0 && FilterHelper.All.Equals(rate.ResourceWildcard));

                    // Stockpiles never get an initial priority here; an unconditioned rule met
                    // while visiting a stockpile falls to the branch below, where its condition
                    // keeps it out of the changes.
                    if((!(location is StockpileDefinition)) && noWhen && rate.Length <= (decimal) 0.001)
                    {
                        // We will only convert the rates where the full condition is activity resource, all activities and no when to
                        // an initial priority. We will use the values the moment after process initialising.
                        // The length filter on precedence also has an impact on activation time. We need to remove those values, too.

                        if(rate.LocationWildcard.AcceptItem(location))
                        {
                            initial = CreateInitialPriority(location, rate, columns);
                        }
                    }
                    else if(!used.Contains(rate))
                    {
                        // The default value (equals in the ui to not defined) mustn't be converted. So let's check that.

                        if((!(Math.Abs((decimal) rate.Priority - (decimal) MiningRateRule.DEFAULT_PRIORITY) <= (decimal)0.001)) && ((!noWhen) || rate.Length > (decimal) 0.001))
                        {
                            used.Add(rate);
                            toBeAdded.Add(rate);
                        }
                    }
                }

                // Every non-stockpile location gets exactly one initial entry, so the initials
                // list follows the order of sortedNamedLocations.
                if (!(location is StockpileDefinition))
                {
                    // we do not convert rates in stockpiles into priorities, so the priority of the stockpile always remains the
                    // default value
                    initial = initial ?? CreateInitialDefaultPriority(columns, location);

                    priorityInitials.Add(initial);
                }
            }

            // Changes are added in the rules' own order, not in the order in which they were found
            // while visiting locations.
            foreach(MiningRateRule rate in rules)
            {
                if(used.Contains(rate))
                {
                    priorityChanges.Add(CreatePriorityChange(rate, columns));
                }
            }
        }

        /// <summary>
        /// Gives a single location the default priority, always active and limited to that location
        /// by name.
        /// </summary>
        private static PriorityDefinition CreateInitialDefaultPriority(PriorityColumns columns, INamedObject location)
        {
            return new PriorityDefinition(columns)
                {
                    Active = true,
                    Priority = PriorityDefinition.DefaultPriority,
                    LocationWildcard = new SpecificItemFilter(location)
                };
        }

        /// <summary>
        /// Restricts the rule's priority to that one location; a null priority becomes the default,
        /// and values below MinValue are raised to MinValue.
        /// </summary>
        private static PriorityDefinition CreateInitialPriority(INamedObject location, MiningRateRule rate, PriorityColumns columns)
        {
            PriorityDefinition ret = new PriorityDefinition(columns)
                {
                    Active = rate.Active,
                    LocationWildcard = new SpecificItemFilter(location),
                    Priority = Math.Max((rate.Priority ?? (decimal) PriorityDefinition.DefaultPriority), PriorityDefinition.MinValue)
                };

            return ret;
        }

        /// <summary>
        /// Keeps the rule's own location wildcard and timing. A null resource filter becomes All,
        /// and the rule's length is added to its trigger as an extra event.
        /// </summary>
        private static PriorityDefinition CreatePriorityChange(MiningRateRule rate, PriorityColumns columns)
        {
            PriorityDefinition ret = new PriorityDefinition(columns)
                {
                    Active = rate.Active,
                    LocationWildcard = rate.LocationWildcard,
                    ResourceWildcard = rate.ResourceWildcard ?? FilterHelper.All,
                    Priority = Math.Max((rate.Priority ?? (decimal) PriorityDefinition.DefaultPriority), PriorityDefinition.MinValue),
                    DateOrEvent = AddLength(rate.DateOrEvent, rate.Length),
                    Delay = rate.Delay,
                };

            return ret;
        }

        /// <summary>
        /// Lengths below 0.001 are treated as no length, and the incoming event list object itself
        /// is returned.
        /// </summary>
        private static EventList AddLength(EventList dateOrEvent, decimal length)
        {
            if(length >= 0.001M)
            {
                // The LENGTH event is added to the result of Clone, not to the event list the rule
                // holds.
                EventList clone = dateOrEvent.Clone();

                clone.Events.Add(new SchedulingEvent(SchedulingEventType.QuantityReached)
                    {
                        QuantityUnit = "LENGTH",
                        QuantityValue = length
                    });

                return clone;
            }
            else
            {
                return dateOrEvent;
            }
        }

        /// <summary>
        /// A null element leaves the manual precedences unchanged; otherwise they are read from the
        /// manualprecedences child element.
        /// </summary>
        private void ReadManualPrecedences(XElement x)
        {
            if (x == null)
                return;
            DevelopmentSetup ds = _Scenario.ScheduleDefinition.DevelopmentSetup;
            ReadList(ds.ManualPrecedences, x.Element("manualprecedences"), "precedence", ReadManualPrecedence);
        }

        private void ReadActivitySetup(XElement x)
        {
            if (x == null)
                return;

            // Resources are read before rates because ReadActivityRate builds its resource lookup
            // from ActivitySetup.Resources at the moment it runs.
            ReadList(_Scenario.ScheduleDefinition.ActivitySetup.Resources, x.Element("resources"), "resource", ReadActivityResource);
            ReadList(_Scenario.ScheduleDefinition.ActivitySetup.Capacities, x.Element("capacities"), "capacity", ReadActivityCapacity);

            ReadList(_Scenario.ScheduleDefinition.ActivitySetup.Rates, x.Element("rates"), "rate", ReadActivityRate);
        }

        /// <summary>
        /// The name comes from the name attribute when it is present, and from a name child element
        /// otherwise. Mass per load and the three percentages default to 100; the start and end
        /// delays are given in seconds and default to 0.
        /// </summary>
        private TruckDefinition ReadTruck(XElement x)
        {
            return new TruckDefinition
            {
                Name = x.Attribute("name") != null ? ReadNameAttr(x) : ReadString(x.Element("name")),
                MassPerLoad = ReadDecimal(x.Element("massPerLoad"), 100),
                AvailabilityPercent = ReadDecimal(x.Element("availabilityPercent"), 100),
                UtilizationPercent = ReadDecimal(x.Element("utilizationPercent"), 100),
                EfficiencyPercent = ReadDecimal(x.Element("efficiencyPercent"), 100),
                DelayAtStartOfHaul = TimeSpan.FromSeconds(ReadDouble(x.Element("delayAtStartOfHaulSeconds"), 0)),
                DelayAtEndOfHaul = TimeSpan.FromSeconds(ReadDouble(x.Element("delayAtEndOfHaulSeconds"), 0)),
                Comments = ReadString(x.Element("comments"))
            };
        }

        /// <summary>
        /// The type is parsed before the name is checked, so an unknown or missing type throws even
        /// when the name is blank; a blank name returns null.
        /// </summary>
        private HaulLineCollection ReadHaulLineCollection(XElement x)
        {
            string collName = ReadNameAttr(x);
            HaulLineCollection.Types collType = ReadCollectionType(x.Attribute("type"));

            if (string.IsNullOrWhiteSpace(collName))
                return null;
            return new HaulLineCollection(collName, collType);
        }

        /// <summary>
        /// Only the exact lower-case values "bench" and "ramp" are accepted. A missing attribute
        /// casts to a null string and falls to the default case, which throws.
        /// </summary>
        private HaulLineCollection.Types ReadCollectionType(XAttribute x)
        {
            switch ((string)x)
            {
                case "bench":
                    {
                        return HaulLineCollection.Types.Bench;
                    }

                case "ramp":
                    {
                        return HaulLineCollection.Types.Ramp;
                    }

                default:
                    throw new ArgumentException("Unknown collection type.");
            }
        }

        /// <summary>
        /// Geometry, collection, comments and source path are read only for a named line; a line
        /// without a name gives null.
        /// </summary>
        private HaulLine ReadHaulLine(XElement x)
        {
            HaulLine ret = new HaulLine();
            ReadLine(x, ret);

            if (!string.IsNullOrEmpty(ret.Name))
            {
                ReadList(ret.Points, x.Element("geometry"), "point", ReadPoint3);

                HaulLineCollection collection = ResolveNamedObject<HaulLineCollection>(x.Element("collection"),
                                                                                        _Scenario.ScheduleDefinition.HaulLineCollections,
                                                                                        "name");
                // A line whose collection is missing or cannot be resolved goes into the
                // schedule's default haul line collection.
                ret.Collection = collection ?? ScheduleDefinition.DefaultHaulLineCollection;
                ret.Comments = ReadString(x.Element("comments"));
                ret.SourcePath = ReadString(x.Element("sourcepath"));
                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing if either argument is null. A missing length or deltaz element reads as 0.
        /// </summary>
        private void ReadLine(XElement x, HaulLine line)
        {
            if (x != null && line != null)
            {
                line.Name = ReadNameAttr(x);
                line.Length = ReadDouble(x.Element("length"), 0);
                line.DeltaZ = ReadDouble(x.Element("deltaz"), 0);
            }
        }

        /// <summary>
        /// A missing coordinate attribute reads as 0.
        /// </summary>
        private Point3 ReadPoint3(XElement element)
        {
            double px = ReadDouble(element.Attribute("x"), 0);
            double py = ReadDouble(element.Attribute("y"), 0);
            double pz = ReadDouble(element.Attribute("z"), 0);
            return new Point3(px, py, pz);
        }

        /// <summary>
        /// Returns null for a route without a name. Its lines, velocities and bench collections are
        /// looked up in the schedule's existing haul lines and haul line collections.
        /// </summary>
        private HaulRoute ReadHaulRoute(XElement x)
        {
            HaulRoute route = null;
            string name = ReadNameAttr(x);
            if (!string.IsNullOrEmpty(name))
            {
                ScheduleDefinition schedule = Scenario.ScheduleDefinition;
                route = new HaulRoute
                {
                    Name = name,
                    TruckDefinition = ResolveNamedObject<TruckDefinition>(x.Element("truck"),
                                                                         schedule.TruckDefinitions,
                                                                         "name")
                };

                // Full and empty lines are kept as separate lists, each in the order the elements
                // appear.
                ReadList(route.FullHaulLines,
                    x.Element("fulllines"),
                    "line",
                    xl => ResolveNamedObject<HaulLine>(xl, schedule.HaulLines, "name"));

                ReadList(route.FullVelocities,
                    x.Element("fullvelocities"),
                    "velocity",
                    ReadHaulLineVelocity);

                ReadList(route.EmptyHaulLines,
                    x.Element("emptylines"),
                    "line",
                    xl => ResolveNamedObject<HaulLine>(xl, schedule.HaulLines, "name"));

                ReadList(route.EmptyVelocities,
                    x.Element("emptyvelocities"),
                    "velocity",
                    ReadHaulLineVelocity);

                ReadList(route.BenchLineCollections,
                    x.Element("benchcollections"),
                    "collection",
                    xl => ResolveNamedObject<HaulLineCollection>(xl, schedule.HaulLineCollections, "name"));

                ReadList(route.BenchVelocities,
                    x.Element("benchvelocities"),
                    "velocity",
                    ReadBenchVelocity);
            }
            return route;
        }

        /// <summary>
        /// The haul line is looked up by the element's "line" key. Missing distance or value
        /// attributes read as 0.
        /// </summary>
        private HaulRouteVelocity ReadHaulLineVelocity(XElement x)
        {
            return new HaulRouteVelocity
            {
                HaulLine = ResolveNamedObject<HaulLine>(x,
                                                             _Scenario.ScheduleDefinition.HaulLines,
                                                             "line"),
                Distance = ReadDouble(x.Attribute("distance"), 0),
                Velocity = ReadDouble(x.Attribute("value"), 0)
            };
        }

        private BenchVelocity ReadBenchVelocity(XElement x)
        {
            HaulLine line = ResolveNamedObject<HaulLine>(x,
                                                         _Scenario.ScheduleDefinition.HaulLines,
                                                         "line");

            // A missing point index becomes -1. The two velocities are read without a default
            // value.
            return new BenchVelocity(line, ReadInt(x.Attribute("pointindex")) ?? -1)
            {
                FullVelocity = ReadDouble(x.Attribute("fullvelocity")),
                EmptyVelocity = ReadDouble(x.Attribute("emptyvelocity"))
            };
        }

        /// <summary>
        /// The truck is matched by name with the scenario's name equality comparer; if no truck
        /// matches, Truck is null.
        /// </summary>
        private LegacyHaulageRouteDefinition ReadLegacyHaulageRoute(XElement x)
        {
            LegacyHaulageRouteDefinition route = new LegacyHaulageRouteDefinition();
            ReadOptionalEntity(x, route);

            route.Name = ReadString(x.Element("name"));
            route.StringFile = ReadFileReference(x.Element("stringfile"));
            route.RampStringId = ReadString(x.Element("string"));
            route.BenchStringId = ReadString(x.Element("benchString"));

            string truckName = ReadString(x.Element("truck"));
            route.Truck = _Scenario.ScheduleDefinition.TruckDefinitions.
                FirstOrDefault(t => Scenario.NameEqualityComparer.Equals(truckName, t.Name));

            route.FullVelocityDField = ReadString(x.Element("fullSpeedDField"));
            route.EmptyVelocityDField = ReadString(x.Element("emptySpeedDField"));

            return route;
        }

        /// <summary>
        /// Reads the date or event and the user order, then the source and material class filters,
        /// the destination and any route.
        /// </summary>
        private MaterialMovementRule ReadMaterialMovement(XElement x)
        {
            MaterialMovementRule ret = new MaterialMovementRule();
            ReadHasDateOrEvent(x, ret);
            ReadUserOrder(x, ret);

            ret.SourceLocationWildcard = ReadItemFilter<INamedObject>(x.Element("source"),
                                            _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            ret.MaterialClassesWildcard = ReadItemFilter<INamedObject>(x.Element("materialclasses"),
                                            _Scenario.ScheduleDefinition.MaterialClassesLookup);

            string destName = (string)x.Element("destination");
            // The destination is matched with plain string equality against the material holders;
            // if no holder matches, it stays null.
            ret.DestinationLocation = _Scenario.ScheduleDefinition.MaterialHolders.
                                        FirstOrDefault(loc => loc.Name == destName);

            // A stockpile destination reads its value from "ratio", any other destination from
            // "priority". Without a destination, RatioOrPriority is not set here.
            if(ret.DestinationLocation != null)
            {
                if(ret.DestinationLocation is StockpileDefinition)
                {
                    ret.RatioOrPriority = ReadDecimal(x.Element("ratio"), MaterialMovementRule.DEFAULT_RATIO_OR_PRIORITY);
                }
                else
                {
                    ret.RatioOrPriority = ReadDecimal(x.Element("priority"), MaterialMovementRule.DEFAULT_RATIO_OR_PRIORITY);
                }
            }

            // A haulageroutes element takes precedence over a legacy route element. If it is
            // present but blank, no route filter is set and the route element is not read.
            if (x.Element("haulageroutes") != null)
            {
                string str = ReadString(x.Element("haulageroutes"));
                if (!string.IsNullOrWhiteSpace(str))
                {
                    ret.HaulageRouteWildcard = new WildcardFilter(str);
                }
            }
            else if (x.Element("route") != null)
            {
                LegacyHaulageConfiguration config = _Scenario.ScheduleDefinition.LegacyHaulageConfiguration;
                LegacyHaulageRouteDefinition route = ResolveNamedObject<LegacyHaulageRouteDefinition>(
                                                        x.Element("route"),
                                                        config.LegacyHaulageRouteDefinitions,
                                                        "name");

                if(route != null)
                {
                    // The legacy route is stored in the legacy configuration, keyed by this rule,
                    // and not on the rule itself.
                    config[ret] = route;
                }
            }

            return ret;
        }

        /// <summary>
        /// Shared by production and development rates; only the location lookup differs between
        /// them.
        /// </summary>
        private void ReadRate(MiningRateRule r, XElement x,
                             IDictionary<string, INamedObject> locationsLookup,
                             IDictionary<string, INamedObject> resourcesLookup)
        {
            ReadHasDateOrEvent(x, r);
            ReadUserOrder(x, r);

            r.LocationWildcard = ReadItemFilter<INamedObject>(x.Element("locations"), locationsLookup);

            // Length defaults to 0, which ConvertPriorities treats as no length because it is at
            // or below 0.001.
            r.Length = ReadDecimal(x.Element("length"), 0);

            r.ResourceWildcard = ReadItemFilter<INamedObject>(x.Element("resources"), resourcesLookup);

            r.Parameter = (string)x.Element("parameter");
            // Read with no default, so a rule without a priority element keeps a null priority and
            // is skipped by ConvertPriorities.
            r.Priority = ReadDecimal(x.Element("priority"));

            r.Value = (string)x.Element("value");
        }

        /// <summary>
        /// Locations are resolved against the material holders.
        /// </summary>
        private MiningRateRule ReadProductionRate(XElement x)
        {
            ProductionRateRule ret = new ProductionRateRule();
            ReadRate(ret, x, _Scenario.ScheduleDefinition.MaterialHoldersLookup,
                            _Scenario.ScheduleDefinition.MiningResourcesLookup);
            return ret;
        }

        /// <summary>
        /// Locations are resolved against headingsLookup instead of the material holders.
        /// </summary>
        private MiningRateRule ReadDevelopmentRate(XElement x)
        {
            DevelopmentRateRule ret = new DevelopmentRateRule();
            ReadRate(ret, x, headingsLookup,
                            _Scenario.ScheduleDefinition.MiningResourcesLookup);
            return ret;
        }

        /// <summary>
        /// Unlike ReadRate, this reads no length or priority, and its filters are built from the
        /// sequence node and activity resource lookups.
        /// </summary>
        private MiningRateRule ReadActivityRate(XElement x)
        {
            ProductionRateRule ret = new ProductionRateRule();
            ReadHasDateOrEvent(x, ret);
            ReadUserOrder(x, ret);

            // A missing activity id reads as 0, and an id not found in idToActivity leaves
            // Activity null.
            int id = ReadInt(x.Element("activityid"), 0);
            ret.Activity = idToActivity.ContainsKey(id) ? idToActivity[id] : null;

            ret.LocationWildcard = ReadItemFilter<ISequenceNode>(x.Element("locations"),
                                                            locationsLookup);
            // The resource dictionary is built from ActivitySetup.Resources as they stand when
            // this runs.
            ret.ResourceWildcard = ReadItemFilter<ActivityResource>(x.Element("resources"),
                FilterHelper.ToDictionary<ActivityResource>(Scenario.ScheduleDefinition.ActivitySetup.Resources));

            ret.Parameter = (string)x.Element("parameter");
            ret.Value = (string)x.Element("value");

            return ret;
        }

        /// <summary>
        /// A property rule has a date or event but no user order.
        /// </summary>
        private ProductionPropertyRule ReadProperty(XElement x)
        {
            ProductionPropertyRule ret = new ProductionPropertyRule();
            ReadHasDateOrEvent(x, ret);

            ret.LocationsWildcard =
                ReadItemFilter<INamedObject>(x.Element("locations"),
                                        _Scenario.ScheduleDefinition.MaterialHoldersLookup);

            ret.Property = (string)x.Element("parameter");
            ret.Value = (string)x.Element("value");

            return ret;
        }

        private SpatialRelationshipDefinition ReadSpatialRelationship(XElement x)
        {
            SpatialRelationshipDefinition ret = new SpatialRelationshipDefinition
            {
                Primary = (string)x.Element("primary"),
                Secondary = (string)x.Element("secondary"),
            };

            return ret;
        }

        private PolygonPrecedenceDefinition ReadPolygonPrecedence(XElement x)
        {
            PolygonPrecedenceDefinition ret = new PolygonPrecedenceDefinition
            {
                Primary = (string)x.Element("primary"),
                Secondary = (string)x.Element("secondary"),
            };

            return ret;
        }

        private ManualBlockPrecedenceDefinition ReadManualBlockPrecedence(XElement x)
        {
            return new ManualBlockPrecedenceDefinition
            {
                Active = ReadBool(x.Element("active"), true),
                StringFile = ReadFileReference(x.Element("stringfile"))
            };
        }

        /// <summary>
        /// Each end is first matched against the mining locations with the scenario's name
        /// comparer, and otherwise looked up as a named wildcard location definition.
        /// </summary>
        private LocationPrecedence ReadLocationPrecedence(XElement x)
        {
            LocationPrecedence ret = new LocationPrecedence();
            ReadOptionalEntity(x, ret);

            string predecessorName = ReadString(x.Element("predecessor"));
            string successorName = ReadString(x.Element("successor"));

            ret.Predecessor = miningLocations.FirstOrDefault(l => Scenario.NameComparer.Equals(l.Name, predecessorName)) ??
                              GetNamedWildcardLocationDefinition(predecessorName);

            ret.Successor = miningLocations.FirstOrDefault(l => Scenario.NameComparer.Equals(l.Name, successorName)) ??
                              GetNamedWildcardLocationDefinition(successorName);

            // Here the delay is read as a decimal, while ReadManualPrecedence reads its delay as
            // an int.
            ret.DelayDays = ReadDecimal(x.Element("delaydays"), 0);

            return ret;
        }

        /// <summary>
        /// Active defaults to true. The distance-along values are read from elements with these
        /// exact names and default to 0.
        /// </summary>
        private ManualPrecedence ReadManualPrecedence(XElement x)
        {
            return new ManualPrecedence
            {
                Active = ReadBool(x.Element("active"), true),
                Primary = GetSequenceNode(ReadString(x.Element("primary"))),
                PrimaryDistanceAlong = ReadDouble(x.Element("primarydisancealong"), 0),
                DelayDays = ReadInt(x.Element("delaydays"), 0),
                Secondary = GetSequenceNode(ReadString(x.Element("secondary"))),
                SecondaryDistanceAlong = ReadDouble(x.Element("secondarydisancealong"), 0),
            };
        }

        /// <summary>
        /// Both ends are resolved as headings; only the primary end has a distance along.
        /// </summary>
        private ManualConnection ReadManaulConnection(XElement x)
        {
            ManualConnection ret = new ManualConnection();
            ReadOptionalEntity(x, ret);

            ret.Primary = GetHeading(ReadString(x.Element("primary")));
            ret.PrimaryDistanceAlong = ReadDouble(x.Element("primarydisancealong"), 0);

            ret.Secondary = GetHeading(ReadString(x.Element("secondary")));

            return ret;
        }

        private StopePrecedenceDefinition ReadStopePrecedence(XElement x)
        {
            return new StopePrecedenceDefinition
            {
                Active = ReadBool(x.Element("active"), true),
                PrecedencesFile = ReadFileReference(x.Element("file"))
            };
        }

        /// <summary>
        /// The three rule lists are read from children of the same parent element, each picking its
        /// own element name.
        /// </summary>
        private void ReadTargets(XElement x)
        {
            ReadList<QualityTargetRule>(_Scenario.ScheduleDefinition.QualityTargetRules, x, "qualitytarget", ReadQualityTarget);
            ReadList<MaterialRatioTargetRule>(_Scenario.ScheduleDefinition.MaterialRatioTargetRules, x, "ratiotarget", ReadRatioTarget);
            ReadList<ProductionPropertyRule>(_Scenario.ScheduleDefinition.TargetPropertyRules, x, "property", ReadProperty);
        }

        /// <summary>
        /// The thresholds are set only when their elements are present; otherwise they keep
        /// whatever value the new rule starts with. Priority falls back to the rule type's default.
        /// </summary>
        private QualityTargetRule ReadQualityTarget(XElement x)
        {
            QualityTargetRule ret = new QualityTargetRule();
            ReadHasDateOrEvent(x, ret);

            ret.TargetCode = (string)x.Element("quality");
            ret.DestinationLocationName = (string)x.Element("destinationlocation");
            ret.MaterialClassesWildcard = ReadItemFilter<INamedObject>(x.Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            ret.TargetValue = (string)x.Element("value");
            if (x.Element("lowervalue") != null) ret.TargetLowerThreshold = ReadDecimal(x.Element("lowervalue"));
            if (x.Element("uppervalue") != null) ret.TargetUpperThreshold = ReadDecimal(x.Element("uppervalue"));
            ret.Priority = ReadDecimal(x.Element("priority"), QualityTargetRule.DEFAULT_PRIORITY);

            return ret;
        }

        /// <summary>
        /// The from and to elements must both be present: if either is missing, the chained Element
        /// call is made on null and throws NullReferenceException.
        /// </summary>
        private MaterialRatioTargetRule ReadRatioTarget(XElement x)
        {
            MaterialRatioTargetRule ret = new MaterialRatioTargetRule();
            ReadHasDateOrEvent(x, ret);

            ret.RatioFromLocationsWildcard = ReadItemFilter<INamedObject>(x.Element("from").Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            ret.FromMaterialClassesWildcard = ReadItemFilter<INamedObject>(x.Element("from").Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            ret.RatioToLocationsWildcard = ReadItemFilter<INamedObject>(x.Element("to").Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
            ret.ToMaterialClassesWildcard = ReadItemFilter<INamedObject>(x.Element("to").Element("materialclasses"), _Scenario.ScheduleDefinition.MaterialClassesLookup);
            ret.TargetValue = (string)x.Element("value");
            if (x.Element("lowervalue") != null) ret.TargetLowerThreshold = ReadDecimal(x.Element("lowervalue"));
            if (x.Element("uppervalue") != null) ret.TargetUpperThreshold = ReadDecimal(x.Element("uppervalue"));
            ret.Priority = ReadDecimal(x.Element("priority"), MaterialRatioTargetRule.DEFAULT_PRIORITY);
            ret.RatioUnit = (string)x.Element("ratiounit");

            return ret;
        }

        /// <summary>
        /// Each child is handled by name; children with other names are ignored.
        /// </summary>
        private void ReadSummaries(XElement x)
        {
            foreach(XElement el in x.Elements())
            {
                if(el.Name == "geologicalmodel")
                {
                    ReadGeologicalModelSourceSummary(el);
                }

                if(el.Name == "location")
                {
                    ReadLocationDetail(el);
                }
            }
        }

        /// <summary>
        /// A null element leaves the cached results unchanged. Otherwise every series read is
        /// passed in one call to SetReportedValues.
        /// </summary>
        private void ReadDashboardChartValues(XElement x)
        {
            if(x != null)
            {
                List<string> vals = new List<string>();
                Dictionary<CachedReportingColumn, string[]> series = new Dictionary<CachedReportingColumn, string[]>();
                string serie;

                foreach(XElement el in x.Elements("series"))
                {
                    serie = (string)el.Attribute("id");

                    // A series with no id attribute is skipped.
                    if(serie == null)
                    {
                        continue;
                    }

                    // The buffer is reused for each series; ToArray below gives each series its
                    // own array.
                    vals.Clear();

                    foreach(XElement valueEl in el.Elements("value"))
                    {
                        // An empty value element becomes a null entry, so each position in the
                        // series still lines up with its place in the file.
                        vals.Add(string.IsNullOrEmpty(valueEl.Value) ? null : valueEl.Value);
                    }

                    // If two series have the same id, the later one replaces the earlier.
                    series[CachedReportingColumn.FromString(serie)] = vals.ToArray();
                }

                _Scenario.CachedResults.SetReportedValues(series);
            }
        }
    }
}
