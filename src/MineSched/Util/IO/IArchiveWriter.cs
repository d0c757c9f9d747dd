/*
 * Interface for writing named archive entries from bytes or text.
 */
using System;

namespace MineSched.Util.IO
{
    public interface IArchiveWriter : IDisposable
    {
        void WriteFile(string filename, byte[] data);

        void WriteFile(string filename, String text);
    }
}
