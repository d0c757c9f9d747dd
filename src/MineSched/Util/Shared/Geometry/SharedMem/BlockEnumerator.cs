/*
 * Walks a chain of variable-length blocks laid out back to back in memory and turns each one into
 * an IBlock. Every block begins with a SharedMemBlockInfo header whose size gives the offset to
 * the next block. A header with a zero ID or a zero size ends the walk. ID 1 is decoded as product
 * info, and any other ID yields an UnknownBlock carrying only that ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace MineSched.Util.Shared.Geometry.SharedMem
{
    public class BlockEnumerator : IEnumerator<IBlock>
    {
        /// <summary>
        /// initial lets Reset return to the first block; next is where MoveNext reads the following
        /// header, and it becomes Zero once the end marker is seen.
        /// </summary>
        private readonly IntPtr initial;
        private IntPtr ptr;
        private IntPtr next;
        private IBlock current;

        public BlockEnumerator(IntPtr mem)
        {
            ptr = IntPtr.Zero;
            initial = mem;
            next = mem;
        }

        public IBlock Current
        {
            get { return current; }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return current; }
        }

        /// <summary>
        /// Moves ptr to the address computed by the previous call, clearing Current so it is null
        /// after the end. Example: a header at the start with size 88 sets next to start + 88,
        /// where the following call reads its header.
        /// </summary>
        public bool MoveNext()
        {
            ptr = next;
            current = null;
            if (ptr != IntPtr.Zero)
            {
                SharedMemBlockInfo memBlockInfo = (SharedMemBlockInfo)Marshal.PtrToStructure(ptr, typeof(SharedMemBlockInfo));
                if (memBlockInfo.MemBlockID == 0 || memBlockInfo.MemBlockSize == 0)
                {
                    // With next at Zero, every later call returns false without reading memory
                    // again.
                    next = IntPtr.Zero;
                    return false;
                }
                next = new IntPtr(ptr.ToInt64() + memBlockInfo.MemBlockSize);
                current = CreateBlock(memBlockInfo, ptr);
                return true;
            }
            return false;
        }

        public void Reset()
        {
            ptr = IntPtr.Zero;
            next = initial;
            current = null;
        }

        #endregion

        #region Block Creation

        private static IBlock CreateBlock(SharedMemBlockInfo info, IntPtr ptr)
        {
            switch (info.MemBlockID)
            {
                case 1:
                    {
                        return CreateProductInfoBlock(ptr);
                    }
                default:
                    return new UnknownBlock((int)info.MemBlockID);
            }
        }

        private static ProductInfoBlock CreateProductInfoBlock(IntPtr ptr)
        {
            // The header is the struct's first field, so the whole struct is read from the block
            // start. The name bytes are copied up to the first zero or the 64-byte limit, each
            // byte becoming the char with the same code.
            SharedMemProductInfo productInfo = (SharedMemProductInfo)Marshal.PtrToStructure(ptr, typeof(SharedMemProductInfo));
            unsafe
            {
                byte* nameptr = productInfo.ProductName;
                StringBuilder sb = new StringBuilder();
                for (int index = 0; index < 64; index++)
                {
                    if (nameptr[index] == 0) break;
                    sb.Append((char)nameptr[index]);
                }
                ProductInfoBlock result = new ProductInfoBlock();
                result.ProductName = sb.ToString();
                result.MajorVersion = (int)productInfo.MajorProductVersion;
                result.MinorVersion = (int)productInfo.MinorProductVersion;
                result.MaintenanceVersion = (int)productInfo.MaintenanceProductVersion;
                result.ServerPort = productInfo.ServerPortNumber;
                return result;
            }
        }

        #endregion
    }
}
