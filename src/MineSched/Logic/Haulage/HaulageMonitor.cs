/*
 * Imports legacy haulage routes whenever the base watcher connects a scenario and reports the
 * outcome through LegacyHaulageImported: true if the importer reports an import, false if not but
 * the schedule still holds legacy route definitions, and no event when there are none.
 */
using System;
using System.Linq;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.Haulage
{
	public class HaulageMonitor : ScenarioReferenceWatcher
	{
        private readonly HaulageImporter legacyHaulageImporter;

        public event EventHandler<LegacyHaulageImportedEventArgs> LegacyHaulageImported;

        public HaulageMonitor()
            : base()
        {
            legacyHaulageImporter = new HaulageImporter(new FileTools(), new StringFileReader(), new GeometrySourceProvider());
        }

        /// <summary>
        /// Replaces the base hook without calling it, so the inherited ConnectScenario event is not
        /// raised for this watcher.
        /// </summary>
        protected override void OnConnectScenario()
        {
            var wasImported = legacyHaulageImporter.ImportLegacyHaulageRoutes(CurrentScenario);

            if (wasImported)
                RaiseLegacyHaulageImported(true);
            else if (CurrentSchedule.LegacyHaulageConfiguration.LegacyHaulageRouteDefinitions.Any())
                RaiseLegacyHaulageImported(false);
        }

        private void RaiseLegacyHaulageImported(bool success)
        {
            if (LegacyHaulageImported != null)
                LegacyHaulageImported(this, new LegacyHaulageImportedEventArgs(success));
        }
	}
}
