/*
 * Writes named entries into a new zip file through SharpZipLib, optionally protected by a
 * password. Each WriteFile call adds one entry, with text stored as UTF-8. Dispose closes the zip
 * stream first and the file stream second.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace MineSched.Model.IO
{
    public class ZipArchiveWriter : MineSched.Util.IO.IArchiveWriter
    {
        private ZipOutputStream _Output;
        private FileStream      _FileStream;

        public ZipArchiveWriter( string filename )
        {
            // FileMode.Create overwrites an existing file of the same name.
            _FileStream = new FileStream(filename, FileMode.Create);
            _Output = new ZipOutputStream(_FileStream);
        }


        public ZipArchiveWriter( string filename, string password )
        {
            _FileStream = new FileStream( filename, FileMode.Create );
            _Output = new ZipOutputStream(_FileStream);

            // Setting the password on the output stream makes the entries written after it
            // encrypted.
            _Output.Password = password;
        }

        public void WriteFile( string filename, byte[] data )
        {
            var entry = new ZipEntry( filename );
            entry.DateTime = DateTime.Now;
            // PutNextEntry closes any previous entry, so consecutive WriteFile calls produce
            // separate entries.
            _Output.PutNextEntry( entry );
            _Output.Write( data, 0, data.Length );
        }


        public void WriteFile( string filename, string text )
        {
            // A parameterless UTF8Encoding writes no byte-order mark.
            var encodeing = new UTF8Encoding();
            WriteFile( filename, encodeing.GetBytes( text ) );
        }


        public void Dispose()
        {
            // Disposing the zip stream first lets it finish the archive before the underlying file
            // is closed.
            _Output.Dispose();
            _FileStream.Dispose();
        }
    }
}
