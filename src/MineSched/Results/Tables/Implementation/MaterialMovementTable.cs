/*
 * Stores starting stockpile balances, material movements and haulage route expressions in three
 * lists that only grow. Values go in through the Add methods. Each list is read back through
 * AsIndexedEnumerable in insertion order.
 */
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.MaterialMovementTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Implementation
{
    [System.Serializable]
    internal class MaterialMovementTable :
        IMaterialMovementTableReader,
        IMaterialMovementTableWriter
    {
        internal List<StartingSockpileBalance> startingStockpileBalances
            = new List<StartingSockpileBalance>();
        internal List<MaterialMovement> materialMovement
            = new List<MaterialMovement>();
        internal List<HaulageRouteExpression> haulageRoutes
            = new List<HaulageRouteExpression>();

        public IEnumerable<StartingSockpileBalance> StartingSockpileBalances
            => startingStockpileBalances.AsIndexedEnumerable();
        public IEnumerable<MaterialMovement> MaterialMovement
            => materialMovement.AsIndexedEnumerable();
        public IEnumerable<HaulageRouteExpression> HaulageRouteExpressions
            => haulageRoutes.AsIndexedEnumerable();

        /// <summary>
        /// Appends the value as given. None of the three Add methods checks for null or duplicates.
        /// </summary>
        public void AddStartingSockpileBalance(StartingSockpileBalance value)
            => startingStockpileBalances.Add(value);
        public void AddMaterialMovement(MaterialMovement value)
            => materialMovement.Add(value);
        public void AddHaulageRoute(HaulageRouteExpression value)
            => haulageRoutes.Add(value);
    }
}
