using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// Material added to, removed from and left in each location of one kind, period by period.
    /// Added material is taken after swell, as it arrives; removed material before swell, as it
    /// leaves. Each period's balance starts from the one before, the first from the starting
    /// balances.
    /// </summary>
    public class AddedBalanceRemovedProgress<T> where T : Location
    {
        /// <summary>
        /// One location in one period.
        /// </summary>
        public class LocationInPeriod
        {
            public Period Period { get; internal set; }
            public T Location { get; internal set; }
            public ImmutableCombinedQuantity AddedMaterial { get; internal set; }
            public ImmutableCombinedQuantity RemovedMaterial { get; internal set; }
            public ImmutableCombinedQuantity EndingBalance { get; internal set; }
        }

        /// <summary>
        /// Works out a location's ending balance for a period from its starting balance and the
        /// material added and removed.
        /// </summary>
        public delegate CombinedQuantity BalanceCalculator(Period period, T location, CombinedQuantity startBalance,
            CombinedQuantity added, CombinedQuantity removed);

        private readonly IScheduleResultsReader results;
        private readonly List<T> locations;
        private BalanceCalculator calculator;

        public AddedBalanceRemovedProgress(IScheduleResultsReader results,
            Func<IScheduleResultsReader, IEnumerable<T>> getLocations,
            Func<IScheduleResultsReader, Dictionary<T, ImmutableCombinedQuantity>> getStartingBalances,
            BalanceCalculator calculator)
        {
            this.results = results;
            locations = getLocations(results).ToList();
            LocationsAndStartingBalances = getStartingBalances(results);
            SetBalanceCalculator(calculator);
        }

        public Dictionary<T, ImmutableCombinedQuantity> LocationsAndStartingBalances { get; }

        /// <summary>
        /// A null calculator gives start + added - removed.
        /// </summary>
        protected void SetBalanceCalculator(BalanceCalculator balanceCalculator)
        {
            calculator = balanceCalculator ?? ((period, location, start, added, removed) => start + added - removed);
        }

        /// <summary>
        /// Every location in every period from periodFrom to periodTo, by period and then in the
        /// order of the locations. Balances are carried from the first period on, whatever
        /// periodFrom is.
        /// </summary>
        public IEnumerable<LocationInPeriod> OrderByPeriod(int periodFrom, int periodTo)
        {
            var added = new Dictionary<Tuple<int, Location>, List<MaterialMovement>>();
            var removed = new Dictionary<Tuple<int, Location>, List<MaterialMovement>>();
            foreach (var m in results.MaterialMovementTable.MaterialMovement)
            {
                if (m.DestinationLocation is T)
                {
                    GetList(added, Tuple.Create(m.Period.Number, m.DestinationLocation)).Add(m);
                }
                if (m.SourceLocation is T)
                {
                    GetList(removed, Tuple.Create(m.Period.Number, m.SourceLocation)).Add(m);
                }
            }

            var balances = new Dictionary<T, CombinedQuantity>();
            foreach (var location in locations)
            {
                ImmutableCombinedQuantity start;
                balances[location] = LocationsAndStartingBalances.TryGetValue(location, out start)
                    ? start.AsCombinedQuantity()
                    : new CombinedQuantity();
            }

            foreach (var period in results.PeriodTable.Periods.OrderBy(p => p.Number))
            {
                if (period.Number > periodTo)
                {
                    yield break;
                }
                foreach (var location in locations)
                {
                    var key = Tuple.Create(period.Number, (Location)location);
                    CombinedQuantity addedMaterial = GetMaterial(added, key, MaterialMovementContainer.CumulateBehaviour.Cumulate);
                    CombinedQuantity removedMaterial = GetMaterial(removed, key, MaterialMovementContainer.CumulateBehaviour.Remove);
                    var balance = calculator(period, location, balances[location], addedMaterial, removedMaterial);
                    balances[location] = balance;
                    if (period.Number >= periodFrom)
                    {
                        yield return new LocationInPeriod
                        {
                            Period = period,
                            Location = location,
                            AddedMaterial = addedMaterial,
                            RemovedMaterial = removedMaterial,
                            EndingBalance = balance
                        };
                    }
                }
            }
        }

        private static List<MaterialMovement> GetList(Dictionary<Tuple<int, Location>, List<MaterialMovement>> lists, Tuple<int, Location> key)
        {
            List<MaterialMovement> list;
            if (!lists.TryGetValue(key, out list))
            {
                list = new List<MaterialMovement>();
                lists[key] = list;
            }
            return list;
        }

        private static CombinedQuantity GetMaterial(Dictionary<Tuple<int, Location>, List<MaterialMovement>> lists, Tuple<int, Location> key,
            MaterialMovementContainer.CumulateBehaviour behaviour)
        {
            List<MaterialMovement> list;
            if (!lists.TryGetValue(key, out list))
            {
                return new CombinedQuantity();
            }
            var container = new MaterialMovementContainer(list);
            return behaviour == MaterialMovementContainer.CumulateBehaviour.Cumulate
                ? container.MaterialMoved
                : container.MaterialMovedBeforeSwell;
        }
    }
}
