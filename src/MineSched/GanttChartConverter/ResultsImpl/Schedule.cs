/*
 * Presents a schedule results reader as the Gantt chart converter's ISchedule model, wrapping the
 * reader's periods, resources, measures, material classes, activity types and locations in
 * converter-side objects. Most properties project reader tables lazily with Select or yield, so
 * each enumeration builds fresh wrappers. Location activities combine three sources, while sub
 * location activities walk the locations built by the static factory and match group ancillary
 * activities by location and group name. One string file cache is passed to the location and
 * activity wrappers that take it, so they share the string files it holds.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.ResultsImpl.ActivityTypes;
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes;
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.MiningMethodTypes;

#endregion

namespace MineSched.GanttChartConverter.ResultsImpl {
    public class Schedule : ISchedule {
        /// <summary>
        /// Unit names passed unchanged to every location and sub location activity built here.
        /// </summary>
        private readonly ActivityUnitNames defaultUnitNames;
        /// <summary>
        /// Created once per schedule and handed to the wrappers, so a string file path loaded
        /// through one of them is reused by the others rather than being read again.
        /// </summary>
        private readonly GanttChartStringFileCache stringFileCache = new GanttChartStringFileCache();
        private readonly IScheduleResultsReader reader;

        public Schedule(IScheduleResultsReader reader, ActivityUnitNames defaultUnitNames) {
            this.reader = reader;
            this.defaultUnitNames = defaultUnitNames;
        }

        public IEnumerable<IPeriod> Periods {
            get { return
                reader.PeriodTable.Periods.Select(p => new Period(p));
            }
        }

        public IEnumerable<IActivityResource> Resources {
            get {
                return reader.ResourceTable.Resources.Select(p => new ActivityResource(p, reader));
            }
        }

        /// <summary>
        /// Built-in material measures come first, followed by the user calculations, so both kinds
        /// can be enumerated as IMaterialMeasure; each user calculation wrapper is given the reader
        /// so it can evaluate its expression.
        /// </summary>
        public IEnumerable<IMaterialMeasure> Measures {
            get {
                var userCalculations = reader.MaterialTable.UserCalculations.Select(u =>
                    new UserCalculation(reader, u));
                return
                    reader.MaterialTable.MaterialMeasures.Select(p => new MaterialMeasure(p)).Concat<IMaterialMeasure>(userCalculations);
            }
        }

        public IEnumerable<IMaterialClass> MaterialClasses {
            get {
                return reader.MaterialTable.MaterialClasses.Select(p => new MaterialClass(p));
            }
        }

        /// <summary>
        /// Wraps the first activity type flagged as mining, building a new wrapper on every read.
        /// </summary>
        public IActivityType MiningActivityType {
            get { return new ActivityType(GeResultsMiningActivityType()); }
        }

        public IActivityType FillingActivityType {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Every activity type not flagged as mining counts as ancillary, so this set and the
        /// mining type never overlap.
        /// </summary>
        public IEnumerable<IActivityType> AncillaryActivityTypes {
            get { return reader.ActivityTable.ActivityTypes
                .Where(p=>p.IsMining == false)
                .Select(p => new ActivityType(p)); }
        }

        public IEnumerable<ILocationActivity> LocationActivities {
            get {
                // We need all the Activities in the DevelopmentLocations
                var locationActivitiesList = reader.LocationTable.DevelopmentLocations
                    .Select(location => new LocationActivity(reader, GeResultsMiningActivityType(), location, stringFileCache, defaultUnitNames)).ToList();
                // the Activities in the ProductionLocations not mined by sub location
                locationActivitiesList.AddRange(
                    reader.LocationTable.ProductionLocations
                        .Where(l => !l.IsMiningMethodBySubLocation())
                        .Select(location => new LocationActivity(reader, GeResultsMiningActivityType(), location, stringFileCache, defaultUnitNames)));
                // And the specific user-created Activities on Locations
                locationActivitiesList.AddRange(reader.ActivityTable.LocationAncillaryActivities
                    .Select(p=>new LocationActivity(reader, p.ActivityType, p.Location, stringFileCache,
                        defaultUnitNames)));

                // Unlike most other properties, this list is built eagerly on each get, in the
                // order development locations, unsplit production locations, then user-created
                // ancillary activities.
                return locationActivitiesList;
            }
        }
        /// <summary>
        /// Only locations whose wrapper is a LocationWithSubLocations contribute. A sub location
        /// with a block subset yields one mining-type activity, then one per group ancillary
        /// activity whose location equals this location and whose group equals the subset's
        /// LegacyName. A sub location without a subset yields only group ancillary activities
        /// matched on its Name. Example: a subset with two matching group rows yields three
        /// activities.
        /// </summary>
        public IEnumerable<ISubLocationActivity> SubLocationActivities {
            get {
                foreach (Location loopLocation in Locations) {
                    if (loopLocation is LocationWithSubLocations) {
                        var resultsMiningLocation = loopLocation.ResultMiningLocation;
                        foreach (SubLocation loopSubLocation in loopLocation.SubLocations) {
                            var withSubset = loopSubLocation as SubLocationWithBlockSubset;
                            if (withSubset != null) {
                                // The SubLocation has a BlockSubset, so the activities are all set for its items
                                yield return new SubLocationActivityWithBlockSubset(reader, GeResultsMiningActivityType(),
                                    withSubset.ResultsBlockSubset, resultsMiningLocation, stringFileCache, defaultUnitNames);

                                // There are also extra activities defined from GroupAncillaryActivities
                                foreach (var groupAncillaryActivity in reader.ActivityTable.GroupAncillaryActivities
                                    .Where(a=> a.Location == loopLocation.ResultMiningLocation 
                                    && a.Group == withSubset.ResultsBlockSubset.LegacyName)) {
                                    yield return new SubLocationActivityWithBlockSubset(reader,
                                        groupAncillaryActivity.ActivityType, withSubset.ResultsBlockSubset,
                                        resultsMiningLocation, stringFileCache, defaultUnitNames);
                                }
                            }
                            else {
                                // The SubLocation has no BlockSubset, so set the activities for each SubLocation as the right group
                                foreach (var groupAncillaryActivity in reader.ActivityTable.GroupAncillaryActivities
                                    .Where(a => a.Location == loopLocation.ResultMiningLocation 
                                        && a.Group == loopSubLocation.Name)) {
                                    // Sub locations without a block subset get no mining-type
                                    // activity, only the matched ancillary ones.
                                    yield return new SubLocationActivityWithOutBlockSubset(reader,
                                        groupAncillaryActivity.ActivityType,
                                        loopSubLocation.Name, resultsMiningLocation, stringFileCache, defaultUnitNames);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins: benches, bench polygons, polygons and
        /// solids by mining method, then development location by type. Anything else becomes a
        /// location without sub locations. Only the bench polygon and polygon wrappers receive the
        /// string file cache.
        /// </summary>
        public static Location GetLocationFromResultsMiningLocation(IScheduleResultsReader reader,
            MineSched.Results.Types.LocationTypes.MiningLocation resultsMiningLocation, GanttChartStringFileCache stringFileCache) {
            if(resultsMiningLocation.Description.MiningMethod is BenchesMiningMethod) {
                return new ProductionLocationByBenches(reader, resultsMiningLocation);
            }
            if(resultsMiningLocation.Description.MiningMethod is BenchPolygonsMiningMethod) {
                return new ProductionLocationByBenchPolygons(reader, resultsMiningLocation, stringFileCache);
            }
            if(resultsMiningLocation.Description.MiningMethod is PolygonMiningMethod) {
                return new ProductionLocationByPolygons(reader, resultsMiningLocation, stringFileCache);
            }
            if (resultsMiningLocation.Description.MiningMethod is SolidsMiningMethod) {
                return new ProductionLocationBySolids(reader, resultsMiningLocation);
            }
            if (resultsMiningLocation is MineSched.Results.Types.LocationTypes.DevelopmentLocation) {
                return new DevelopmentLocation(reader, (MineSched.Results.Types.LocationTypes.DevelopmentLocation) resultsMiningLocation);
            }
            return new LocationWithNoSubLocations(reader, resultsMiningLocation);
            }

        public IEnumerable<ILocation> Locations {
            get {
                // Each mining location goes through the same factory, so the locations seen here
                // and in SubLocationActivities are of the same wrapper kinds.
                foreach (var resultsMiningLocation in reader.LocationTable.MiningLocations) {
                    yield return GetLocationFromResultsMiningLocation(reader, resultsMiningLocation, stringFileCache);
                }
            }
        }

        /// <summary>
        /// Returns null when no activity type is flagged as mining. When several are flagged, only
        /// the first in table order is used.
        /// </summary>
        private MineSched.Results.Types.ActivityTypes.ActivityType GeResultsMiningActivityType() {
            var miningActivities = reader.ActivityTable.ActivityTypes.Where(p => p.IsMining);

            return miningActivities.FirstOrDefault();
        }
    }
}
