using System;
using System.IO;

using MineSched.Util.IO;

using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// Geometry in a file, kept relative to the working directory so that a project can move.
    /// Serialized as the relative path itself.
    /// </summary>
    public class FileGeometrySource : IGeometrySource
    {
        private readonly string path;
        private readonly string[] filters;
        private ModificationSnapshot modifiedstamp;

        public FileGeometrySource(string workingDirectory, string path)
            : this(workingDirectory, path, new string[0])
        {
        }

        private FileGeometrySource(string workingDirectory, string path, string[] filters)
        {
            WorkingDirectory = workingDirectory ?? string.Empty;
            this.path = path ?? string.Empty;
            this.filters = filters;
        }

        /// <summary>
        /// Takes any text that no other source type claims as a path.
        /// </summary>
        public static IGeometrySource FromString(string workingDirectory, string serialized)
        {
            if (string.IsNullOrWhiteSpace(serialized) ||
                serialized.StartsWith(GemsGeometrySource.Prefix, StringComparison.OrdinalIgnoreCase) ||
                serialized.StartsWith(GemsProfileGeometrySource.Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new FileGeometrySource(workingDirectory, serialized.Trim());
        }

        public string WorkingDirectory { get; private set; }

        public string RelativeAddress
        {
            get
            {
                return string.IsNullOrEmpty(WorkingDirectory) || string.IsNullOrEmpty(path)
                    ? path
                    : FileTools.GetRelativePath(path, WorkingDirectory);
            }
        }

        public string AbsoluteAddress
        {
            get { return string.IsNullOrEmpty(path) ? path : FileTools.GetAbsolutePath(WorkingDirectory, path); }
        }

        public string FinalAddress
        {
            get { return AbsoluteAddress; }
        }

        public string[] Filters
        {
            get { return filters; }
        }

        public string DisplayName
        {
            get { return Path.GetFileName(AbsoluteAddress); }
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

        public bool Exists()
        {
            return !string.IsNullOrEmpty(path) && File.Exists(AbsoluteAddress);
        }

        public IGeometrySource FromWorkingDirectory(string newWorkingDirectory)
        {
            // Without a working directory the address becomes absolute.
            return string.IsNullOrEmpty(newWorkingDirectory)
                ? new FileGeometrySource(string.Empty, AbsoluteAddress, filters)
                : new FileGeometrySource(newWorkingDirectory, RelativeAddress, filters);
        }

        public IGeometrySource Split(string objectId)
        {
            return new FileGeometrySource(WorkingDirectory, path, new[] { objectId });
        }

        /// <summary>
        /// A missing file gives the file system's "no time" (the year 1601) and checksum 0.
        /// </summary>
        public void RefreshModificationStamp()
        {
            modifiedstamp = new ModificationSnapshot
            {
                ModifiedUtc = File.GetLastWriteTimeUtc(AbsoluteAddress),
                ModificationCheckSum = Exists() ? WorkspaceHelper.GetChecksum(FinalAddress) : 0,
            };
        }

        public override string ToString()
        {
            return RelativeAddress;
        }
    }
}
