/*
 * Holds a one-to-one pairing between Tx and Ty values, with Add always writing both dictionaries
 * together. Re-adding an identical pair does nothing, while pairing either side with a different
 * partner throws. Lookups return the type's default instead of throwing when a value is absent.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Results.IO
{
    // Class containing two dictionaries of elements switched such that you can look up by key and value in O(1)
    internal class TwoWayDictionary<Tx, Ty>
    {
        Dictionary<Tx, Ty> xToY = new Dictionary<Tx, Ty>();
        Dictionary<Ty, Tx> yToX = new Dictionary<Ty, Tx>();

        /// <summary>
        /// Exposes the forward dictionary's keys directly, so it reflects pairs added later.
        /// </summary>
        public IEnumerable<Tx> Lefts
        {
            get
            {
                return xToY.Keys;
            }
        }

        public int Count
        {
            get
            {
                return xToY.Count;
            }
        }

        public void Add(Tx x, Ty y)
        {
            // After Add(1, "a"), Add(1, "a") returns, Add(1, "b") throws here, and Add(2, "a")
            // throws in the next branch because "a" already maps to 1.
            if (xToY.ContainsKey(x))
            {
                if (this[x].Equals(y))
                {
                    return;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else if (yToX.ContainsKey(y))
            {
                if (this[y].Equals(x))
                {
                    return;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                // Writing both maps in the same step keeps Count, taken from one side only, equal
                // to the number of pairs.
                xToY[x] = y;
                yToX[y] = x;
                return;
            }
        }

        public Ty this[Tx x]
        {
            get
            {
                Ty result;
                // On a miss TryGetValue leaves result at default, so null or zero also means "not
                // found".
                xToY.TryGetValue(x, out result);
                return result;
            }
        }

        public Tx this[Ty y]
        {
            get
            {
                Tx result;
                yToX.TryGetValue(y, out result);
                return result;
            }
        }

        /// <summary>
        /// The argument's static type chooses which side is searched.
        /// </summary>
        public bool ContainsKey(Ty item)
        {
            return yToX.ContainsKey(item);
        }

        public bool ContainsKey(Tx item)
        {
            return xToY.ContainsKey(item);
        }

        public Tx Get(Ty item)
        {
            return this[item];
        }

        public Ty Get(Tx item)
        {
            return this[item];
        }

    }
}
