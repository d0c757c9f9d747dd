/*
 * Delegate that maps a report's data to pairs of key and boolean flag.
 */
using System.Collections.Generic;
namespace MineSched.PublishResults.CustomReports
{
    public delegate IEnumerable<KeyValuePair<TKey, bool>> ReportKeyFilter<TKey>(ReportData<TKey> report);
}
