/*
 * Probes a path and caches what it finds: whether it names an existing file or directory, whether
 * its parent directory and root exist, and whether the root is a fixed local drive. Both
 * constructors clear every property first; the path constructor then calls InitFromPath.
 * Exceptions in either probing stage are swallowed and leave conservative values.
 */
namespace MineSched.Util.IO
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Xml.Serialization;

	/// <summary>
	/// Result from opening a file or directory.
	/// </summary>
	public class FileResult
	{
		public FileResult()
		{
			Reset();
		}

		public FileResult(string path)
		{
			Reset();
			InitFromPath(path);
		}

		public string Path { get; private set; }

		public bool PathExists { get; private set; }

		public bool PathDirectoryExists { get; private set; }

		public bool PathDriveExists { get; private set; }

		public bool IsLocalDrive { get; private set; }

		public FileInfo FileInfo { get; private set; }

		public DirectoryInfo DirectoryInfo { get; private set; }

		public void InitFromPath(string path)
		{
			Path = path;

			try
			{
				var driveRoot = System.IO.Path.GetPathRoot(Path);
				this.PathDriveExists = Directory.Exists(driveRoot);
				this.PathDirectoryExists = Directory.Exists(System.IO.Path.GetDirectoryName(Path));
				// A path matching the UNC server-and-share pattern counts as non-local without a
				// drive query; any other root is local only when DriveInfo reports Fixed.
				var match = FileTools.UNCServerAndSharePattern.Match(Path);
				if (match.Success)
				{
					this.IsLocalDrive = false;
				}
				else
				{
					this.IsLocalDrive = new DriveInfo(driveRoot).DriveType == DriveType.Fixed;
				}
			}
			catch (Exception)
			{
				// Any failure is treated as a local path with no drive and no parent directory.
				this.PathDriveExists = false;
				this.PathDirectoryExists = false;
				this.IsLocalDrive = true;
			}

			try
			{
				// FileInfo is tried first; an existing directory replaces it with DirectoryInfo,
				// while if neither exists FileInfo stays set and PathExists keeps its earlier
				// value.
				FileInfo = new System.IO.FileInfo(Path);
				if (FileInfo.Exists)
				{
					DirectoryInfo = null;
					PathExists = true;
				}
				else if (Directory.Exists(Path))
				{
					DirectoryInfo = new System.IO.DirectoryInfo(Path);
					FileInfo = null;
					PathExists = true;
				}
			}
			catch (Exception)
			{
				this.PathExists = false;
				FileInfo = null;
				DirectoryInfo = null;
			}
		}

		private void Reset()
		{
			Path = string.Empty;
			PathExists = false;
			PathDirectoryExists = false;
			PathDriveExists = false;
			// Defaults to local, matching the value used when probing fails.
			IsLocalDrive = true;

			FileInfo = null;
			DirectoryInfo = null;
		}
	}
}
