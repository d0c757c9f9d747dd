/*
 * Adds a Save extension that writes a layer to a file through StringFileWriter, passing null as
 * its third argument.
 */
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Util.Shared.Geometry
{
    public static class LayerExtensions
    {
        public static void Save(this Layer layer, string filename)
        {
            StringFileWriter.Save(layer, filename, null);
        }
    }
}
