using System;
using System.IO;

namespace MineSched.Util.IO
{
    /// <summary>
    /// A file in the temp folder that is deleted when disposed.
    /// </summary>
    public class TempFile : IDisposable
    {
        /// <summary>
        /// Creates a new empty file with a unique name in the temp folder.
        /// </summary>
        public TempFile()
            : this(Path.GetTempFileName())
        {
        }

        /// <summary>
        /// Takes charge of the given file name; the file itself is not created.
        /// </summary>
        public TempFile(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; private set; }

        public void Dispose()
        {
            try
            {
                if (File.Exists(Filename))
                {
                    File.Delete(Filename);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public override string ToString()
        {
            return Filename;
        }
    }
}
