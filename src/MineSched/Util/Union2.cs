/*
 * Holds one value of one of two types, with a tag set by whichever constructor ran recording which
 * type it is. Callers read the value back only through Match, which passes it to the handler for
 * that type. Implicit conversions let either type be used wherever the union is expected.
 */
namespace MineSched.Util
{
    using System;

    public sealed class Union2<TItem1, TItem2>
    {
        readonly TItem1 item1;
        readonly TItem2 item2;
        /// <summary>
        /// 0 means item1 holds the value and 1 means item2; the unused field keeps its type's
        /// default.
        /// </summary>
        readonly int tag;
        public Union2(TItem1 item)
        {
            this.item1 = item;
            this.tag = 0;
        }
        public Union2(TItem2 item)
        {
            this.item2 = item;
            this.tag = 1;
        }
        public static implicit operator Union2<TItem1, TItem2>(TItem1 item)
        {
            return new Union2<TItem1, TItem2>(item);
        }

        public static implicit operator Union2<TItem1, TItem2>(TItem2 item)
        {
            return new Union2<TItem1, TItem2>(item);
        }

        /// <summary>
        /// Only the handler matching the tag runs: a union built from a TItem2 calls g and never
        /// calls f.
        /// </summary>
        public T Match<T>(Func<TItem1, T> f, Func<TItem2, T> g)
        {
            switch (this.tag)
            {
                case 0:
                    return f(this.item1);
                case 1:
                    return g(this.item2);
                default:
                    throw new Exception("Unrecognized tag value: " + this.tag);
            }
        }
        public void Match(Action<TItem1> f, Action<TItem2> g)
        {
            switch (this.tag)
            {
                case 0:
                    f(this.item1);
                    break;
                case 1:
                    g(this.item2);
                    break;
                default:
                    throw new Exception("Unrecognized tag value: " + this.tag);
            }
        }
        public override string ToString()
        {
            return this.Match(i => i.ToString(), i => i.ToString());
        }
    }
}
