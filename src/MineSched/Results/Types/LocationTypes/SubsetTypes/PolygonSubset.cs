/*
 * A block subset defined by a polygon, whose polygon text is also used as the legacy name and so
 * as the Group of its blocks.
 */
using System;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.Types.LocationTypes.SubsetTypes
{
    [Serializable]
    public class PolygonSubset : BlockSubset
    {
        internal string polygon;

        /// <summary>
        /// The same string goes to LegacyName and to the polygon field. Only LegacyName can be
        /// changed afterwards.
        /// </summary>
        public PolygonSubset(
            string name,
            Location containingLocation,
            string polygon,
            double azimuth,
            Polyhedron polyhedron)
            : base(name, polygon, containingLocation, azimuth, polyhedron)
        {
            this.polygon = polygon;
        }

        public string Polygon
        {
            get { return polygon; }
        }
        #region Reflection

        [Reflection]
        internal PolygonSubset()
        {
            // Called only by reflection
        }

        #endregion
    }
}
