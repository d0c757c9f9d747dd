/*
 * Declares a single operation that writes a haulage results layer to a geometry source target of a
 * given type, using GEMS field mappings, and returns a bool.
 */
using System.Collections.Generic;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Logic.Haulage
{
    public interface IHaulageResultHelper
    {
        bool OutputResult(IGeometrySource target, GeometrySourceTypeInfo targetType, Layer haulageResults,
            IList<GemsFieldMapping> gemsFieldMappings);
    }
}
