/*
 * Describes a workspace in a project database, with an optional list of object keys as filters.
 * The base class keeps the project file relative to the working directory. FinalAddress rebuilds
 * the absolute workspace URL from it, and ToString writes the relative form with the filters after
 * a '|', joined by ';', which FromString parses back. Every constructor ends in the private one,
 * which turns a null workspace into an empty one and null filters into an empty array.
 * GetHeaderTable loads the workspace's data and copies each tagged object's header rows into one
 * table.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;

using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry.GEMS;

using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.Util.Shared.Geometry
{
    /// <summary>
    /// A workspace in a GEMS project's database, optionally narrowed to some objects (header
    /// record keys). The project file is kept relative to the working directory. A workspace URL
    /// reads "gsidb:&lt;project file&gt;#&lt;workspace&gt;"; serialized, the project is relative
    /// and the filters follow a '|' separated by ';'.
    /// </summary>
    public class GemsGeometrySource : ProjectGeometrySource, IGeometrySource
    {
        /// <summary>
        /// The plugin prefix of GEMS databases.
        /// </summary>
        public const string Prefix = "gsidb:";

        /// <summary>
        /// URLs are split at the last '#', so a project path that itself contains '#' still parses.
        /// </summary>
        private const char WorkspaceSeparator = '#';
        /// <summary>
        /// Only the first '|' splits the text, so later '|' characters stay inside the filter text.
        /// </summary>
        private const char FilterSeparator = '|';

        private readonly string[] filters;

        /// <summary>
        /// Type text is parsed ignoring case; unknown or unparsable text becomes TYPE_UNDEFINED.
        /// </summary>
        public GemsGeometrySource(string workingDirectory, string project, string workspace, string workspaceType, string[] filters)
            : this(workingDirectory, project, workspace, ParseWorkspaceType(workspaceType), filters)
        {
        }

        /// <summary>
        /// The workspace at workspaceUrl, as a workspace browser gives it, with the keys of the
        /// chosen header records.
        /// </summary>
        public GemsGeometrySource(string workingDirectory, string workspaceUrl, string[] pks)
            : this(workingDirectory, ProjectOf(workspaceUrl), WorkspaceOf(workspaceUrl), new Workspace(workspaceUrl).Type, pks)
        {
        }

        private GemsGeometrySource(string workingDirectory, string project, string workspace, WorkspaceType workspaceType, string[] filters)
            : base(workingDirectory, project)
        {
            Workspace = workspace ?? string.Empty;
            WorkspaceType = workspaceType;
            this.filters = filters ?? new string[0];
        }

        public static GemsGeometrySource FromGemsURI(string workspaceUrl)
        {
            return new GemsGeometrySource(string.Empty, workspaceUrl, null);
        }

        public static IGeometrySource FromString(string workingDirectory, string serialized)
        {
            if (serialized == null || !serialized.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Example: Prefix + "a.gpr#Pits|k1;;k2" gives the url Prefix + "a.gpr#Pits" and the
            // filters k1 and k2, with the empty entry dropped; without a '|', filters stays null
            // and becomes an empty array.
            string[] parts = serialized.Split(new[] { FilterSeparator }, 2);
            string[] filters = parts.Length > 1 ? parts[1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : null;
            string url = parts[0];
            // The type comes from a Workspace built for the absolute URL, while the stored project
            // path stays as serialized, relative to workingDirectory.
            return new GemsGeometrySource(workingDirectory, ProjectOf(url), WorkspaceOf(url), new Workspace(ToUrl(FileTools.GetAbsolutePath(workingDirectory, ProjectOf(url)), WorkspaceOf(url))).Type, filters);
        }

        /// <summary>
        /// The workspace's name in the project.
        /// </summary>
        public string Workspace { get; private set; }

        public WorkspaceType WorkspaceType { get; private set; }

        /// <summary>
        /// The workspace URL.
        /// </summary>
        public string FinalAddress
        {
            get { return ToUrl(AbsoluteAddress, Workspace); }
        }

        public string[] Filters
        {
            get { return filters; }
        }

        public string DisplayName
        {
            get { return Workspace; }
        }

        public override bool Exists()
        {
            // Both parts are required: the project file must be on disk, and a Workspace at
            // FinalAddress must have a non-null name.
            return File.Exists(AbsoluteAddress) && new Workspace(FinalAddress).Name != null;
        }

        public IGeometrySource FromWorkingDirectory(string newWorkingDirectory)
        {
            return new GemsGeometrySource(newWorkingDirectory, FileFor(newWorkingDirectory), Workspace, WorkspaceType, filters);
        }

        public IGeometrySource Split(string objectId)
        {
            // Starts from this source's own path and workspace, so the one object id replaces any
            // earlier filters.
            return new GemsGeometrySource(WorkingDirectory, GivenPath, Workspace, WorkspaceType, new[] { objectId });
        }

        public override void RefreshModificationStamp()
        {
            RefreshModificationStamp(FinalAddress);
        }

        /// <summary>
        /// The workspace's header records: one row per object of the workspace.
        /// </summary>
        public DataTable GetHeaderTable()
        {
            // Initialization comes before any Workspace or data set is created.
            GeometryModelManager.Initialize();

            var workspace = new Workspace(FinalAddress);
            // Clone copies the header table's columns but no rows, so records starts empty with
            // the matching schema.
            DataTable records = workspace.HeaderTable.Clone();
            string headerTableName = workspace.HeaderTableName;

            // The data set is always removed from the manager in the finally block, even when
            // loading or copying throws.
            using (var dataSet = DataSetManager.GetDataSet("gemsheaderrecords", true))
            {
                try
                {
                    dataSet.Load(FinalAddress);
                    // Header rows come from both the string segments and the triobjects'
                    // trisolations; an entity without a table of the header name is skipped.
                    var tagged = dataSet.Strings.SelectMany(s => s.Segments).Cast<TagDataObject>()
                        .Concat(dataSet.Triobjects.SelectMany(t => t.Trisolations));
                    foreach (TagDataObject entity in tagged)
                    {
                        DataTable header = entity.DataSet.Tables[headerTableName];
                        if (header != null)
                        {
                            foreach (DataRow row in header.Rows)
                            {
                                // ImportRow copies the row's values into records, leaving the
                                // entity's own table unchanged.
                                records.ImportRow(row);
                            }
                        }
                    }
                }
                finally
                {
                    DataSetManager.RemoveDataSet(dataSet);
                }
            }

            return records;
        }

        public override string ToString()
        {
            string text = Prefix + RelativeAddress + WorkspaceSeparator + Workspace;
            // Filters are appended only when there are any: with none, the text is Prefix +
            // "a.gpr#Pits"; with two, it is Prefix + "a.gpr#Pits|k1;k2".
            return filters.Length > 0 ? text + FilterSeparator + string.Join(";", filters) : text;
        }

        private static string ToUrl(string projectFile, string workspace)
        {
            return Prefix + projectFile + WorkspaceSeparator + workspace;
        }

        private static string ProjectOf(string url)
        {
            // The prefix is removed ignoring case; text without a '#' is taken whole as the
            // project.
            string text = url.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase) ? url.Substring(Prefix.Length) : url;
            int separator = text.LastIndexOf(WorkspaceSeparator);
            return separator < 0 ? text : text.Substring(0, separator);
        }

        private static string WorkspaceOf(string url)
        {
            int separator = url.LastIndexOf(WorkspaceSeparator);
            // A URL without '#' gives an empty workspace name.
            return separator < 0 ? string.Empty : url.Substring(separator + 1);
        }

        private static WorkspaceType ParseWorkspaceType(string text)
        {
            WorkspaceType type;
            return Enum.TryParse(text, true, out type) ? type : WorkspaceType.TYPE_UNDEFINED;
        }
    }
}
