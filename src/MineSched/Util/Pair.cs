using System;
using System.Collections.Generic;

namespace MineSched.Util
{
    /// <summary>
    /// Helpers for generating Pair's
    /// </summary>
    /// 
    public static class Pair
    {
        /// <summary>
        /// Utility function to make it easier to make pairs
        /// </summary>
        /// <typeparam name="A"></typeparam>
        /// <typeparam name="B"></typeparam>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Pair<A, B> Make<A, B>(A a, B b) where A : IComparable where B : IComparable
        {
            return new Pair<A, B>(a, b);
        }
    }

    /// <summary>
    /// Immutable Compairable Pairs of objects
    /// </summary>
    /// <typeparam name="A"></typeparam>
    /// <typeparam name="B"></typeparam>
    public struct Pair<A, B> : IComparable<Pair<A, B>>, IEquatable<Pair<A, B>> where A : IComparable where B : IComparable
    {
        /// <summary>
        /// Equality, ordering and the hash code are all derived from both fields.
        /// </summary>
        public A First;
        public B Second;

        /// <summary>
        /// Construct a Pair from the two elements
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public Pair(A a, B b)
        {
            First = a;
            Second = b;
        }

        /// <summary>
        /// IComparable Implementation
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(Pair<A, B> other)
        {
            // Lexicographic order: First decides and Second only breaks ties, so (1,9) < (2,0).
            int firstResult = CompareElement(First, other.First);
            if (firstResult == 0)
            {
                return CompareElement(Second, other.Second);
            }
            return firstResult;
        }

        /// <summary>
        /// Pair's are Equals if their elements are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Pair<A, B>)
            {
                Pair<A, B> other = (Pair<A, B>)obj;
                return Equals(other);
            }
            return false;
        }
        /// <summary>
        /// Mix-and-match two element hashcodes together.
        /// </summary>        
        public override int GetHashCode()
        {
            // Shifting Second's hash keeps (a,b) and (b,a) from always hashing the same. A null
            // element throws NullReferenceException here.
            return First.GetHashCode() ^ (Second.GetHashCode() << 1);
        }

        /// <summary>
        /// Pair's printed as {first,value}.  Use for generating dynamic objects
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{{{0},{1}}}", First.ToString(), Second.ToString());
        }

        /// <summary>
        /// IEquatable Implementation
        /// </summary>
        public bool Equals(Pair<A, B> other)
        {
            // Equality is defined by comparison, so elements whose CompareTo returns 0 count as
            // equal even if their Equals would say otherwise.
            return CompareTo(other) == 0;
        }
        static private int CompareElement<T>(T a, T b) where T : IComparable
        {
            // Comparer<T>.Default accepts nulls and orders them before non-null values.
            return Comparer<T>.Default.Compare(a, b);
        }
    }

    /// <summary>
    /// Helpers for generating Pair's
    /// </summary>
    public static class Pairs
    {
        /// <summary>
        /// Utility function to make it easier to make pairs
        /// </summary>
        /// <typeparam name="A"></typeparam>
        /// <typeparam name="B"></typeparam>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static Pair<A, B> Make<A, B>(A first, B second) where A : IComparable where B : IComparable
        {
            return new Pair<A, B>(first, second);
        }
    }
}
