/*
 * Adds starting balances, material movements and haulage route expressions, one record per call.
 */
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IMaterialMovementTableWriter
    {
        void AddStartingSockpileBalance(StartingSockpileBalance value);

        void AddMaterialMovement(MaterialMovement value);
        
        void AddHaulageRoute(HaulageRouteExpression value);
    }
}
