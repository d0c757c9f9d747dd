using System;
using System.Windows.Media.Media3D;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// Owns one native point through _ptr. Dispose frees it at most once, because the pointer is
    /// cleared after release.
    /// </summary>
    public partial class PointHelper : IDisposable
    {
        internal unsafe SADM.PointHelper* _ptr;

        /// <summary>
        /// Indicates a handle that is in an invalid state
        /// </summary>
        public static PointHelper NULL_HANDLE = null;

        private unsafe void DisposeNativePoint()
        {
           SADM.PointHelper* __pThis = _ptr;
           // A null pointer means nothing was allocated or it was already freed, so a repeated
           // Dispose makes no native call.
           if (__pThis != null) {
              SADM.PointHelper* __release = __pThis;
              // DestroyPoint must run before delete, while the native memory is still valid.
              NativeMethods.DestroyPoint(__release);
              NativeMethods.delete((void*)__release);
           }

           // Cleared on every path so that later calls see an already-released handle.
           _ptr = null;
        }

        private unsafe void FinalizeNativePoint()
        {
           SADM.PointHelper* __pThis = _ptr;
           if (__pThis != null) {
              SADM.PointHelper* __release = __pThis;
              NativeMethods.DestroyPoint(__release);
              NativeMethods.delete((void*)__release);
           }

           _ptr = null;
        }

        /// <summary>
        /// Represents the point
        /// </summary>
        public System.Windows.Media.Media3D.Point3D Point
        {
            get
            {
                unsafe { return NativeMethods.GetPoint(this._ptr); }
            }
            set 
            {
                unsafe {NativeMethods.SetPoint(this._ptr, value.X, value.Y, value.Z); } ;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Overridden method to free resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        /// <exclude>Excluding undocumented virtual method.</exclude>
        protected virtual unsafe void Dispose(bool disposing)
        {
           if (disposing) {
              DisposeNativePoint();
           }
           else {
              FinalizeNativePoint();
           }
        }

        /// <summary>
        /// Free resources.
        /// </summary>
        public void Dispose() {
           Dispose(true);
           // Cleanup is already done, so the runtime need not finalize this object.
           System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
