/*
 * Collects comparison delegates; Evaluate runs them lazily in the order they were added, one
 * result per comparison, so a consumer that stops early skips the rest.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Util.MemberComparers
{
    public class GenericComparer<T, ReturnType> : IGenericComparer<T, ReturnType>
    {
        private List<Func<T, T, ReturnType>> comparisons = new List<Func<T, T, ReturnType>>();

        public void AddComparison(Func<T, T, ReturnType> c)
        {
            comparisons.Add(c);
        }

        public IEnumerable<ReturnType> Evaluate(T x, T y)
        {
            foreach (Func<T, T, ReturnType> f in comparisons)
            {
                yield return f(x, y);
            }
        }
    }
}
