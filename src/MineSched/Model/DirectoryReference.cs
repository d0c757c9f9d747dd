using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using MineSched.Util;
using MineSched.Util.IO;

namespace MineSched.Model
{
	/// <summary>
	/// Encapsulates a reference to a directory
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(DirectoryReferenceConverter))]
	public class DirectoryReference: IEquatable<DirectoryReference>, IComparable, IComparable<DirectoryReference>, ICloneable
	{
		#region fields
		/// <summary>
		/// Represents the value of an empty directory reference
		/// </summary>
		public static readonly DirectoryReference Empty = new DirectoryReference();

		private string _Value;
		#endregion

		#region ctor

		/// <summary>
		/// Constructs an instance of <see cref="DirectoryReference"/> 
		/// that represents an empty directory name
		/// </summary>
		public DirectoryReference()
		{
			// Value is never null. Both constructors store "" in place of null.
			_Value = "";
		}

		/// <summary>
		/// Constructs an instance of <see cref="DirectoryReference"/> 
		/// that represents a corresponding file system name
		/// </summary>
		/// <param name="value"></param>
		public DirectoryReference(string value)
		{
			_Value = value ?? "";
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets the value of this directory name
		/// </summary>
		public string Value
		{
			get
			{
				return this._Value;
			}
		}
		#endregion

		#region methods

		/// <summary>
		/// Interprets the name of this directory relative to some other file/directory
		/// </summary>
		/// <param name="relativeTo">The name of the file/directory that this name is re.</param>
		/// <returns>The absolute directory name appropriate given the source directory</returns>
		/// <remarks>Answers <c>null</c> if this name refers to a network drive but it is not a full qualified name</remarks>
		public string GetAbsolutePath(string relativeTo)
		{
			// May return null; see the remarks above. Callers must check the result.
			return FileTools.GetAbsolutePath(relativeTo, this.Value);
		}

		/// <summary>
		/// Lists all the files in this directory relative to some other directory
		/// </summary>
		/// <param name="relativeTo">The file/directory to interpret the location relative to</param>
		/// <returns>The files</returns>
		public IEnumerable<string> GetFiles(string relativeTo)
		{
			var path = this.GetAbsolutePath(relativeTo);
			// An unresolvable or nonexistent directory yields an empty sequence, not an exception.
			if ((path != null) && Directory.Exists(path))
			{
				return Directory.GetFiles(path);
			}

			return Enumerable.Empty<string>();
		}

		/// <summary>
		/// Converts this directory reference as it is now expressed relative to 
		/// some other source directory to another where it will now be used relative to
		/// some source directory
		/// </summary>
		/// <param name="wasRelativeTo">The name of the source directory that this name was interpreted relative to before</param>
		/// <param name="nowRelativeTo">The name of the directory that this name will be used relative to now</param>
		/// <returns>Returns a copy of this name expressed relative to the new relative path.</returns>
		public DirectoryReference GetRelativeTo(string wasRelativeTo, string nowRelativeTo)
		{
			var directoryName = this.Value;
			// A blank or whitespace name stands for the current directory. The result of this
			// method is therefore never blank.
			if ((directoryName == null) || (directoryName.Trim() == ""))
			{
				directoryName = ".";
			}

            // Only relative names are re-based, and only when the base actually changes to a
            // rooted path. Otherwise the name is returned as is.
            if (!String.IsNullOrEmpty(directoryName) && !Path.IsPathRooted(directoryName) && wasRelativeTo != nowRelativeTo && Path.IsPathRooted(nowRelativeTo))
            {
                var absolutePath = FileTools.GetAbsolutePath(wasRelativeTo, directoryName);
                directoryName = FileTools.GetRelativePath(absolutePath, nowRelativeTo);
            }

			return (DirectoryReference) directoryName;
		}
		#endregion

		#region operators

		/// <summary>
		/// Interprets a directory reference as a string name
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static implicit operator string(DirectoryReference rhs)
		{
			// Null converts to "", matching the Empty reference.
			if (rhs == null)
			{
				return "";
			}

			return rhs.Value;
		}

		/// <summary>
		/// Interprets a string as a directory name reference
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static implicit operator DirectoryReference(string rhs)
		{
			return new DirectoryReference(rhs);
		}
		#endregion

		#region overrides
		/// <summary>
		/// Gets the hash-code for this directory reference
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash and Equals both use Value with ordinal, case-sensitive string comparison. Paths
			// differing only in case are distinct.
			return this._Value.GetHashCode();
		}

		public override string ToString()
		{
			return this.Value;
		}

		public override bool Equals(object obj)
		{
			var otherRef = obj as DirectoryReference;
			return otherRef != null ? this.Value.Equals(otherRef.Value) : false;
		}
		#endregion

		#region IEquatable<DirectoryReference> methods

		bool IEquatable<DirectoryReference>.Equals(DirectoryReference other)
		{
			return this.Value == other.Value;
		}
		#endregion

		#region IComparable methods

		int IComparable.CompareTo(object obj)
		{
			var aDirectoryReference = obj as DirectoryReference;
			if (aDirectoryReference != null)
			{
				return this.Value.CompareTo(aDirectoryReference.Value);
			}
			if (obj is IComparable)
			{
				// For other comparable objects the comparison is delegated to that object with
				// this reference as the argument.
				return ((IComparable) obj).CompareTo(this);
			}

			// Anything non-comparable, including null, sorts before this reference.
			return 1;
		}

		int IComparable<DirectoryReference>.CompareTo(DirectoryReference other)
		{
			return this.Value.CompareTo(other.Value);
		}
		#endregion

		#region ICloneable
		/// <summary>
		/// Clones a copy of this name
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Returns a new instance with the same Value, never the shared Empty.
			return new DirectoryReference(this.Value);
		}
		#endregion
	}
}
