/*
 * Declares the haulage import operations: importing haul lines from a layer into a destination
 * collection (stringId defaults to -1), importing legacy routes with a bool result, and building
 * routes from a legacy definition. It also declares the NonLocalised LinesRequiringStartPoint
 * options: None, First and Each.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;

namespace MineSched.Logic.Haulage {
    public interface IHaulageImporter {
        IList<HaulLine> ImportHaulLines(Scenario scenario, Layer layer, HaulLineCollection destinationCollection,
            string geometrySourceName, int stringId = -1);

        bool ImportLegacyHaulageRoutes(Scenario scenario);

        void CreateHaulageRoutesByGeometryImport(Scenario scenario,
            LegacyHaulageRouteDefinition legacyHaulageRouteDefinition);
    }

    [NonLocalised]
    public enum LinesRequiringStartPoint {
        None,
        First,
        Each
    }
}
