// Stand-in for the CAD system's data set manager, its file plugins and its GEMS database. Files of
// any format are kept in the stand-in's own text format (GeometryFile.cs). A GEMS project file
// (.gpr) stands for a database that is a folder: the folder named after the project in the folder
// of the appSettings key "GemsDatabaseFolder", or else "<project>.gemsdb" beside the project file.
// It holds workspaces/<name>.ws (a workspace definition and its records) and
// profiles/<group>/<name>.geo (tunnel profiles). Workspace URLs read "gsidb:<project file>#<name>".
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SADM
{
    public static class DataSets
    {
        private static readonly Dictionary<string, GeometryDataSet> _dataSets = new Dictionary<string, GeometryDataSet>(StringComparer.OrdinalIgnoreCase);

        public static GeometryDataSet Get(string name, bool create)
        {
            lock (_dataSets)
            {
                GeometryDataSet dataSet;
                if (!_dataSets.TryGetValue(name, out dataSet) && create)
                {
                    dataSet = new GeometryDataSet { Name = name };
                    _dataSets.Add(name, dataSet);
                }
                return dataSet;
            }
        }

        public static void Remove(GeometryDataSet dataSet)
        {
            lock (_dataSets)
            {
                if (dataSet != null && _dataSets.ContainsKey(dataSet.Name) && _dataSets[dataSet.Name] == dataSet)
                {
                    _dataSets.Remove(dataSet.Name);
                }
            }
        }

        public static void Cleanup()
        {
            lock (_dataSets)
            {
                _dataSets.Clear();
            }
        }
    }

    public static class GeometryStore
    {
        private static readonly Regex PluginPrefix = new Regex(@"^[A-Za-z][A-Za-z0-9_]+:");

        /// <summary>
        /// Replaces the data set's contents with what <paramref name="url"/> holds, keeping only the
        /// strings and triobjects named (or keyed, in a GEMS header) by <paramref name="filter"/>
        /// when it has any names.
        /// </summary>
        public static void Load(GeometryDataSet dataSet, string url, string profileGroup, IEnumerable<string> filter)
        {
            var loaded = new GeometryDataSet();
            if (profileGroup != null)
            {
                foreach (var name in filter ?? Enumerable.Empty<string>())
                {
                    GeometryFile.Read(GemsDatabase.ProfileFile(GemsDatabase.ProjectOf(url), profileGroup, name), loaded);
                }
                filter = null;
            }
            else if (GemsDatabase.IsWorkspaceUrl(url))
            {
                GeometryFile.Read(GemsDatabase.WorkspaceFile(url), loaded);
            }
            else
            {
                GeometryFile.Read(FilePath(url), loaded);
            }

            var names = filter == null ? new HashSet<string>() : new HashSet<string>(filter, StringComparer.OrdinalIgnoreCase);
            dataSet.Clear();
            dataSet.Strings.AddRange(loaded.Strings.Where(s => names.Count == 0 || names.Contains(s.Name) || s.Segments.Any(g => HasKey(g.Tags, names))));
            dataSet.Triobjects.AddRange(loaded.Triobjects.Where(t => names.Count == 0 || names.Contains(t.Name) || t.Trisolations.Any(s => HasKey(s.Tags, names))));
        }

        /// <summary>
        /// Writes the data set to a file, or into a GEMS workspace. There, as in a database, a record
        /// whose header row has the INDEX_PK of a stored record replaces it, the others are added
        /// with new keys, and each record is named by its key.
        /// </summary>
        public static void Save(GeometryDataSet dataSet, string url)
        {
            if (!GemsDatabase.IsWorkspaceUrl(url))
            {
                GeometryFile.Write(FilePath(url), dataSet);
                return;
            }

            var path = GemsDatabase.WorkspaceFile(url);
            var records = new GeometryDataSet();
            var workspace = GeometryFile.Read(path, records);
            var header = workspace.HeaderTable == null ? null : workspace.HeaderTable.Name;
            foreach (var geometryString in dataSet.Strings)
            {
                var key = Key(geometryString.Segments.Select(g => g.Tags), header);
                var stored = key == 0 ? -1 : records.Strings.FindIndex(s => Key(s.Segments.Select(g => g.Tags), header) == key);
                if (stored < 0)
                {
                    records.Strings.Add(geometryString);
                }
                else
                {
                    records.Strings[stored] = geometryString;
                }
            }
            foreach (var triobject in dataSet.Triobjects)
            {
                var key = Key(triobject.Trisolations.Select(t => t.Tags), header);
                var stored = key == 0 ? -1 : records.Triobjects.FindIndex(t => Key(t.Trisolations.Select(s => s.Tags), header) == key);
                if (stored < 0)
                {
                    records.Triobjects.Add(triobject);
                }
                else
                {
                    records.Triobjects[stored] = triobject;
                }
            }
            if (header != null)
            {
                AssignKeys(records, header);
                foreach (var geometryString in records.Strings.Where(s => Key(s.Segments.Select(g => g.Tags), header) != 0))
                {
                    geometryString.Name = Key(geometryString.Segments.Select(g => g.Tags), header).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                foreach (var triobject in records.Triobjects.Where(t => Key(t.Trisolations.Select(s => s.Tags), header) != 0))
                {
                    triobject.Name = Key(triobject.Trisolations.Select(s => s.Tags), header).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            GeometryFile.Write(path, records, workspace);
        }

        /// <summary>
        /// The INDEX_PK of the first header row among the tags, or 0 when there is none.
        /// </summary>
        private static int Key(IEnumerable<TagData> tags, string headerTableName)
        {
            foreach (var table in tags.Select(t => headerTableName == null ? null : t.Find(headerTableName)).Where(t => t != null))
            {
                var column = table.ColumnIndex("INDEX_PK");
                if (column >= 0 && table.Rows.Count > 0 && table.Rows[0][column] is int)
                {
                    return (int)table.Rows[0][column];
                }
            }
            return 0;
        }

        /// <summary>
        /// Gives each header row without a key the next INDEX_PK, as the database would.
        /// </summary>
        private static void AssignKeys(GeometryDataSet records, string headerTableName)
        {
            var tables = records.Strings.SelectMany(s => s.Segments.Select(g => g.Tags))
                .Concat(records.Triobjects.SelectMany(t => t.Trisolations.Select(s => s.Tags)))
                .Select(t => t.Find(headerTableName)).Where(t => t != null).ToList();
            var keyColumns = tables.Select(t => t.AddColumn("INDEX_PK", TableDataColumnTypeT.Int32TypeT)).ToList();
            var rows = tables.SelectMany((t, i) => t.Rows.Select(r => Tuple.Create(r, keyColumns[i]))).ToList();
            var next = rows.Select(r => r.Item1[r.Item2] is int ? (int)r.Item1[r.Item2] : 0).DefaultIfEmpty(0).Max() + 1;
            foreach (var row in rows.Where(r => !(r.Item1[r.Item2] is int) || (int)r.Item1[r.Item2] == 0))
            {
                row.Item1[row.Item2] = next++;
            }
        }

        /// <summary>
        /// The file a plugin URL names, e.g. "dratato2dtm:pit.dtm" gives "pit.dtm".
        /// </summary>
        public static string FilePath(string url)
        {
            return PluginPrefix.Replace(url, string.Empty);
        }

        /// <summary>
        /// True when a row of the entity's tables has one of the keys as its INDEX_PK.
        /// </summary>
        private static bool HasKey(TagData tags, HashSet<string> keys)
        {
            return tags.Tables.Any(t =>
            {
                var column = t.ColumnIndex("INDEX_PK");
                return column >= 0 && t.Rows.Any(r => keys.Contains(Convert.ToString(r[column], System.Globalization.CultureInfo.InvariantCulture)));
            });
        }
    }

    public static class GemsDatabase
    {
        public const string UrlPrefix = "gsidb:";

        public static bool IsWorkspaceUrl(string url)
        {
            return url != null && url.StartsWith(UrlPrefix, StringComparison.OrdinalIgnoreCase) && url.Contains("#");
        }

        public static string Url(string projectFile, string workspaceName)
        {
            return UrlPrefix + projectFile + "#" + workspaceName;
        }

        /// <summary>
        /// The project file of a workspace URL (or the project file itself).
        /// </summary>
        public static string ProjectOf(string url)
        {
            var project = url.StartsWith(UrlPrefix, StringComparison.OrdinalIgnoreCase) ? url.Substring(UrlPrefix.Length) : url;
            var hash = project.LastIndexOf('#');
            return hash < 0 ? project : project.Substring(0, hash);
        }

        public static string WorkspaceName(string url)
        {
            var hash = url.LastIndexOf('#');
            return hash < 0 ? string.Empty : url.Substring(hash + 1);
        }

        public static string DatabaseFolder(string projectFile)
        {
            projectFile = ProjectOf(projectFile);
            var folder = ConfigurationManager.AppSettings["GemsDatabaseFolder"];
            if (!string.IsNullOrEmpty(folder))
            {
                return Path.Combine(folder, Path.GetFileNameWithoutExtension(projectFile));
            }
            return Path.ChangeExtension(Path.GetFullPath(projectFile), ".gemsdb");
        }

        public static string WorkspaceFile(string url)
        {
            return Path.Combine(DatabaseFolder(ProjectOf(url)), "workspaces", WorkspaceName(url) + ".ws");
        }

        public static string ProfileFile(string projectFile, string group, string name)
        {
            return Path.Combine(DatabaseFolder(projectFile), "profiles", group, name + ".geo");
        }

        /// <summary>
        /// The definition of the workspace at <paramref name="url"/>, or null when there is none.
        /// </summary>
        public static WorkspaceDefinition Workspace(string url)
        {
            if (!IsWorkspaceUrl(url) || !File.Exists(WorkspaceFile(url)))
            {
                return null;
            }
            return GeometryFile.Read(WorkspaceFile(url), new GeometryDataSet());
        }

        /// <summary>
        /// The header rows of every record of the workspace at <paramref name="url"/>.
        /// </summary>
        public static List<object[]> HeaderRows(string url, WorkspaceDefinition definition)
        {
            var records = new GeometryDataSet();
            GeometryFile.Read(WorkspaceFile(url), records);
            var tags = records.Strings.SelectMany(s => s.Segments.Select(g => g.Tags))
                .Concat(records.Triobjects.SelectMany(t => t.Trisolations.Select(s => s.Tags)));
            var rows = new List<object[]>();
            foreach (var table in tags.Select(t => t.Find(definition.HeaderTable.Name)).Where(t => t != null))
            {
                var columns = definition.HeaderTable.Columns.Select(c => table.ColumnIndex(c.Name)).ToArray();
                rows.AddRange(table.Rows.Select(r => columns.Select(i => i < 0 ? DBNull.Value : r[i]).ToArray()));
            }
            return rows;
        }

        public static IEnumerable<string> WorkspaceNames(string projectFile)
        {
            var folder = Path.Combine(DatabaseFolder(projectFile), "workspaces");
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.ws").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList()
                : new List<string>();
        }

        public static IEnumerable<string> ProfileGroups(string projectFile)
        {
            var folder = Path.Combine(DatabaseFolder(projectFile), "profiles");
            return Directory.Exists(folder)
                ? Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList()
                : new List<string>();
        }

        public static IEnumerable<string> ProfileNames(string projectFile, string group)
        {
            var folder = Path.Combine(DatabaseFolder(projectFile), "profiles", group);
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.geo").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList()
                : new List<string>();
        }

        /// <summary>
        /// A checksum of the workspace's (or file's) contents; 0 when there is nothing to read.
        /// </summary>
        public static uint Checksum(string url)
        {
            var path = IsWorkspaceUrl(url) ? WorkspaceFile(url) : GeometryStore.FilePath(url);
            if (!File.Exists(path))
            {
                return 0;
            }
            uint sum = 2166136261;
            foreach (var b in File.ReadAllBytes(path))
            {
                sum = (sum ^ b) * 16777619;
            }
            return sum;
        }
    }
}
