/*
 * Describes geometry read from a single file. The base class keeps the path relative to the
 * working directory, and ToString writes that relative path. FromString reads it back for any text
 * that starts with neither database prefix. Moving to another working directory or splitting by
 * object id builds a new instance, and a split keeps only that one id as its filter.
 */
using System;
using System.IO;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// Geometry in a file, kept relative to the working directory so that a project can move.
    /// Serialized as the relative path itself.
    /// </summary>
    public class FileGeometrySource : ProjectGeometrySource, IGeometrySource
    {
        /// <summary>
        /// Empty unless the instance was created by Split.
        /// </summary>
        private readonly string[] filters;

        public FileGeometrySource(string workingDirectory, string path)
            : this(workingDirectory, path, new string[0])
        {
        }

        private FileGeometrySource(string workingDirectory, string path, string[] filters)
            : base(workingDirectory, path)
        {
            this.filters = filters;
        }

        /// <summary>
        /// Takes any text that no other source type claims as a path.
        /// </summary>
        public static IGeometrySource FromString(string workingDirectory, string serialized)
        {
            // Blank text, and text starting with either database prefix in any case, gives null
            // and is left to the other source types.
            if (string.IsNullOrWhiteSpace(serialized) ||
                serialized.StartsWith(GemsGeometrySource.Prefix, StringComparison.OrdinalIgnoreCase) ||
                serialized.StartsWith(GemsProfileGeometrySource.Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Surrounding whitespace is trimmed before the text becomes the path.
            return new FileGeometrySource(workingDirectory, serialized.Trim());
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

        public override bool Exists()
        {
            // An empty given path counts as missing without a disk check.
            return !string.IsNullOrEmpty(GivenPath) && File.Exists(AbsoluteAddress);
        }

        public IGeometrySource FromWorkingDirectory(string newWorkingDirectory)
        {
            return new FileGeometrySource(newWorkingDirectory, FileFor(newWorkingDirectory), filters);
        }

        /// <summary>
        /// Always starts from this source's own path, so splitting a split replaces its filter
        /// rather than adding to it.
        /// </summary>
        public IGeometrySource Split(string objectId)
        {
            return new FileGeometrySource(WorkingDirectory, GivenPath, new[] { objectId });
        }

        public override void RefreshModificationStamp()
        {
            RefreshModificationStamp(FinalAddress);
        }

        public override string ToString()
        {
            return RelativeAddress;
        }
    }
}
