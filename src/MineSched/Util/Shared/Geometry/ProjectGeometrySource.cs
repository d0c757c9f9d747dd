using System.IO;

using MineSched.Util.IO;

using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// What the geometry sources share: a file (the geometry itself or a GEMS project) kept
    /// relative to the working directory, and the snapshot of its last change. It is no
    /// IGeometrySource itself, so GeometrySourceFactory passes it over.
    /// </summary>
    public abstract class ProjectGeometrySource
    {
        private ModificationSnapshot modifiedstamp;

        protected ProjectGeometrySource(string workingDirectory, string givenPath)
        {
            WorkingDirectory = workingDirectory ?? string.Empty;
            GivenPath = givenPath ?? string.Empty;
        }

        public string WorkingDirectory { get; private set; }

        /// <summary>
        /// The file as given: relative to the working directory, or absolute.
        /// </summary>
        protected string GivenPath { get; private set; }

        public string RelativeAddress
        {
            get
            {
                return string.IsNullOrEmpty(WorkingDirectory) || string.IsNullOrEmpty(GivenPath)
                    ? GivenPath
                    : FileTools.GetRelativePath(GivenPath, WorkingDirectory);
            }
        }

        public string AbsoluteAddress
        {
            get { return string.IsNullOrEmpty(GivenPath) ? GivenPath : FileTools.GetAbsolutePath(WorkingDirectory, GivenPath); }
        }

        /// <summary>
        /// The file as it is to be given in newWorkingDirectory; absolute without one.
        /// </summary>
        protected string FileFor(string newWorkingDirectory)
        {
            return string.IsNullOrEmpty(newWorkingDirectory) ? AbsoluteAddress : RelativeAddress;
        }

        public ModificationSnapshot Modifiedstamp
        {
            get
            {
                if (modifiedstamp == null)
                {
                    RefreshModificationStamp();
                }

                return modifiedstamp;
            }
            set
            {
                modifiedstamp = value;
            }
        }

        public abstract bool Exists();

        /// <summary>
        /// Takes the file's time and the checksum of the geometry at url. A missing file gives
        /// the file system's "no time" (the year 1601) and checksum 0.
        /// </summary>
        protected void RefreshModificationStamp(string url)
        {
            modifiedstamp = new ModificationSnapshot
            {
                ModifiedUtc = File.GetLastWriteTimeUtc(AbsoluteAddress),
                ModificationCheckSum = Exists() ? WorkspaceHelper.GetChecksum(url) : 0,
            };
        }

        public abstract void RefreshModificationStamp();
    }
}
