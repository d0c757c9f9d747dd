/*
 * Holds a report's columns: fixed grouping columns and data columns, each read per key.
 */
using System.Collections.Generic;

namespace MineSched.PublishResults.CustomReports
{
    public class ReportData<TKey>
    {
        public FixedDataByKey<TKey> FirstGroupColumn
        {
            // Throws if no group column has been added yet.
            get { return GroupColumns[0]; }
        }

        public readonly List<FixedDataByKey<TKey>> GroupColumns = new List<FixedDataByKey<TKey>>();

        public readonly List<DataByKey<TKey>> Columns = new List<DataByKey<TKey>>();
    }
}
