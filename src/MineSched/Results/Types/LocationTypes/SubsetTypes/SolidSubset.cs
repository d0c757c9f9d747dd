/*
 * A block subset tied to a solid object number. The object number also serves as the legacy name
 * and so as its blocks' Group.
 */
using System;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.Types.LocationTypes.SubsetTypes
{
    [Serializable]
    public class SolidSubset : BlockSubset
    {
        internal string objectNumber;

        /// <summary>
        /// The object number is stored twice, as LegacyName and in its own field. Reassigning
        /// LegacyName leaves ObjectNumber unchanged.
        /// </summary>
        public SolidSubset(
            string name,
            Location containingLocation,
            string objectNumber,
            double azimuth,
            Polyhedron polyhedron)
            : base(name, objectNumber, containingLocation, azimuth, polyhedron)
        {
            this.objectNumber = objectNumber;
        }

        public string ObjectNumber
        {
            get { return objectNumber; }
        }
        #region Reflection

        [Reflection]
        internal SolidSubset()
        {
            // Called only by reflection
        }

        #endregion

    }
}
