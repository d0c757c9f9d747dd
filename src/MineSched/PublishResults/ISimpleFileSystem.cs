/*
 * Abstracts the file access that publishing needs: existence checks, text and binary readers, text
 * writers in create or append mode, and absolute path resolution. CanWrite tells callers whether
 * writing is possible.
 */
using MineSched.Util.Localization;
using System.IO;
using System.Text;

namespace MineSched.PublishResults
{
    public interface ISimpleFileSystem
    {
        bool FileExists(string filename);

        TextReader GetTextReader(string filename, Encoding encoding);

        bool CanWrite();

        TextWriter GetTextWriter(string path, TextWriterMode mode, Encoding encoding);

        BinaryReader GetBinaryReader(string blocksFilePath, Encoding encoding);
        string GetAbsolutePath(string fileName);
    }
}
