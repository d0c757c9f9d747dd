using System;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// Owns one native triangle through _ptr. The pointer is cleared after release, so it is freed
    /// at most once.
    /// </summary>
    public partial class TriangleHelper : IDisposable
    {
        internal unsafe SADM.TriangleHelper* _ptr;

        /// <summary>
        /// Indicates a handle that is in an invalid state
        /// </summary>
        public static TriangleHelper NULL_HANDLE = null;

        private unsafe void DisposeNativeTriangle()
        {
           SADM.TriangleHelper* __pThis = _ptr;
           // Null means not allocated or already released, so a second Dispose makes no native
           // call.
           if (__pThis != null) {
              SADM.TriangleHelper* __release = __pThis;
              // DestroyTriangle runs before delete, while the native object still exists.
              NativeMethods.DestroyTriangle(__release);
              NativeMethods.delete((void*)__release);
           }

           _ptr = null;
        }

        private unsafe void FinalizeNativeTriangle()
        {
           SADM.TriangleHelper* __pThis = _ptr;
           if (__pThis != null) {
              SADM.TriangleHelper* __release = __pThis;
              NativeMethods.DestroyTriangle(__release);
              NativeMethods.delete((void*)__release);
           }

           _ptr = null;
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
              DisposeNativeTriangle();
           }
           else {
              FinalizeNativeTriangle();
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
