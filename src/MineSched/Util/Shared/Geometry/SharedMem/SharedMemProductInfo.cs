/*
 * Layout of a product info block: the common block header, then a 64-byte name read up to its
 * first zero byte, three version numbers and a port number.
 */
using System.Runtime.InteropServices;


namespace MineSched.Util.Shared.Geometry.SharedMem
{
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public unsafe struct SharedMemProductInfo
    {
        public SharedMemBlockInfo BlockInfo;
        public fixed byte ProductName[64];
        public uint MajorProductVersion;
        public uint MinorProductVersion;
        public uint MaintenanceProductVersion;
        public int ServerPortNumber;
    }
}
