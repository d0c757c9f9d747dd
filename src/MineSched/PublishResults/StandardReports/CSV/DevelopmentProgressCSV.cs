/*
 * Exports schedule development results as two UTF-8 CSV files built from the results reader. One
 * file lists, per period and heading, the length mined, the start and end lengths, the material
 * moved and the heading's text parameters. The other lists each heading-development event with a
 * running length total for its heading. Rows are produced lazily by iterator methods and streamed
 * into CSVTools.SaveCSV while the writer is open. Numbers are formatted with the supplied format
 * provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;

namespace MineSched.PublishResults.StandardReports.CSV
{
    class DevelopmentProgressCSV
    {
        private readonly IScheduleResultsReader results;
        private readonly string numberFormat;
        private readonly IFormatProvider formatProvider;

        public DevelopmentProgressCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            // The format keeps up to three decimals and drops trailing zeros, so 12.34567 becomes
            // "12.346" and 5.0 becomes "5".
            numberFormat = "0.###";
        }

        public void WriteDevelopmentProgress(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var output = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                // The row iterator runs only as SaveCSV enumerates it, which happens inside the
                // using block while the writer is still open.
                CSVTools.SaveCSV(output, GetDevelopmentProgressRows(periodFrom, periodTo), null);
            }
        }

        public void WriteDevelopmentLengths(ISimpleFileSystem fileSystem, string path)
        {
            // No file is created when there are no heading-development events.
            if (!results.ActivityTable.HeadingDevelopment.Any()) return;

            using (var output = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(output, GetDevelopmentLengths(), null);
            }
        }

        private IEnumerable<string[]> GetDevelopmentLengths()
        {
            var startDate = results.PeriodTable.FirstPeriod.StartDate;
            yield return new[] { "date", "days from start", "heading", "length", "cumulative length" };

            // This first data row anchors the series at the first period's start date, with zero
            // days elapsed.
            yield return new[] { StandardReports.FormatPeriodDate(results, startDate), "0", "", "" };

            // Running totals are kept per heading. For heading A with events of 3 and then 2, the
            // cumulative column shows 3 and then 5.
            var cumulativeLengths = new Dictionary<DevelopmentLocation, double>();

            foreach (var dev in results.ActivityTable.HeadingDevelopment)
            {
                if (!cumulativeLengths.ContainsKey(dev.Heading))
                    cumulativeLengths[dev.Heading] = 0.0;

                cumulativeLengths[dev.Heading] += dev.Length;

                yield return new[]
                    {
                        StandardReports.FormatPeriodDate(results, dev.When),
                        (dev.When - startDate).TotalDays.ToString("0.###", formatProvider),
                        dev.Heading.Name,
                        dev.Length.ToString("0.###", formatProvider),
                        cumulativeLengths[dev.Heading].ToString("0.###", formatProvider),
                    };
            }
        }

        /// <summary>
        /// Columns are the seven fixed fields, then one column per material class and measure pair,
        /// then one column per text user parameter. With 2 classes and 3 measures, one of which is
        /// Length, there are 4 material columns at indexes 7 to 10.
        /// </summary>
        private IEnumerable<string[]> GetDevelopmentProgressRows(int periodFrom, int periodTo)
        {
            var fields = new List<string>();
            fields.Add("Period Number");
            fields.Add("Start Date");
            fields.Add("End Date");
            fields.Add("Heading");
            fields.Add("Total Length");
            fields.Add("Start Length");
            fields.Add("End Length");
            foreach (var materialClass in results.MaterialTable.MaterialClasses)
                foreach (var materialMeasure in results.MaterialTable.MaterialMeasures)
                    if (materialMeasure != StandardMeasure.Length && !(materialMeasure is AncillaryActivityMeasure))
                        fields.Add(string.Format("{0}:{1}", materialClass.Name, materialMeasure.Name));

            foreach (var textParameter in results.MaterialTable.TextUserParameters)
                fields.Add(textParameter.Name);

            // A single array serves as both the header and every data row. Each yield overwrites
            // it, so the consumer must use each row before asking for the next one.
            string[] row = fields.ToArray();
            yield return row;

            var devProgress = new DevelopmentProgress(results);
            var locUserParamValues = new MiningLocationUserParameterValues(results);
            // Items arrive ordered by period and are limited to the periodFrom to periodTo range.
            var ordered = devProgress.OrderByPeriod(periodFrom, periodTo);
            foreach (var item in ordered)
            {
                row[0] = item.Period.Number.ToString(formatProvider);
                row[1] = StandardReports.FormatPeriodDate(results, item.Period.StartDate);
                row[2] = StandardReports.FormatPeriodDate(results, item.Period.EndDate);
                row[3] = item.Location.Name;
                row[4] = item.LengthMined.Value.ToString(numberFormat, formatProvider);
                row[5] = item.LengthStart.Value.ToString(numberFormat, formatProvider);
                row[6] = item.LengthEnd.Value.ToString(numberFormat, formatProvider);

                var quantity = item.MaterialMoved;
                // Material values start right after the seven fixed columns. The index then keeps
                // counting into the text-parameter columns.
                int fieldIndex = 7;
                foreach (var materialClass in results.MaterialTable.MaterialClasses)
                    foreach (var materialMeasure in results.MaterialTable.MaterialMeasures)
                        if (materialMeasure != StandardMeasure.Length && !(materialMeasure is AncillaryActivityMeasure))
                            row[fieldIndex++] = quantity[materialClass, materialMeasure].Value.ToString(numberFormat, formatProvider);

                foreach (var textParameter in results.MaterialTable.TextUserParameters)
                    row[fieldIndex++] = locUserParamValues[item.Location, textParameter];

                yield return row;
            }
        }
    }
}
