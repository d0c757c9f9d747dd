/*
 * Builds a CSV of material balances per location and material class. GetBalancesMaterialRows
 * yields a header row, then opening-balance rows marked as period 0 for visible stockpiles,
 * processes and fill locations, then ending-balance rows for the periods from periodFrom to
 * periodTo, sorted by period number. WriteBalances passes these rows to CSVTools.SaveCSV.
 * ConstructRow fills the material-class and measure columns that follow the four period and
 * location columns. Every row is the same string array, overwritten before each yield, so whoever
 * reads the rows must use or copy each one before asking for the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using ASCIIEncoding = System.Text.ASCIIEncoding;
using MineSched.Util.MineSchedTasks;
using MineSched.Results.Helpers.Material;
using System.Globalization;


namespace MineSched.PublishResults.StandardReports.CSV
{
    internal class MaterialBalancesCSV
    {
        private readonly IScheduleResultsReader results;
        private readonly IFormatProvider formatProvider;
        private readonly string numberFormat;

        public MaterialBalancesCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            // The quantity columns use this format string, while the period number column uses
            // only the format provider.
            this.numberFormat = StandardReports.NumberFormat;
        }

        public void WriteBalances(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            // Rows are produced lazily while SaveCSV enumerates them, so the results reader is
            // queried while this UTF-8 writer is open, and the writer is disposed once enumeration
            // ends.
            using (TextWriter textWriter = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(textWriter, GetBalancesMaterialRows(periodFrom, periodTo));
            }
        }


        /// <summary>
        /// The index passed in is always 4, just past the period, dates and location columns.
        /// Because it is passed by value, each call rewrites from the same column and the caller's
        /// location fields stay in place. After the class name, this writes one column per standard
        /// measure, then one per other measure. The other measures use the same filter as the
        /// header, so their columns line up.
        /// </summary>
        private void ConstructRow(IMaterialTableReader materialFamily, int index, string[] values,
                                  MaterialClass mc, CombinedQuantity balance)
        {
            values[index++] = mc.Name;
            foreach (StandardMeasure m in materialFamily.StandardMeasures)
            {
                values[index++] = balance[mc, m].Value.ToString(this.numberFormat, this.formatProvider);
            }
            foreach (MaterialMeasure m in materialFamily.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                // Classes without grade calculation get empty strings here, so every row keeps the
                // header's column count.
                values[index++] = mc.CalculateGrades ? balance[mc, m].Value.ToString(this.numberFormat, this.formatProvider) : string.Empty;
            }
        }


        private IEnumerable<string[]> GetBalancesMaterialRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader materialFamily = this.results.MaterialTable;
            List<string> header = new List<string>();
            header.Add("Period Number");
            header.Add("Start Date");
            header.Add("End Date");
            header.Add("Location");
            header.Add("Material Class");
            header.Add("Volume");
            header.Add("Mass");
            header.Add("Length");

            foreach (MaterialMeasure m in materialFamily.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                header.Add(m.Name);
            }

            // The header array becomes the reusable row buffer, and its length fixes the width of
            // every later row.
            string[] values = header.ToArray();
            yield return values;

            StockpileProgress stockpileProgress = new StockpileProgress(this.results);
            ProcessProgress processProgress = new ProcessProgress(this.results);
            FillLocationProgress fillLocationProgress = new FillLocationProgress(this.results);

            // Opening balances come first. Hidden stockpiles produce no rows. Both date columns
            // hold the first period's start date because these rows describe the state before any
            // period runs.
            foreach (KeyValuePair<Stockpile, ImmutableCombinedQuantity> ss in stockpileProgress.LocationsAndStartingBalances)
            {
                Stockpile s = ss.Key;
                ImmutableCombinedQuantity balance = ss.Value;
                if (!s.Hidden)
                {
                    int index = 0;
                    values[index++] = "0";
                    values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                    values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                    values[index++] = s.Name;

                    foreach (MaterialClass mc in materialFamily.MaterialClasses)
                    {
                        this.ConstructRow(materialFamily, index, values, mc, (CombinedQuantity)balance);
                        yield return values;
                    }
                }
            }
            // Only the process keys are read. Each process's opening rows are built from a newly
            // constructed CombinedQuantity, not from its value in the dictionary.
            foreach (Process currentProcess in processProgress.LocationsAndStartingBalances.Keys)
            {
                int index = 0;
                values[index++] = "0";
                values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = currentProcess.Name;

                CombinedQuantity zeroBalance = new CombinedQuantity();

                foreach (MaterialClass mc in materialFamily.MaterialClasses)
                {
                    this.ConstructRow(materialFamily, index, values, mc, zeroBalance);
                    yield return values;
                }
            }
            // Fill locations have no Hidden check, unlike stockpiles, so every fill location gets
            // opening rows.
            foreach (KeyValuePair<FillLocation, ImmutableCombinedQuantity> ss in fillLocationProgress.LocationsAndStartingBalances)
            {
                FillLocation currentFillLocation = ss.Key;
                ImmutableCombinedQuantity balance = ss.Value;
                int index = 0;
                values[index++] = "0";
                values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = this.results.PeriodTable.FirstPeriod.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = currentFillLocation.Name;
                foreach (MaterialClass mc in materialFamily.MaterialClasses)
                {
                    this.ConstructRow(materialFamily, index, values, mc, (CombinedQuantity)balance);
                    yield return values;
                }       
            }

            // The three sources are projected to the same anonymous shape so they can be
            // concatenated. Hidden stockpiles are filtered out here as they were for opening
            // balances.
            var stockpileBalances = stockpileProgress.OrderByPeriod(periodFrom, periodTo).Where(ss => !ss.Location.Hidden).Select(ss => new { Period = ss.Period, Name = ss.Location.Name, EndingBalance = ss.EndingBalance });
            var processBalances = processProgress.OrderByPeriod(periodFrom, periodTo).Select(ss => new { Period = ss.Period, Name = ss.Location.Name, EndingBalance = ss.EndingBalance });
            var fillLocationBalances = fillLocationProgress.OrderByPeriod(periodFrom, periodTo).Select(ss => new { Period = ss.Period, Name = ss.Location.Name, EndingBalance = ss.EndingBalance });
            // OrderBy is a stable sort, so rows within one period keep their concatenation order.
            // For example, in period 3 a stockpile A, a process P and a fill location F come out
            // as A, then P, then F.
            var allBalances = stockpileBalances.Concat(processBalances).Concat(fillLocationBalances).OrderBy(item => item.Period.Number);

            foreach (var item in allBalances)
            {
                int index = 0;
                // Only the period number uses the format provider. Dates always use the invariant
                // pattern of hours, minutes and seconds followed by day/month/year.
                values[index++] = item.Period.Number.ToString(this.formatProvider);
                values[index++] = item.Period.StartDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = item.Period.EndDate.ToString("HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture);
                values[index++] = item.Name;
                foreach (MaterialClass mc in materialFamily.MaterialClasses)
                {
                    this.ConstructRow(materialFamily, index, values, mc, (CombinedQuantity)item.EndingBalance);
                    yield return values;
                }
            }
        }
    }
}
