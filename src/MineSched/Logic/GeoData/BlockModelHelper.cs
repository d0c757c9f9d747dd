/*
 * Extension helpers that drive the block model scripts. Each builds a FunctionScriptBuilder with
 * file, value and list parameters, runs it through the host's script runner and, where a report
 * comes back, reads the CSV into model objects. An attribute refresh runs the attributes report
 * into a temporary CSV, parses it, and hands the list to the block model on the UI thread together
 * with the state captured before the run. The material class report turns material classes and
 * quality mappings into TCL lists, writes its CSV to the scenario results folder and parses it
 * into per-class summaries. Partial attribute names come from a material's partial attribute with
 * its first or last underscore segment dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Exceptions;
using MineSched.Logic.Properties;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Scripting;

namespace MineSched.Logic.GeoData
{
	public static class BlockModelHelper
	{
		/// <summary>
		/// Returns the attribute named by MaterialAttribute. If the indexer yields null, it falls
		/// back to an attribute named "material" and, when that exists, repoints MaterialAttribute
		/// at it so later scripts use that name. Returns null when neither attribute is found.
		/// </summary>
		public static GeologicalModelAttribute CheckForDefaultMaterialAttribute(this BlockModelSource blkmdl)
		{
			var attributes = blkmdl.Model.Attributes;

			GeologicalModelAttribute gma = attributes[blkmdl.MaterialAttribute];
			if (gma == null)
			{
				gma = attributes["material"];
				if (gma != null)
					blkmdl.MaterialAttribute = gma.Name;
			}
			return gma;
		}


		/// <summary>
		/// Refresh the attributes for this block model
		/// </summary>
		/// <returns>True if it worked</returns>
		public static bool UpdateAttributes(this BlockModelSource blkmdl, IScriptedTaskHost host)
		{
			var bm = blkmdl.Model;
			// With no model or geometry source there is no block model file for the script to
			// read, so nothing runs and the method returns false.
			if (bm != null && bm.GeometrySource != null)
			{
				host.Progress.SubTask = Localizer.Format(() => Resources.ScriptProgress_ProcessBMSummaryReport_Format, blkmdl.Name);

				// Runs synchronously on the given host, so true is returned only after the
				// attributes have been handed to the UI thread.
				RefreshBlockModelAttributes(bm, host);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Queue a refresh of the attributes for this block model
		/// </summary>
		public static bool UpdateAttributes(this BlockModelSource blkmdl, ITaskQueue queue, bool runNow, bool tclExceptionsAsMessages = false)
		{
			var bm = blkmdl.Model;
			// The checks match the host overload, but the refresh only executes when the queue is
			// processed. The closure captures bm, so the model reference taken at queue time is
			// the one refreshed.
			if (bm != null && bm.GeometrySource != null)
			{
				queue.Add(Localizer.Format(() => Resources.ScriptProgress_ProcessBMSummaryReport_Format, blkmdl.Name),
						  host => RefreshBlockModelAttributes(bm, host, tclExceptionsAsMessages));

				// run the queue immediately
				if (runNow)
					queue.ProcessAll(Resources.ScriptProgressTitle_UpdateModelAttributes);

				// When runNow is false, true means the refresh was queued, not that it has
				// finished.
				return true;
			}

			return false;
		}

		/// <summary>
		/// refresh the attributes for a block model
		/// </summary>
		/// <param name="bm"></param>
		/// <returns></returns>
		private static bool RefreshBlockModelAttributes(BlockModelReference bm, IScriptedTaskHost host, bool tclExceptionsAsMessages = false)
		{
			var fsb = new FunctionScriptBuilder("Create Block Model Attributes Report");
			// The trash and results folders are ensured under the block model's own scenario, not
			// under the caller's.
			var scen = bm.Schedule.Scenario;

			// setup parameters
			var trashpath = SchedulingHelper.EnsureTrashPath(scen);
			var resultsPath = SchedulingHelper.EnsureResultsPath(scen);
			fsb.SetFileParameter("LegacyParametersFolder", trashpath);			// for BlockModelSummaryInformation
			fsb.SetFileParameter("TrashFolder", trashpath);						// for BlockModelSummaryInformation
			fsb.SetFileParameter("ResultsFolder", resultsPath);

			// save the state of the block model
			var state = bm.State;

			// The temporary CSV is disposed at the end of this block, so the report must be parsed
			// inside it. The state captured before the script ran is passed with the new list to
			// SetAttributes.
			using (var temp = FileTools.GetTempCSV())
			{
				// Set the current directory to the temp files directory -- This is due to a problem in the model attributes exporter.
				fsb.WorkingDirectory = Path.GetDirectoryName(temp.Filename);

				fsb.SetFileParameter("BlockModelFilename", bm.GeometrySource.FinalAddress);
				fsb.SetFileParameter("BlockModelAttributeReportFilename", temp.Filename);
				// When tclExceptionsAsMessages is set and the script error carries a TCL message,
				// it is rethrown as a UserHandleableException showing that message. Otherwise the
				// original exception propagates unchanged.
				try
				{
					host.Scripts.RunScript(fsb.Script);
				}
				catch (MineSchedScriptRunner.SharedScriptException sse)
				{
					if (tclExceptionsAsMessages && !string.IsNullOrEmpty(sse.TclMessage))
						throw new UserHandleableException(sse, () => sse.TclMessage);
					throw;
				}
				// read back the block model attributes file
				var att = ReadBlockModelAttributeReport(temp.Filename);

				// pass it back to the main thread to make it safe for binding etc
				host.RunOnUI(() =>
				{
					// update the attributes
					bm.SetAttributes(att, state);
				});
			}

			// Always true when it returns; failures surface only as exceptions.
			return true;
		}

		/// <summary>
		/// Splits the partial attribute on underscores and drops the first segment when the
		/// schedule uses prefix naming, otherwise the last one. Example: "PCT_OX_A" gives "OX_A" in
		/// prefix form and "PCT_OX" in suffix form. A null material, an empty attribute or fewer
		/// than two segments give an empty string.
		/// </summary>
		public static string ExtractPartialMaterialAttributeCode(this ScheduleDefinition schedule, MaterialClassDefinition material)
		{
			var attributeCode = string.Empty;
			var attribute = material != null ? material.PartialAttribute : string.Empty;
			var splititems = !string.IsNullOrEmpty(attribute) ? attribute.Split('_') : new string[] { };
			if (splititems.Length >= 2)
			{
				var attributeInPrefixForm = schedule.IsMaterialClassNamingPartialPrefix;
				var itemsToConcat = attributeInPrefixForm ? splititems.Skip(1) : splititems.Take(splititems.Length - 1);
				attributeCode = string.Join("_", itemsToConcat);
			}

			return attributeCode;
		}

		/// <summary>
		/// Joins the model attribute name and the extracted code with an underscore, putting the
		/// quality name first when IsAttributeNamingQualityPrefix is set. Example: "au" with code
		/// "OX" gives "au_OX" or "OX_au". Returns empty when the material, its partial attribute or
		/// the name is missing.
		/// </summary>
		public static string FormatPartialQualityAttributeName(this ScheduleDefinition schedule, MaterialClassDefinition material, string modelAttributeName)
		{
			if (material != null && !string.IsNullOrEmpty(material.PartialAttribute) && !string.IsNullOrEmpty(modelAttributeName))
			{
				var attributeCode = schedule.ExtractPartialMaterialAttributeCode(material);
				return string.Format(schedule.IsAttributeNamingQualityPrefix ? "{0}_{1}" : "{1}_{0}", modelAttributeName, attributeCode);
			}

			return string.Empty;
		}

		public static IDictionary<string, SummaryData> GetBlockModelMaterialClassReport(this Scenario scenario, BlockModelSource model, bool usePartialAttributes, IScriptedTaskHost host)
		{
			var materialClassDetails = new List<string>();
			var materialQualityDetails = new List<string>();
			var materialQualitiesReported = new List<MaterialQualityDefinition>();

			var defaultDensity = model.Density ?? 0;
			// The density parameter is either the name of the density attribute or the fixed
			// density as an invariant-culture number. For example 2.7 becomes "2.7", and a missing
			// fixed density becomes "0".
			var density = model.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute
							  ? model.DensityAttribute
							  : defaultDensity.ToString(System.Globalization.CultureInfo.InvariantCulture);

			var attributesCount = model.Model.Attributes.Count();
			if (attributesCount >= 0)
			{
				// get the list of valid material classes
				var materialClasses = scenario.ScheduleDefinition.MaterialClasses.Where(mc => !string.IsNullOrEmpty(mc.Code) && !string.IsNullOrEmpty(mc.ModelValue)).ToList();
				foreach (var mc in materialClasses)
				{
					// Each entry holds the name, a grade flag "1" or "0", and the model value.
					// Partial mode appends the partial attribute and its SG attribute, falling
					// back to the density parameter when the SG attribute is empty.
					var mcinfo = new List<string> { mc.Name, mc.CalculateGrades ? "1" : "0", mc.ModelValue };
					if (usePartialAttributes)
					{
						mcinfo.Add(mc.PartialAttribute);
						mcinfo.Add(string.IsNullOrEmpty(mc.PartialSGAttribute) ? density : mc.PartialSGAttribute);
					}

					materialClassDetails.Add(ScriptBuilder.CreateTCLList(mcinfo));
				}

				var dictattr = model.Model.Attributes.SafeToDictionary(a => a.Name, StringComparer.InvariantCultureIgnoreCase);

				foreach (var qual in scenario.ScheduleDefinition.MaterialQualityDefinitions)
				{
					// see if there is a mapping to a block model attribute
					string modelAttr;
					// A quality with no mapping for this model is skipped. A mapping that is
					// blank, or that doesn't resolve to an existing attribute, throws
					// InvalidModelAttributeException.
					if (qual.ModelAttributes.TryGetValue(model, out modelAttr))
					{
						// see if the mapping is still valid
						GeologicalModelAttribute attr = null;
						var found = !string.IsNullOrWhiteSpace(modelAttr);
						if (found)
						{
							if (usePartialAttributes)
							{
								// Checking partial-prefixed attributes
								var materialClasseswithgradecalcs = materialClasses.Where(mc => mc.CalculateGrades);
								// In partial mode every grade-calculating class needs its own
								// partial-named attribute, for example "au_OX" for class code OX.
								// A single miss marks the whole mapping as not found.
								foreach (var mc in materialClasseswithgradecalcs)
								{
									var partialAttributeName = FormatPartialQualityAttributeName(scenario.ScheduleDefinition, mc, modelAttr);
									if (string.IsNullOrEmpty(partialAttributeName) || !dictattr.TryGetValue(partialAttributeName, out attr))
										found = false;
								}
							}
							else
							{
								// Get the actual block model quality attribute
								found = dictattr.TryGetValue(modelAttr, out attr);
							}
						}

						// if not the throw an exception
						if (!found)
							throw new InvalidModelAttributeException(model, qual);

						// create the script to obtain the data
						var reportBy = qual.ReportBy == ValueAggregation.Aggregate ? "Aggregate" : "Average";

						string weightBy;
						// Mass weighting maps to "Mass". No weighting gives "None" for aggregates
						// but "Volume" for averages. Every other value is volume-weighted.
						switch (qual.WeightBy)
						{
							case ValueWeighting.Mass:
								weightBy = "Mass";
								break;
							case ValueWeighting.None:
								weightBy = qual.ReportBy == ValueAggregation.Aggregate ? "None" : "Volume";
								break;
							default:
								weightBy = "Volume";
								break;
						}

						// Partial mode passes the mapped base name, from which the per-class
						// partial names are built. Otherwise the resolved attribute's own name is
						// used.
						var qualName = usePartialAttributes ? modelAttr : attr.Name;
						materialQualityDetails.Add(ScriptBuilder.CreateTCLList(new[] { qual.Name, qualName, weightBy, reportBy }));
						// Only qualities sent to the script are recorded, so the report reader
						// maps just those columns.
						materialQualitiesReported.Add(qual);
					}
				}
			}

			var scriptName = usePartialAttributes
								 ? "Create Partial Percentages Material Class Report"
								 : "Create Material Class Report";

			// create the script
			var path = SchedulingHelper.EnsureResultsPath(scenario, string.Format("material_class_report_{0}.csv", model.Name));
			// The report goes to material_class_report_<model name>.csv in the results folder, and
			// that same path is read back after the run.
			var fsb = new FunctionScriptBuilder(scriptName)
			{
				WorkingDirectory = scenario.WorkingDirectory,
			};

			fsb.SetFileParameter("TrashFolder", SchedulingHelper.EnsureTrashPath(scenario));
			fsb.SetFileParameter("BlockModelFilename", model.Model.GeometrySource.FinalAddress);
			fsb.SetFileParameter("MaterialsReportFilename", path);
			fsb.SetParameter("MaterialAttribute", model.MaterialAttribute);
			fsb.SetParameter("VolumeAdjustmentAttribute", !string.IsNullOrEmpty(model.VolumeAdjustmentAttribute) ? model.VolumeAdjustmentAttribute : string.Empty);

			// Partial mode sends its class list under its own parameter and no separate Density,
			// because each class entry already carries a density.
			if (usePartialAttributes)
			{
				fsb.SetListParameter("PartialMaterialClassDetails", materialClassDetails);
			}
			else
			{
				fsb.SetParameter("Density", density);
				fsb.SetListParameter("MaterialClassDetails", materialClassDetails);
			}

			fsb.SetListParameter("QualityDetails", materialQualityDetails);

			host.Scripts.RunScript(fsb.Script);
			return ReadMaterialClassReport(materialQualitiesReported, path);
		}

		/// <summary>
		/// Sends each active global material class assignment to the script that writes class
		/// values into the model attribute named by MaterialAttribute. Inactive assignments are
		/// left out, and the method returns true once the script returns.
		/// </summary>
		public static bool CreateScript_ApplyGlobalCutoffs(this BlockModelSource model, IScriptedTaskHost host)
		{
			// create script object
			var fsb = new FunctionScriptBuilder("BM_Apply_Material_Class_Values");
			var bm = model.Model;
			var scenario = bm.Schedule.Scenario;
			var trashpath = SchedulingHelper.EnsureTrashPath(scenario);
			var resultsPath = SchedulingHelper.EnsureResultsPath(scenario);
			fsb.WorkingDirectory = scenario.WorkingDirectory;
			fsb.SetFileParameter("LegacyParametersFolder", trashpath); // for BlockModelSummaryInformation
			fsb.SetFileParameter("TrashFolder", trashpath); // for BlockModelSummaryInformation
			fsb.SetFileParameter("ResultsFolder", resultsPath);

			fsb.SetFileParameter("BlockModelFilename", bm.GeometrySource.FinalAddress);
			fsb.SetParameter("MaterialClassAttributeName", model.MaterialAttribute);

			// create global assignments
			var massignments = new List<string>();
			foreach (var c in bm.Schedule.GlobalMaterialClassAssignments)
			{
				if (c.Active)
				{
					// there are issues with the top line of a .dat (embedded tclvar)
					// under some circumstances.
					// tranform all backslashes to forward slashes
					var additionalconstraintdatfile = !string.IsNullOrEmpty(c.AdditionalConstraintFile) ? c.AdditionalConstraintFile.Replace('\\', '/') : null;

					// The order of fields is the list layout the script reads; MinValue and
					// MaxValue use the invariant culture's number format.
					var assignmententry = new string[]
											  {
												  c.ModelValue,
												  c.GradeAttrName,
												  Convert.ToString(c.MinValue, System.Globalization.CultureInfo.InvariantCulture),
												  Convert.ToString(c.MaxValue, System.Globalization.CultureInfo.InvariantCulture),
												  c.ConstrainingAttrName1,
												  c.ConstrainingOperator1,
												  c.ConstrainingValue1,
												  c.ConstrainingAttrName2,
												  c.ConstrainingOperator2,
												  c.ConstrainingValue2,
												  additionalconstraintdatfile,
											  };
					// Each assignment becomes an eleven-field TCL list in the order above. An
					// empty additional constraint file is passed as null.
					massignments.Add(ScriptBuilder.CreateTCLList(assignmententry));
				}
			}

			// apply global assignments to material class values
			fsb.SetListParameter("GlobalMaterialAssignments", massignments);
			host.Scripts.RunScript(fsb.Script);

			return true;
		}

		/// <summary>
		/// Skips the header row, then reads rows until the end or until the first row whose first
		/// field is blank. Fields one, two and five of each row give the name, type and units.
		/// </summary>
		private static List<GeologicalModelAttribute> ReadBlockModelAttributeReport(string BlockModelAttributeReportFilename)
		{
			var csvlines = File.ReadAllLines(BlockModelAttributeReportFilename, Encoding.Default);
			var gmas = new List<GeologicalModelAttribute>();
			// first field = field name
			// second field = data type
			// 5th field - units
			for (int i = 1; i < csvlines.Length; i++)
			{
				string[] values = csvlines[i].Split(',');
				if (values.Length == 0 || values[0].Trim() == string.Empty)
					break;
				gmas.Add(new GeologicalModelAttribute(values[0].Trim(), values[1].Trim(), values[4].Trim()));
			}
			return gmas;
		}

		/// <summary>
		/// Header columns are matched case-insensitively to "material class", "volume", "mass" or a
		/// reported quality name, and each column index is recorded. A file without material class
		/// or volume columns yields an empty map. Each later row becomes a SummaryData keyed by its
		/// trimmed class, and a repeated class overwrites the earlier row. A missing file or an IO
		/// failure also returns an empty map.
		/// </summary>
		private static Dictionary<string, SummaryData> ReadMaterialClassReport(IEnumerable<MaterialQualityDefinition> qualitiesReported, string materialReportFilename)
		{
			try
			{
				var readlines = File.ReadAllLines(materialReportFilename, Encoding.Default);
				var indexToQuality = new Dictionary<int, MaterialQualityDefinition>();
				var dictqualities = qualitiesReported.SafeToDictionary(q => q.Name, StringComparer.InvariantCultureIgnoreCase);

				// the headers
				var splits = readlines[0].Split(',');
				var hasMaterial = false;
				var hasVol = false;
				var idxMaterialClass = -1;
				var idxMass = -1;
				var idxVol = -1;
				for (int i = 0; i < splits.Length; i++)
				{
					var osplit = splits[i].Trim();
					if (osplit.Equals("material class", StringComparison.CurrentCultureIgnoreCase))
					{
						hasMaterial = true;
						idxMaterialClass = i;
					}
					else if (osplit.Equals("volume", StringComparison.CurrentCultureIgnoreCase))
					{
						hasVol = true;
						idxVol = i;
					}
					else if (osplit.Equals("mass", StringComparison.CurrentCultureIgnoreCase))
					{
						idxMass = i;
					}
					else if (dictqualities.TryGetValue(osplit, out MaterialQualityDefinition mqd))
					{
						indexToQuality[i] = mqd;
					}
				}

				// must have at least a material class entry and vol
				if (!hasMaterial || !hasVol)
					return new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);

				var result = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);

				for (int i = 1; i < readlines.Length; i++)
				{
					var parts = readlines[i].Split(',');

					var sum = new SummaryData();
					for (int j = 0; j < parts.Length; j++)
					{
						if (j != idxMaterialClass && !string.IsNullOrEmpty(parts[j]))
						{
							// TryParse leaves d at 0 on failure, so a non-numeric cell stores 0
							// instead of being skipped.
							double.TryParse(parts[j], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double d);
							if (j == idxMass)
							{
								sum.Mass = d;
							}
							else if (j == idxVol)
							{
								sum.Volume = d;
							}
							else if (indexToQuality.TryGetValue(j, out MaterialQualityDefinition q))
							{
								sum.SetQuantity(q, d);
							}
						}
					}

					var matclass = parts[idxMaterialClass].Trim();
					result[matclass] = sum;
				}

				return result;
			}
			catch (FileNotFoundException)
			{
				return new Dictionary<string, SummaryData>();
			}
			catch (IOException)
			{
				return new Dictionary<string, SummaryData>();
			}
		}


	}
}
