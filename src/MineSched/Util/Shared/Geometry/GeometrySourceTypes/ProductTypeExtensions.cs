/*
 * Answers per-product questions by filtering the shared geometry source catalogue on each entry's
 * Product. The three Get methods return deferred queries, and the other methods build on them by
 * combining data types or testing for any match.
 */
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.Shared.Geometry.GeometrySourceTypes
{
	public static class ProductTypeExtensions
    {
        public static IEnumerable<GeometrySourceTypeInfo> GetGeometrySourceTypeInfos(this ProductType product)
        {
            return GeometrySourceTypeInfoManager.AllGeometrySourceTypeInfos.Where(t => t.Product == product);
        }

        public static IEnumerable<GeometrySourceTypeInfo> GetTriangulationSourceTypeInfos(this ProductType product)
        {
            return GeometrySourceTypeInfoManager.AllTriangulationSourceTypeInfos.Where(t => t.Product == product);
        }

        public static IEnumerable<GeometrySourceTypeInfo> GetPolylineSourceTypeInfos(this ProductType product)
        {
            return GeometrySourceTypeInfoManager.AllPolylineSourceTypeInfos.Where(t => t.Product == product);
        }

        /// <summary>
        /// Get the geometry data types supported by a given product
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static GeometryDataType GetSupportedDataTypes(this ProductType product)
        {
            // Starting from None means a product with no catalogue entries reports None.
            var supportedDataTypes = GeometryDataType.None;

            foreach (var sourceInfo in GetGeometrySourceTypeInfos(product))
            {
                // ORs each entry's declared DataType, so Dratato, with one Triangulation and one
                // Polyline entry, yields Triangulation | Polyline.
                supportedDataTypes |= sourceInfo.DataType;
            }

            return supportedDataTypes;
        }

        public static bool IsTriangulationDataSupported(this ProductType product)
        {
            // Any stops at the first matching entry, so this does not build the full set.
            return GetTriangulationSourceTypeInfos(product).Any();
        }

        public static bool IsPolylineDataSupported(this ProductType product)
        {
            return GetPolylineSourceTypeInfos(product).Any();
        }
    }
}
