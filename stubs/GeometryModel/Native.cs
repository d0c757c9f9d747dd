// Stand-in for the native half of the CAD system's geometry model (SADM), which SharedGeometryModelWrapper's managed
// wrapper points at. A CAD system is not rebuilt here: each native handle is a small block of
// unmanaged memory holding a GCHandle to a plain in-memory object (see Model.cs).
using System;
using System.Runtime.InteropServices;

namespace SADM
{
    public struct DataSetHelper { public IntPtr Handle; }
    public struct TriobjectHelper { public IntPtr Handle; }
    public struct TrisolationHelper { public IntPtr Handle; }
    public struct PointHelper { public IntPtr Handle; }
    public struct TriangleHelper { public IntPtr Handle; }
    public struct TagDataObject { public IntPtr Handle; }

    /// <summary>
    /// Column types of the attribute tables.
    /// </summary>
    public enum TableDataColumnTypeT
    {
        BoolTypeT,
        UInt8TypeT,
        Int16TypeT,
        Int32TypeT,
        Int64TypeT,
        FloatTypeT,
        DoubleTypeT,
        StringTypeT,
        DateTimeTypeT
    }

    /// <summary>
    /// Allocation of native handles.
    /// </summary>
    public static unsafe class Handles
    {
        public static void* Allocate(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)Math.Max(size, (uint)IntPtr.Size));
        }

        public static T* New<T>(object target) where T : unmanaged
        {
            var block = (IntPtr*)Allocate((uint)IntPtr.Size);
            *block = target == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(target));
            return (T*)block;
        }

        /// <summary>
        /// Points the handle at <paramref name="destination"/> to the object of <paramref name="source"/>.
        /// </summary>
        public static T* Assign<T>(T* destination, T* source) where T : unmanaged
        {
            *(IntPtr*)destination = GCHandle.ToIntPtr(GCHandle.Alloc(Target(source)));
            return destination;
        }

        public static object Target(void* handle)
        {
            if (handle == null || *(IntPtr*)handle == IntPtr.Zero)
            {
                return null;
            }
            return GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
        }

        public static T Target<T>(void* handle) where T : class
        {
            return (T)Target(handle);
        }

        /// <summary>
        /// Lets go of the object; the block itself stays until <see cref="Free"/>.
        /// </summary>
        public static void Release(void* handle)
        {
            if (handle != null && *(IntPtr*)handle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
                *(IntPtr*)handle = IntPtr.Zero;
            }
        }

        public static void Free(void* block)
        {
            if (block != null)
            {
                Marshal.FreeHGlobal((IntPtr)block);
            }
        }
    }
}

namespace GEMSDataAccess
{
    public struct ActivationContextActivator { public IntPtr Cookie; }
}

public struct SharedGeometryModelWrapperProxy { public IntPtr Handle; }
public struct SharedGraphicsWindowProxy { public IntPtr Handle; }
public struct SharedProgressBarProxy { public IntPtr Handle; }
public struct SharedProgressBarManagerProxy { public IntPtr Handle; }
public struct SharedWorldProxy { public IntPtr Handle; }
public struct SharedUIManagerProxy { public IntPtr Handle; }
