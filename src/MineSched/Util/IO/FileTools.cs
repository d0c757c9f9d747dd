using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using MineSched.Util.MineSchedTasks;

namespace MineSched.Util.IO
{
    /// <summary>
    /// Path and file helpers. The static members are the shared rules; an instance answers the
    /// IFileTools questions from the real file system.
    /// </summary>
    public class FileTools : IFileTools
    {
        /// <summary>
        /// The extension of scenarios written by this version.
        /// </summary>
        public const string MineSchedExtension = ".minesched";

        private static readonly string[] LegacyMineSchedExtensions = { ".minesched_prod", ".minesched_dev" };

        private static readonly string[] ExcelExtensions = { ".xls", ".xlsx", ".xlsm" };

        /// <summary>
        /// The characters Windows refuses in a file name, so that names made here are safe on
        /// every system the scenario travels to.
        /// </summary>
        private static readonly char[] UnsafeFilenameChars =
            Path.GetInvalidFileNameChars().Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).Distinct().ToArray();

        /// <summary>
        /// Matches the \\server\share (or //server/share) start of a UNC path.
        /// </summary>
        public static readonly Regex UNCServerAndSharePattern = new Regex(@"^(\\\\|//)[^\\/]+[\\/][^\\/]+", RegexOptions.Compiled);

        #region Paths

        /// <summary>
        /// Resolves path against basePath; a rooted path is only normalised. Windows separators in
        /// either are read as separators on every system.
        /// </summary>
        public static string GetAbsolutePath(string basePath, string path)
        {
            path = ToPlatformSeparators(path);
            basePath = ToPlatformSeparators(basePath);

            if (string.IsNullOrEmpty(path))
            {
                path = ".";
            }

            if (!Path.IsPathRooted(path) && !string.IsNullOrEmpty(basePath))
            {
                path = Path.Combine(basePath, path);
            }

            return Path.GetFullPath(path);
        }

