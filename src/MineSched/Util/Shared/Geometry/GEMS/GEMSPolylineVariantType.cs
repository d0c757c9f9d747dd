using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;
using System.Diagnostics.Contracts;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// This identifies the variant type of a polyline stored in gems
    /// </summary>
    public enum GEMSPolylineVariantType
    {
        /// <summary>
        /// The numbers stored in the VARIANT column are the declaration order: PolylineOnly is 0,
        /// Polygon is 1, and PolylineWithBoolean is 2.
        /// </summary>
        PolylineOnly,
        //Variant 1, used by gems
        Polygon,
        //Variant 1, used by gems (really is a polyline, but closed and in a specific orientation)
        PolylineWithBoolean
        //Variant 2. Has a boolean, and used by gems
    }
}
