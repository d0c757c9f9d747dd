namespace MineSched.Util
{
    using System;

    /// <summary>
    /// Holds exactly one of three values; tag records which field is live, and the other fields
    /// stay at their types' defaults.
    /// </summary>
    public sealed class Union3<TItem1, TItem2, TItem3>
    {
        readonly TItem1 item1;
        readonly TItem2 item2;
        readonly TItem3 item3;
        readonly int tag;
        public Union3(TItem1 item)
        {
            this.item1 = item;
            this.tag = 0;
        }
        public Union3(TItem2 item)
        {
            this.item2 = item;
            this.tag = 1;
        }
        public Union3(TItem3 item)
        {
            this.item3 = item;
            this.tag = 2;
        }
        public static implicit operator Union3<TItem1, TItem2, TItem3>(TItem1 item)
        {
            return new Union3<TItem1, TItem2, TItem3>(item);
        }

        public static implicit operator Union3<TItem1, TItem2, TItem3>(TItem2 item)
        {
            return new Union3<TItem1, TItem2, TItem3>(item);
        }

        public static implicit operator Union3<TItem1, TItem2, TItem3>(TItem3 item)
        {
            return new Union3<TItem1, TItem2, TItem3>(item);
        }

        /// <summary>
        /// Calls exactly one handler, chosen by tag, and returns its result.
        /// </summary>
        public T Match<T>(Func<TItem1, T> f, Func<TItem2, T> g, Func<TItem3, T> h)
        {
            switch (this.tag)
            {
                case 0:
                    return f(this.item1);
                case 1:
                    return g(this.item2);
                default:
                    return h(this.item3);
            }
        }

        /// <summary>
        /// Calls the handler for the value held; a null handler means nothing is done for that case.
        /// </summary>
        public void Match(Action<TItem1> f, Action<TItem2> g, Action<TItem3> h)
        {
            switch (this.tag)
            {
                case 0:
                    f?.Invoke(this.item1);
                    break;
                case 1:
                    g?.Invoke(this.item2);
                    break;
                default:
                    h?.Invoke(this.item3);
                    break;
            }
        }
        public override string ToString()
        {
            // Prints whichever value is held.
            return this.Match(i => i.ToString(), i => i.ToString(), i => i.ToString());
        }
    }
}
