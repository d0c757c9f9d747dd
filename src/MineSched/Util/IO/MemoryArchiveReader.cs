/*
 * Serves archive reads from a caller-supplied map of entry names to bytes, such as the Files map a
 * MemoryArchiveWriter fills. ReadText decodes the same bytes as UTF-8.
 */
using System.Collections.Generic;
using System.Text;

namespace MineSched.Util.IO
{
    public class MemoryArchiveReader : IArchiveReader
    {
        private Encoding encoding = new UTF8Encoding();
        private IDictionary<string, byte[]> files;
        private string name;

        public MemoryArchiveReader(string name, IDictionary<string, byte[]> files)
        {
            // The dictionary is kept by reference, so later changes made through it show up in
            // reads.
            this.files = files;
            this.name = name;
        }

        public string Filename
        {
            get
            {
                return name;
            }
        }

        public string ReadText(string filename)
        {
            return encoding.GetString(ReadBytes(filename));
        }

        public byte[] ReadBytes(string filename)
        {
            byte[] data;
            if (files.TryGetValue(filename, out data))
            {
                return data;
            }

            // A missing entry gives an empty array rather than an error, so ReadText then returns
            // an empty string; FileExists tells absence apart.
            return new byte[0];
        }

        public bool FileExists(string filename)
        {
            return files.ContainsKey(filename);
        }

        public void Dispose()
        {
        }
    }
}
