/*
 * Answers report queries for tonne-kilometres and for truck hours and truck counts. On first use
 * it computes every calculated haul for the scenario and buckets the hauls into two lookup tables.
 * Both tables are keyed by period, location and material class, and the second also by source
 * group and source elevation. Each public query picks its bucket, or an empty array when there is
 * none, and passes it to the TKM calculator. The calculator's double results are converted to
 * decimal. Both tables build from one lazily computed haul list, so the haul calculation runs once
 * per provider instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.PublishResults.CustomReports;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.MineSchedTasks;
using Period = MineSched.Results.Types.Period;
using Location = MineSched.Results.Types.LocationTypes.Location;

namespace MineSched.Logic.Outputs.CustomReports
{
    /// <summary>
    /// Implements the IHaulageProvider using the TKMCalculator to get the required information
    /// about haulages.
    /// </summary>
    internal class HaulageProvider : IHaulageProvider
    {
        private readonly Scenario scenario;
        private readonly IProgressFeedback feedback;
        private readonly TKMCalculator tkmCalculator;

        /// <summary>
        /// Nothing here is computed in the constructor. The haul list is built when either grouping
        /// table is first read, and each table is built on its first query.
        /// </summary>
        private readonly Lazy<CalculatedHaul[]> allCalculatedHauls;
        private readonly Lazy<Dictionary<Tuple<Period, Location, MaterialClass>, CalculatedHaul[]>> groupedCalculatedHauls;
        /// <summary>
        /// The detailed key adds the source group and the source centre Z converted to decimal. A
        /// caller must pass that exact elevation to find a bucket.
        /// </summary>
        private readonly Lazy<Dictionary<Tuple<Period, Location, string, decimal, MaterialClass>, CalculatedHaul[]>> groupedDetailedCalculatedHauls;

        /// <param name="scenario">The current scenario</param>
        /// <param name="feedback">The progress feedback</param>
        public HaulageProvider(Scenario scenario, IProgressFeedback feedback)
        {
            this.scenario = scenario;
            this.feedback = feedback;
            // The calculator is built from the same scenario whose hauls are grouped below.
            tkmCalculator = new TKMCalculator(scenario);

            allCalculatedHauls = new Lazy<CalculatedHaul[]>(CalculateHauls);
            groupedCalculatedHauls = new Lazy<Dictionary<Tuple<Period, Location, MaterialClass>, CalculatedHaul[]>>(InitHaulGroups);
            groupedDetailedCalculatedHauls = new Lazy<Dictionary<Tuple<Period, Location, string, decimal, MaterialClass>, CalculatedHaul[]>>(InitDetailedHaulGroups);
        }

        /// <inheritdoc />
        public decimal GetTKM(Period period, Location location, MaterialClass materialClass, decimal gradientFrom, decimal gradientTo)
        {
            // Coarse grouping: this sums over every group and elevation within the period,
            // location and material class.
            CalculatedHaul[] calculatedHauls = GetGroupedHauls(period, location, materialClass);
            return GetTKM(calculatedHauls, gradientFrom, gradientTo);
        }

        /// <inheritdoc />
        public decimal GetTKM(
            Period period, Location location, string group, decimal elevation, MaterialClass materialClass, decimal gradientFrom,
            decimal gradientTo)
        {
            CalculatedHaul[] calculatedHauls = GetGroupedHauls(period, location, group, elevation, materialClass);
            return GetTKM(calculatedHauls, gradientFrom, gradientTo);
        }

        /// <inheritdoc />
        public void GetTrucksAndHours(Period period, Location location, MaterialClass materialClass, out decimal totalTrucksHours, out decimal totalTrucks)
        {
            CalculatedHaul[] calculatedHauls = GetGroupedHauls(period, location, materialClass);
            GetTrucksAndHours(calculatedHauls, out totalTrucksHours, out totalTrucks);
        }

        /// <inheritdoc />
        public void GetTrucksAndHours(
            Period period, Location location, string group, decimal elevation, MaterialClass materialClass, out decimal totalTrucksHours,
            out decimal totalTrucks)
        {
            CalculatedHaul[] calculatedHauls = GetGroupedHauls(period, location, group, elevation, materialClass);
            GetTrucksAndHours(calculatedHauls, out totalTrucksHours, out totalTrucks);
        }

        private decimal GetTKM(CalculatedHaul[] hauls, decimal gradientFrom, decimal gradientTo)
        {
            // The gradient bounds become doubles for the calculator. Casting the double total back
            // to decimal throws OverflowException for NaN, infinity or values beyond decimal's
            // range.
            double totalTKM = tkmCalculator.CalculateTKM(hauls, decimal.ToDouble(gradientFrom), decimal.ToDouble(gradientTo));
            return (decimal)totalTKM;
        }

        private void GetTrucksAndHours(CalculatedHaul[] hauls, out decimal totalTrucksHours, out decimal totalTrucks)
        {
            double rawTotalTrucksHours;
            double rawTotalTrucks;
            // One calculator call fills both totals from the same haul set.
            tkmCalculator.CalculateTruckHoursAndTrucks(hauls, out rawTotalTrucksHours, out rawTotalTrucks);
            totalTrucksHours = (decimal)rawTotalTrucksHours;
            totalTrucks = (decimal)rawTotalTrucks;
        }

        private CalculatedHaul[] CalculateHauls()
        {
            // Called only through the Lazy field, so the scenario's hauls are calculated once and
            // then shared by both groupings.
            return HaulageHelper.GetCalculatedHauls(scenario, feedback);
        }

        private CalculatedHaul[] GetGroupedHauls(Period period, Location location, MaterialClass materialClass)
        {
            CalculatedHaul[] calculatedHauls;
            // Tuple equality delegates to each component's Equals. A query matches only when its
            // period, location and material class equal the results-table objects used as keys in
            // InitHaulGroups.
            var key = Tuple.Create(period, location, materialClass);
            if (!groupedCalculatedHauls.Value.TryGetValue(key, out calculatedHauls))
            {
                // A combination with no hauls yields an empty array, so the totals are calculated
                // over no hauls instead of throwing.
                calculatedHauls = new CalculatedHaul[0];
            }

            return calculatedHauls;
        }

        private Dictionary<Tuple<Period, Location, MaterialClass>, CalculatedHaul[]> InitHaulGroups()
        {
            // These lookups map each haul's period number, location name and material class name
            // back to the results-table objects, so every key uses those instances. ToDictionary
            // throws on a duplicate number or name. The indexers below throw KeyNotFoundException
            // if a haul names a period, location or class missing from the tables.
            var periodsLookup = scenario.ResultsReader.PeriodTable.Periods.ToDictionary(p => p.Number, p => p);
            var locationLookup = scenario.ResultsReader.LocationTable.Locations.ToDictionary(l => l.Name, l => l);
            var materialClassLookup = scenario.ResultsReader.MaterialTable.MaterialClasses.ToDictionary(m => m.Name, m => m);

            // For example, two hauls sharing period, location and class plus a third differing
            // only in class give two entries, holding two hauls and one haul.
            return allCalculatedHauls.Value
                .Select(
                    haul =>
                        new
                        {
                            haul,
                            key = Tuple.Create(periodsLookup[haul.Period.Number], locationLookup[haul.Source.Location.Name], materialClassLookup[haul.MaterialClass])
                        })
                .GroupBy(a => a.key, a => a.haul)
                .Select(
                    haulGroup =>
                        new
                        {
                            haulGroup,
                            groupingKey = haulGroup.Key
                        })
                .ToDictionary(g => g.groupingKey, g => g.haulGroup.ToArray());
        }

        private CalculatedHaul[] GetGroupedHauls(Period period, Location location, string group, decimal elevation, MaterialClass materialClass)
        {
            CalculatedHaul[] calculatedHauls;
            // Decimal equality ignores trailing zeros, so an elevation of 120.50 matches a source
            // whose Z converts to 120.5, but 120.49 does not.
            var key = Tuple.Create(period, location, group, elevation, materialClass);
            if (!groupedDetailedCalculatedHauls.Value.TryGetValue(key, out calculatedHauls))
            {
                // As in the coarse lookup, an unknown group or elevation gives an empty set.
                calculatedHauls = new CalculatedHaul[0];
            }

            return calculatedHauls;
        }

        private Dictionary<Tuple<Period, Location, string, decimal, MaterialClass>, CalculatedHaul[]> InitDetailedHaulGroups()
        {
            // These lookups are rebuilt here, separately from InitHaulGroups, with the same
            // duplicate-key and missing-key failures.
            var periodsLookup = scenario.ResultsReader.PeriodTable.Periods.ToDictionary(p => p.Number, p => p);
            var locationLookup = scenario.ResultsReader.LocationTable.Locations.ToDictionary(l => l.Name, l => l);
            var materialClassLookup = scenario.ResultsReader.MaterialTable.MaterialClasses.ToDictionary(m => m.Name, m => m);

            // Hauls split further than in InitHaulGroups: sources in the same location but with a
            // different group string or centre Z land in separate buckets.
            return allCalculatedHauls.Value
                .Select(
                    haul =>
                        new
                        {
                            haul,
                            key =
                                Tuple.Create(
                                    periodsLookup[haul.Period.Number], locationLookup[haul.Source.Location.Name], haul.Source.Group,
                                    (decimal)haul.Source.Centre.Z,
                                    materialClassLookup[haul.MaterialClass])
                        })
                .GroupBy(a => a.key, a => a.haul)
                .Select(
                    haulGroup =>
                        new
                        {
                            haulGroup,
                            groupingKey = haulGroup.Key
                        })
                .ToDictionary(g => g.groupingKey, g => g.haulGroup.ToArray());
        }
    }
}
