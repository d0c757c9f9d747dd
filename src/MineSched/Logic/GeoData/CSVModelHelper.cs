/*
 * Reads a CSV geological model file for two purposes: building model attributes from its header,
 * and producing per-material volume and tonnage totals from its rows. UpdateAttributes rereads the
 * header only when the model flags its attributes as needing an update. UpdateSummaryData streams
 * the rows and wraps each in a CSVDataRow, whose values are matched to the model's attributes by
 * position. It labels each row with its material and hands the sequence to GeologicalModelHelper.
 * Row values land under the right names only while the attribute list stays in the file's column
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Data;
using System.IO;

using MineSched.Engine.Model;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.IO;

using MineSched.Model.GeoData;
using ScheduleDefinition = MineSched.Model.ScheduleDefinition;

namespace MineSched.Logic.GeoData
{
    internal class CSVDataRow : IAttributeStore
    {
        private Dictionary<string, string> attributes;

        public CSVDataRow()
        {
            this.attributes = new Dictionary<string, string>();
        }

        /// <summary>
        /// Assigns values to attribute names by their position in the model's attribute list. A row
        /// shorter than the list gives null for the missing names, extra values are dropped, and a
        /// null row leaves the store empty. A repeated attribute name keeps the later value.
        /// </summary>
        public CSVDataRow(CSVModelSource csvmdl, string[] dataRow)
            : this()
        {
            if (dataRow != null)
            {
                int i = 0;
                foreach (var attribute in csvmdl.Model.Attributes)
                {
                    if (i >= dataRow.Length)
                    {
                        Attributes[attribute.Name] = null;
                    }
                    else
                    {
                        Attributes[attribute.Name] = dataRow[i];
                    }
                    i++;
                }
            }
        }

        public IDictionary<string, string> Attributes
        {
            get
            {
                return this.attributes;
            }
        }
    }

    public static class CSVModelHelper
    {
        public static IDictionary<string, SummaryData> UpdateSummaryData(this DataPresentation.GeoData.CSVModelSummaryDataProvider dataProvider)
        {
            CSVModelSource csvmdl = dataProvider.ModelSource;
            ScheduleDefinition schedule = csvmdl.Model.Schedule;
            // Only qualities that map an attribute for this model source are totalled.
            IEnumerable<MaterialQualityDefinition> modelQualities =
                schedule.MaterialQualityDefinitions.Where((q) => q.ModelAttributes.ContainsKey(csvmdl));

            string filearg = csvmdl.Model.GeometrySource.FinalAddress;
            using (StreamReader reader = new StreamReader(filearg))
            {
                IEnumerable<string[]> csvData = CSVTools.LoadCSVAsEnumerable(reader);

                // tonnages is produced by an iterator, so rows are read only as it is enumerated,
                // and the using block keeps the reader open through the totals call.
                var tonnages = CreateMaterialClassValuesLists(csvmdl, csvData);

                return GeologicalModelHelper.CalculateVolTonTotalsByMaterial(schedule, csvmdl, tonnages, modelQualities, csvmdl.MassColumn, csvmdl.VolumeColumn, csvmdl.VolumeAdjustmentColumn);
            }
        }

        /// <summary>
        /// Returns true whenever the model and its geometry source exist, whether or not the
        /// columns were reread.
        /// </summary>
        public static bool UpdateAttributes(this CSVModelSource csvmdl)
        {
            var model = csvmdl.Model;
            if (model != null && model.GeometrySource != null)
            {
                if (model.AttributesNeedUpdating)
                {
                    GetCSVFileColumns(csvmdl);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Yields nothing when no material column is set. Rows with an index below HeaderRow are
        /// skipped, so with HeaderRow 1 only row 0 is dropped. Rows whose store has no material
        /// entry are also dropped, which happens when the row was null or the column is not a model
        /// attribute.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, IAttributeStore>> CreateMaterialClassValuesLists(CSVModelSource csvmdl, IEnumerable<string[]> csvData)
        {
            if (csvmdl.MaterialColumn != null)         // We can't do anything if we don't know which is the material column.
            {
                int i = 0;
                foreach (var dataRow in csvData)
                {
                    if (i >= csvmdl.HeaderRow)
                    {
                        var attrStore = new CSVDataRow(csvmdl, dataRow);
                        if (attrStore.Attributes.ContainsKey(csvmdl.MaterialColumn))
                        {
                            var materialName = attrStore.Attributes[csvmdl.MaterialColumn];
                            if (string.IsNullOrEmpty(materialName))
                            {
                                // Material column must be null or empty, so set the Material Name to the String constant
                                // MaterialClassDefinition.NullMaterialClassName.
                                materialName = MaterialClassDefinition.NullMaterialClassName;
                                // The substituted name is written back into the store so the row's
                                // attribute and its grouping key agree.
                                attrStore.Attributes[csvmdl.MaterialColumn] = materialName;
                            }
                            yield return new KeyValuePair<string, IAttributeStore>(materialName, attrStore);
                        }
                    }
                    i++;
                }
            }
        }
        private static void GetCSVFileColumns(CSVModelSource csvmdl)
        {
            var model = csvmdl.Model;

            // The model state is captured before reading and passed back along with the new
            // attributes.
            object state = model.State;
            string filearg = model.GeometrySource.FinalAddress;

            int headerLineSearchLimit = 100;        // Better to have some large limit than infinite.
            int lineCount;
            // Reading starts at HeaderRow - 1 and looks at no more than 100 lines.
            using (var reader = FileTools.ReadTextFileLines(filearg, csvmdl.HeaderRow-1, headerLineSearchLimit, out lineCount))
            {
                if (reader != null && lineCount >= 1)
                {
                    DataTable headerData = CSVTools.LoadCSV(reader, CSVTools.ColumnCreationMethod.UseHeader);

                    // A column is "character" when it is the material column or was not loaded as
                    // double, and "real" otherwise; the third value is always empty.
                    model.SetAttributes(headerData.Columns.OfType<DataColumn>().Select((column) => new GeologicalModelAttribute(
                      column.ColumnName,
                      (column.ColumnName == csvmdl.MaterialColumn || column.DataType != typeof(double)) ? "character" : "real",
                      string.Empty)),
                      state);
                }
            }
        }
    }
}
