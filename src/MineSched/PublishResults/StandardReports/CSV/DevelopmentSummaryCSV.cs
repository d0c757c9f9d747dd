/*
 * Turns schedule results into CSV summaries of development headings, one row per period, heading
 * and material class, with a second variant that also splits each heading by resource. Each public
 * Write method opens a UTF-8 text writer on the file system and passes a lazily built sequence of
 * string arrays to CSVTools.SaveCSV. The first array is the header, built by
 * GetDevelopmentSummaryRowTitles. The row builders then read material movements, keep those in the
 * requested period range whose source is a DevelopmentLocation, group them, and fill one reused
 * array per emitted row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Util.IO;

namespace MineSched.PublishResults.StandardReports.CSV
{
    class DevelopmentSummaryCSV
    {
        /// <summary>
        /// Format string shared by every numeric cell, copied once from
        /// StandardReports.NumberFormat when the object is built.
        /// </summary>
        private readonly string numberFormat;

        private readonly IScheduleResultsReader results;
        /// <summary>
        /// Used for all numeric cells and for the period number in the heading-only variant.
        /// </summary>
        private readonly IFormatProvider formatProvider;

        public DevelopmentSummaryCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            this.numberFormat = StandardReports.NumberFormat;
        }

        /// <summary>
        /// Writes the heading-only summary, creating or replacing the file at path. Rows are
        /// produced only while SaveCSV enumerates them, so the queries over the results run inside
        /// this using block.
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var csvText = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(csvText, GetDevelopmentSummaryRows(periodFrom, periodTo), null);
            }
        }

        /// <summary>
        /// Same as WriteNoResources but adds a Resource column and one row set per resource working
        /// each heading.
        /// </summary>
        public void WriteWithResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (var csvText = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(csvText, GetDevelopmentSummaryResourcesRows(periodFrom, periodTo), null);
            }
        }

        /// <summary>
        /// The header's length fixes the width of every data row, because the row builders reuse
        /// this array. With two extra measures and one text parameter, the heading-only header has
        /// 4 + 4 + 2 + 1 = 11 columns.
        /// </summary>
        private string[] GetDevelopmentSummaryRowTitles(bool includeResources)
        {
            List<string> rowList = new List<string>();

            rowList.Add("Period Number");
            rowList.Add("Start Date");
            rowList.Add("End Date");
            rowList.Add("Heading");
            if (includeResources)
                rowList.Add("Resource");
            rowList.Add("Material");
            rowList.Add("Length");
            rowList.Add("Volume");
            rowList.Add("Mass");
            // Length, Volume and Mass already have fixed columns, so only measures that are
            // neither standard nor ancillary are added. The row builders use the same filter in
            // the same order so values line up under these titles.
            foreach (MaterialMeasure measure in results.MaterialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                rowList.Add(measure.Name);
            }
            foreach (TextUserParameter userParameter in results.MaterialTable.TextUserParameters)
            {
                rowList.Add(userParameter.Name);
            }

            return rowList.ToArray();
        }

        /// <summary>
        /// Period bounds are inclusive and compared by period number. If periodFrom is greater than
        /// periodTo, only the header is yielded.
        /// </summary>
        private IEnumerable<string[]> GetDevelopmentSummaryRows(int periodFrom, int periodTo)
        {
            var materialTable = results.MaterialTable;

            var userParameters = new MiningLocationUserParameterValues(results); // Performance

            // This one array is yielded as the header and then overwritten for each data row. A
            // caller that keeps references instead of consuming each row before asking for the
            // next would see every kept row hold the last values.
            string[] developmentSummaryRow = GetDevelopmentSummaryRowTitles(false);
            yield return developmentSummaryRow;

            // Sorting by period number before grouping keeps the period groups in ascending order,
            // since grouping keeps the order in which keys first appear. Heading groups likewise
            // come out in source-location name order.
            foreach (var periodGroup in
                from record in results.MaterialMovementTable.MaterialMovement
                let materialMovement = new { record, period = record.Period.Number }
                where materialMovement.period >= periodFrom && materialMovement.period <= periodTo
                orderby materialMovement.period
                group materialMovement.record by materialMovement.record.Period into periodGroup
                select new
                {
                    Period = periodGroup.Key,
                    HeadingGroups = from record in periodGroup
                    where record.SourceLocation is DevelopmentLocation
                    orderby record.SourceLocation.Name
                    group record by record.SourceLocation into headingGroup
                    select new
                    {
                        // The where clause admits only DevelopmentLocation sources, so this cast
                        // cannot yield null.
                        Heading = headingGroup.Key as DevelopmentLocation,
                        Records = new MaterialMovementContainer(headingGroup)
                    }
                })
            {
                foreach (var headingGroup in periodGroup.HeadingGroups)
                {
                    int idx = 0;
                    developmentSummaryRow[idx++] = periodGroup.Period.Number.ToString(formatProvider); 
                    developmentSummaryRow[idx++] = StandardReports.FormatPeriodDate(results, periodGroup.Period.StartDate);
                    developmentSummaryRow[idx++] = StandardReports.FormatPeriodDate(results, periodGroup.Period.EndDate);
                    developmentSummaryRow[idx++] = headingGroup.Heading.Name;
                    // The container sums the heading's records for the period. The result is
                    // indexed by material class and measure and read below.
                    CombinedQuantity materialMovedSum = headingGroup.Records.MaterialMovedBeforeSwell;
                    int materialClassesColumnStartIndex = idx;
                    foreach (var materialClass in materialTable.MaterialClasses)
                    {
                        // Each material class rewrites the same cells after the heading columns.
                        // Columns before this index keep their period and heading values for every
                        // class.
                        idx = materialClassesColumnStartIndex;
                        developmentSummaryRow[idx++] = materialClass.Name;
                        // A class whose volume is 0.0001 or less is skipped entirely and emits no
                        // row. For example, a volume of 0.00005 gives nothing, while 0.5 gives a
                        // row with length, volume, mass and the extra measures.
                        if (materialMovedSum[materialClass, StandardMeasure.Volume].Value > 0.0001)
                        {
                            developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Length].Value.ToString(numberFormat, formatProvider);
                            developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Volume].Value.ToString(numberFormat, formatProvider);
                            developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Mass].Value.ToString(numberFormat, formatProvider);
                            foreach (var measure in materialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                            {
                                developmentSummaryRow[idx++] = materialMovedSum[materialClass, measure].Value.ToString(numberFormat, formatProvider);
                            }
                            foreach (var userParameter in results.MaterialTable.TextUserParameters)
                            {
                                // Text user parameters belong to the heading, not the material
                                // class, so every class row of one heading repeats the same
                                // values. The lookup object was built once before the loop.
                                developmentSummaryRow[idx++] = userParameters[headingGroup.Heading, userParameter];
                            }

                            // Rows for classes skipped by the volume check are never yielded, so
                            // any stale cells left in the array are not written.
                            yield return developmentSummaryRow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The grouping adds a resource level beneath each development location, so one location in
        /// one period can yield rows for several resources, each with its own sums.
        /// </summary>
        private IEnumerable<string[]> GetDevelopmentSummaryResourcesRows(int periodFrom, int periodTo)
        {
            var materialTable = results.MaterialTable;

            var userParameters = new MiningLocationUserParameterValues(results); // Performance

            // The header includes the Resource column here, so the material columns start one cell
            // later than in the heading-only variant.
            string[] developmentSummaryRow = GetDevelopmentSummaryRowTitles(true);
            yield return developmentSummaryRow;

            foreach (var periodGroup in
                from record in results.MaterialMovementTable.MaterialMovement
                let materialMovement = new { record, period = record.Period.Number }
                where materialMovement.period >= periodFrom && materialMovement.period <= periodTo
                orderby materialMovement.period
                group materialMovement.record by materialMovement.record.Period into periodGroup
                select new
                {
                    Period = periodGroup.Key,
                    LocationGroups = from record in periodGroup
                    where record.SourceLocation is DevelopmentLocation
                    orderby record.SourceLocation.Name
                    group record by record.SourceLocation into locationGroup
                    select new
                    {
                        DevelopmentLocation = locationGroup.Key as DevelopmentLocation,
                        ResourceGroups = from record in locationGroup
                        orderby record.Resource.Name
                        group record by record.Resource into resourceGroup
                        select new { Resource = resourceGroup.Key, Records = new MaterialMovementContainer(resourceGroup) }
                    }
                })
            {
                foreach (var locationGroup in periodGroup.LocationGroups)
                {
                    foreach (var resourceGroup in locationGroup.ResourceGroups)
                    {
                        int idx = 0;
                        developmentSummaryRow[idx++] = periodGroup.Period.Number.ToString();
                        developmentSummaryRow[idx++] = StandardReports.FormatPeriodDate(results, periodGroup.Period.StartDate);
                        developmentSummaryRow[idx++] = StandardReports.FormatPeriodDate(results, periodGroup.Period.EndDate);
                        developmentSummaryRow[idx++] = locationGroup.DevelopmentLocation.Name;
                        developmentSummaryRow[idx++] = resourceGroup.Resource.Name;
                        CombinedQuantity materialMovedSum = resourceGroup.Records.MaterialMovedBeforeSwell;
                        int materialClassesColumnStartIndex = idx;
                        foreach (var materialClass in materialTable.MaterialClasses)
                        {
                            idx = materialClassesColumnStartIndex;
                            developmentSummaryRow[idx++] = materialClass.Name;
                            // Same volume threshold as the heading-only variant, applied to the
                            // per-resource sum, so a resource that moved no material of a class
                            // emits no row for it.
                            if (materialMovedSum[materialClass, StandardMeasure.Volume].Value > 0.0001)
                            {
                                developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Length].Value.ToString(numberFormat, formatProvider);
                                developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Volume].Value.ToString(numberFormat, formatProvider);
                                developmentSummaryRow[idx++] = materialMovedSum[materialClass, StandardMeasure.Mass].Value.ToString(numberFormat, formatProvider);
                                foreach (var measure in materialTable.MaterialMeasures.Where(m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                                {
                                    developmentSummaryRow[idx++] = materialMovedSum[materialClass, measure].Value.ToString(numberFormat, formatProvider);
                                }
                                foreach (var userParameter in results.MaterialTable.TextUserParameters)
                                {
                                    // Values come from the development location, so every resource
                                    // row under one location repeats the same text parameters.
                                    developmentSummaryRow[idx++] = userParameters[locationGroup.DevelopmentLocation, userParameter];
                                }

                                yield return developmentSummaryRow;
                            }
                        }
                    }
                }
            }
        }
    }
}
