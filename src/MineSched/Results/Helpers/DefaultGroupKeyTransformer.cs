using System.Collections.Generic;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// Leaves keys as they are and matches them with the default comparer.
    /// </summary>
    public class DefaultGroupKeyTransformer<TGroupKey> : IGroupKeyTransformer<TGroupKey>
    {
        public static readonly DefaultGroupKeyTransformer<TGroupKey> Default = new DefaultGroupKeyTransformer<TGroupKey>();

        public IEqualityComparer<TGroupKey> Comparer => EqualityComparer<TGroupKey>.Default;

        public TGroupKey Transform(TGroupKey key)
        {
            return key;
        }
    }
}
