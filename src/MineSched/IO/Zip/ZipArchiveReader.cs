/*
 * Reads a zip archive entirely during construction, copying each file entry's bytes into a
 * dictionary keyed by entry name, so every later query and read is served from memory. The
 * password callback is consulted when a crypted file entry is met and no password is held yet, and
 * its answer is kept for later entries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using MineSched.Util.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace MineSched.IO.Zip
{
    public class ZipArchiveReader : IArchiveReader, IDisposable
    {
        private string _Filename;
        /// <summary>
        /// Chains to the stream constructor, so the archive is fully loaded before _Filename is
        /// set; Filename stays null for stream-built readers.
        /// </summary>
        public ZipArchiveReader(string filename, Func<string> askForPassword)
            : this(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read), askForPassword)
        {
            _Filename = filename;
        }

        private Dictionary<string, byte[]> _FileData;

        public IEnumerable<string> Filenames
        {
            get
            {
                return _FileData.Keys;
            }
        }

        public ZipArchiveReader(Stream baseInputStream, Func<string> askForPassword)
        {
            _FileData = new Dictionary<string, byte[]>();

            String password = null;
            LoadZipIntoMemory(askForPassword, password, baseInputStream);
        }

        private void LoadZipIntoMemory(Func<string> askForPassword, string password, Stream baseInputStream)
        {
            using (ZipInputStream zipInputStream = new ZipInputStream(baseInputStream))
            {
                ZipEntry entry;
                while ((entry = zipInputStream.GetNextEntry()) != null)
                {
                    // Directory entries are skipped, so Filenames lists files only.
                    if (entry.IsFile)
                    {
                        // A null answer leaves password null, so the next crypted entry asks
                        // again; without a callback the entry is read with no password.
                        if (entry.IsCrypted && password == null)
                        {
                            if (askForPassword != null)
                            {
                                password = askForPassword();
                                zipInputStream.Password = password;
                            }
                        }

                        using (MemoryStream buffer = new MemoryStream())
                        {
                            zipInputStream.CopyTo(buffer);
                            // Dictionary.Add throws on a duplicate entry name, aborting
                            // construction.
                            _FileData.Add(entry.Name, buffer.ToArray());
                        }
                    }
                }
            }
        }

        public string Filename
        {
            get
            {
                return _Filename;
            }
        }

        public string ReadText(string filename)
        {
            byte[] data = ReadBytes(filename);
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(data);
        }

        /// <summary>
        /// Lookup needs the exact, case-sensitive entry name; a missing name yields an empty array,
        /// so ReadText then returns an empty string.
        /// </summary>
        public byte[] ReadBytes(string filename)
        {
            if (FileExists(filename))
            {
                return _FileData[filename];
            }
            else
            {
                return new byte[0];
            }
        }

        public bool FileExists(string filename)
        {
            return _FileData.ContainsKey(filename);
        }

        public void Dispose()
        {
        }
    }

}
