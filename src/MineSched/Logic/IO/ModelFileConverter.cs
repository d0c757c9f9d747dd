/*
 * Upgrades the model files that a V60 or V61 scenario left in its results folder into the current
 * scenario's results, rewriting each file as it copies it. ConvertModelFiles checks the version
 * pair and finds the old Production/Model folder beside the old scenario file and the Model folder
 * under the new results path. ConvertV6ToV7Models then converts every matching .str model file and
 * material summary CSV. String-file points have their numbered D attributes shifted up one slot
 * with D13 set to zero, and CSV summaries get a zero LENGTH row after each MASS row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Logic.Scheduling;
using MineSched.Model.IO;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.IO
{
    public static class ModelFileConverter
    {
        /// <summary>
        /// Any version pair other than V60 or V61 to Current throws InvalidOperationException. A
        /// matching pair with a null or empty oldScenarioFile does nothing.
        /// </summary>
        public static void ConvertModelFiles(string oldScenarioFile, ScenarioVersion oldScenarioVersion, string newScenarioFile, ScenarioVersion newScenarioVersion)
        {
            if ((oldScenarioVersion == ScenarioVersion.V61 ||
                 oldScenarioVersion == ScenarioVersion.V60) &&
                 newScenarioVersion == ScenarioVersion.Current)
            {
                if (!String.IsNullOrEmpty(oldScenarioFile))
                {
                    var oldResultsPath = GetV6ResultsFolder(oldScenarioFile);
                    var oldModelPath = Util.IO.FileTools.CombinePath(oldResultsPath, "Production", "Model");
                    var newModelPath = Util.IO.FileTools.CombinePath(SchedulingHelper.EnsureResultsPath(newScenarioFile), "Model");
                    ConvertV6ToV7Models(oldModelPath, newModelPath);
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format("Cannot convert models from {0} to {1}", oldScenarioVersion, newScenarioVersion));
            }
        }

        /// <summary>
        /// Nothing happens when sourcePath does not exist. Otherwise the destination folder is
        /// created first so the converted files have somewhere to go.
        /// </summary>
        private static void ConvertV6ToV7Models(string sourcePath, string destinationPath)
        {
            // Convert schedule parameterisation models -- "msi_model_xxx.str" and the material summary csv files

            if (Directory.Exists(sourcePath))
            {
                Directory.CreateDirectory(destinationPath);

                foreach (string eachFile in Directory.GetFiles(sourcePath, "msi_model_*.str"))
                {
                    ConvertV6ToV7Model(eachFile, Path.Combine(destinationPath, Path.GetFileName(eachFile)));
                }

                foreach (string eachFile in Directory.GetFiles(sourcePath, "material_summary_*.csv"))
                {
                    ConvertV6ToV7MaterialSummary(eachFile, Path.Combine(destinationPath, Path.GetFileName(eachFile)));
                }

                foreach (string eachFile in Directory.GetFiles(sourcePath, "material_bench_and_group_summary_*.csv"))
                {
                    ConvertV6ToV7MaterialBenchAndGroupSummary(eachFile, Path.Combine(destinationPath, Path.GetFileName(eachFile)));
                }
            }
        }

        private static void ConvertV6ToV7Model(string sourceFile, string destinationFile)
        {
            var source = new FileGeometrySource("", sourceFile);
            var lay = Util.Shared.Geometry.StringFileReader.Read(source);

            var d = Enumerable.Range(0,100).Select(i => String.Format("D{0}", i)).ToArray();
            foreach (KeyValuePair<int, PolylineGroup> kv in lay.PolylineGroups)
                foreach (Polyline polyline in kv.Value.Polylines)
                    foreach (var point in polyline.Points)
                    {
                        string val;
                        // Attributes D13 to D98 move up to D14 to D99, walking downward so each
                        // value is read before its slot is overwritten. The old D99 is lost and
                        // D13 becomes "0". For example, D13=5 and D14=7 give D13=0, D14=5 and
                        // D15=7.
                        for (int i = 99; i >= 14; i--)
                        {
                            if (point.Attributes.TryGetValue(d[i - 1], out val))
                                point.Attributes[d[i]] = val;
                        }
                        point.Attributes[d[13]] = "0";
                    }

            lay.Save(destinationFile);
        }

        private static void ConvertV6ToV7MaterialSummary(string sourceFile, string destinationFile)
        {
            // The source is read with the system default encoding, while File.WriteAllText below
            // writes UTF-8.
            var data = MineSched.Util.IO.CSVTools.LoadCSV(sourceFile, System.Text.Encoding.Default, Util.IO.CSVTools.ColumnCreationMethod.ByCell);
            // Separate mass and length: a length row is added after each mass row.
            for (var i = data.Rows.Count - 1; i >= 0; i--)
            {
                var r = data.Rows[i];
                // The match on MASS is exact and case-sensitive.
                if (r["PROPERTY"].ToString() == "MASS")
                {
                    // Add a length with 0 value directly after this row.
                    var newRow = CopyRow(data, r);
                    newRow["PROPERTY"] = "LENGTH";
                    newRow["VALUE"] = 0;
                    data.Rows.InsertAt(newRow, i + 1);
                }
            }
            File.WriteAllText(destinationFile, MineSched.Util.IO.CSVTools.TableToCSV(data, Util.IO.CSVTools.CSVOptions.EmptyTypeEmptyString));
        }

        private static void ConvertV6ToV7MaterialBenchAndGroupSummary(string sourceFile, string destinationFile)
        {
            // Bench-and-group summaries get the same MASS-to-LENGTH row insertion.
            ConvertV6ToV7MaterialSummary(sourceFile, destinationFile);
        }

        private static string GetV6ResultsFolder(string scenarioFile)
        {
            var scenarioFolder = Path.GetDirectoryName(scenarioFile);
            // A scenario file pit.ext in folder F maps to F/Results_pit.
            return Path.Combine(scenarioFolder, "Results_" + Path.GetFileNameWithoutExtension(scenarioFile));
        }

        /// <summary>
        /// Builds a new row of table holding every column value of row. The new row is detached
        /// until the caller inserts it.
        /// </summary>
        private static System.Data.DataRow CopyRow(System.Data.DataTable table, System.Data.DataRow row)
        {
            var result = table.NewRow();
            foreach (System.Data.DataColumn c in table.Columns)
                result[c] = row[c];
            return result;
        }
    }
}
