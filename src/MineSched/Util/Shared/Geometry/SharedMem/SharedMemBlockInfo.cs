/*
 * Header at the start of every block: its byte size and type ID.
 */
using System.Runtime.InteropServices;

namespace MineSched.Util.Shared.Geometry.SharedMem
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SharedMemBlockInfo
    {
        public uint MemBlockSize;
        public uint MemBlockID;
    }
}
