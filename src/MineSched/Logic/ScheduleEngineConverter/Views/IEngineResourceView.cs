/*
 * Writes resource settings into the schedule engine. The two Add methods return the ResourceSetup
 * that every setter takes, one for mining and one for activities. Capacity, rate, priority,
 * capacity factor, nominal availability and production factor each take a precedence saying when
 * the value applies, so one resource can hold several values over time. Working times are set as
 * date ranges with no precedence.
 */
using System;
using System.Collections.Generic;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IEngineResourceView
    {
        void SetResourceCapacity(ResourceSetup resource, TaskCategorySetup activity, Quantity quantity, MaterialClassSubset materialClasses, ScheduleEngine.Public.Scheduling.Precedence when );
        void SetResourceRate(ResourceSetup resource, TaskSetup task, double quantityValue, ScheduleEngine.Public.Scheduling.Precedence when);
        void SetResourcePriority(ResourceSetup resource, TaskSetup task, double priority, ScheduleEngine.Public.Scheduling.Precedence when);
        void SetResourceCapacityFactor(ResourceSetup resource, TaskSetup task, double factor, ScheduleEngine.Public.Scheduling.Precedence when);
        void SetResourceNominalAvailability(ResourceSetup resource, TaskSetup task, double factor, ScheduleEngine.Public.Scheduling.Precedence when);
        void SetResourceProductionFactor(ResourceSetup resource, TaskSetup task, double factor, ScheduleEngine.Public.Scheduling.Precedence when);
        /// <summary>
        /// Overload that takes qualities whose values serve as the production factor, in place of
        /// one fixed number.
        /// </summary>
        void SetResourceProductionFactor(ResourceSetup resource, TaskSetup task, IEnumerable<Quality> qualityToUseAsFactors, ScheduleEngine.Public.Scheduling.Precedence when);
        /// <summary>
        /// Each pair gives the start and end of one range.
        /// </summary>
        void SetWorkingTimes(ResourceSetup resource, IEnumerable<Pair<DateTime, DateTime>> ranges);
        ResourceSetup AddResourceForMining(string name);
        ResourceSetup AddResourceForActivities(string name);
    }
}
