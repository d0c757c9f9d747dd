/*
 * Declares haul route operations: removing a route, setting and reading bench collection
 * velocities, gathering haul lines and segments from collections, looking up velocities for bench
 * lines, and testing whether material movement rules reference a route.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.Logic.Haulage
{
    public interface IHaulRouteHelper
    {
        void RemoveHaulRoute(HaulRoute haulRoute);

        void UpdateBenchCollectionVelocities(HaulRoute haulRoute,
            IDictionary<HaulLineCollection, System.Tuple<double, double>> collectionDefaultVelocityMap);

        /// <summary>
        /// Same as the overload above, with an extra collectionsToClear argument; in both, the map
        /// values are pairs of doubles.
        /// </summary>
        void UpdateBenchCollectionVelocities(HaulRoute haulRoute,
            IDictionary<HaulLineCollection, System.Tuple<double, double>> collectionDefaultVelocityMap,
            IEnumerable<HaulLineCollection> collectionsToClear);

        IList<HaulLine> GetHaulLinesInCollections(IEnumerable<HaulLineCollection> collections);

        IList<HaulRouteSegment> GetSegmentsInCollections(IEnumerable<HaulLineCollection> collections);

        IEnumerable<HaulLine> GetAllHaulLines(HaulRoute haulRoute);

        /// <summary>
        /// List form of the method below; removeRowsWithoutVelocity lets the caller ask for rows
        /// without a velocity to be dropped.
        /// </summary>
        IList<BenchVelocity> GetVelocitiesForBenchLineList(HaulRoute haulRoute, IEnumerable<HaulLine> benchLines,
            bool removeRowsWithoutVelocity);

        IList<BenchVelocity> GetVelocitiesForBenchLine(HaulRoute haulRoute, HaulLine benchLine,
            bool removeRowsWithoutVelocity);

        void GetVelocitiesFromBenchCollection(HaulRoute haulRoute, HaulLineCollection collection, out double fullVelocity,
            out double emptyVelocity);

        /// <summary>
        /// Try-style signature: a bool result, with the velocity for one point index and path type
        /// passed back as an out value.
        /// </summary>
        bool IsBenchVelocitySet(HaulRoute haulRoute, HaulLine benchHaulLine, int pointIndex, 
            HaulPathType pathType, out double velocity);

        bool IsReferencedByAnyMaterialMovementRule(HaulRoute haulRoute,
                                                   IEnumerable<MaterialMovementRule> materialMovementRules);
    }
}
