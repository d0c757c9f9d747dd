/*
 * Creates file-backed geometry sources, so callers can ask for one through
 * IGeometrySourceProvider.
 */
namespace MineSched.Util.Shared.Geometry
{
    public class GeometrySourceProvider : IGeometrySourceProvider
    {
        public IGeometrySource CreateFileGeometrySource(string workingDirectory, string relativePath)
        {
            return new FileGeometrySource(workingDirectory, relativePath);
        }
    }
}
