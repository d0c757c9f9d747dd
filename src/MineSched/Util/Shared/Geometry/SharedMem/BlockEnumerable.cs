/*
 * Exposes a run of blocks starting at a memory address as an enumerable sequence. Each enumeration
 * creates a fresh BlockEnumerator over the same start address, so every foreach restarts from the
 * first block.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MineSched.Util.Shared.Geometry.SharedMem
{
    public class BlockEnumerable : IEnumerable<IBlock>
    {
        private readonly IntPtr ptr;

        public BlockEnumerable(IntPtr intPtr)
        {
            ptr = intPtr;
        }

        #region IEnumerable<IBlock> Members

        public IEnumerator<IBlock> GetEnumerator()
        {
            return new BlockEnumerator(ptr);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new BlockEnumerator(ptr);
        }

        #endregion
    }
}
