/*
 * Interface for reading named entries of an archive as text or bytes, with an existence check.
 */
using System;

namespace MineSched.Util.IO
{
    public interface IArchiveReader: IDisposable
    {
        String Filename
        {
            get;
        }

        string ReadText(string filename);

        byte[] ReadBytes(string filename);

        bool FileExists(string filename);
    }
}
