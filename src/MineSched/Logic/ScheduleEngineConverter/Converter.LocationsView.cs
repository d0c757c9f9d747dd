/*
 * Exposes the converter's lookup tables as lazy sequences: active stockpiles and processes
 * narrowed by an item filter, the destinations built from them, production locations with their
 * mining task, spatial relationship pairs, and mining or fill locations matched by name. Every
 * method uses yield, so filters and lookups run only when the caller enumerates, and they run
 * again on each enumeration.
 */
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal partial class Converter : IActivityScenarioView, ILocationsView
    {
        public IEnumerable<Tuple<IMaterialHolder, StockpileSetup>> GetStockpiles(ItemFilter filter)
        {
            // Inactive stockpiles are dropped before the filter sees them, and each remaining one
            // is paired with its engine setup from stockpileLookup.
            foreach (StockpileDefinition sDef in FilterHelper.Filter(this.ScheduleDefinition.Stockpiles.Where(p => p.Active), filter))
            {
                yield return new Tuple<IMaterialHolder, StockpileSetup>(sDef, stockpileLookup[sDef]);
            }
        }

        public IEnumerable<ProcessSetup> GetProcesses(ItemFilter filter)
        {
            foreach (ProcessDefinition process in FilterHelper.Filter(this.ScheduleDefinition.Processes.Where(p => p.Active), filter))
            {
                ProcessSetup processSetup = processLookup[process];
                // A process can map to a null setup in processLookup, and such processes are
                // skipped rather than yielded.
                if (processSetup != null)
                {
                    yield return processSetup;
                }
            }
        }

        public IEnumerable<MaterialDestination> GetDestinations(ItemFilter filter)
        {
            // Destinations come in a fixed order: all stockpiles, then fill locations, then
            // processes, each under the same filter.
            foreach (Tuple<IMaterialHolder, StockpileSetup> pairing in GetStockpiles(filter))
            {
                yield return pairing.Item2.AsDestination;
            }
            foreach (FillLocationSetup fillLocation in GetFillLocations(filter))
            {
                yield return fillLocation.AsDestination;
            }
            foreach (ProcessSetup process in GetProcesses(filter))
            {
                yield return process.AsDestination;
            }
        }

        public IEnumerable<Tuple<LocationDefinition, MiningLocationSetup, TaskSetup>> GetProductionLocations()
        {
            foreach (var pair in productionLocationLookup)
            {
                // Single() throws unless the location has exactly one task in the mining category,
                // so each production location must own exactly one mining task.
                yield return Tuple.Create(
                    pair.ScenarioObject, pair.EngineObject,
                    locationTasks[pair.EngineObject][miningTaskCategory].Single());
            }
        }

        /// <summary>
        /// Calls GetSpatialRelationships each time it is read, so each enumeration walks the
        /// relationship list afresh.
        /// </summary>
        public IEnumerable<Tuple<MiningLocationSetup, MiningLocationSetup>> SpatialRelationships => GetSpatialRelationships();

        public IEnumerable<Tuple<MiningLocationSetup, MiningLocationSetup>> GetSpatialRelationships()
        {
            foreach (SpatialRelationshipDefinition relationship in this.ScheduleDefinition.SpatialRelationships)
            {
                // Relationships with a blank primary or secondary name are skipped.
                if (string.IsNullOrEmpty(relationship.Primary) || string.IsNullOrEmpty(relationship.Secondary))
                {
                    continue;
                }
                var primary = productionLocationLookup[relationship.Primary];
                var secondary = productionLocationLookup[relationship.Secondary];
                // A relationship is skipped when either lookup yields null.
                if (primary == null || secondary == null)
                {
                    continue;
                }
                yield return Tuple.Create(primary.EngineObject, secondary.EngineObject);
            }
        }

        /// <summary>
        /// Walks a chain of pieces through NextInHeading, starting at the given piece; a null start
        /// yields an empty sequence.
        /// </summary>
        private static IEnumerable<HeadingTaskPiece> GetPieces(HeadingTaskPiece piece)
        {
            while (piece != null)
            {
                yield return piece;
                piece = piece.NextInHeading;
            }
        }

        public IEnumerable<Tuple<LocationDefinition, LocationWithBlocks>> GetMiningOrFillLocations(ItemFilter locationsWildcard)
        {
            foreach (var pair in productionLocationLookup)
            {
                if (locationsWildcard.AcceptItem(pair.ScenarioObject.Name))
                {
                    // Production locations are yielded before fill locations; both are matched by
                    // name and cast to LocationWithBlocks, which throws if an engine object is of
                    // another type.
                    yield return Tuple.Create(pair.ScenarioObject, (LocationWithBlocks)pair.EngineObject);
                }
            }
            foreach (var pair in fillLocationLookup)
            {
                if (locationsWildcard.AcceptItem(pair.ScenarioObject.Name))
                {
                    yield return Tuple.Create(pair.ScenarioObject, (LocationWithBlocks)pair.EngineObject);
                }
            }
        }
    }
}
