/*
 * A block subset for a whole bench, adding an elevation exposed through ZElevation.
 */
using System;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.Types.LocationTypes.SubsetTypes
{
    [Serializable]
    public class BenchSubset : BlockSubset
    {
        internal double zElevation;

        /// <summary>
        /// Always passes the fixed legacy name "1", so blocks in a bench subset report Group "1"
        /// unless LegacyName is reassigned.
        /// </summary>
        public BenchSubset(
            string name,
            Location containingLocation,
            double zElevation,
            double azimuth,
            Polyhedron polyhedron)
            : base(name, "1", containingLocation, azimuth, polyhedron)
        {
            this.zElevation = zElevation;
        }

        public double ZElevation
        {
            get { return zElevation; }
        }
        #region Reflection

        [Reflection]
        internal BenchSubset()
        {
            // Called only by reflection
        }

        #endregion
    }
}
