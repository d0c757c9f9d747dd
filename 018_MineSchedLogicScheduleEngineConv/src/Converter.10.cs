using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Expression;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Util;
using MineSched.Logic.ScheduleEngineConverter.Exceptions;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal partial class Converter : IActivityScenarioView, ILocationsView
    {
        /// <summary>
        /// Marks whether a precedence refers to the start or the end of a task.
        /// </summary>
        public enum PointOnTask
        {
            AtStart,
            AtEnd
        }

        /// <summary>
        /// Yields every mining location first, then every fill location, each paired with its setup
        /// viewed as LocationWithBlocks. Callers see mining entries before fill entries.
        /// </summary>
        IEnumerable<Tuple<LocationDefinition, LocationWithBlocks>> ILocationsView.GetLocationWithSettings()
        {
            ScenarioEngineMap<LocationDefinition, MiningLocationSetup> miningLocationsMap = routingView.GetMiningLocations();
            ScenarioEngineMap<LocationDefinition, FillLocationSetup> fillLocationsMap = routingView.GetFillLocations();

            foreach (var pair in miningLocationsMap)
            {
                yield return new Tuple<LocationDefinition, LocationWithBlocks>(
                    pair.Key, pair.Value
                    );
            }

            foreach (var pair in fillLocationsMap)
            {
                yield return new Tuple<LocationDefinition, LocationWithBlocks>(
                    pair.Key, pair.Value
                    );
            }
        }
    }
}
