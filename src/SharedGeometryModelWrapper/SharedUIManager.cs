/*
 * Abstract base that has subclasses supply the world, progress bar manager and graphics window,
 * holds a native proxy pointer, and uses the standard dispose pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace SharedGeometryModelWrapper
{
    public abstract partial class SharedUIManager : IDisposable
    {
        unsafe private SharedUIManagerProxy* _proxy;
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // hra runs only on the explicit Dispose path, never when disposing is false.
            if (disposing)
            {
                hra();
            }
        }
        public abstract SharedWorld getWorld();
        public abstract SharedProgressBarManager getProgressBarManager();
        public abstract SharedGraphicsWindow getGraphicsWindow();
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization is skipped.
            System.GC.SuppressFinalize(this);
        }
        unsafe internal SharedUIManagerProxy* GetProxy()
        {
            return _proxy;
        }
    }
}
