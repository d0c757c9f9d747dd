using System;
using System.Reactive.Linq;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// This interface is used to read Dratato Str(V11) polyline
    /// </summary>
    public interface IStringFileReader
    {
        /// <summary>
        /// the segment header feed 
        /// </summary>
        IObservable<MineSched.Util.Geometry.SegmentReference> Segments { get; }

        /// <summary>
        /// the imported layer header feed
        /// </summary>
        IObservable<MineSched.Util.Geometry.StringHeader> Header { get; }

        /// <summary>
        /// Get the date import percentage
        /// </summary>
        int PercentRead { get; }

        /// <summary>
        /// Dispose
        /// </summary>
        void Dispose();

        /// <summary>
        /// Read a Layer form a source file.
        /// </summary>
        MineSched.Util.Geometry.Layer Read(IGeometrySource geometrySource);

        /// <summary>
        /// Read a file that contain multiple Layer
        /// </summary>
        void ReadFile(IGeometrySource geometrySource);
    }
}