        /// <summary>
        /// The path of path seen from the folder relativeTo, e.g. "..\data\a.csv"; a path on
        /// another root is returned absolute.
        /// </summary>
        public static string GetRelativePath(string path, string relativeTo)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(relativeTo))
            {
                return path;
            }

            string absolutePath = GetAbsolutePath(relativeTo, path);
            string[] pathParts = SplitPath(absolutePath);
            string[] baseParts = SplitPath(GetAbsolutePath(null, relativeTo));

            int common = 0;
            while (common < pathParts.Length && common < baseParts.Length &&
                   string.Equals(pathParts[common], baseParts[common], PathComparison))
            {
                common++;
            }

            if (common == 0)
            {
                return absolutePath;
            }

            var parts = new List<string>();
            parts.AddRange(Enumerable.Repeat("..", baseParts.Length - common));
            parts.AddRange(pathParts.Skip(common));

            return parts.Count == 0 ? "." : string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }

        public static string CombinePath(params string[] paths)
        {
            return Path.Combine(paths.Select(ToPlatformSeparators).ToArray());
        }

        /// <summary>
        /// True when path lies inside basePath (basePath itself is not a child).
        /// </summary>
        public static bool IsChildPath(string basePath, string path)
        {
            string parent = GetAbsolutePath(null, basePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string child = GetAbsolutePath(basePath, path);

            return child.StartsWith(parent, PathComparison) && child.Length > parent.Length;
        }

        public static bool IsUncPath(string path)
        {
            return !string.IsNullOrEmpty(path) && UNCServerAndSharePattern.IsMatch(path);
        }

        public static bool IsValidAbsolutePath(string path)
        {
            string reason;
            return IsValidAbsolutePath(path, out reason);
        }

        /// <summary>
        /// A valid absolute path is not empty, holds no invalid character and is rooted; reason
        /// tells which test failed.
        /// </summary>
        public static bool IsValidAbsolutePath(string path, out string reason)
        {
            reason = null;

            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
            {
                reason = "The path is empty.";
            }
            else if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                reason = "The path contains invalid characters.";
            }
            else if (!IsRooted(path))
            {
                reason = "The path is not an absolute path.";
            }

            return reason == null;
        }

        /// <summary>
        /// Shortens a long path for display by replacing middle folders with "...", keeping the
        /// root and the file name, e.g. "C:\...\Results\scenario.minesched".
        /// </summary>
        public static string ShortenPath(string path, int maxLength = 50)
        {
            if (path == null || path.Length <= maxLength)
            {
                return path;
            }

            char separator = path.IndexOf('\\') >= 0 ? '\\' : Path.DirectorySeparatorChar;
            string[] parts = path.Split(separator);
            if (parts.Length <= 2)
            {
                return path;
            }

            string head = parts[0] + separator + "...";
            string tail = parts[parts.Length - 1];

            // Folders are added back from the end while the result still fits.
            for (int i = parts.Length - 2; i > 0; i--)
            {
                string longer = parts[i] + separator + tail;
                if (head.Length + 1 + longer.Length > maxLength)
                {
                    break;
                }

                tail = longer;
            }

            return head + separator + tail;
        }

        /// <summary>
        /// Replaces every character that a file name may not hold with '_'.
        /// </summary>
        public static string MakeSafeFilename(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            var builder = new StringBuilder(name);
            for (int i = 0; i < builder.Length; i++)
            {
                if (Array.IndexOf(UnsafeFilenameChars, builder[i]) >= 0)
                {
                    builder[i] = '_';
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Keeps path when it already ends in one of the extensions (given without the dot);
        /// otherwise appends the first.
        /// </summary>
        public static string EnsureHasExtension(string path, params string[] extensions)
        {
            if (string.IsNullOrEmpty(path) || extensions.Length == 0 ||
                extensions.Any(ext => path.EndsWith("." + ext.TrimStart('.'), StringComparison.OrdinalIgnoreCase)))
            {
                return path;
            }

            return path + "." + extensions[0].TrimStart('.');
        }

        #endregion

        #region File types

        public static bool IsFilenameExcel(string filename)
        {
            return HasExtension(filename, ExcelExtensions);
        }

        public static bool IsFilenameExcel97(string filename)
        {
            return HasExtension(filename, ".xls");
        }

        public static bool IsFilenameMineSchedCurrentVersion(string filename)
        {
            return HasExtension(filename, MineSchedExtension);
        }

        public static bool IsFilenameLegacyMineSched(string filename)
        {
            return HasExtension(filename, LegacyMineSchedExtensions);
        }

        public static bool IsFilenameMineSched(string filename)
        {
            return IsFilenameMineSchedCurrentVersion(filename) || IsFilenameLegacyMineSched(filename);
        }

        public static string GetMineSchedFilename(string name)
        {
            return name + MineSchedExtension;
        }

        #endregion

        #region Temporary files

        /// <summary>
        /// A unique, not yet existing file in the temp folder with the given extension.
        /// </summary>
        public static TempFile GetTempFile(string extension)
        {
            return new TempFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.')));
        }

        public static TempFile GetTempCSV()
        {
            return GetTempFile("csv");
        }

        public static TempFile GetTempMineSchedFilename()
        {
            return GetTempFile(MineSchedExtension);
        }

        #endregion

        #region Reading and copying

        /// <summary>
        /// Reads up to maxLines lines from line firstLine (zero-based) on; null when the file does
        /// not exist. lineCount is the number of lines read.
        /// </summary>
        public static TextReader ReadTextFileLines(string filename, int firstLine, int maxLines, out int lineCount)
        {
            lineCount = 0;
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return null;
            }

            var lines = File.ReadLines(filename).Skip(Math.Max(0, firstLine)).Take(maxLines).ToList();
            lineCount = lines.Count;

            return new StringReader(string.Join(Environment.NewLine, lines));
        }

        /// <summary>
        /// Copies source into destination with all files and subfolders, skipping any file or
        /// folder for which canCopy is false. Stops when progress reports cancelling.
        /// </summary>
        public static void CopyFolder(string source, string destination, IProgressFeedback progress, Func<string, bool> canCopy)
        {
            Directory.CreateDirectory(destination);

            foreach (string file in Directory.GetFiles(source))
            {
                if (progress != null && progress.Cancelling)
                {
                    return;
                }

                if (canCopy == null || canCopy(file))
                {
                    if (progress != null)
                    {
                        progress.SubTask = Path.GetFileName(file);
                    }

                    File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
                }
            }

            foreach (string folder in Directory.GetDirectories(source))
            {
                if (canCopy == null || canCopy(folder))
                {
                    CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)), progress, canCopy);
                }
            }
        }

        #endregion

        #region IFileTools Members

        public string Combine(params string[] paths)
        {
            return CombinePath(paths);
        }

        public string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(ToPlatformSeparators(path));
        }

        public bool IsFileExist(string path)
        {
            return File.Exists(path);
        }

        public bool IsDirectoryExist(string path)
        {
            return Directory.Exists(path);
        }

        public bool IsStringValidFolderPath(string path)
        {
            return IsValidAbsolutePath(path);
        }

        public DateTime GetLastModifiedOn(string path)
        {
            return File.GetLastWriteTime(path);
        }

        #endregion

        #region Helpers

        private static StringComparison PathComparison
        {
            get { return Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal; }
        }

        /// <summary>
        /// Scenarios store Windows paths; elsewhere their backslashes are read as separators.
        /// </summary>
        private static string ToPlatformSeparators(string path)
        {
            if (path == null || Path.DirectorySeparatorChar == '\\' || IsUncPath(path))
            {
                return path;
            }

            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static bool IsRooted(string path)
        {
            path = ToPlatformSeparators(path);
            if (Path.DirectorySeparatorChar == '\\')
            {
                // "\folder" is rooted on the current drive only; a drive or a UNC share is needed.
                return (path.Length >= 3 && path[1] == ':' && (path[2] == '\\' || path[2] == '/')) || IsUncPath(path);
            }

            return Path.IsPathRooted(path);
        }

        private static string[] SplitPath(string fullPath)
        {
            return fullPath.TrimEnd(Path.DirectorySeparatorChar)
                           .Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.None);
        }

        private static bool HasExtension(string filename, params string[] extensions)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            string extension = Path.GetExtension(filename);
            return extensions.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
