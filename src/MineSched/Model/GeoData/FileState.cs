using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Model.GeoData
{
  /// <summary>
  /// A file's path with its write time and content checksum when read, so that a later read
  /// tells whether the file changed. A missing file has the earliest file time and checksum 0.
  /// </summary>
  [Serializable]
  public class FileState
  {
    private FileState(string path, ModificationSnapshot writeTimeStamp)
    {
      Path = path;
      WriteTimeStamp = writeTimeStamp;
    }

    public string Path { get; private set; }

    public ModificationSnapshot WriteTimeStamp { get; private set; }

    /// <summary>The state of a file named relative to a working directory.</summary>
    public static FileState Get(string workingDirectory, FileReference file)
    {
      return Get(file == null || string.IsNullOrEmpty(file.Value) ? null : file.GetAbsolutePath(workingDirectory));
    }

    /// <summary>The state of a file given by its full path; null stands for no file.</summary>
    public static FileState Get(string path)
    {
      var snapshot = new ModificationSnapshot { ModifiedUtc = DateTime.FromFileTimeUtc(0) };
      if (path != null && File.Exists(path))
      {
        snapshot.ModifiedUtc = File.GetLastWriteTimeUtc(path);
        var crc = new Crc32();
        using (var stream = File.OpenRead(path))
        {
          var buffer = new byte[65536];
          int read;
          while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            crc.Update(new ArraySegment<byte>(buffer, 0, read));
        }
        snapshot.ModificationCheckSum = (uint) crc.Value;
      }
      return new FileState(path, snapshot);
    }

    public override bool Equals(object obj)
    {
      var other = obj as FileState;
      return other != null && string.Equals(other.Path, Path, StringComparison.OrdinalIgnoreCase) && other.WriteTimeStamp.Equals(WriteTimeStamp);
    }

    public override int GetHashCode()
    {
      return (Path ?? "").ToLowerInvariant().GetHashCode() ^ WriteTimeStamp.ModificationCheckSum.GetHashCode();
    }
  }
}
