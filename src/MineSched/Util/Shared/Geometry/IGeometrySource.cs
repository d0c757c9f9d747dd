using MineSched.Util.Geometry;
using MineSched.Util.Shared;
using MineSched.Util.Shared.Geometry;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Text;
using UTF8 = System.Text.UTF8Encoding;
using UTF16 = System.Text.UnicodeEncoding;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// This interface is use to identify the geometry source.
    /// </summary>
    public interface IGeometrySource
    {       
        /// <summary>
        /// The working directory this geometry source is part of.  
        /// This is usually the working directory of the Sequence project.
        /// </summary>
        string WorkingDirectory { get; }

        /// <summary>
        /// The geometry's address relative to the working directory.
        /// </summary>
        string RelativeAddress { get; }

        /// <summary>
        /// The geometry's absolute address.
        /// </summary>
        string AbsoluteAddress { get; }

        /// <summary>
        /// The geometry's final address.
        /// </summary>
        string FinalAddress { get; }

        /// <summary>
        /// A collection of filters to apply when imporing this source.
        /// </summary>
        string[] Filters { get; }

        /// <summary>
        /// A name to use when displaying in the UI.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// is source exists ?
        /// </summary>
        bool Exists();

        /// <summary>
        /// Records when the source was last modified, so a change to the geometry can be detected
        /// by comparing this value with a later one.
        /// </summary>
        ModificationSnapshot Modifiedstamp { get; set; }

        /// <summary>
        /// Creates a new instance of the IGeometrySource that is pointing at the same file/solid but in a different working directory.
        /// This is useful when a Sequence project is moved to a different machine (either different drive mapping or different OS).
        /// </summary>
        /// <param name="newWorkingDirectory">The new working directory to use to create the </param>
        /// <returns>A new source instance pointing to the same object what with a new working directory</returns>
        IGeometrySource FromWorkingDirectory(string newWorkingDirectory);

        /// <summary>
        /// Returns a source for one object, named by objectId, inside this source.
        /// </summary>
        IGeometrySource Split(string objectId);

        
        /// <summary>
        /// Reads the current modification state again and updates Modifiedstamp from it.
        /// </summary>
        void RefreshModificationStamp();
    }
}
