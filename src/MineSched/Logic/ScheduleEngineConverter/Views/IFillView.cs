/*
 * Maps a filter over fill locations to the engine's splittable subset of blocks.
 */
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IFillView
    {
        ISplittableSubsetOfBlocks GetSubsetOfFillLocation(ItemFilter filter);
    }
}
