using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util.MineSchedTasks;
using MineSched.Model.Results.Material;
using MineSched.Model;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Will contain the methods for calculating TKMs for either all hauls, or a subset of them.
    /// This will break things down into period, LG, Location, Blocks (bench group where applicable).
    /// Extensions will be created to allow the calculations to happen in an agnostic manner.
    /// </summary>
    public class TKMCalculator
    {
        private Scenario scenario;
        private CalculatedHaul[] calculatedHauls;

        //Used to cache groups (periods and destination) for use after calculations are initially made
        Dictionary<string, List<CalculatedHaul>> movedMaterialMap;
        Dictionary<string, List<CalculatedHaul>> movedMaterialWithElevMap;
        Dictionary<string, List<CalculatedHaul>> destinationBlocksMap;

        private static Func<CalculatedHaul, double> abs;
        private Dictionary<Tuple<double, double>, Dictionary<string, double>> haulTkmByGradient = new Dictionary<Tuple<double, double>, Dictionary<string, double>>();

        public TKMCalculator(Scenario scenario)
        {
            this.scenario = scenario;
            InitHaulageData();
        }

        private void InitHaulageData()
        {
            movedMaterialMap = new Dictionary<string, List<CalculatedHaul>>();
            movedMaterialWithElevMap = new Dictionary<string, List<CalculatedHaul>>();
            destinationBlocksMap = new Dictionary<string, List<CalculatedHaul>>();

            calculatedHauls = HaulageHelper.GetCalculatedHauls(scenario, new NoProgressFeedback() );
            foreach (CalculatedHaul haul in calculatedHauls)
            {
                // Each haul goes into all three maps so GetDestinationHauls can look up by
                // location, by bench elevation or by source block.
                var key = haul.GetGroupingKey();
                if (!movedMaterialMap.ContainsKey(key))
                {
                    movedMaterialMap[key] = new List<CalculatedHaul>();
                }

                var keyWithElev = haul.GetGroupingElevKey();
                if (!movedMaterialWithElevMap.ContainsKey(keyWithElev))
                {
                    movedMaterialWithElevMap[keyWithElev] = new List<CalculatedHaul>();
                }

                var blockKey = haul.GetGroupingBlockKey();
                if (!destinationBlocksMap.ContainsKey(blockKey))
                {
                    destinationBlocksMap[blockKey] = new List<CalculatedHaul>();
                }

                movedMaterialMap[key].Add(haul);
                movedMaterialWithElevMap[keyWithElev].Add(haul);
                destinationBlocksMap[blockKey].Add(haul);
            }
        }

        /// <summary>
        /// Calculates the TKMs for a group of hauls. Can be broken into a ranged gradient sum.
        /// The reason we have gradient from and to here is because under the new sign convention
        /// gradient ranges are reversed. This is super simple option to allow either.
        /// If either gradient is non-zero then only the portions within the gradient range are summed.
        /// </summary>
        /// <param name="hauls">The hauls to sum</param>
        /// <param name="gradientFrom">The gradient to sum gradients from</param>
        /// <param name="gradientTo">The gradient to sum gradients to</param>
        /// <returns>The TKM sum</returns>
        internal double CalculateTKM(IEnumerable<CalculatedHaul> hauls, double gradientFrom = 0.0, double gradientTo = 0.0)
        {
            var tkm = 0.0;
            if (hauls.Any())
            {
                // Zero in both bounds means no gradient filter, so the precomputed haul TKM is
                // summed instead of walking each path.
                if (Math.Abs(gradientTo) > 0.0 || Math.Abs(gradientFrom) > 0.0)
                {
                    double tmpGradient;
                    // Bounds are put in ascending order, so (5, -3) and (-3, 5) give the same
                    // range and share one cache entry.
                    if (gradientFrom > gradientTo)
                    {
                        tmpGradient = gradientTo;
                        gradientTo = gradientFrom;
                        gradientFrom = tmpGradient;
                    }

                    var gradientRange = new Tuple<double, double>(gradientFrom, gradientTo);
                    if (!haulTkmByGradient.ContainsKey(gradientRange))
                    {
                        haulTkmByGradient[gradientRange] = new Dictionary<string, double>();
                    }

                    var cachedHaulTkmForGradient = haulTkmByGradient[gradientRange];

                    foreach (var haul in hauls)
                    {
                        // The cache is keyed by route, period, material, source and destination,
                        // so hauls with equal keys reuse the first haul's TKM for this range even
                        // when their masses differ.
                        var fullKey = haul.GetFullGroupingKey();
                        if (!cachedHaulTkmForGradient.ContainsKey(fullKey))
                        {
                            var dist = haul.HaulCycle.CombinedFullPath.GetTotalDistanceInGradientRange(gradientFrom, gradientTo);
                            // Entries are never cleared, so cached values stay valid only while
                            // the scenario's hauls and paths are unchanged after construction.
                            cachedHaulTkmForGradient[fullKey] = CalculateTKM(dist, haul.Mass);
                        }

                        tkm += cachedHaulTkmForGradient[fullKey];
                    }
                }
                else
                {
                    tkm = hauls.Sum((h => h.TKM));
                }
            }
            return tkm;
        }

        /// <summary>
        /// Calculates the number of trucks needed to move these hauls
        /// </summary>
        /// <param name="hauls">The hauls, to calculate the number of trucks needed</param>
        /// <returns>The number of trucks</returns>
        internal double CalculateTrucks(IEnumerable<CalculatedHaul> hauls)
        {
            double truckHours;
            double trucks;
            CalculateTruckHoursAndTrucks(hauls, out truckHours, out trucks);
            return trucks;
        }

        /// <summary>
        /// Calculates the number of truck hours needed to move these hauls
        /// </summary>
        /// <param name="hauls">The hauls, to calculate the number of truck hours needed</param>
        /// <returns>The number of truck hours</returns>
        internal double CalculateTruckHours(IEnumerable<CalculatedHaul> hauls)
        {
            double truckHours;
            double trucks;
            CalculateTruckHoursAndTrucks(hauls, out truckHours, out trucks);
            return truckHours;
        }

        /// <summary>
        /// Calculates the number of truck hours and trucks needed to move these hauls
        /// </summary>
        /// <param name="hauls">The hauls, to calculate the number of truck hours and trucks needed</param>
        /// <param name="totalTruckHours">The number of truck hours</param>
        /// <param name="totalTrucks">The number of trucks</param>
        internal void CalculateTruckHoursAndTrucks(IEnumerable<CalculatedHaul> hauls, out double totalTruckHours, out double totalTrucks)
        {
            totalTruckHours = 0.0;
            totalTrucks = 0.0;

            if( hauls.Any() )
            {
                // The period length comes from the first haul only, so all hauls passed in are
                // assumed to share one period; numbers are 1-based against the period table.
                int periodNumber = hauls.First().Period.Number;
                var period = scenario.ResultsReader.PeriodTable.Periods[periodNumber - 1];
                // The period length in hours, e.g. a 30-day period gives
                // 720.
                double periodHoursForTruckHours = (period.EndDate - period.StartDate).TotalSeconds / 3600.0;
                foreach (var haul in hauls)
                {
                    var massPerLoad = (haul.Truck != null) ? (double)haul.Truck.MassPerLoad : 0.0;
                    var time = (haul.Truck != null) ? haul.TimeToHaul.TotalSeconds : 0.0;

                    // Hauls with no truck or a zero load size add nothing to hours or trucks,
                    // which also avoids dividing by zero.
                    if (massPerLoad > 0)
                    {
                        var hours = time / 3600;
                        // Example: 10,000 t at 200 t per load is 50 loads; at 0.5 h per cycle that
                        // is 25 truck hours.
                        var loads = haul.Mass / massPerLoad;
                        var truckHoursForHaul = loads * hours;

                        totalTruckHours += truckHoursForHaul;
                        var workingFraction = (haul.Truck != null) ? haul.Truck.WorkingFraction : 0.0;
                        var trucksForPeriod = periodHoursForTruckHours *
                                              (workingFraction);
                        // Trucks are truck hours over the hours one truck works in the period;
                        // with 720 h and a working fraction of 0.8, 25 truck hours give about
                        // 0.043 trucks. A zero working fraction gives infinity here.
                        totalTrucks += truckHoursForHaul / trucksForPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// Given a set of blocks, returns the hauls that depend on it or and haul that is has 
        /// etc.
        /// </summary>
        /// <param name="blocks">The source blocks</param>
        /// <returns>The destination hauls</returns>
        internal List<CalculatedHaul> GetDestinationHauls(IEnumerable<MaterialByPeriodClassLocation> blocks )
        {
            var destinationHauls = new List<CalculatedHaul>();
            foreach (var block in blocks)
            {
                // Blocks with bench group and bench are matched on the elevation key, which also
                // holds group and bench; other blocks match on period, material and location only.
                var blockWithElevation = block as MaterialByPeriodClassLocationBenchGroupResource;
                if (blockWithElevation != null)
                {
                    var keyWithElev = blockWithElevation.GetGroupingElevKey();
                    if (movedMaterialWithElevMap.ContainsKey(keyWithElev))
                    {
                        destinationHauls.AddRange(movedMaterialWithElevMap[keyWithElev]);
                    }
                }
                else
                {
                    var key = block.GetGroupingKey();
                    if (movedMaterialMap.ContainsKey(key))
                    {
                        destinationHauls.AddRange(movedMaterialMap[key]);
                    }
                }
            }

            // Each matched haul is widened to every haul leaving the same source block in the same
            // period, location and material.
            var uniqueList = new List<CalculatedHaul>();
            foreach (var destinationHaul in destinationHauls)
            {
                var blockKey = destinationHaul.GetGroupingBlockKey();
                if (destinationBlocksMap.ContainsKey(blockKey))
                {
                    uniqueList.AddRange(destinationBlocksMap[blockKey]);
                }
            }

            // The block keys of different destination hauls can point at the same list, so hauls
            // repeat here; Distinct removes repeats by CalculatedHaul equality.
            return uniqueList.Distinct().ToList();
        }

        /// <summary>
        /// Calculates a TKM from metres and mass
        /// </summary>
        /// <param name="metres">The distance travelled</param>
        /// <param name="mass">The mass used</param>
        /// <returns>The total TKM (kilometres by mass)</returns>
        internal static double CalculateTKM(double metres, double mass)
        {
            // Example: 2,500 m with 400 t gives 2.5 km times 400, which is 1,000 TKM.
            return metres / 1000.0 * mass;
        }
    }

    /// <summary>
    /// The extensions to allow the grouping keys to be performed on single blocks and hauls.
    /// These keys can then be used to produce quick dictionaries of TKMs per period (or whatever else was needed).
    /// </summary>
    internal static class HaulKeyExtensions
    {
        public static string GetGroupingKey(int period, string location, string material)
        {
            // Argument order is period, location, material, but the key is written as period,
            // material, location; all keys must be built through these methods to match.
            return String.Format("{0},{1},{2}", period, material, location);
        }

        public static string GetGroupingKey(this MaterialByPeriodClassLocation block)
        {
            return GetGroupingKey(block.Period, block.Location, block.MaterialClass);
        }

        public static string GetGroupingKey(this CalculatedHaul haul )
        {
            return GetGroupingKey(haul.Period.Number, haul.Source.Location.Name, haul.MaterialClass);
        }

        public static string GetGroupingElevKey(int period, string location, string material, string group, string elevation )
        {
            return String.Format("{0},{1},{2},{3},{4}", period, material, location, group, elevation);
        }

        public static string GetGroupingElevKey(this MaterialByPeriodClassLocationBenchGroupResource block)
        {
            return GetGroupingElevKey(block.Period, block.Location, block.MaterialClass, block.Group, block.Bench);
        }

        public static string GetGroupingElevKey(this CalculatedHaul haul)
        {
            // The bench key for a haul is its path's first point Z written with three decimals, so
            // it matches a block only when the block's Bench text is formatted the same way.
            return GetGroupingElevKey(haul.Period.Number, haul.Source.Location.Name, haul.MaterialClass, haul.Source.Group, haul.HaulCycle.CombinedFullPath.FirstPoint.Z.ToString("f3"));
        }

        public static string GetGroupingBlockKey( this CalculatedHaul haul)
        {
            return String.Format("{0},{1},{2},{3}", haul.Period.Number, haul.Source.Location.Name, haul.MaterialClass, haul.Source.Number);
        }

        public static string GetRoutePointKey(this CalculatedHaul haul, int index)
        {
            return string.Format("{0},{1}", haul.Route.Name, index);
        }

        public static string GetFullGroupingKey(this CalculatedHaul haul)
        {
            return String.Format("{0},{1},{2},{3},{4},{5},{6}", haul.Route.Name, haul.Period.Number, haul.MaterialClass, haul.Source.Location.Name, haul.Source.Number, haul.Destination.Location.Name, haul.Destination.Number);
        }
    }
} 
