/*
 * Reads and writes two workbook sheets: the block model sheet and the calc sheet. The block model
 * sheet holds geological model sources in header columns, with material classes and quality
 * attributes in rows; the calc sheet holds user calculations and user-defined parameters. Each
 * read entry point checks the sheet version and hands off to a layout-specific reader, while each
 * write entry point stamps one fixed version. Rows and columns are processed by callbacks that
 * return false when their key cell is empty. ReadModel must run before the attribute rows, because
 * it fills modelColumns and modelAttrMap; SetModelAttributes then pushes the collected names onto
 * each model.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using MineSched.Model.GeoData;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.IO.ExcelWorkbook
{
	internal partial class WorkbookImportExport : IDisposable
	{
		#region Excel
		
		#region ms_blkmdl

		/// <summary>
		/// Only versions 5.1 and 5.0 are read; any other version logs an error and adds nothing
		/// from this sheet to the schedule.
		/// </summary>
		void ReadWorksheet_ms_blkmdl(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_blkmdl");
			var version = GetVersion(worksheet);

			if (version.Equals(5, 1))
			{
				ReadWorksheet_ms_blkmdl_5_1(schedule, worksheet);
			}
			else if (version.Equals(5, 0))
			{
				ReadWorksheet_ms_blkmdl_5_0(schedule, worksheet);
			}
			else
			{
				Log(ErrorLevel.Error, "Block model sheet is the incorrect version.");
			}
		}

		void WriteWorksheet_ms_blkmdl(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			// Writing always stamps 5.1, so a sheet written here reads back through the 5.1 branch
			// of the reader.
			SetVersion(worksheet, new WorkbookVersion(5, 1));

			WriteWorksheet_ms_blkmdl_5_1(schedule, worksheet);
		}

		/// <summary>
		/// Runs only while haveProduction is false and fills the ScheduleDefinition property rather
		/// than a passed-in schedule. Model headers start at column I, materials take B to D and
		/// attributes start at F, so attribute offset 3 lands on column I.
		/// </summary>
		void ReadWorksheet_ms_blkmdl_6_1(SpreadsheetGear.IWorksheet worksheet)
		{
			if (!haveProduction)
			{
				Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_blkmdl");
				// Fresh collections per read keep models from an earlier read from shifting the
				// column positions that attribute rows look up.
				modelAttrMap = new Dictionary<GeologicalModelSource, IList<string>>();
				modelColumns = new List<GeologicalModelSource>();

				// Models must be read first, because ReadAttribute_6_1 finds each model's column
				// through modelColumns and appends names to modelAttrMap.
				ReadColumns(ScheduleDefinition, worksheet.Cells["I20:CZ26"], ReadModel);
				ReadRows(ScheduleDefinition, worksheet.Cells["B30:D1048575"], ReadMaterial_6_1);
				ReadRows(ScheduleDefinition, worksheet.Cells["F30:CZ1048575"], ReadAttribute_6_1);

				// Consumes the names gathered from the attribute rows; the map is then emptied so
				// no later push sees them again.
				SetModelAttributes(ScheduleDefinition);
				modelAttrMap.Clear();
			}
		}

		/// <summary>
		/// The 5.1 layout has model columns from O, material rows in B to G and attribute rows from
		/// H.
		/// </summary>
		void ReadWorksheet_ms_blkmdl_5_1(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			// Rebuilt on every read so column positions reflect only this sheet's header.
			modelAttrMap = new Dictionary<GeologicalModelSource, IList<string>>();
			modelColumns = new List<GeologicalModelSource>();

			// Header rows 20 to 26 hold one model per column from O onward; data rows run from row
			// 30 to the last Excel row, 1048575.
			ReadColumns(schedule, worksheet.Cells["O20:CZ26"], ReadModel);
			ReadRows(schedule, worksheet.Cells["B30:G1048575"], ReadMaterial_5_1);
			ReadRows(schedule, worksheet.Cells["H30:CZ1048575"], ReadAttribute);

			SetModelAttributes(schedule);

			// The flag is set as soon as any material has a partial attribute; nothing here sets
			// it back to false.
			foreach (var material in schedule.MaterialClasses)
			{
				if (!string.IsNullOrEmpty(material.PartialAttribute))
				{
					schedule.UsesPartialAttributes = true;
					break;
				}
			}

			// The push runs again after the partial flag is settled; the map is cleared only
			// afterwards, so both calls see the same names.
			SetModelAttributes(schedule);
			modelAttrMap.Clear();
		}

		void ReadWorksheet_ms_blkmdl_5_0(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			modelAttrMap = new Dictionary<GeologicalModelSource, IList<string>>();
			modelColumns = new List<GeologicalModelSource>();

			// The 5.0 header starts one column left of 5.1, at N. Material rows span B to F and
			// attribute rows start at G, so attribute offset 7 again lands on the first header
			// column.
			ReadColumns(schedule, worksheet.Cells["N20:CZ26"], ReadModel);
			ReadRows(schedule, worksheet.Cells["B30:F1048575"], ReadMaterial_5_0);
			ReadRows(schedule, worksheet.Cells["G30:CZ1048575"], ReadAttribute);

			SetModelAttributes(schedule);
			modelAttrMap.Clear();
		}

		/// <summary>
		/// Uses the same ranges as the 5.1 reader, so the written cells sit where
		/// ReadWorksheet_ms_blkmdl_5_1 expects them.
		/// </summary>
		void WriteWorksheet_ms_blkmdl_5_1(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			WriteColumns(schedule, schedule.GeologicalModels, worksheet.Cells["O20:CZ26"], WriteModel);
			WriteRows(schedule, schedule.MaterialClasses, worksheet.Cells["B30:G1048575"], WriteMaterial);
			WriteRows(schedule, schedule.MaterialQualityDefinitions, worksheet.Cells["H30:CZ1048575"], WriteAttribute);
		}

		/// <summary>
		/// For every model read from the header, builds its attribute list from the names the
		/// attribute rows collected, each typed "unknown", and adds the model's material field when
		/// one is set. For example, a block model with rows CU and AU and MaterialAttribute ROCK
		/// receives CU, AU and ROCK.
		/// </summary>
		private void SetModelAttributes(ScheduleDefinition schedule)
		{
			foreach (var geoModel in modelAttrMap.Keys)
			{
				var attributes = new List<GeologicalModelAttribute>();
				foreach (var col in modelAttrMap[geoModel])
				{
					attributes.Add(new GeologicalModelAttribute(col, "unknown", ""));
				}

				if (geoModel is Model.BlockModelSource)
				{
					var block = geoModel as Model.BlockModelSource;
					if (!string.IsNullOrEmpty(block.MaterialAttribute))
					{
						attributes.Add(new GeologicalModelAttribute(block.MaterialAttribute, "unknown", ""));
					}
				}
				else if (geoModel is Model.StringModelSource)
				{
					var str = geoModel as Model.StringModelSource;
					if (!string.IsNullOrEmpty(str.MaterialDField))
					{
						attributes.Add(new GeologicalModelAttribute(str.MaterialDField, "unknown", ""));
					}
				}

				// The model's current state is passed back unchanged with the new attribute list.
				geoModel.Model.SetAttributes(attributes, geoModel.Model.State);


				// Grid models also get their material classes from the schedule, so material rows
				// must already be read when this runs; the file state comes from the seam sequence
				// file in the working directory.
				if (geoModel is Model.GridModelSource)
				{
					var grid = geoModel as Model.GridModelSource;
					var cats = Logic.GeoData.GridModelHelper.GetMaterialClassesForModel(schedule, grid);
					grid.Model.SetMaterialClasses(cats, FileState.Get(schedule.WorkingDirectory, grid.Model.SeamSequenceFile));
				}
			}
		}

		/// <summary>
		/// An empty code cell returns false and adds nothing. This layout has no decimal places or
		/// project columns.
		/// </summary>
		bool ReadAttribute_6_1(ScheduleDefinition schedule, object[] values)
		{
			var code = GetStringValue(values[0]);
			if (code.Length > 0)
			{
				var attr = new MaterialQualityDefinition();
				attr.Code = code;
				attr.WeightBy = GetMaterialQualityDefinitionWeightingTypeValue(GetStringValue(values[1]));
				attr.ReportBy = GetMaterialQualityDefinitionReportingTypeValue(GetStringValue(values[2]));

				// Every schedule model gets a ModelAttributes entry, even a blank one, but only
				// models in modelAttrMap, the ones read from this sheet's header, collect names.
				for (int j = 0; j < schedule.GeologicalModels.Count; j++)
				{
					var source = schedule.GeologicalModels[j];
					// In the 6.1 layout the per-model attribute columns start right after code,
					// weighting and reporting, so a model whose header took column c is at index
					// 3 + c.
					var value = GetStringValue(values[3 + modelColumns.IndexOf(source)]);
					attr.ModelAttributes[source] = value;

					if (modelAttrMap.ContainsKey(source))
					{
						modelAttrMap[source].Add(value);
					}
				}

				schedule.MaterialQualityDefinitions.Add(attr);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Cells are code, weighting, reporting and decimal places in 0 to 3, the project flag in 5
		/// and the production attribute in 6. Cell 4 is not read. In 5.1 the row starts at H, so
		/// index 7 is column O, the first model header column.
		/// </summary>
		bool ReadAttribute(ScheduleDefinition schedule, object[] values)
		{
			var code = GetStringValue(values[0]);
			if (code.Length > 0)
			{
				var attr = new MaterialQualityDefinition();
				attr.Code = code;
				attr.WeightBy = GetMaterialQualityDefinitionWeightingTypeValue(GetStringValue(values[1]));
				attr.ReportBy = GetMaterialQualityDefinitionReportingTypeValue(GetStringValue(values[2]));
				// Decimal places fall back to 3 through GetIntValue's default argument.
				attr.DecimalPlaces = GetIntValue(values[3], 3);

				for (var j = 0; j < schedule.GeologicalModels.Count; j++)
				{
					var source = schedule.GeologicalModels[j];
					// Model attribute names start at the eighth cell of the row, one column per
					// column of the header block, so a model whose header took column c is at
					// index 7 + c.
					var value = GetStringValue(values[7 + modelColumns.IndexOf(source)]);
					attr.ModelAttributes[source] = value;

					if (modelAttrMap.ContainsKey(source))
					{
						modelAttrMap[source].Add(value);
					}
				}

				schedule.MaterialQualityDefinitions.Add(attr);

				// The project flag defaults to false, and only enabled attributes are recorded,
				// each with its production attribute name.
				var projectEnabled = GetBooleanValue(values[5], false);
				var productionAttribute = GetStringValue(values[6]);

				if (projectEnabled)
				{
					_MSProjectEnabledQualities.Add(attr, productionAttribute);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Writes cells 0 to 3 and one model name per model at 7 + j, where j is the model's
		/// position in schedule.GeologicalModels rather than in modelColumns. Cells 4 to 6 and
		/// cells of models without an entry are left untouched. For example, j = 2 gives index 9,
		/// which is column Q when the row starts at H.
		/// </summary>
		bool WriteAttribute(ScheduleDefinition schedule, MaterialQualityDefinition d, object[] values)
		{
			values[0] = SetStringValue(d.Code);
			values[1] = SetMaterialQualityDefinitionWeightingTypeValue(d.WeightBy);
			values[2] = SetMaterialQualityDefinitionReportingTypeValue(d.ReportBy);
			values[3] = SetIntValue(d.DecimalPlaces);

			for (int j = 0; j < schedule.GeologicalModels.Count; j++)
			{
				var geoModel = schedule.GeologicalModels[j];
				if (d.ModelAttributes.ContainsKey(geoModel))
				{
					values[7 + j] = SetStringValue(d.ModelAttributes[geoModel]);
				}
			}
			return true;
		}


		/// <summary>
		/// A row counts only when the model value in cell 1 is set. An empty code takes the model
		/// value, so code "" with model value HG yields code HG.
		/// </summary>
		bool ReadMaterial_6_1(ScheduleDefinition schedule, object[] values)
		{
			if (GetStringValue(values[1]) != "")
			{
				var mat = new MaterialClassDefinition();
				mat.Code = GetStringValue(values[0]);
				mat.ModelValue = GetStringValue(values[1]);

				if (string.IsNullOrEmpty(mat.Code))
				{
					mat.Code = mat.ModelValue;
				}

				// Calculate grades defaults to true when the cell does not give a value.
				mat.CalculateGrades = GetBooleanValue(values[2], true);

				schedule.MaterialClasses.Add(mat);

				return true;
			}
			return false;
		}

		/// <summary>
		/// The cells are code, model value, partial attribute, calculate grades, project flag and
		/// partial SG attribute, in positions 0 to 5.
		/// </summary>
		bool ReadMaterial_5_1(ScheduleDefinition schedule, object[] values)
		{
			if (GetStringValue(values[1]) != "")
			{
				var mat = new MaterialClassDefinition();
				mat.Code = GetStringValue(values[0]);
				mat.ModelValue = GetStringValue(values[1]);

				if (string.IsNullOrEmpty(mat.Code))
				{
					mat.Code = mat.ModelValue;
				}

				// These are read regardless of UsesPartialAttributes; the 5.1 sheet reader derives
				// that flag afterwards from the materials added here.
				mat.PartialAttribute = GetStringValue(values[2]);
				mat.PartialSGAttribute = GetStringValue(values[5]);
				mat.CalculateGrades = GetBooleanValue(values[3], true);

				schedule.MaterialClasses.Add(mat);

				var projectEnabled = GetBooleanValue(values[4], false);
				if (projectEnabled)
				{
					_MSProjectEnabledMaterialClasses.Add(mat);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// The 5.0 layout has no partial columns, so the partial attribute is emptied; calculate
		/// grades is cell 2 and the project flag is cell 3.
		/// </summary>
		bool ReadMaterial_5_0(ScheduleDefinition schedule, object[] values)
		{
			if (GetStringValue(values[1]) != "")
			{
				var mat = new MaterialClassDefinition();
				mat.Code = GetStringValue(values[0]);
				mat.ModelValue = GetStringValue(values[1]);

				if (string.IsNullOrEmpty(mat.Code))
				{
					mat.Code = mat.ModelValue;
				}

				mat.PartialAttribute = string.Empty;
				mat.CalculateGrades = GetBooleanValue(values[2], true);

				schedule.MaterialClasses.Add(mat);

				var projectEnabled = GetBooleanValue(values[3], false);
				if (projectEnabled)
				{
					_MSProjectEnabledMaterialClasses.Add(mat);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Partial columns are filled only when the schedule uses partial attributes and are blank
		/// otherwise. Cell 4, the project flag read by ReadMaterial_5_1, is not written.
		/// </summary>
		bool WriteMaterial(ScheduleDefinition schedule, MaterialClassDefinition d, object[] values)
		{
			values[0] = SetStringValue(d.Code);
			values[1] = SetStringValue(d.ModelValue);
			values[2] = SetStringValue(schedule.UsesPartialAttributes ? d.PartialAttribute : string.Empty);
			values[3] = SetBooleanValue(d.CalculateGrades);
			values[5] = SetStringValue(schedule.UsesPartialAttributes ? d.PartialSGAttribute : string.Empty);

			return true;
		}

		/// <summary>
		/// Handles one header column: cell 0 is the name and cell 1 the geometry source. An empty
		/// name returns false. The source's extension selects a block, grid or string model, and
		/// the later cells mean different things for each type.
		/// </summary>
		bool ReadModel(ScheduleDefinition schedule, object[] values)
		{
			GeologicalModelSource geoModel = null;

			if (GetStringValue(values[0]) != "")
			{
				var geometrySource = GetStringValue(values[1]);

				if (ScheduleDefinitionHelpers.GeologicalSourceHelper.HasValidBlockModelExtension(geometrySource))
				{
					var model = new BlockModelSource(schedule)
					{
						Name = GetStringValue(GetStringValue(values[0])),
						Model = new BlockModelReference(schedule) {GeometrySource = GeometrySourceFactory.FromSerialized(schedule.WorkingDirectory, (string)values[1])},
					};
					model.ModelFormat = ScheduleDefinitionHelpers.GeologicalSourceHelper.GetBlockModelFormatFromGeometrySource(model.Model.GeometrySource);
					model.MaterialAttribute = GetStringValue(values[2]);
					var density = GetStringValue(values[3]);
					// A density that parses as a decimal becomes a constant, and any other text
					// becomes an attribute name. For example, "2.7" gives Density 2.7 as
					// DensityValue, while "SG" gives DensityAttribute SG.
					try
					{
						model.Density = Convert.ToDecimal(density);
						model.DensityType = BlockModelSource.DensityTypeEnum.DensityValue;
					}
					catch (FormatException)
					{
						model.DensityAttribute = density;
						model.DensityType = BlockModelSource.DensityTypeEnum.DensityAttribute;
					}

					model.VolumeAdjustmentAttribute = GetStringValue(values[4]);
					geoModel = model;
				}
				else if (ScheduleDefinitionHelpers.GeologicalSourceHelper.HasValidGridModelExtension(geometrySource))
				{
					// For grids, cell 1 is the seam sequence file, cells 2 and 3 are the seam and
					// quality grid folders, cell 4 is the base weathering grid and cell 5 is the
					// density.
					var modelFile = new GridModelReference(schedule)
					                	{
					                		SeamSequenceFile = GetFilenameValue(values[1]), 
					                		SeamGridFolder = GetStringValue(values[2]), 
					                		QualityGridFolder = GetStringValue(values[3])
					                	};
					
					var model = new GridModelSource(modelFile)
								{
									Name = GetStringValue(GetStringValue(values[0])),
									BaseWeatheringGridName = GetStringValue(values[4])									
								};

					var density = GetStringValue(values[5]);
					// Three outcomes: a number gives constant density, non-numeric text gives a
					// density grid suffix, and an empty cell makes Convert.ToDecimal throw
					// FormatException, which leads to SeamSequence density.
					try
					{
						model.Density = Convert.ToDecimal(density);
						model.DensityType = GridModelSource.DensityTypeEnum.ConstantDensity;
					}
					catch (FormatException)
					{
						if (!string.IsNullOrEmpty(density))
						{
							model.DensityGridSuffix = density;
							model.DensityType = GridModelSource.DensityTypeEnum.DensityGrid;
						}
						else
						{
							model.DensityType = GridModelSource.DensityTypeEnum.SeamSequence;
						}
					}

					// Only formats whose extension is recognised reach this point; any other
					// source leaves geoModel null, so the row is consumed (returns true) and keeps
					// its column but no model is added.
					geoModel = model;
				}
				else if (ScheduleDefinitionHelpers.GeologicalSourceHelper.HasValidStringModelExtension(geometrySource))
				{
					StringModelSource model = null;

					// StringModelHelper picks the concrete string model type. If it throws, a
					// centroid model on the same source is used and the message is logged as a
					// warning, so the column still produces a model.
					try
					{
						model = Logic.GeoData.StringModelHelper.CreateInstance(schedule, GetStringValue(values[1]));
					}
					catch (Exception pcfEx)
					{
						var centroidFallback = new StringCentroidModelSource(schedule);
						centroidFallback.Model.GeometrySource = GeometrySourceFactory.FromSerialized(schedule.WorkingDirectory, (string)values[1]);
						model = centroidFallback;
						Log(ErrorLevel.Warning, pcfEx.Message);
					}

					// Cell meanings differ by subtype. For centroid models, 2 is material, 3
					// volume, 4 mass and 6 volume adjustment; for polygon models, 2 is material, 3
					// height, 5 density and 6 volume adjustment.
					if (model is StringCentroidModelSource)
					{
						var centroidModel = model as StringCentroidModelSource;
						centroidModel.Name = GetStringValue(values[0]);
						centroidModel.MaterialDField = GetStringValue(values[2]);
						centroidModel.VolumeDField = GetStringValue(values[3]);
						centroidModel.MassDField = GetStringValue(values[4]);
						centroidModel.VolumeAdjustmentDField = GetStringValue(values[6]);
					}
					else if (model is StringPolygonModelSource)
					{
						var polygonModel = model as StringPolygonModelSource;
						polygonModel.Name = GetStringValue(values[0]);
						polygonModel.MaterialDField = GetStringValue(values[2]);
						polygonModel.HeightDField = GetStringValue(values[3]);
						var density = GetStringValue(values[5]);
						try
						{
							polygonModel.Density = Convert.ToDecimal(density);
							polygonModel.DensityType = StringPolygonModelSource.DensityTypeEnum.DensityValue;
						}
						catch (FormatException)
						{
							polygonModel.DensityDField = density;
							polygonModel.DensityType = StringPolygonModelSource.DensityTypeEnum.DensityDField;
						}

						polygonModel.VolumeAdjustmentDField = GetStringValue(values[6]);
					}

					geoModel = model;
				}

				// Only recognised models join the schedule and the attribute map. modelColumns
				// gets an entry even when geoModel is null, so a later model's list index still
				// equals its header column. For example, after an unreadable first column the next
				// model sits at index 1, and its attribute names are read at 7 + 1.
				if (geoModel != null)
				{
					schedule.GeologicalModels.Add(geoModel);
					modelAttrMap[geoModel] = new List<string>();
				}
				modelColumns.Add(geoModel);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes each model type into the same cell positions ReadModel reads. CSV models return
		/// true without writing, and any other type throws.
		/// </summary>
		bool WriteModel(ScheduleDefinition schedule, GeologicalModelSource geo, object[] values)
		{
			if (geo is BlockModelSource)
			{
				var block = geo as BlockModelSource;
				
				values[0] = SetStringValue(block.Name);
				values[1] = GetGeomertrySourceFinalAddress(block.Model.GeometrySource);
								
				values[2] = SetStringValue(block.MaterialAttribute);
								
				if (block.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute)
				{
					values[3] = SetStringValue(block.DensityAttribute);
				}
				else
				{
					// A constant density is written only when it has a value; otherwise the cell
					// is blank.
					values[3] = block.Density != null ? SetDecimalValue(block.Density.Value) : "";
				}
				
				values[4] = SetStringValue(block.VolumeAdjustmentAttribute);

				return true;
			}
			else if(geo is GridModelSource)
			{
				var grid = geo as GridModelSource;				
				var m = grid.Model;
				
				values[0] = SetStringValue(grid.Name);
				values[1] = SetStringValue(m.SeamSequenceFile);
				values[2] = SetStringValue(m.SeamGridFolder);
				values[3] = SetStringValue(m.QualityGridFolder);
				values[4] = SetStringValue(grid.BaseWeatheringGridName);

				// SeamSequence density leaves cell 5 unwritten, which fits the reader's empty-cell
				// case that restores SeamSequence.
				if (grid.DensityType == GridModelSource.DensityTypeEnum.DensityGrid)
				{
					values[5] = SetStringValue(grid.DensityGridSuffix);
				}
				else if (grid.DensityType == GridModelSource.DensityTypeEnum.ConstantDensity)
				{
					values[5] = SetDecimalValue(grid.Density);
				}
				
				return true;
			}
			else if (geo is StringModelSource)
			{
				if (geo is StringCentroidModelSource)
				{
					var model = geo as StringCentroidModelSource;

					values[0] = SetStringValue(model.Name);
					values[1] = GetGeomertrySourceFinalAddress(model.Model.GeometrySource);
					values[2] = SetStringValue(model.MaterialDField);
					values[3] = SetStringValue(model.VolumeDField);
					values[4] = SetStringValue(model.MassDField);
					values[6] = SetStringValue(model.VolumeAdjustmentDField);
				}
				else if (geo is StringPolygonModelSource)
				{
					var model = geo as StringPolygonModelSource;

					values[0] = SetStringValue(model.Name);
					values[1] = GetGeomertrySourceFinalAddress(model.Model.GeometrySource);
					values[2] = SetStringValue(model.MaterialDField);
					values[3] = SetStringValue(model.HeightDField);

					// The field name is written only for the field density type with a non-empty
					// name. Otherwise the constant is written when the type is DensityValue and a
					// value exists, and the cell is blank in every other case.
					if (model.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityDField
						&& !string.IsNullOrEmpty(model.DensityDField))
					{
						values[5] = SetStringValue(model.DensityDField);
					}
					else
					{
						values[5] = model.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityValue && model.Density != null ? SetDecimalValue(model.Density.Value) : "";
					}

					values[6] = SetStringValue(model.VolumeAdjustmentDField);
				}
				else
				{
					// String models of any other subtype stop the export with an exception.
					throw new Exception("Unknown string model type, cannot do export.");
				}

				return true;
			}
			else if (geo is CSVModelSource)
			{
				return true;
			}

			throw new Exception("Unknown model type, cannot do export.");
		}

		#endregion // ms_blkmdl

		#region ms_calc
		
		/// <summary>
		/// The calc sheet has only one readable version, 5.0; any other version logs an error.
		/// </summary>
		void ReadWorksheet_ms_calc(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			Progress.SubTask = Localizer.Format(() => Properties.Resources.ScriptProgress_ImportingWorksheet_Format, "ms_calc");
			var version = GetVersion(worksheet);
			
			if (version.Equals(5, 0))
			{
				ReadWorksheet_ms_calc_5_0(schedule, worksheet);
			}
			else
			{
				Log(ErrorLevel.Error, "Calc sheet is the incorrect version.");
			}
		}

		void WriteWorksheet_ms_calc(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			SetVersion(worksheet, new WorkbookVersion(5, 0));

			
			WriteWorksheet_ms_calc_5_0(schedule, worksheet);
		}

		void ReadWorksheet_ms_calc_5_0(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			ReadRows(schedule, worksheet.Cells["B25:I1048575"], ReadUserDefinedCalcs);
			ReadRows(schedule, worksheet.Cells["K25:N1048575"], ReadUserDefinedParameters);
		}

		void WriteWorksheet_ms_calc_5_0(ScheduleDefinition schedule, SpreadsheetGear.IWorksheet worksheet)
		{
			WriteRows(schedule, schedule.UserCalculations, worksheet.Cells["B25:I1048575"], WriteUserDefinedCalcs);
			WriteRows(schedule, schedule.UserDefinedParameters, worksheet.Cells["K25:N1048575"], WriteUserDefinedParameters);
		}

		/// <summary>
		/// Both code and expression must be non-empty. Cells are active in 0 (default true), code
		/// in 1, expression in 2, project flag in 4, packages in 5, production attribute in 6 and
		/// comments in 7; cell 3 is not read.
		/// </summary>
		bool ReadUserDefinedCalcs(ScheduleDefinition schedule, object[] values)
		{
			if (GetStringValue(values[1]) != "" // Code
				&& GetStringValue(values[2]) != "") // Expression
			{
				var record = new UserCalculationDefinition();

				record.Active = GetBooleanValue(values[0], true); // Active
				record.Code = GetStringValue(values[1]); // Code
				record.Expression = GetStringValue(values[2]); // Expression
				record.Comments = GetStringValue(values[7]); // Comments

				schedule.UserCalculations.Add(record);

				bool msProjectEnabled = GetBooleanValue(values[4], false);
				// A blank or whitespace-only packages cell becomes "*"; for example, "  " trims to
				// "" and is stored as "*".
				string packages = GetStringValue(values[5]).Trim();
				if (packages == "")
				{
					packages = "*";
				}
				string productionAttribute = GetStringValue(values[6]);

				if (msProjectEnabled)
				{
					// Only project-enabled calculations are recorded, keyed by the record, with a
					// pair of packages and production attribute.
					_MSProjectEnabledUserCalcs.Add(record, new KeyValuePair<string, string>(packages, productionAttribute));
				}
				
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes only active, code, expression and comments; the project cells 4 to 6 are not
		/// written.
		/// </summary>
		bool WriteUserDefinedCalcs(ScheduleDefinition schedule, UserCalculationDefinition r, object[] values)
		{
			values[0] = SetBooleanValue(r.Active);
			values[1] = SetStringValue(r.Code);
			values[2] = SetStringValue(r.Expression);
			values[7] = SetStringValue(r.Comments);
			return true;
		}

		/// <summary>
		/// The code cell decides whether the row counts. Active defaults to true, weighting to Mass
		/// and the background value to 0.
		/// </summary>
		bool ReadUserDefinedParameters(ScheduleDefinition schedule, object[] values)
		{
			if (GetStringValue(values[1]) != "") // check the Code column
			{
				var uparam = new UserDefinedParameterDefinition();
				uparam.Active = GetBooleanValue(values[0], true); // Active
				uparam.Code = GetStringValue(values[1]); // Code
				uparam.WeightBy = GetWeightingsValue(values[2], ValueWeighting.Mass); // Weightings
				uparam.BackgroundValue = GetDecimalValue(values[3], 0); // BackgroundValue

				schedule.UserDefinedParameters.Add(uparam);

				return true;
			}
	
			return false;
		}

		/// <summary>
		/// Matching ignores case through ToLower; blank or unknown text returns the default. For
		/// example, "VOLUME" gives Volume and "" gives Mass when Mass is the default.
		/// </summary>
		private ValueWeighting GetWeightingsValue(object value, ValueWeighting defaultValue)
		{
			switch (GetStringValue(value).ToLower())
			{
				case "volume":
					return ValueWeighting.Volume;
				case "mass":
					return ValueWeighting.Mass;
				case "length":
					return ValueWeighting.Length;
				case "none":
					return ValueWeighting.None;
				default:
					return defaultValue;
			}
		}

		/// <summary>
		/// Only numeric parameters are written; any other type returns false with no cells set.
		/// </summary>
		bool WriteUserDefinedParameters(ScheduleDefinition schedule, UserDefinedParameterDefinition r, object[] values)
		{
			if (r.Type == UserDefinedParameterType.Numeric)
			{
				values[0] = SetBooleanValue(r.Active);
				values[1] = SetStringValue(r.Code);
				values[2] = SetWeightingsValue(r.WeightBy, ValueWeighting.Mass);
				values[3] = SetDecimalValue(r.BackgroundNumber);
				return true;
			}

			return false;
		}

		/// <summary>
		/// A value equal to the default is written blank, which GetWeightingsValue reads back as
		/// that default, so Mass with default Mass becomes "" and returns as Mass. Written names
		/// round-trip because the reader lowercases them. Any other enum value throws.
		/// </summary>
		object SetWeightingsValue(ValueWeighting value, ValueWeighting defaultValue)
		{
			if (value == defaultValue)
			{
				return SetStringValue("");
			}
			switch (value)
			{
				case ValueWeighting.Mass:
					return SetStringValue("Mass");
				case ValueWeighting.Volume:
					return SetStringValue("Volume");
				case ValueWeighting.Length:
					return SetStringValue("Length");
				case ValueWeighting.None:
					return SetStringValue("none");
				default:
					throw new Exception("Unrecognized value for UserDefinedParameterDefinitions.Weightings");
			}
		}
		#endregion // ms_calc
		#endregion
	}
}
