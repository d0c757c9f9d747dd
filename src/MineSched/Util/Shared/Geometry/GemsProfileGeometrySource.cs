/*
 * Describes one named tunnel profile in a profile group of a project database. Its serialized form
 * is Prefix followed by the project, group and profile joined by '#', with the project relative to
 * the working directory. FromString accepts exactly three parts. The profile name is both the only
 * filter and the display name, and Exists asks a Connection to the project whether the group's
 * tunnel headings include it.
 */
using System;
using System.IO;
using System.Linq;

using MineSched.Util.IO;

using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// One tunnel profile of a profile group in a GEMS project. Serialized as
    /// "gemsprofile:&lt;project&gt;#&lt;group&gt;#&lt;profile&gt;" with the project relative.
    /// </summary>
    public class GemsProfileGeometrySource : ProjectGeometrySource, IGeometrySource
    {
        public const string Prefix = "gemsprofile:";

        private const char Separator = '#';

        public GemsProfileGeometrySource(string workingDirectory, string project, string profileGroup, string profileName)
            : base(workingDirectory, project)
        {
            ProfileGroup = profileGroup;
            ProfileName = profileName;
        }

        public static IGeometrySource FromString(string workingDirectory, string serialized)
        {
            if (serialized == null || !serialized.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Splitting at every '#' means a '#' inside the project path, group or name gives more
            // than three parts, and the text is rejected: "a#b#c" parses, while "a#b" and
            // "a#b#c#d" give null.
            string[] parts = serialized.Substring(Prefix.Length).Split(Separator);
            return parts.Length == 3 ? new GemsProfileGeometrySource(workingDirectory, parts[0], parts[1], parts[2]) : null;
        }

        public string ProfileGroup { get; private set; }

        public string ProfileName { get; private set; }

        /// <summary>
        /// The project file, which the reader loads with the profile group and name.
        /// </summary>
        public string FinalAddress
        {
            get { return AbsoluteAddress; }
        }

        public string[] Filters
        {
            // Builds a new single-element array on each read.
            get { return new[] { ProfileName }; }
        }

        public string DisplayName
        {
            get { return ProfileName; }
        }

        public override bool Exists()
        {
            // The file check comes first, so no Connection is created for a missing project; the
            // name match ignores case.
            return File.Exists(AbsoluteAddress) &&
                new Connection(AbsoluteAddress).GetTunnelHeadings(ProfileGroup).Contains(ProfileName, StringComparer.OrdinalIgnoreCase);
        }

        public IGeometrySource FromWorkingDirectory(string newWorkingDirectory)
        {
            return new GemsProfileGeometrySource(newWorkingDirectory, FileFor(newWorkingDirectory), ProfileGroup, ProfileName);
        }

        /// <summary>
        /// A profile is a single object, so every split is the profile itself.
        /// </summary>
        public IGeometrySource Split(string objectId)
        {
            return this;
        }

        public override void RefreshModificationStamp()
        {
            // Stamps the project file itself, since FinalAddress is that same absolute path.
            RefreshModificationStamp(AbsoluteAddress);
        }

        public override string ToString()
        {
            return Prefix + RelativeAddress + Separator + ProfileGroup + Separator + ProfileName;
        }
    }
}
