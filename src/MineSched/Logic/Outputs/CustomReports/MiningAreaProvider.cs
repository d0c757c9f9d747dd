/*
 * Computes, caches and reports plan (XY) mining areas per period for each mining location, also
 * split by group name and by bench elevation, for custom reports. The constructor first creates
 * one empty cache per period in the results' period table. It then runs a consolidated mesh
 * generator, measuring the XY area of each mesh it emits and adding it to the cache for that
 * mesh's period. The GetMiningArea overloads each make sure the location is cached first. A
 * production location without block consolidation that has no cached area yet is computed from
 * material movements as block footprint times fraction mined, while other uncached locations end
 * in an exception. Totals without a period are sums over every period's cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.MSTest;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using Polyline = MineSched.Util.Geometry.Polyline;

namespace MineSched.Logic.Outputs.CustomReports
{
    using Period = global::MineSched.Results.Types.Period;
    internal class MiningAreaProvider : PublishResults.CustomReports.IMiningAreaProvider
    {
        #region Properties

        readonly Scenario scenario;
        readonly BlockFractionsCache blockFractionsCache ;
        readonly IProgressFeedback progress;
        protected string TempPath
        {
            get
            {
                return SchedulingHelper.EnsureTrashPath(scenario, "CustomReports");
            }
        }

        IScheduleResultsReader Results
        {
            get
            {
                return scenario.ResultsReader;
            }
        }
        /// <summary>
        /// One cache per Period object, filled by SetupPeriods. Because it is keyed by Period, the
        /// mesh pass looks caches up by period number through GetAreaCacheForPeriodNumber.
        /// </summary>
        readonly Dictionary<Period,MiningAreaCache> areaByPeriod = new Dictionary<Period, MiningAreaCache>();

        #endregion

        #region Constructors

        /// <summary>
        /// SetupPeriods must run before GetAreasFromConsolidatedMeshes, because the mesh handler
        /// drops any mesh whose period number has no cache yet.
        /// </summary>
        public MiningAreaProvider(Scenario scenario, IProgressFeedback progress)
        {
            this.scenario = scenario;
            this.progress = progress;
            blockFractionsCache = new BlockFractionsCache(this.scenario.ResultsReader);
            SetupPeriods();

            // Going to do something different here, look up all the consolidated mesh data 
            GetAreasFromConsolidatedMeshes();
        }

        #endregion

        #region Cache implementation

        /// <summary>
        /// Running area totals for one period, kept three ways: by location, by (location, group
        /// name) and by (location, bench elevation). The Tuple keys compare by value, so equal
        /// location/group or location/bench pairs accumulate into one entry.
        /// </summary>
        public class MiningAreaCache
        {
            readonly Dictionary<MiningLocation, double> locationArea = new Dictionary<MiningLocation, double>();
            readonly Dictionary<Tuple<MiningLocation, double>, double> benchArea = new Dictionary<Tuple<MiningLocation, double>, double>();
            readonly Dictionary<Tuple<MiningLocation, string>, double> groupArea = new Dictionary<Tuple<MiningLocation, string>, double>();

            public bool IsAreaCachedForLocation(MiningLocation location)
            {
                return locationArea.ContainsKey(location);
            }

            public bool IsAreaCachedForGroup(MiningLocation location, string groupName)
            {
                Tuple<MiningLocation, string> locationGroup = Tuple.Create(location, groupName);
                return groupArea.ContainsKey(locationGroup);
            }
            public bool IsAreaCachedForBench(MiningLocation location, double bench)
            {
                Tuple<MiningLocation, double> locationBench = Tuple.Create(location, bench);
                return benchArea.ContainsKey(locationBench);
            }

            /// <summary>
            /// Adds the same area to all three tallies, so a location's total equals the sum over
            /// its groups and also the sum over its benches. Example: AddArea(L, "A", 250, 100)
            /// then AddArea(L, "B", 250, 50) gives location 150, group A 100, group B 50 and bench
            /// 250 150.
            /// </summary>
            public void AddArea(MiningLocation location, string groupName, double bench, double area)
            {
                AddAreaForLocation(location, area);
                AddAreaForGroup(location, groupName, area);
                AddAreaForBench(location, bench, area);
            }

            /// <summary>
            /// Repeated adds for a key sum rather than replace, so feeding the same data twice
            /// doubles the total.
            /// </summary>
            public void AddAreaForLocation(MiningLocation location, double area)
            {
                if (!locationArea.ContainsKey(location))
                {
                    locationArea[location] = 0;
                }
                locationArea[location] += area;
            }

            public void AddAreaForGroup(MiningLocation location, string groupName, double area)
            {
                var key = Tuple.Create(location, groupName);
                if (!groupArea.ContainsKey(key))
                {
                    groupArea[key] = 0;
                }
                groupArea[key] += area;
            }

            public void AddAreaForBench(MiningLocation location, double bench, double area)
            {
                var key = Tuple.Create(location, bench);
                if (!benchArea.ContainsKey(key))
                {
                    benchArea[key] = 0;
                }
                benchArea[key] += area;
            }

            /// <summary>
            /// A key that was never added yields 0, because TryGetValue sets the out value to
            /// default when it fails.
            /// </summary>
            public double GetAreaForLocation(MiningLocation location)
            {
                double area = 0;
                locationArea.TryGetValue(location, out area);
                return area;
            }

            public double GetAreaForGroup(MiningLocation location, string groupName)
            {
                var key = Tuple.Create(location, groupName);
                double area = 0;
                groupArea.TryGetValue(key, out area);
                return area;
            }

            public double GetAreaForBench(MiningLocation location, double bench)
            {
                var key = Tuple.Create(location, bench);
                double area = 0;
                benchArea.TryGetValue(key, out area);
                return area;
            }

            /// <summary>
            /// The three indexers differ only in the type of the second argument: a string selects
            /// the group total and a double selects the bench total.
            /// </summary>
            public double this[MiningLocation location]
            {
                get { return GetAreaForLocation(location); }
            }
            public double this[MiningLocation location, string groupName]
            {
                get { return GetAreaForGroup(location, groupName); }
            }
            public double this[MiningLocation location, double bench]
            {
                get { return GetAreaForBench(location, bench); }
            }
        }
        #endregion 

        #region Consolidated Meshes
        /// <summary>
        /// Collects outlines into a layer that can be written as a string file. Save and
        /// DebugPolygon carry the Conditional attribute, so calls to them are compiled in only when
        /// OUTPUT_OUTLINES_TO_STRING_FILE is defined.
        /// </summary>
        class MiningAreaPolygonDebug
        {
            readonly Layer debugLayer;
            private readonly string TempPath;
            public MiningAreaPolygonDebug(string tempPath)
            {
                TempPath = tempPath;
                debugLayer = new Layer();
            }

            [Conditional("OUTPUT_OUTLINES_TO_STRING_FILE")]
            public void Save()
            {
                StringFileWriter.Save(debugLayer, Path.Combine(TempPath, "outlines.str"));
            }
            [Conditional("OUTPUT_OUTLINES_TO_STRING_FILE")]
            static void DebugPolygon(Polygon2D polygon, ConsolidatedMesh item, Layer debugLayer)
            {
                PolylineGroup group;
                if (!debugLayer.PolylineGroups.TryGetValue(item.Period, out group))
                {
                    group = new PolylineGroup();
                    debugLayer.PolylineGroups.Add(item.Period, group);
                }
                Polyline outline = new Polyline();
                Vector3 firstPoint = polygon.First();
                foreach (var point in polygon)
                {
                    Point3D point3D = new Point3D(point.X, point.Y, point.Z);
                    point3D["D1"] = item.Location.Name;
                    point3D["D2"] = item.Subset.LegacyName;
                    outline.Points.Add(point3D);
                }
                outline.Points.Add(new Point3D(firstPoint.X, firstPoint.Y, firstPoint.Z));
                group.Polylines.Add(outline);
            }

            /// <summary>
            /// Supplies the per-polygon callback passed to the area calculation; as written it
            /// returns null, so no callback is passed.
            /// </summary>
            public Action<Polygon2D> GetCallback(ConsolidatedMesh item)
            {
                return null;
            }
        }

        /// <summary>
        /// The subscription is made before GenerateConsolidatedMeshes starts, so the handler is in
        /// place as meshes are produced. Every mesh that passes the checks adds its area to its
        /// period's cache during construction.
        /// </summary>
        void GetAreasFromConsolidatedMeshes()
        {
            ConsolidatedMeshCreator consolidatedMeshProvider = new ConsolidatedMeshCreator(progress, Results, TempPath);
            MiningAreaPolygonDebug debug = new MiningAreaPolygonDebug(TempPath);
            consolidatedMeshProvider.ResultsSubect.Subscribe(item =>
                                                             {
                // Meshes are skipped when the subset's containing location is not a
                // MiningLocation, or when no cache exists for the mesh's period number.
                MiningLocation location = item.Subset.ContainingLocation as MiningLocation;
                MiningAreaCache areaCache = GetAreaCacheForPeriodNumber(item.Period);
                if (location == null || areaCache == null) return;
                string groupName;
                double elevation;

                // Only subsets for which a group name can be derived are recorded.
                if (GetGroupAndElevationForSubset(item, out groupName, out elevation))
                {
                    Double blockArea = Calculate2DAreaForMesh(item, debug.GetCallback(item));
                    areaCache.AddArea(location, groupName, elevation, blockArea);
                }
            });
            
            consolidatedMeshProvider.GenerateConsolidatedMeshes();
        }

        MiningAreaCache GetAreaCacheForPeriodNumber(int periodNumber)
        {
            // A linear scan by Number. If several Period keys share a number, the first in
            // dictionary enumeration order wins; if none match, the result is null.
            KeyValuePair<Period,MiningAreaCache>[] matchingPeroid = areaByPeriod.Where(pair => pair.Key.Number == periodNumber).ToArray();
            return matchingPeroid.Select(pair => pair.Value).FirstOrDefault();
        }

        /// <summary>
        /// The first type test that matches decides the group and elevation, so branch order
        /// matters for a subset that passes more than one test. A bench polygon uses its polygon
        /// name and bench elevation. A polygon uses its name and the first block's ZCentre. A bench
        /// uses the fixed group "1". A solid uses its object number. A block subset uses its
        /// LegacyName. Returns false when no branch matched or the chosen name was null.
        /// </summary>
        static bool GetGroupAndElevationForSubset(ConsolidatedMesh item, out string groupName, out double elevation)
        {
            groupName = null;
            elevation = 0;
            if (item.Subset is BenchPolygonSubset)
            {
                BenchPolygonSubset subset = (BenchPolygonSubset)item.Subset;
                groupName = subset.Polygon;
                elevation = subset.ZElevation;
            }
            else if (item.Subset is PolygonSubset)
            {
                PolygonSubset subset = (PolygonSubset)item.Subset;
                groupName = subset.Polygon;
                elevation = subset.Blocks[0].ZCentre;
            }
            else if (item.Subset is BenchSubset)
            {
                BenchSubset subset = (BenchSubset)item.Subset;
                groupName = "1";
                elevation = subset.ZElevation;
            }
            else if (item.Subset is SolidSubset)
            {
                SolidSubset subset = (SolidSubset)item.Subset;
                groupName = subset.ObjectNumber;
                elevation = subset.Blocks[0].ZCentre;
            }
            else if(item.Subset is BlockSubset)
            {
                BlockSubset subset = item.Subset;
                groupName = subset.LegacyName;
                elevation = subset.Blocks[0].ZCentre;
            }
            return groupName != null;
        }
        

        /// <summary>
        /// Returns whatever Mesh.AreaXY reports, passing the optional per-polygon callback through.
        /// </summary>
        static double Calculate2DAreaForMesh(ConsolidatedMesh item, Action<Polygon2D> debugCallback=null)
        {
            return item.Mesh.AreaXY(debugCallback);
        }
        #endregion

        #region Non consolidated blocks

        /// <summary>
        /// Groups the material movement rows whose source is this location by source block, then by
        /// period. For each block and period, the fraction of the block mined is turned into a plan
        /// area and added with the block's subset name as group and its ZCentre as bench.
        /// </summary>
        void CalculateMiningAreaFromNonConsolidatedBlocks(ProductionLocation location)
        {
            // Must not already be cached, since AddArea accumulates and a second pass would double
            // every total.
            AssertHelpers.IsFalse(IsAreaCached(location));

            var dataTable = from record in
                                Results.MaterialMovementTable.MaterialMovement
                            where record.SourceLocation == location
                            group record by record.SourceBlock
                            into blockGroup
                            select new
                            {
                                Block = blockGroup.Key,
                                PeriodGroups = from record in blockGroup
                                               group record by record.Period
                                               into periodGroup
                                               select new
                                                      {
                                                          Period = periodGroup.Key,
                                                          MaterialMovements = periodGroup
                                                      }
                            };
            foreach (var blockGroup in dataTable)
            {
                var block = blockGroup.Block;
                var blockName = block.Subset.LegacyName;
                var blockElevation = block.ZCentre;

                foreach (var periodGroup in blockGroup.PeriodGroups)
                {
                    Period period = periodGroup.Period;
                    var totalRelBlock = blockFractionsCache.GetTotalBlockFraction(period, block.MiningLocation, block);
                    var blockArea = CalculateMiningAreaFromNonConsolidatedBlock(block, totalRelBlock);
                    // Expects every period found in the movements to be a key of areaByPeriod;
                    // otherwise the dictionary indexer throws. The area is filed under
                    // block.MiningLocation.
                    areaByPeriod[period].AddArea(block.MiningLocation, blockName, blockElevation, blockArea);
                }
            }
        }


        /// <summary>
        /// Block footprint is XSize times YSize, scaled by the fraction mined. Example: a 10 by 5
        /// block with fraction 0.4 gives 10*5*0.4 = 20.
        /// </summary>
        static double CalculateMiningAreaFromNonConsolidatedBlock(MiningBlock block, double fractionMined)
        {
            var blockXDim = block.XSize;
            var blockYDim = block.YSize;
            return blockYDim*blockXDim*fractionMined;
        }

        #endregion


        #region 

        /// <summary>
        /// TryGetValue skips a period that already has a cache, so repeated or equal periods do not
        /// throw on Add.
        /// </summary>
        void SetupPeriods()
        {
            MiningAreaCache areaCache;
            foreach (var period in Results.PeriodTable.Periods)
            {
                if (!areaByPeriod.TryGetValue(period, out areaCache))
                {
                    areaCache = new MiningAreaCache();
                    areaByPeriod.Add(period, areaCache);
                }
            }
        }
        /// <summary>
        /// A location counts as cached if any period has an entry for it. A location with no
        /// material movements gains no entries, so it is recomputed on every call.
        /// </summary>
        bool IsAreaCached(MiningLocation location)
        {
            return areaByPeriod.Values.Any(p => p.IsAreaCachedForLocation(location));
        }
        /// <summary>
        /// Locations already filled by the mesh pass return at once. Otherwise the work goes by
        /// location type, and any type other than production or development throws
        /// NotImplementedException.
        /// </summary>
        void EnsureAreaCached(MiningLocation location)
        {
            if (!IsAreaCached(location))
            {
                // We're not cached so calculate the mining area for the location.
                if (location is ProductionLocation)
                {
                    CacheMiningArea((ProductionLocation)location);
                }
                else if (location is DevelopmentLocation)
                {
                    CacheMiningArea((DevelopmentLocation) location);
                }
                else
                {
                    throw new NotImplementedException("Unknown location type to calculate mining area for");
                }

            }

        }
        #endregion

        #region Public interface - power methods to get mining area

        /// <summary>
        /// The area for one period, or 0 if that period has no entry for the location. The period
        /// must be a key of areaByPeriod. The cast from double to decimal throws OverflowException
        /// for NaN, infinity or values outside decimal's range.
        /// </summary>
        public decimal GetMiningArea(Period period, MiningLocation location)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod[period][location];
        }

        public decimal GetMiningArea(Period period, MiningLocation location, string groupName)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod[period][location, groupName];
        }
        public decimal GetMiningArea(Period period, MiningLocation location, double bench)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod[period][location, bench];
        }

        /// <summary>
        /// Sums the location's area across every period cache; the group and bench overloads below
        /// do the same for their keys.
        /// </summary>
        public decimal GetMiningArea(MiningLocation location)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod.Values.Sum(p => p[location]);
        }

        public decimal GetMiningArea(MiningLocation location, string groupName)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod.Values.Sum(p => p[location, groupName]);
        }
        public decimal GetMiningArea(MiningLocation location, double bench)
        {
            EnsureAreaCached(location);
            return (decimal)areaByPeriod.Values.Sum(p => p[location, bench]);
        }

        #endregion

        #region Mining area calculation
        static bool IsConsolidatedBlocks(ProductionLocation location)
        {
            return location.Description.ConsolidateBlocks;
        }

        /// <summary>
        /// A location with consolidation enabled that the mesh pass left without area ends in an
        /// exception. Without consolidation, the area comes from block fractions.
        /// </summary>
        void CacheMiningArea(ProductionLocation location)
        {
            AssertHelpers.IsFalse(IsAreaCached(location));

            if (IsConsolidatedBlocks(location))
            {
                CalculateMiningAreaFromConsolidatedBlocks(location);
            }
            else
            {
                CalculateMiningAreaFromNonConsolidatedBlocks(location);
            }
        }

        /// <summary>
        /// Always throws a user-handleable exception, naming the development location in its
        /// context.
        /// </summary>
        void CacheMiningArea(DevelopmentLocation location)
        {
            AssertHelpers.IsFalse(IsAreaCached(location));
            var scenarioContext = new ScheduleContext();
            scenarioContext.DevelopmentLocations.Add(location.Name);
            throw new UserHandleableException(scenarioContext, () => "The AREA custom report code is not yet supported for development locations. Please contact your local support office if you require this functionality.");
        }

        /// <summary>
        /// Always throws, naming the production location in the exception's context and message.
        /// </summary>
        void CalculateMiningAreaFromConsolidatedBlocks(ProductionLocation location)
        {
            AssertHelpers.IsFalse(IsAreaCached(location));
            ScheduleContext scenarioContext = new ScheduleContext();
            scenarioContext.ProductionLocations.Add(location.Name);
            throw new MineSchedException(scenarioContext, () => "AREA has not be calculated for production location {0} which has block consolidation enabled.", location.Name);
        }
        #endregion
    }

}
