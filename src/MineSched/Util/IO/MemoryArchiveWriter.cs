/*
 * Collects written entries in a dictionary exposed through Files, which can back a
 * MemoryArchiveReader; text is stored as UTF-8 bytes.
 */
using System.Collections.Generic;
using System.Text;

namespace MineSched.Util.IO
{
    public class MemoryArchiveWriter : IArchiveWriter
    {
        public IDictionary<string, byte[]> Files { get { return _Files; } }

        private Dictionary<string, byte[]> _Files = new Dictionary<string, byte[]>();

        public void WriteFile(string filename, byte[] data)
        {
            // Writing an existing name replaces its data, and the array is stored by reference,
            // not copied.
            _Files[filename] = data;
        }

        public void WriteFile(string filename, string text)
        {
            UTF8Encoding encoding = new UTF8Encoding();

            WriteFile(filename, encoding.GetBytes(text));
        }

        public void Dispose()
        {
        }

    }
}
