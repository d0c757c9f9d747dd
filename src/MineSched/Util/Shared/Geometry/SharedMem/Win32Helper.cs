/*
 * Declares the kernel32 calls used to open a named file mapping, map and unmap a view of it, and
 * close its handle, along with the values of their access and page protection flags.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace MineSched.Util.Shared.Geometry.SharedMem
{
    internal class Win32Helper
    {
        #region DllImports

        /// <summary>
        /// The name is marshalled as an ANSI string. On failure the call returns a null handle,
        /// which SharedMemory checks for.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr OpenFileMapping(MapAccess dwDesiredAccess, bool bInheritHandle, [MarshalAs(UnmanagedType.LPStr)] string lpName);

        /// <summary>
        /// Passing zero for the byte count maps from the given offset to the end of the mapping.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr MapViewOfFile(
           IntPtr hFileMappingObject,
           MapAccess dwDesiredAccess,
           int dwFileOffsetHigh,
           int dwFileOffsetLow,
           int dwNumBytesToMap);

        [DllImport("kernel32", SetLastError = true)]
        public static extern Boolean UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32", SetLastError = true)]
        public static extern Boolean CloseHandle(IntPtr hObject);


        #endregion

        public enum MapAccess
        {
            FILE_MAP_COPY = 1,
            FILE_MAP_WRITE = 2,
            FILE_MAP_READ = 4,
            FILE_MAP_ALL_ACCESS = 31
        }

        public enum PageProtection
        {
            PAGE_NOACCESS = 1,
            PAGE_READONLY = 2,
            PAGE_READWRITE = 4,
            PAGE_WRITECOPY = 8,
            PAGE_EXECUTE = 16
        }
    }
}
