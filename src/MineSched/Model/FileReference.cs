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
	/// Encapsulates a reference to a file, stored as given (absolute or relative to the scenario)
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(FileReferenceConverter))]
	public class FileReference: IEquatable<FileReference>, IComparable, IComparable<FileReference>, ICloneable
	{
		#region fields
		/// <summary>
		/// Represents the value of an empty file reference
		/// </summary>
		public static readonly FileReference Empty = new FileReference();

		private string _Value;
		#endregion

		#region ctor

		/// <summary>
		/// Constructs an instance of <see cref="FileReference"/> 
		/// that represents an empty file name
		/// </summary>
		public FileReference()
		{
			// Value is never null. Both constructors store "" in place of null.
			_Value = "";
		}

		/// <summary>
		/// Constructs an instance of <see cref="FileReference"/> 
		/// that represents a corresponding file system name
		/// </summary>
		/// <param name="value"></param>
		public FileReference(string value)
		{
			_Value = value ?? "";
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets the value of this file name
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
		/// Interprets the name of this file relative to some other file/directory
		/// </summary>
		/// <param name="relativeTo">The name of the file/directory that this name is re.</param>
		/// <returns>The absolute file name appropriate given the source directory</returns>
		/// <remarks>Answers <c>null</c> if this name refers to a network drive but it is not a full qualified name</remarks>
		public string GetAbsolutePath(string relativeTo)
		{
			// May return null; see the remarks above. Callers must check the result.
			return FileTools.GetAbsolutePath(relativeTo, this.Value);
		}

		/// <summary>
		/// Converts this file reference as it is now expressed relative to 
		/// some other source directory to another where it will now be used relative to
		/// some source directory
		/// </summary>
		/// <param name="wasRelativeTo">The name of the source directory that this name was interpreted relative to before</param>
		/// <param name="nowRelativeTo">The name of the directory that this name will be used relative to now</param>
		/// <returns>Returns a copy of this name expressed relative to the new relative path.</returns>
		public FileReference GetRelativeTo(string wasRelativeTo, string nowRelativeTo)
		{
			var directoryName = this.Value;

            // Only relative names are re-based, and only when the base actually changes to a
            // rooted path. Otherwise the name is returned as is.
            if (!String.IsNullOrEmpty(directoryName) && !Path.IsPathRooted(directoryName) && wasRelativeTo != nowRelativeTo && Path.IsPathRooted(nowRelativeTo))
            {
                var absolutePath = FileTools.GetAbsolutePath(wasRelativeTo, directoryName);
                directoryName = FileTools.GetRelativePath(absolutePath, nowRelativeTo);
            }

			return (FileReference) directoryName;
		}
		#endregion

		#region operators

		/// <summary>
		/// Interprets a file reference as a string name
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static implicit operator string(FileReference rhs)
		{
			// Null converts to "", matching the Empty reference.
			if (rhs == null)
			{
				return "";
			}

			return rhs.Value;
		}

		/// <summary>
		/// Interprets a string as a file name reference
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static implicit operator FileReference(string rhs)
		{
			return new FileReference(rhs);
		}
		#endregion

		#region overrides
		/// <summary>
		/// Gets the hash-code for this file reference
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
			var otherRef = obj as FileReference;
			return otherRef != null ? this.Value.Equals(otherRef.Value) : false;
		}
		#endregion

		#region IEquatable<FileReference> methods

		bool IEquatable<FileReference>.Equals(FileReference other)
		{
			return this.Value == other.Value;
		}
		#endregion

		#region IComparable methods

		int IComparable.CompareTo(object obj)
		{
			var aFileReference = obj as FileReference;
			if (aFileReference != null)
			{
				return this.Value.CompareTo(aFileReference.Value);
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

		int IComparable<FileReference>.CompareTo(FileReference other)
		{
			return this.Value.CompareTo(other.Value);
		}
		#endregion

		#region ICloneable
		/// <summary>
		/// Clones a copy of this name
		/// </summary>
		/// <returns></returns>
		public FileReference Clone()
		{
			// Returns a new instance with the same Value, never the shared Empty.
			return new FileReference(this.Value);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
		#endregion
	}
}
