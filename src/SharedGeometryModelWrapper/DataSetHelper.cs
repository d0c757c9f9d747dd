/*
 * Wraps a native data set: the constructor copies the given native data set into a freshly
 * allocated 8-byte block, and the other members forward to Module1 calls on that pointer. Two
 * managed caches, of string and triobject wrappers, are kept in step with changes on the native
 * side. Clearing or re-flagging the data set empties or drops those caches, and disposal releases
 * the native side through delete().
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace SharedGeometryModelWrapper
{
	public unsafe partial class DataSetHelper : IDisposable
	{
		internal SADM.DataSetHelper* _ptr;
		private List<StringHelper> _strings;
		private List<TriobjectHelper> _triobjects;
		public static DataSetHelper NULL_HANDLE;

		internal DataSetHelper(SADM.DataSetHelper* dataSetHelper)
		{
			// If this allocation returns null, the wrapper is still built with _ptr null, and
			// later Module1 calls receive that null.
			SADM.DataSetHelper* ptr = (SADM.DataSetHelper*)Module1.AllocateMemory(8u);
			bool success = false;
			try
			{
				if (ptr != null)
				{
					this._ptr = Module1.AssignDataSet(ptr, dataSetHelper);
					success = true;
				}
				else
				{
					this._ptr = null;
					success = true;
				}
			}
			finally
			{
				// success is set in both branches, so the block is freed here only when
				// AssignDataSet throws.
				if (!success)
					Module1.delete((void*)ptr);
			}
		}

		private void DestroySelf()
		{
			delete();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Load(string url, IEnumerable<string> filterObjects)
		{
			return Load(url, null, filterObjects);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Load(string filename)
		{
			return Load(filename, null, null);
		}

		public void ClearDataSet()
		{
			// Native data is cleared first and the cached wrappers are emptied after it; the
			// null-conditional calls skip caches that were never created.
			Module1.ClearDataSet(_ptr);
			_strings?.Clear();
			_triobjects?.Clear();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RepairSolid([MarshalAs(UnmanagedType.U1)] bool setAsSolid)
		{
			// After the flag call, both caches are emptied and set to null, so no wrapper from
			// before the call is kept; the native result is returned unchanged.
			bool ret = Module1.SetDataSetFlag(_ptr, setAsSolid);
			if (_strings != null)
			{
				_strings.Clear();
				(_strings as IDisposable)?.Dispose();
				_strings = null;
			}
			if (_triobjects != null)
			{
				_triobjects.Clear();
				(_triobjects as IDisposable)?.Dispose();
				_triobjects = null;
			}
			return ret;
		}

		public int TriangleCount
		{
			get => Module1.GetDataSetCount(_ptr);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
			// Both branches call DestroySelf, so a call with false and an explicit Dispose() free
			// the native data set the same way.
			if (isDisposing)
			{
				DestroySelf();
			}
			else
			{
				DestroySelf();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
