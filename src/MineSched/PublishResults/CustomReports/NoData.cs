/*
 * Report column that fills every key cell and every total, filtered or not, with an empty string.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Types;

namespace MineSched.PublishResults.CustomReports
{
    public class NoData<TKey> : DataByKey<TKey>
    {
        public override object GetValue(TKey key)
        {
            return string.Empty;
        }

        public override object GetTotal()
        {
            return string.Empty;
        }

        /// <summary>
        /// Sealed, so subclasses cannot change the filtered total.
        /// </summary>
        public override sealed object GetTotal(Func<TKey, bool> keyFilter)
        {
            return string.Empty;
        }

        public List<Period> Values = new List<Period>();
    }
}
