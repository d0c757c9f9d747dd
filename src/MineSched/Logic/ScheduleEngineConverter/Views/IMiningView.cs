/*
 * Maps a filter over mining locations to the engine's splittable subset of blocks.
 */
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IMiningView
    {
        ISplittableSubsetOfBlocks GetSubsetOfMiningLocation(ItemFilter filter);
    }
}
