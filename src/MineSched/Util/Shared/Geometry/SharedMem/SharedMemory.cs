/*
 * Opens a named file mapping read-only, maps a view of all of it, and exposes the blocks found at
 * the start of that view. Dispose unmaps the view and closes the handle.
 */
using System;

namespace MineSched.Util.Shared.Geometry.SharedMem
{
    public class SharedMemory : IDisposable
    {
        private IntPtr hMemory;
        private IntPtr viewPtr;

        /// <summary>
        /// If opening fails, both fields stay Zero and Blocks yields nothing, because the
        /// constructor ignores the result.
        /// </summary>
        public SharedMemory(string name)
        {
            OpenSharedMemory(name);
        }

        private bool OpenSharedMemory(string name)
        {
            hMemory = Win32Helper.OpenFileMapping(Win32Helper.MapAccess.FILE_MAP_READ, false, name);
            if (hMemory != IntPtr.Zero)
            {
                viewPtr = Win32Helper.MapViewOfFile(hMemory,
                    Win32Helper.MapAccess.FILE_MAP_READ,
                    0, 0, 0);
                if (viewPtr != IntPtr.Zero)
                {
                    return true;
                }
            }
            // Reached on any failure, so a handle opened without a view is closed again.
            CloseSharedMemory();
            return false;
        }

        private void CloseSharedMemory()
        {
            if (viewPtr != IntPtr.Zero)
            {
                Win32Helper.UnmapViewOfFile(viewPtr);
                viewPtr = IntPtr.Zero;
            }
            if (hMemory != IntPtr.Zero)
            {
                Win32Helper.CloseHandle(hMemory);
                hMemory = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Each enumerator keeps the view address, so enumeration must finish before Dispose unmaps
        /// the view.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IBlock> Blocks
        {
            get { return new BlockEnumerable(viewPtr); }
        }

        #region IDisposable Members

        public void Dispose()
        {
            CloseSharedMemory();
        }

        #endregion
    }
}
