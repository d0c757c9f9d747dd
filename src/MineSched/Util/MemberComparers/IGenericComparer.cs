/*
 * Turns a comparer of bool results into an equality test. Member adds a check that one projected
 * value is equal by Object.Equals, and AsEqualityComparer makes Equals true only when every check
 * passes. Because Evaluate is lazy and All stops at the first false, a Throw comparison fires only
 * when all checks added before it passed. With no checks, any two items are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.MemberComparers
{
    public interface IGenericComparer<T, ReturnType>
    {
        void AddComparison(Func<T, T, ReturnType> c);
        IEnumerable<ReturnType> Evaluate(T x, T y);
    }

    public static class GenericComparerExtensions
    {
        public static bool All(this IEnumerable<bool> sequence)
        {
            // Calls LINQ's All with a predicate, not this overload.
            return sequence.All(b => b);
        }

        public static void Throw<T, U>(this IGenericComparer<T, U> matcher, Exception exception)
        {
            matcher.AddComparison((x, y) => { throw exception; });
        }

        private class GenericEqualityComparer<T> : IEqualityComparer<T>
        {
            IGenericComparer<T, bool> src;
            Func<T, int> getHashCode;

            public GenericEqualityComparer(IGenericComparer<T, bool> src, Func<T, int> getHashCode)
            {
                this.src = src;
                this.getHashCode = getHashCode;
            }

            public bool Equals(T x, T y)
            {
                return src.Evaluate(x, y).All();
            }

            public int GetHashCode(T obj)
            {
                return getHashCode(obj);
            }
        }

        public static IGenericComparer<T, bool> Member<T, U>(this IGenericComparer<T, bool> matcher, Func<T, U> getValue)
        {
            matcher.AddComparison((x, y) => Object.Equals(getValue(x), getValue(y)));
            return matcher;
        }

        public static IEqualityComparer<T> AsEqualityComparer<T>(this IGenericComparer<T, bool> comparer, Func<T,int>getHashCode)
        {
            return new GenericEqualityComparer<T>(comparer, getHashCode);
        }
    }
}
