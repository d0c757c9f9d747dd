/*
 * Sequences of starting balances, material movements and haulage route expressions, matching the
 * three kinds the movement writer adds.
 */
using MineSched.Results.Types.MaterialMovementTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface IMaterialMovementTableReader
    {
        IEnumerable<StartingSockpileBalance> StartingSockpileBalances { get; }

        IEnumerable<MaterialMovement> MaterialMovement { get; }

        IEnumerable<HaulageRouteExpression> HaulageRouteExpressions { get; }
    }
}
