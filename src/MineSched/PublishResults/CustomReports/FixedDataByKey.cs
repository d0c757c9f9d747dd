/*
 * Report column whose cells and totals come from delegates and whose keys come from a list, all
 * given at construction. CSVWriter treats its values as never making a period active.
 */
namespace MineSched.PublishResults.CustomReports
{
    using System;
    using System.Collections.Generic;

    public class FixedDataByKey<TKey> : DataByKey<TKey>
    {
        private readonly Func<TKey, object> func;
        private readonly Func<object> totals; 
        private readonly IList<TKey> values;
        public bool Visible { get; private set; }

        public FixedDataByKey(Func<TKey, object> func, Func<object> totals, IList<TKey> values, bool visible = true)
        {
            this.func = func;
            this.totals = totals;
            this.values = values;
            Visible = visible;
        }

        public override object GetValue(TKey key)
        {
            return this.func.Invoke(key);
        }

        public override object GetTotal()
        {
            return this.totals.Invoke();
        }

        /// <summary>
        /// The filtered total is null whatever the filter.
        /// </summary>
        public override object GetTotal(Func<TKey, bool> keyFilter)
        {
            return null;
        }

        public IList<TKey> Values
        {
            get
            {
                // A null list yields a new empty list on each read, so items added to it are lost.
                return this.values ?? new List<TKey>();
            }
        }
    }
}
