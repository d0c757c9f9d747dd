/*
 * Extends the factor lookup with a setter that takes a key and its factor.
 */
namespace MineSched.Results.Helpers.Material
{
    public interface IMaterialFactorsWriteable<TKey> : IMaterialFactors<TKey>
    {
        void SetFactor(TKey key, double factor);
    }
}
