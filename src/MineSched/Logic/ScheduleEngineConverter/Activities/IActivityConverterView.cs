/*
 * Declares what an activity converter needs from its host. It supplies the full material set, the
 * mining task category and a start precedence. It also gives block subsets for mining locations,
 * and precedences that are met when a task reaches a fraction of a measure or when all given
 * precedences are met.
 */
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Results.Helpers.Material;

namespace MineSched.Logic.ScheduleEngineConverter.Activities
{
    public interface IActivityConverterView
    {
        MaterialClassSubset AllMaterials { get; }
        MiningTaskCategorySetup MiningTaskType { get; }
        ScheduleEngine.Public.Scheduling.Precedence ScheduleStart { get; }
        ScheduleEngine.Public.Scheduling.Mining.ISplittableSubsetOfBlocks GetMiningSubset(MiningLocationSetup miningLocation);
        ScheduleEngine.Public.Scheduling.Precedence WhenFractionReached(TaskSetup task, double fraction, Measure measure,MaterialClassSubset materials);
        ScheduleEngine.Public.Scheduling.Precedence WhenAll(ScheduleEngine.Public.Scheduling.Precedence[] toArray);
    }
}
