/*
 * A block subset for one bench polygon. It keeps the bench elevation and polygon text next to the
 * BlockSubset data and exposes them through read-only properties.
 */
using System;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.Types.LocationTypes.SubsetTypes
{
    [Serializable]
    public class BenchPolygonSubset : BlockSubset
    {
        internal double zElevation;
        internal string polygon;

        #region Reflection

        [Reflection]
        internal BenchPolygonSubset()
        {
            // Called only by reflection
        }

        #endregion

        #region Core

        /// <summary>
        /// The polygon text serves as the base LegacyName and is also kept in its own field. Blocks
        /// therefore report it as their Group unless LegacyName is later reassigned through its
        /// public setter; Polygon itself keeps the original.
        /// </summary>
        public BenchPolygonSubset(
            string name,
            Location containingLocation,
            double zElevation,
            string polygon,
            double azimuth,
            Polyhedron polyhedron)
            : base(name, polygon, containingLocation, azimuth, polyhedron)
        {
            this.zElevation = zElevation;
            this.polygon = polygon;
        }

        public string Polygon
        {
            get { return polygon; }
        }

        public double ZElevation
        {
            get { return zElevation; }
        }

        #endregion
    }
}
