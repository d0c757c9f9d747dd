/*
 * Records a modification time and checksum, and treats two snapshots as equal only when both
 * values match; null or non-snapshot objects compare unequal.
 */
using System;

namespace MineSched.Util.Shared.Geometry
{
    public class ModificationSnapshot
    {
        public DateTime ModifiedUtc { get; set; }

        public uint ModificationCheckSum { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ModificationSnapshot;
            return other != null &&
                   other.ModifiedUtc.Equals(ModifiedUtc) &&
                   other.ModificationCheckSum == ModificationCheckSum;
        }
    }
}
