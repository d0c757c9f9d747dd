/*
 * Read-only lookup of a double factor per key, with an identity flag and a dictionary export.
 */
using System.Collections.Generic;

namespace MineSched.Results.Helpers.Material
{
    public interface IMaterialFactors<TKey>
    {
        double GetFactor(TKey key);

        double this[TKey key] { get; }

        bool IsIdentity { get; }

        Dictionary<TKey, double> AsDictionary();
    }
}
