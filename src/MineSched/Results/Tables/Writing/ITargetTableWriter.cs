/*
 * Adds quality, ratio and user calculation targets; there is no generic target add here.
 */
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface ITargetTableWriter
    {
        void AddQualityTarget(QualityTarget value);

        void AddRatioTarget(RatioTarget value);

        void AddUserCalculationTarget(UserCalculationTarget value);
    }
}
