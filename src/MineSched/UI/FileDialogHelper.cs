/*
 * Builds Windows Forms open, save and folder dialogs, and turns what the user picks into paths or
 * geometry sources. Dialog filters come from one of two places. FileTypes flag values are split
 * into single bits, mapped to wildcard and description pairs, and joined into the dialog's filter
 * syntax. GeometryDataType values are instead looked up in the geometry source type registry and
 * grouped by product. Picked .gpr files go through a workspace browser so the user can choose
 * records, while other files become file geometry sources with paths relative to the working
 * directory. The static InitialDirectory property is shared state: the file and folder dialog
 * helpers store the chosen folder there on OK, and later dialogs start from it when no usable
 * initial path is given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MineSched.Logic.ScheduleEngineConverter;
using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using SharedGeometryModelWrapper;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using GeometryDataType = MineSched.Util.Shared.Geometry.GeometrySourceTypes.GeometryDataType;

namespace MineSched.UI
{
    static class FileDialogHelper
    {
        /// <summary>
        /// One line of a dialog filter. Wildcard may hold several patterns separated by semicolons,
        /// e.g. "*.jpg;*.jpeg". Its setter stays public so MakeFilter can fill in the combined
        /// entry after construction.
        /// </summary>
        private class FileFilter
        {
            public FileFilter(string wildcard, string description)
            {
                Description = description;
                Wildcard = wildcard;
            }
            public string Description { get; private set; }
            public string Wildcard { get; set; }
        }

        #region Geometry Saving/Loading

        /// <summary>
        /// Creates an IGeometrySource from a file path. This accounts for only trying to load the workspace browser
        /// if the given file path is a GPR file
        /// 
        /// Also handles converting absolute paths to relative for non gemstype files
        /// </summary>
        public static IGeometrySource CreateGeometrySourceFromFile(string workingDirectory, string absolutePathToFile, 
            WorkspaceTypes? workspaceTypes, bool showWorkspaceRecords = true, bool selectAllWorkspaceHeaderRecords = false, 
            bool multiSelectRecords = true)
        {
            // Stays null when the workspace browser is cancelled, or when a .gpr path arrives
            // without workspaceTypes. GetGeometrySourcesFromFileDialog drops null results.
            IGeometrySource geometrySource = null;
            // The extension test ignores case, so "PIT.GPR" also takes the workspace branch.
            if (absolutePathToFile.EndsWith(".gpr", StringComparison.InvariantCultureIgnoreCase))
            {
                // Runs before any WorkspaceBrowser is built. It also runs when workspaceTypes is
                // null and no browser follows.
                GeometryModelManager.Initialize();
                
                // Without workspace types, a .gpr path produces no source at all rather than
                // falling back to a plain file source.
                if (workspaceTypes.HasValue)
                {
                    using (var browser = new WorkspaceBrowser(absolutePathToFile, workspaceTypes.Value, showWorkspaceRecords, selectAllWorkspaceHeaderRecords, multiSelectRecords))
                    {
                        if (browser.ShowDialog() == DialogResult.OK)
                        {
                            // Selected header keys become invariant-culture strings, so the text
                            // does not depend on the user's locale. A null selection is passed on
                            // as null, not as an empty array.
                            var pks = browser.SelectedHeaderTablePkeys == null ? null : browser.SelectedHeaderTablePkeys.Select(k =>
                                                                                                                               k.ToString(CultureInfo.InvariantCulture)).ToArray();
                            // The source is keyed by the workspace URL chosen in the browser, not
                            // by the .gpr path that was passed in.
                            geometrySource = new GemsGeometrySource(workingDirectory, browser.SelectedWorkspaceUrl, pks);
                        }
                    }
                }
            }
            else
            {
                // Need to handle the case of a file being specified by an absolute *LEGACY* path, i.e. it has to be converted to a relative
                // as we handle relative paths more carefully than absolute ones
                string relativePath = FileTools.IsValidAbsolutePath(absolutePathToFile) ? 
                    FileTools.GetRelativePath(absolutePathToFile, workingDirectory) : absolutePathToFile;
                // A path that is not a valid absolute path is passed through unchanged as the
                // relative path.
                geometrySource = new FileGeometrySource(workingDirectory, relativePath);
            }
            return geometrySource;
        }

        /// <summary>
        /// Displays a c:\foo style File|Open Browse window which handles GEMS projects + browsing as well as retaining
        /// the stored working directory.
        /// 
        /// Also handles only showing the appropriate records under the gpr (default all)
        /// </summary>
        public static IGeometrySource OpenGeometrySource(string workingDirectory,
            IGeometrySource initialGeometrySource, string title, WorkspaceTypes gemsWorkspaceTypes, GeometryDataType types, ProductType? productFilter = null)
        {
            // Single-source overload for a GeometryDataType filter that allows several records to
            // be picked in the workspace browser.
            return OpenGeometrySource(workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, true, types, productFilter);
        }

        /// <summary>
        /// Shows a single-file dialog that lists workspace records without preselecting them. It
        /// returns the first source, or null on cancel or when nothing could be created.
        /// </summary>
        public static IGeometrySource OpenGeometrySource(string workingDirectory,
            IGeometrySource initialGeometrySource, string title, WorkspaceTypes gemsWorkspaceTypes, bool multiSelectRecords, GeometryDataType types, ProductType? productFilter = null)
        {
            var sources = OpenGeometrySources(false, workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, true, false, 
                multiSelectRecords, types, productFilter);
            // With single file selection the dialog returns at most one name, so at most one
            // source exists here.
            return sources != null && sources.Count > 0 ? sources[0] : null;
        }

        /// <summary>
        /// Same as above, but the caller decides how workspace records are shown and preselected;
        /// picking several records is always allowed.
        /// </summary>
        public static IGeometrySource OpenGeometrySource(string workingDirectory,
            IGeometrySource initialGeometrySource, string title, WorkspaceTypes gemsWorkspaceTypes, bool showWorkspaceRecords, bool selectAllWorkspaceHeaderRecords, GeometryDataType types, ProductType? productFilter = null)
        {
            var sources = OpenGeometrySources(false, workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, showWorkspaceRecords, selectAllWorkspaceHeaderRecords, true, types, productFilter);
            return sources != null && sources.Count > 0 ? sources[0] : null;
        }

        /// <summary>
        /// Multi-file variant driven by a GeometryDataType filter with no product restriction. It
        /// shows records, does not preselect them, and allows several records.
        /// </summary>
        public static IList<IGeometrySource> OpenGeometrySources(string workingDirectory, IGeometrySource initialGeometrySource, string title, WorkspaceTypes gemsWorkspaceTypes, GeometryDataType types)
        {
            return OpenGeometrySources(true, workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, true, false, true, types);
        }

        /// <summary>
        /// Displays a c:\foo style File|open Browse window which handles GEMS projects + browsing as well as retaining
        /// the stored working directory.
        /// 
        /// Also handles only showing the appropriate records under the gpr (default all)
        /// </summary>
        public static IGeometrySource OpenGeometrySource(string workingDirectory, IGeometrySource initialGeometrySource, string title,
                                                         WorkspaceTypes gemsWorkspaceTypes, params FileTypes[] types)
        {
            // FileTypes-based single-source overload that allows picking several records.
            return OpenGeometrySource(workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, true, types);
        }

        public static IGeometrySource OpenGeometrySource(string workingDirectory, IGeometrySource initialGeometrySource, string title,
                                                         WorkspaceTypes gemsWorkspaceTypes, bool multiSelectRecords, params FileTypes[] types)
        {
            // Single-file dialog whose filter is built from FileTypes; records are shown and not
            // preselected.
            var sources = OpenGeometrySources(false, 
                workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes, true, false, multiSelectRecords, types);
            return sources != null && sources.Count > 0 ? sources[0] : null;
        }

        public static IGeometrySource OpenGeometrySource(string workingDirectory, IGeometrySource initialGeometrySource, string title,
                                                         WorkspaceTypes gemsWorkspaceTypes,
                                                         bool showWorkspaceRecords, bool selectAllWorkspaceHeaderRecords,
                                                         params FileTypes[] types)
        {
            // Lets the caller control record display and preselection; several records may always
            // be picked.
            var sources = OpenGeometrySources(false, workingDirectory, initialGeometrySource, title, gemsWorkspaceTypes,
                                             showWorkspaceRecords, selectAllWorkspaceHeaderRecords, true,
                                             types);
            return sources != null && sources.Count > 0 ? sources[0] : null;
        }

        public static IList<IGeometrySource> OpenGeometrySources(string workingDirectory, IGeometrySource initialGeometrySource, string title,
                                                         WorkspaceTypes gemsWorkspaceTypes,
                                                         bool showWorkspaceRecords, bool selectAllWorkspaceHeaderRecords,
                                                         params FileTypes[] types)
        {
            // Multi-file variant driven by FileTypes, with caller-controlled record display.
            return OpenGeometrySources(true, workingDirectory, initialGeometrySource, title, 
                gemsWorkspaceTypes, showWorkspaceRecords, selectAllWorkspaceHeaderRecords, true, types);
        }

        /// <summary>
        /// FileTypes route. FileTypes.AllSupported and FileTypes.All are always appended to the
        /// requested types. Their bits are then expanded with the others, and MakeFilter builds the
        /// filter string before the shared dialog routine runs.
        /// </summary>
        private static IList<IGeometrySource> OpenGeometrySources(bool multiSelectFiles, string workingDirectory, IGeometrySource initialGeometrySource, string title,
                                                                 WorkspaceTypes gemsWorkspaceTypes, bool showWorkspaceRecords, bool selectAllWorkspaceHeaderRecords, bool multiSelectRecords,
                                                                 params FileTypes[] types)
        {
            // Every requested value is split into single flag bits, and duplicates are removed
            // before any filter text is produced.
            var expandedTypes = ExpandFileTypes(types.Concat(new[] { FileTypes.AllSupported, FileTypes.All }));
            string filter = MakeFilter(expandedTypes);
            return GetGeometrySourcesFromFileDialog(multiSelectFiles, workingDirectory, title, gemsWorkspaceTypes, showWorkspaceRecords, 
                selectAllWorkspaceHeaderRecords, multiSelectRecords, initialGeometrySource, filter);
        }

        /// <summary>
        /// GeometryDataType route. Here the filter comes from the registry through
        /// GetFileSelectFilter, not from FileTypes.
        /// </summary>
        private static IList<IGeometrySource> OpenGeometrySources(bool multiSelectFiles, string workingDirectory, 
            IGeometrySource initialGeometrySource, string title, WorkspaceTypes gemsWorkspaceTypes, bool showWorkspaceRecords, 
            bool selectAllWorkspaceHeaderRecords, bool multiSelectRecords, GeometryDataType types, ProductType? productFilter = null)
        {
            // A null productFilter lists every product registered for the data type.
            var filter = GetFileSelectFilter(types, productFilter);
            return GetGeometrySourcesFromFileDialog(multiSelectFiles, workingDirectory, title, gemsWorkspaceTypes, showWorkspaceRecords,
                selectAllWorkspaceHeaderRecords, multiSelectRecords, initialGeometrySource, filter);
        }

        /// <summary>
        /// Shows an open dialog and hands each chosen file to CreateGeometrySourceFromFile. It
        /// returns an empty list, never null, when the user cancels.
        /// </summary>
        private static IList<IGeometrySource> GetGeometrySourcesFromFileDialog(bool multiSelectFiles, string workingDirectory, string title,
            WorkspaceTypes gemsWorkspaceTypes, bool showWorkspaceRecords, bool selectAllWorkspaceHeaderRecords, bool multiSelectRecords,
            IGeometrySource initialGeometrySource, string filter)
        {
            IList<IGeometrySource> sources = new List<IGeometrySource>();
            // The dialog starts in the folder of the initial source only if that source exists;
            // otherwise it starts in the shared InitialDirectory. The file name is prefilled from
            // the initial source even when the source does not exist. The using block disposes the
            // dialog.
            using (var d = new OpenFileDialog
            {
                InitialDirectory = initialGeometrySource != null && initialGeometrySource.Exists()
                    ? Path.GetDirectoryName(initialGeometrySource.AbsoluteAddress) : InitialDirectory,
                FileName = initialGeometrySource != null ? Path.GetFileName(initialGeometrySource.AbsoluteAddress) : string.Empty,
                Filter = filter,
                Title = title,
                SupportMultiDottedExtensions = true,
                Multiselect = multiSelectFiles
            })
            {
                // Unlike ShowFileDialog, this path never writes the chosen folder back to
                // InitialDirectory.
                if (d.ShowDialog() == DialogResult.OK)
                {
                    foreach (string fileName in d.FileNames)
                    {
                        // Files are handled one at a time in selection order, so each .gpr among
                        // several picked files opens its own workspace browser in turn.
                        var geometrySource = CreateGeometrySourceFromFile(workingDirectory, fileName, gemsWorkspaceTypes,
                            showWorkspaceRecords, selectAllWorkspaceHeaderRecords, multiSelectRecords);
                        // Files whose browser was cancelled, or .gpr files without workspace
                        // types, are skipped.
                        if (geometrySource != null)
                        {
                            sources.Add(geometrySource);
                        }
                    }
                }
            }
            return sources;
        }

        #endregion Geometry Saving/Loading

        /// <summary>
        /// Extension form that uses the scenario's WorkingDirectory as the base for the relative
        /// path.
        /// </summary>
        public static bool OpenRelativeFile(this Model.Scenario scenario, ref string path, string title,
                                            params FileTypes[] types)
        {
            return OpenRelativeFile(scenario.WorkingDirectory, ref path, title, types);
        }

        /// <summary>
        /// path is relative to relativeTo both on the way in and on the way out. An empty path
        /// opens the dialog with no preset file. path changes only when the user presses OK.
        /// </summary>
        public static bool OpenRelativeFile(string relativeTo, ref string path, string title, params FileTypes[] types)
        {
            // The stored relative path is made absolute so the dialog can open in its folder and
            // show its file name.
            var absolutePath = string.IsNullOrEmpty(path) ? string.Empty : FileTools.GetAbsolutePath(relativeTo, path);

            if (OpenFile(ref absolutePath, title, types))
            {
                // The chosen absolute file is converted back by FileTools.GetRelativePath against
                // the same base.
                path = FileTools.GetRelativePath(absolutePath, relativeTo);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Multi-file extension form based on the scenario's WorkingDirectory.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public static bool OpenRelativeFile(this Model.Scenario scenario, ref string[] paths, string title,
                                            params FileTypes[] types)
        {
            return OpenRelativeFile(scenario.WorkingDirectory, ref paths, title, types);
        }

        /// <summary>
        /// The incoming paths value is never read, because OpenFile takes it as an out parameter.
        /// On cancel OpenFile sets it to null, so the caller's array is cleared. On OK it holds one
        /// relative path per chosen file.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public static bool OpenRelativeFile(string relativeTo, ref string[] paths, string title,
                                            params FileTypes[] types)
        {
            // An empty or null title falls back to the localized ChooseDTM_Title resource.
            if (OpenFile(out paths, string.IsNullOrEmpty(title) ? Localizer.Format(() => Resources.ChooseDTM_Title) : title, types))
            {
                // Each absolute path is made relative to relativeTo, and the dialog's order is
                // kept.
                var convertedPaths = paths.ToList().ConvertAll(absFilePath => FileTools.GetRelativePath(absFilePath, relativeTo));
                paths = convertedPaths.ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extension form of the relative save, based on the scenario's WorkingDirectory.
        /// </summary>
        public static bool SaveRelativeFile(this Model.Scenario scenario, ref string path, string title,
                                            params FileTypes[] types)
        {
            return SaveRelativeFile(scenario.WorkingDirectory, ref path, title, types);
        }

        /// <summary>
        /// Save counterpart of OpenRelativeFile. It uses the FileTypes SaveFile overload, so there
        /// is no combined "all supported" entry and no "*.*" entry unless FileTypes.All is
        /// requested.
        /// </summary>
        public static bool SaveRelativeFile(string relativeTo, ref string path, string title, params FileTypes[] types)
        {
            // An empty path leaves the save dialog's name box empty.
            var absolutePath = string.IsNullOrEmpty(path) ? string.Empty : FileTools.GetAbsolutePath(relativeTo, path);
            if (SaveFile(ref absolutePath, title, types))
            {
                path = FileTools.GetRelativePath(absolutePath, relativeTo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Multi-select open with no preset file, so the dialog starts in the shared
        /// InitialDirectory. On cancel paths is set to null.
        /// </summary>
        public static bool OpenFile(out string[] paths, string title, params FileTypes[] types)
        {
            var d = new OpenFileDialog { Multiselect = true };
            var expandedTypes = ExpandFileTypes(types.Concat(new[] { FileTypes.AllSupported, FileTypes.All }));
            string filter = MakeFilter(expandedTypes);
            if (ShowFileDialog(d, title, null, filter) == DialogResult.OK)
            {
                // FileNames holds every selected file as an absolute path.
                paths = d.FileNames;
                return true;
            }
            paths = null;
            return false;
        }

        /// <summary>
        /// Single-file open. The incoming path supplies both the starting folder and the name in
        /// the box, and it is replaced only on OK.
        /// </summary>
        public static bool OpenFile(ref string path, string title, params FileTypes[] types)
        {
            var d = new OpenFileDialog();
            var expandedTypes = ExpandFileTypes(types.Concat(new[] { FileTypes.AllSupported, FileTypes.All }));
            string filter = MakeFilter(expandedTypes);
            if (ShowFileDialog(d, title, path, filter) == DialogResult.OK)
            {
                path = d.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows a dialog that enables the user to open a file, it initialises the filename box with an empty string
        /// and the initial directory is set to the folder path specified if there is one
        /// </summary>
        public static bool OpenFileFromFolderPath(ref string path, string folderPath, string title, params FileTypes[] types)
        {
            // A folder that exists wins over the folder of path. The file name box is always
            // cleared, so path only supplies a fallback folder.
            var d = new OpenFileDialog();
            var expandedTypes = ExpandFileTypes(types.Concat(new[] { FileTypes.AllSupported, FileTypes.All }));
            string filter = MakeFilter(expandedTypes);
            if (ShowFileDialogWithFolderPath(d, title, path, folderPath, filter) == DialogResult.OK)
            {
                path = d.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The caller passes a ready-made filter string in the dialog's "Description|pattern"
        /// syntax, and it is used as is.
        /// </summary>
        public static bool SaveFile(ref string path, string title, string filter)
        {
            var d = new SaveFileDialog();
            if (ShowFileDialog(d, title, path, filter) == DialogResult.OK)
            {
                path = d.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convenience overload that ignores which filter the user had selected.
        /// </summary>
        public static bool SaveFile(ref string path, string title, params FileTypes[] types)
        {
            FileTypes selected;
            return SaveFile(ref path, out selected, title, types);
        }

        /// <summary>
        /// Save dialog that also reports which FileTypes entry was selected. AllSupported and "*.*"
        /// are not added, so each requested type keeps its own entries in order.
        /// </summary>
        public static bool SaveFile(ref string path, out FileTypes selectedType, string title, params FileTypes[] types)
        {
            var d = new SaveFileDialog();
            // Composite types are enum members with more than one bit set.
            var compositeFileTypes = GetCompositeFileTypes();
            // No All or AllSupported is appended here, unlike the open helpers.
            var filteredTypes = ExpandFileTypes(types);
            var saveFileTypes =
                filteredTypes.Where(
                    type => !compositeFileTypes.Contains(type) && type != FileTypes.AllSupported).ToList();
            string filter = MakeFilter(saveFileTypes);
            if (ShowFileDialog(d, title, path, filter) == DialogResult.OK)
            {
                // FilterIndex is 1-based. For example, with types Csv and Png, each yields one
                // entry, so FilterIndex 2 maps to saveFileTypes[1], which is Png. An index past
                // the list gives FileTypes.None.
                if (saveFileTypes.Count() >= d.FilterIndex)
                {
                    selectedType = saveFileTypes[d.FilterIndex - 1];
                }
                else
                {
                    selectedType = FileTypes.None;
                }
                path = d.FileName;
                return true;
            }
            // On cancel both outputs are reset: path becomes null and the type becomes None.
            path = null;
            selectedType = FileTypes.None;
            return false;
        }

        /// <summary>
        /// Wildcards are returned for the exact value given, without splitting flags. A combined
        /// value with no case of its own in GetFileFilters yields an empty sequence. An entry may
        /// hold several patterns joined by semicolons.
        /// </summary>
        public static IEnumerable<string> GetFileWildcards(FileTypes fileTypes)
        {
            IEnumerable<FileFilter> fileFilters = GetFileFilters(fileTypes);
            return fileFilters.Select(fileFilter => fileFilter.Wildcard).ToList();
        }

        /// <summary>
        /// Builds one filter line per product from the registry's file-type entries for dataType.
        /// For example, extensions ".dtm" and ".str" under product P give "P Files ( *.dtm;*.str
        /// )|*.dtm;*.str". Entries that are not GeometryFileTypeInfo are ignored.
        /// </summary>
        private static string GetFileSelectFilter(GeometryDataType dataType, ProductType? productFilter = null)
        {
            var filters = MineSched.Util.Shared.Geometry.GeometrySourceTypes.GeometrySourceTypeInfoManager.GetGeometrySourcesForType(dataType)
                .Where(w => w is GeometryFileTypeInfo && (!productFilter.HasValue || w.Product == productFilter.Value))
                .Cast<GeometryFileTypeInfo>()
                .GroupBy(g => g.Product)
                .Select(s =>
                    new { Product = s.Key, Filter = string.Format("{0} Files ( {1} )|{1}", s.Key, string.Join(";", s.Select(x => "*" + x.Extension))) }).ToList();

            // The .gpr line is added unless a different product was asked for. It is then sorted
            // together with the registry lines.
            if (!productFilter.HasValue || productFilter.Value == ProductType.GEMS)
            {
                filters.Add(new { Product = ProductType.GEMS, Filter = "GEMS Project Files ( *.gpr )|*.gpr" });
            }

            // "All Files" always comes first, so it is the filter the dialog shows by default. The
            // rest follow in ProductType order.
            return "All Files ( *.* )|*.*" + "|" + string.Join("|",
                                                        filters.OrderBy(o => o.Product).Select(s => s.Filter)
                                                       );
        }

        /// <summary>
        /// Yields each set bit of a flag value as its own enum value, lowest bit first. For
        /// example, 0b1010 yields 2 and then 8, and zero yields nothing. The unbox to long succeeds
        /// only when T's underlying type is long.
        /// </summary>
        private static IEnumerable<T> DecomposeEnum<T>(T value) where T : struct
        {
            long flags = (long) (object) value;

            // The loop ends as soon as no higher bits remain, so small values stop early. A value
            // with the top bit set runs all 64 steps.
            for (int i = 0; i < 64 && (flags >> i) != 0; i++)
            {
                var bit = 1L << i;
                if ((bit & flags) != 0)
                    yield return (T)(object)bit;
            }
        }

        /// <summary>
        /// Collects the FileTypes members whose value has more than one bit set.
        /// </summary>
        private static List<FileTypes> GetCompositeFileTypes()
        {
            var fileTypeType = typeof(FileTypes);
            Array enumValues = Enum.GetValues(fileTypeType);
            return
                enumValues.Cast<object>().Select((t, i) => (FileTypes)enumValues.GetValue(i)).Where(
                    type => DecomposeEnum(type).Count() > 1).ToList();
        }

        /// <summary>
        /// Flattens the given types into distinct single-bit values, keeping first-seen order. For
        /// example, Png, Jpeg, Png becomes Png, Jpeg.
        /// </summary>
        private static List<FileTypes> ExpandFileTypes(IEnumerable<FileTypes> types)
        {
            var expandedTypeList = new List<FileTypes>();
            foreach (var type in types)
            {
                expandedTypeList.AddRange(DecomposeEnum(type));
            }
            return expandedTypeList.Distinct().ToList();
        }

        /// <summary>
        /// Turns single-bit types into the dialog filter string. AllSupported adds no entry of its
        /// own; it only asks for a combined entry of every pattern placed first.
        /// </summary>
        private static string MakeFilter(List<FileTypes> types)
        {
            var flist = new List<FileFilter>();
            foreach (var type in types)
            {
                // AllSupported has no entries of its own; it only switches on the combined entry
                // below.
                if (type == FileTypes.AllSupported)
                    continue;
                flist.AddRange(GetFileFilters(type));
            }

            // The combined entry appears only when more than one non-"*.*" entry exists. For
            // example, Csv, Png, All plus AllSupported gives "All file types (*.csv;*.png)"
            // followed by the Csv, Png and "All files" lines.
            if (flist.Count(ftr => ftr.Wildcard != "*.*") > 1 && types.Contains(FileTypes.AllSupported))
            {
                var all = new FileFilter(string.Empty, "All file types");
                var wildcards = new List<string>();
                foreach (string wc in flist.Where(f => f.Wildcard != "*.*")
                                         .Select(f => f.Wildcard))
                {
                    // Entries with several patterns, such as "*.jpg;*.jpeg", add each pattern on
                    // its own. A pattern repeated across entries, like "*.str", is listed once.
                    string[] ws = wc.Split(';');
                    foreach (string wo in ws)
                        if (!wildcards.Contains(wo.Trim()))
                            wildcards.Add(wo);
                }
                // Patterns are joined with semicolons, which is how one filter line in the dialog
                // syntax lists several patterns.
                all.Wildcard = string.Join(";", wildcards.ToArray());
                flist.Insert(0, all);
            }

            // The list is joined into a single filter string for the dialog.
            return MakeFilterString(flist.Distinct().ToList());
        }

        private static string MakeFilterString(IEnumerable<FileFilter> filters)
        {
            // Each entry becomes "Description (patterns)|patterns", and the entries are joined
            // with "|". For example, a description D with "*.csv" becomes "D (*.csv)|*.csv".
            return string.Join("|", filters.Select(f => string.Format("{0} ({1})|{1}", f.Description, f.Wildcard)).ToArray());
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static IEnumerable<FileFilter> GetFileFilters(FileTypes type)
        {
            var filters = new List<FileFilter>();
            switch (type)
            {
                // This type adds two entries, so it takes two lines in the dialog.
                case FileTypes.Excel:
                    filters.Add(new FileFilter("*.xls", Localizer.Format(() => Resources.FileType_Excel97)));
                    filters.Add(new FileFilter("*.xlsx", Localizer.Format(() => Resources.FileType_Excel2007)));
                    break;
                case FileTypes.MineSchedProject51:
                    filters.Add(new FileFilter("*.xls", Localizer.Format(() => Resources.FileType_MineSched51)));
                    break;
                case FileTypes.MineSchedProduction:
                    filters.Add(new FileFilter("*.minesched_prod", Localizer.Format(() => Resources.FileType_MineSched60)));
                    break;
                case FileTypes.MineSchedProject2003:
                    filters.Add(new FileFilter("*.minesched_prod", Localizer.Format(() => Resources.FileType_MineSched61)));
                    break;
                case FileTypes.MineSched61:
                    filters.Add(new FileFilter("*.minesched_dev", Localizer.Format(() => Resources.FileType_MineSched61Dev)));
                    break;
                case FileTypes.MineSchedBinary:
                    filters.Add(new FileFilter("*.minesched", Localizer.Format(() => Resources.FileType_MineSched70)));
                    break;
                case FileTypes.MineSched71BinaryProdOnly:
                    filters.Add(new FileFilter("*.minesched", Localizer.Format(() => Resources.FileType_MineSched71)));
                    break;
                case FileTypes.MineSched8:
                    filters.Add(new FileFilter("*.minesched", Localizer.Format(() => Resources.FileType_MineSched80)));
                    break;

                case FileTypes.WireFrame:
                    filters.Add(new FileFilter("*.mdl;*.fbm", Localizer.Format(() => Resources.FileType_Dratato_Block_Model)));
                    break;
                case FileTypes.Polyline:
                    filters.Add(new FileFilter("*.dm;*.dms", Localizer.Format(() => Resources.FileType_Datamine_Block_Model)));
                    break;
                case FileTypes.Surface:
                    filters.Add(new FileFilter("*.bmf", Localizer.Format(() => Resources.FileType_Vulcan_Block_Model)));
                    break;
                case FileTypes.Point:
                    filters.Add(new FileFilter("*.b35;*.b35s", Localizer.Format(() => Resources.FileType_Minex_Grid)));
                    break;

                case FileTypes.Solid:
                    filters.Add(new FileFilter("*.grid", Localizer.Format(() => Resources.FileType_Grid_Constraint)));
                    break;

                // Surfaces
                case FileTypes.SurfaceString:
                    filters.Add(new FileFilter("*.str", Localizer.Format(() => Resources.FileType_Dratato_String)));
                    break;

                case FileTypes.Triangulation:
                    filters.Add(new FileFilter("*.dtm", Localizer.Format(() => Resources.FileType_Dratato_DTM)));
                    break;

                case FileTypes.GridSurface:
                    filters.Add(new FileFilter("*.con", Localizer.Format(() => Resources.FileType_Dratato_Constraint)));
                    break;
                case FileTypes.AccessDatabase:
                    filters.Add(new FileFilter("*.mdb", Localizer.Format(() => Resources.FileType_Access_Database)));
                    break;
                case FileTypes.Csv:
                    filters.Add(new FileFilter("*.csv", Localizer.Format(() => Resources.FileType_CSV)));
                    break;
                case FileTypes.Png:
                    filters.Add(new FileFilter("*.png", Localizer.Format(() => Resources.FileType_PNG)));
                    break;
                case FileTypes.Bitmap:
                    filters.Add(new FileFilter("*.bmp", Localizer.Format(() => Resources.FileType_BMP)));
                    break;
                case FileTypes.Jpeg:
                    filters.Add(new FileFilter("*.jpg;*.jpeg", Localizer.Format(() => Resources.FileType_JPG)));
                    break;
                case FileTypes.Zip:
                    filters.Add(new FileFilter("*.zip", Localizer.Format(() => Resources.FileType_ZIP)));
                    break;
                // "*.*" is left out of the combined entry MakeFilter builds, so this line stays
                // separate.
                case FileTypes.All:
                    filters.Add(new FileFilter("*.*", "All files"));
                    break;
                case FileTypes.GemsProjectFiles:
                    filters.Add(new FileFilter("*.gpr", "GEMS Project"));
                    break;
                // Types from here on add several entries, each becoming its own line in the
                // dialog. The same pattern can appear under more than one description.
                case FileTypes.GemsWorkspace:

                    filters.Add(new FileFilter("*.dwg;*.dxf", "Autocad DXF / DWG Files"));
                    filters.Add(new FileFilter("*.dm;*.asc;*.ddf;*.dat", "Datamine Files"));
                    filters.Add(new FileFilter("*.gpr", "GEMS Project"));
                    filters.Add(new FileFilter("*.bt2", "GEMS Triangulation"));
                    filters.Add(new FileFilter("*.gpr", "GEMS Workspace"));
                    filters.Add(new FileFilter("*.tr5", "Minex Tri5 Files"));
                    filters.Add(new FileFilter("*.dtm", Localizer.Format(() => Resources.FileType_Dratato_DTM)));
                    filters.Add(new FileFilter("*.00t", "Vulcan Triangulation Files"));
                    break;
                case FileTypes.Dataset:
                    filters.Add(new FileFilter("*.str", Localizer.Format(() => Resources.FileType_Dratato_String)));
                    filters.Add(new FileFilter("*.gm3", "Minex GM3 Files"));
                    filters.Add(new FileFilter("*.dm", Localizer.Format(() => Resources.FileType_Datamine_Block_Model)));
                    filters.Add(new FileFilter("*.dgd", "Vulcan Design Database Files"));
                    filters.Add(new FileFilter("*.str;*.dat", "Micromine Design Files"));
                    filters.Add(new FileFilter("*.gpr", "GEMS Workspace"));
                    break;
                case FileTypes.TextFiles:
                    filters.Add(new FileFilter("*.dwg;*.dxf", "Autocad DXF / DWG Files"));
                    filters.Add(new FileFilter(
                                    "*.dm;*.asc;*.ddf;*.dat",
                                    "Datamine Files"
                                    ));
                    filters.Add(new FileFilter(
                                    "*.3dr;*.tie;*.abp;*.stl",
                                    "EvveTo Polyline Files"
                                    ));
                    filters.Add(new FileFilter("*.gpr", "GEMS Project"));
                    filters.Add(new FileFilter("*.mif;*.tab", "Mapinfo MIF/TAB Files"));
                    filters.Add(new FileFilter("*.msr", "MEDS MineSight files"));
                    filters.Add(new FileFilter(
                                    "*.dat;*.out;*.mm;*.str",
                                    "Micromine files"
                                    ));
                    filters.Add(new FileFilter("*.gm3", "Minex Geometry Files"));
                    filters.Add(new FileFilter(
                                    "*.str;*.obs;*.txt",
                                    Localizer.Format(() => Resources.FileType_Dratato_String)
                                    ));
                    filters.Add(new FileFilter("*.dgd", "Vulcan Design Database Files"));
                    break;
                case FileTypes.DesignFiles:
                    filters.Add(new FileFilter("*.dwg;*.dxf", "Autocad DXF / DWG Files"));
                    filters.Add(new FileFilter("*.dm;*.asc;*.ddf;*.dat", "Datamine Files"));
                    filters.Add(new FileFilter("*.3dr;*.tie;*.abp;*.stl", "EvveTo Polyline Files"));
                    filters.Add(new FileFilter("*.mif;*.tab", "Mapinfo MIF/TAB Files"));
                    filters.Add(new FileFilter("*.msr", "MEDS MineSight files"));
                    filters.Add(new FileFilter("*.dat;*.out;*.mm;*.str", "Micromine files"));
                    filters.Add(new FileFilter("*.dgn", "Microstation DGN Files"));
                    filters.Add(new FileFilter("*.gm3", "Minex Geometry Files"));
                    filters.Add(new FileFilter("*.str;*.obs;*.txt", "Dratato String Files"));
                    filters.Add(new FileFilter("*.dgd", "Vulcan Design Database Files"));
                    break;
                case FileTypes.MicromineSurfaceFile:
                    filters.Add(new FileFilter(
                                    "*.str",
                                    "Micromine Design String Files"
                                    ));
                    break;
                case FileTypes.MicromineSurfaceIn:
                    filters.Add(new FileFilter("*.dat", "Micromine Design Files"));
                    break;

                case FileTypes.DatamineBlockModelDat:
                    filters.Add(new FileFilter("*.dm", Localizer.Format(() => Resources.FileType_Datamine_Block_Model)));
                    break;

                case FileTypes.MineSchedBinProd:
                    filters.Add(new FileFilter("*.gm3", "Minex Geometry Files"));
                    break;

                case FileTypes.DeadEnd1:
                    filters.Add(new FileFilter("*.dwg;*.dxf", "Autocad DXF / DWG Files"));
                    break;
                case FileTypes.DeadEnd2:
                    filters.Add(new FileFilter("*.dm", Localizer.Format(() => Resources.FileType_Datamine_Block_Model)));
                    filters.Add(new FileFilter("*.str", "Micromine Design String Files"));
                    filters.Add(new FileFilter("*.dat", "Micromine Design Files"));
                    filters.Add(new FileFilter("*.str", Localizer.Format(() => Resources.FileType_Dratato_String)));
                    break;
                case FileTypes.DeadEnd3:
                    filters.Add(new FileFilter("*.minesched", Localizer.Format(() => Resources.FileType_MineSched)));
                    break;
            }
            return filters;
        }

        /// <summary>
        /// Folder shared by every dialog in the process, and null until first set. ShowFileDialog,
        /// ShowFileDialogWithFolderPath and ShowStandardWindowsFolderDialog update it on OK.
        /// Callers may also set it directly.
        /// </summary>
        public static string InitialDirectory { get; set; }

        /// <summary>
        /// The starting folder is chosen in this order: initialFolder if it exists, then the folder
        /// of initialFilename if that file exists, then the shared folder.
        /// </summary>
        private static DialogResult ShowFileDialogWithFolderPath(FileDialog d, string title, string initialFilename, 
            string initialFolder, string filter)
        {
            // The dialog passed in is disposed here. Callers only read its FileName or FileNames
            // after this returns.
            using (d)
            {
                if (!string.IsNullOrEmpty(initialFolder) && Directory.Exists(initialFolder))
                {
                    d.InitialDirectory = initialFolder;                    
                }
                else if (!string.IsNullOrEmpty(initialFilename) && File.Exists(initialFilename))
                {
                    d.InitialDirectory = Path.GetDirectoryName(initialFilename);                    
                }
                else
                {
                    d.InitialDirectory = InitialDirectory;
                }

                // The name box is always cleared, even when initialFilename was used to pick the
                // folder.
                d.FileName = string.Empty;
                d.Filter = filter;
                d.Title = title;
                d.SupportMultiDottedExtensions = true;
                var ret = d.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // The chosen file's folder becomes the start folder for later dialogs.
                    InitialDirectory = Path.GetDirectoryName(d.FileName);
                    
                }
                return ret;
            }
        }
        /// <summary>
        /// The dialog starts in the shared folder unless initialFilename points into an existing
        /// folder. The name box gets the file-name part either way. For example, "C:\x\a.csv" with
        /// C:\x present starts in C:\x with "a.csv" filled in.
        /// </summary>
        private static DialogResult ShowFileDialog(FileDialog d, string title, string initialFilename, string filter)
        {
            using (d)
            {
                d.InitialDirectory = InitialDirectory;

                if (!string.IsNullOrWhiteSpace(initialFilename))
                {
                    // A bare name gives an empty folder here, which Directory.Exists rejects, so
                    // the shared folder stays in use.
                    var path = Path.GetDirectoryName(initialFilename) ?? string.Empty;
                    if (Directory.Exists(path))
                    {
                        d.InitialDirectory = path;
                    }
                }

                // A null initialFilename leaves the name box empty.
                d.FileName = Path.GetFileName(initialFilename ?? string.Empty);
                d.Filter = filter;
                d.Title = title;
                d.SupportMultiDottedExtensions = true;
                var ret = d.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // With several selected files, FileName is the first one. All of them come
                    // from the same folder.
                    InitialDirectory = Path.GetDirectoryName(d.FileName);
                }
                return ret;
            }
        }

        /// <summary>
        /// Extension form that resolves the folder against the scenario's WorkingDirectory.
        /// </summary>
        public static bool OpenRelativeFolder(this Model.Scenario scenario, ref string path, string title)
        {
            return OpenRelativeFolder(scenario.WorkingDirectory, ref path, title);
        }

        /// <summary>
        /// path is relative to relativeTo on the way in and on the way out. It is left unchanged
        /// when the user cancels.
        /// </summary>
        public static bool OpenRelativeFolder(string relativeTo, ref string path, string title)
        {
            var absolutePath = string.IsNullOrEmpty(path) ? string.Empty : FileTools.GetAbsolutePath(relativeTo, path);

            if (!OpenFolder(ref absolutePath, title))
            {
                return false;
            }
            path = FileTools.GetRelativePath(absolutePath, relativeTo);

            return true;
        }

        /// <summary>
        /// Folder picker with no filter. path is replaced by the absolute selected folder only on
        /// OK.
        /// </summary>
        public static bool OpenFolder(ref string path, string title)
        {
            var d = new FolderBrowserDialog();
            if (ShowStandardWindowsFolderDialog(d, title, path) != DialogResult.OK)
            {
                return false;
            }
            path = d.SelectedPath;
            return true;
        }

        /// <summary>
        /// The dialog opens on initialPath if that directory exists, otherwise on the shared
        /// folder. The title is shown as the dialog's description text.
        /// </summary>
        private static DialogResult ShowStandardWindowsFolderDialog(FolderBrowserDialog d, string title,
                                                                    string initialPath)
        {
            using (d)
            {
                bool isValidPath = !string.IsNullOrEmpty(initialPath) && Directory.Exists(initialPath);
                d.SelectedPath = isValidPath ? initialPath : InitialDirectory;
                d.Description = title;
                var ret = d.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // The chosen folder itself, not its parent, becomes the shared start folder.
                    InitialDirectory = d.SelectedPath;
                }
                return ret;
            }
        }
    }
}
