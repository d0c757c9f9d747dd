/*
 * Wraps a native triobject and keeps a managed list of its trisolation wrappers. Removal updates
 * the native object first and the list second, and disposal frees the native side through
 * delete().
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace SharedGeometryModelWrapper
{
    public unsafe partial class TriobjectHelper : IDisposable
    {
        internal SADM.TriobjectHelper* _ptr;
        private List<TrisolationHelper> _trisolations;
        public static TriobjectHelper NULL_HANDLE;

        private void DestroySelf()
        {
            delete();
        }

        public void RemoveTrisolation(TrisolationHelper trisolationHelper)
        {
            Module1.RemoveTrisolation(_ptr, trisolationHelper._ptr);
            // If _trisolations was never created, this throws NullReferenceException, and the
            // native removal has already happened by then.
            _trisolations.Remove(trisolationHelper);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                DestroySelf();
            }
            else
            {
                delete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
