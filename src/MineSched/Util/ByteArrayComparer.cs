/*
 * Compares byte arrays by content so they can serve as hash keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util {
    public class ByteArrayComparer : IEqualityComparer<byte[]> {
        public bool Equals(byte[] x, byte[] y) {
            return x.SequenceEqual(y);
        }

        public int GetHashCode(byte[] obj) {
            // The hash XORs every byte together, giving 0–255.
            return obj.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
        }
    }
}
