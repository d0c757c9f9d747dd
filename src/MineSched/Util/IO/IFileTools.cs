using System;

namespace MineSched.Util.IO
{
    /// <summary>
    /// The file system questions a view model asks, as an interface so that they can be answered
    /// without touching the disk.
    /// </summary>
    public interface IFileTools
    {
        string Combine(params string[] paths);

        string GetDirectoryName(string path);

        bool IsFileExist(string path);

        bool IsDirectoryExist(string path);

        /// <summary>
        /// True when the text could name a folder: not empty, rooted and free of invalid characters.
        /// </summary>
        bool IsStringValidFolderPath(string path);

        DateTime GetLastModifiedOn(string path);
    }
}
