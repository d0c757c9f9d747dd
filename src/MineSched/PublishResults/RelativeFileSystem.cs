/*
 * Gives file access confined to one absolute base folder. Callers pass paths relative to that
 * folder, and each member resolves them through FileTools against the base. Every member except
 * GetAbsolutePath and CanWrite first calls EnsureChildPath, so a path that resolves outside the
 * base throws instead of touching the disk. The constructor rejects a base that is not a valid
 * absolute path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Util.IO;

namespace MineSched.PublishResults
{
    public class RelativeFileSystem : ISimpleFileSystem
    {
        public RelativeFileSystem(string basePath)
        {
            string reason;
            if (!FileTools.IsValidAbsolutePath(basePath, out reason))
            {
                throw new BasePathNotAnAbsolutePathException(basePath, reason);
            }
            this.basePath = basePath;
        }

        /// <summary>
        /// Checks whether this path exists in the directory, and is a file.
        /// </summary>
        public bool FileExists(string filename)
        {
            // A path outside the base throws rather than returning false.
            EnsureChildPath(filename); 
            return File.Exists(GetAbsolutePath(filename));
        }

        public bool FolderExists(string folderName)
        {
            EnsureChildPath(folderName);
            return Directory.Exists(GetAbsolutePath(folderName));
        }

        /// <summary>
        /// Gets a <see cref="StreamReader"/>. This method does not check whether the file exists!
        /// </summary>
        public TextReader GetTextReader(string filename, Encoding encoding)
        {
            EnsureChildPath(filename); 
            return new StreamReader(GetAbsolutePath(filename), encoding);
        }

        public BinaryReader GetBinaryReader(string filename, Encoding encoding)
        {
            EnsureChildPath(filename);
            // FileShare.Read lets others read the file while it is open but not write to it;
            // disposing the BinaryReader also closes the stream.
            return new BinaryReader(new FileStream(GetAbsolutePath(filename), FileMode.Open, FileAccess.Read,
                FileShare.Read), encoding);
        }

        public bool CanWrite()
        {
            return true;
        }

        public void DeleteFile(string filename)
        {
            EnsureChildPath(filename);
            // File.Delete does nothing when the file is absent.
            File.Delete(GetAbsolutePath(filename));
        }

        public void DeleteFolder(string folderName, bool recursive = true)
        {
            EnsureChildPath(folderName);
            // A name that resolves to the base itself passes EnsureChildPath, so this can delete
            // the base folder and, with recursive set, everything in it.
            Directory.Delete(GetAbsolutePath(folderName), recursive);
        }

        /// <summary>
        /// Gets a <see cref="StreamWriter" />. This method does not check whether the file exists!
        /// </summary>
        public TextWriter GetTextWriter(string filename, TextWriterMode mode, Encoding encoding)
        {
            EnsureChildPath(filename); 
            string fullPath = GetAbsolutePath(filename);
            string folder = Path.GetDirectoryName(fullPath);
            // Creates any missing parent folders and does nothing if they already exist.
            Directory.CreateDirectory(folder);
            // Append adds to an existing file; any other mode overwrites it.
            return new StreamWriter(fullPath, append: mode == TextWriterMode.Append, encoding: encoding);
        }

        public IEnumerable<string> GetFiles(string relativePath = "", string searchPattern = "*")
        {
            EnsureChildPath(relativePath);
            // Returned names are full paths because the folder passed is absolute, and the search
            // does not go into subfolders.
            return Directory.GetFiles(GetAbsolutePath(relativePath), searchPattern);
        }

        public string GetAbsolutePath(string relativePath)
        {
            // Does no containment check, so the result may lie outside the base.
            return FileTools.GetAbsolutePath(basePath, relativePath);
        }

        private void EnsureChildPath(string relativePath)
        {
            var absolutePath = GetAbsolutePath(relativePath);
            // The base folder itself is accepted, compared ordinally and ignoring case; any other
            // path must be a child of the base.
            if (String.Equals(absolutePath, basePath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (!FileTools.IsChildPath(basePath, absolutePath))
            {
                throw new RelativePathNotAChildPathException(relativePath, basePath); 
            }
        }

        private readonly string basePath;

        public class BasePathNotAnAbsolutePathException : Exception
        {
            public BasePathNotAnAbsolutePathException(string basePath, string reason)
                : base(string.Format("Base path '{0}' is not a valid absolute path for the following reason: '{1}'",
                    basePath, reason))
            {
            }
        }

        public class RelativePathNotAChildPathException : Exception
        {
            public RelativePathNotAChildPathException(string relativePath, string basePath)
                : base(string.Format("Relative path '{0}' resolves to path that is not a child of the base path '{1}'",
                    relativePath, basePath))
            {
            }
        }
    }
}
