using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// This interface can provide suitable geometrySource.
    /// </summary>
    public interface IGeometrySourceProvider
    {
        /// <summary>
        /// Create relavant geometry Source. By specfiy a working directory and relative file path.
        /// </summary>
        IGeometrySource CreateFileGeometrySource(string workingDirectory, string relativePath);
    }
}
