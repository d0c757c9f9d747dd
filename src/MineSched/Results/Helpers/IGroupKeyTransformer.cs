/*
 * Maps a group key to another key of the same type and supplies that key type's comparer.
 */
using System.Collections.Generic;

namespace MineSched.Results.Helpers
{
    public interface IGroupKeyTransformer<TGroupKey>
    {
        IEqualityComparer<TGroupKey> Comparer { get; }

        TGroupKey Transform(TGroupKey key);
    }
}
