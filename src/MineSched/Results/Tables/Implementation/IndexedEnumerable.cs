/*
 * Enumerates an IList by index rather than with the list's own enumerator, capped at the length it
 * had when wrapped; a null list yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Results.Tables.Implementation
{
    public class IndexedEnumerable<T> : IEnumerable<T>
    {
        private readonly IList<T> src;
        private readonly int count;

        public IndexedEnumerable(IList<T> src)
        {
            // Length is captured now, so items appended later are never yielded.
            count = src != null ? src.Count : 0;

            this.src = src;
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Checking the live Count too stops early if the list shrank: wrapped at 5 items with
            // 2 removed yields 3, and with 2 added still yields 5.
            for (int i = 0; i < count; i++)
                if (i < src.Count)
                    yield return src[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public static class IndexedEnumerableExtensions
    {
        public static IEnumerable<T> AsIndexedEnumerable<T>(this IList<T> src)
        {
            return new IndexedEnumerable<T>(src);
        }
    }
}
