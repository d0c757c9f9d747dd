/*
 * Exposes all targets as one sequence, plus separate quality, ratio and user calculation target
 * sequences.
 */
using MineSched.Results.Types.TargetTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface ITargetTableReader
    {
        IEnumerable<Target> Targets { get; }

        IEnumerable<QualityTarget> QualityTargets { get; }

        IEnumerable<RatioTarget> RatioTargets { get; }

        IEnumerable<UserCalculationTarget> UserCalculationTargets { get; }
    }
}
