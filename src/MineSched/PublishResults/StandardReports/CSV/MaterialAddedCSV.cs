/*
 * Writes a CSV of the material moved to each destination in each period of an inclusive period
 * range. WriteAddedMaterial opens a UTF-8 file and passes CSVTools.SaveCSV a lazily built sequence
 * of rows from GetAddedMaterialRows. That sequence holds a header row, then one row for each
 * period, destination and material class. Material classes and measures come from the material
 * table, and the records come from the material movement table.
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
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;

namespace MineSched.PublishResults.StandardReports.CSV
{
    internal class MaterialAddedCSV
    {
        private readonly IScheduleResultsReader results;
        private readonly IFormatProvider formatProvider;

        public MaterialAddedCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
        }

        public void WriteAddedMaterial(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            // GetAddedMaterialRows is an iterator, so the movement query runs only while SaveCSV
            // enumerates it, which happens inside this using block before the writer is disposed.
            using (TextWriter writer = fileSystem.GetTextWriter(path, TextWriterMode.Create, Encoding.UTF8))
            {
                CSVTools.SaveCSV(
                    writer, 
                                 GetAddedMaterialRows(periodFrom, periodTo));
            }
        }

        /// <summary>
        /// The columns are Period Number, Destination and Material, then one column per material
        /// measure in MaterialMeasures order, and each data row fills the same positions.
        /// </summary>
        private IEnumerable<string[]> GetAddedMaterialRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader materialTable = results.MaterialTable;
            
            List<string> headers = new List<string>();
            headers.Add("Period Number");
            headers.Add("Destination");
            headers.Add("Material");
            foreach (MaterialMeasure measure in materialTable.MaterialMeasures)
            {
                headers.Add(measure.Name);
            }
            string[] headerStrings = headers.ToArray();
            yield return headerStrings;

            // Both bounds are inclusive, so periodFrom 2 and periodTo 4 keep periods 2, 3 and 4.
            // Sorting by period number before grouping leaves the groups in ascending period
            // order, because GroupBy keeps the order in which keys first appear. Destinations
            // within a period are sorted by name in the same way, and each destination's records
            // are wrapped in a MaterialMovementContainer to total them.
            var query = results.MaterialMovementTable.MaterialMovement
                .Select(record => new {record, period = record.Period.Number})
                .Where(a => a.period >= periodFrom && a.period <= periodTo)
                .OrderBy(a => a.period)
                .GroupBy(a => a.record.Period, a => a.record)
                .Select(periodGroup => new
                {
                    periodGroup.Key,
                    DestinationGroups = periodGroup.OrderBy(record => record.DestinationLocation.Name).GroupBy(
                        record => record.DestinationLocation, 
                                                                                                                 (sourceLocation, sourceGroup) => new
                                                                                                                 {
                                                                                                                     Destination = sourceLocation,
                                                                                                                     Records =
                                                                                                                         new MaterialMovementContainer
                                                                                                                             (sourceGroup),
                                                                                                                 })
                });

            foreach (var periodGroup in query)
            {
                foreach (var destinationGroup in periodGroup.DestinationGroups)
                {
                    int index = 0;
                    var currentPeriodDest = headerStrings;
                    currentPeriodDest[index++] = periodGroup.Key.Number.ToString(formatProvider);
                    currentPeriodDest[index++] = destinationGroup.Destination.Name;

                    Results.Helpers.Material.CombinedQuantity movement = destinationGroup.Records.MaterialMoved;
                    // The material and measure columns start after the period and destination
                    // columns, so each material class rewinds index to column 2.
                    int materialIndexStart = index;
                    foreach (MaterialClass materialClass in materialTable.MaterialClasses)
                    {
                        index = materialIndexStart;
                        currentPeriodDest[index++] = materialClass.Name;

                        // A class whose moved volume is not above 0.0001 yields no row. A volume
                        // of 0.00005 is skipped, while 2.5 yields a row with every measure written
                        // to three decimals, such as 2.500.
                        if (!(movement[materialClass, StandardMeasure.Volume].Value > 0.0001))
                            continue;

                        foreach (MaterialMeasure measure in materialTable.MaterialMeasures)
                        {
                            currentPeriodDest[index++] =
                                movement[materialClass, measure].Value
                                    .ToString("F3", formatProvider);
                        }
                        yield return currentPeriodDest;
                    }
                }
            }
        }
    }
}
