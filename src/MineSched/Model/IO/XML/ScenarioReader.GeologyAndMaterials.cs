/*
 * Reads the geology, material and activity sections of a scenario XML document into the scenario's
 * ScheduleDefinition, as part of the partial ScenarioReader class. Each Read method takes one
 * XElement and either returns a new model object or adds its results to collections on the shared
 * _Scenario. Collection sections go through ReadList with a per-item reader, and the geological
 * sources are dispatched by element name. Call order matters: the geological sources must be
 * loaded before the material qualities, because quality model attributes look up geological models
 * by name. Absent elements generally leave defaults in place, while unrecognised enum text in some
 * sections throws InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using MineSched.Util;
using MineSched.Model.GeoData;
using MineSched.Model.IO;
using MineSched.Model.Results;
using MineSched.Model.Results.Material;
using MineSched.Maths;
using MineSched.IO.Zip;
using MineSched.Model.Activities;

namespace MineSched.Model.IO.XML
{
	public partial class ScenarioReader : IPathResolver
	{
		private HolidayItem ReadHoliday(XElement x)
		{
			// Recurrence settings come from ReadRepeatingDate first; the date-style child elements
			// below then override FrequencyUnit.
			HolidayItem retVal = new HolidayItem();

			ReadRepeatingDate(x, retVal);
			// A missing or unreadable duration gives a zero-day holiday.
			retVal.DurationInDays = ReadDecimal(x.Element("duration"), 0);
			// Only the first matching form is used, in the order date, dayofweek, dayofmonth,
			// dayandmonth, daymonthyear. If none is present, FrequencyUnit keeps whatever
			// ReadRepeatingDate set.
			if (x.Element("date") != null)
			{
				retVal.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Once;
				retVal.DateForAnnualHoliday = ReadDateAndTime(x.Element("date"));
			}
			else if (x.Element("dayofweek") != null)
			{
				retVal.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Week;
				retVal.DayForWeeklyHoliday = ReadDayOfWeek(x.Element("dayofweek"));
			}
			else if (x.Element("dayofmonth") != null)
			{
				retVal.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Month;
				retVal.DayForMonthlyHoliday = ReadDayOfMonth(x.Element("dayofmonth"));
			}
			else if (x.Element("dayandmonth") != null)
			{
				retVal.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Year;
				retVal.DateForAnnualHoliday = ReadDayAndMonthAndTime(x.Element("dayandmonth"));
			}
			else if (x.Element("daymonthyear") != null)
			{
				retVal.FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Year;
				retVal.DateForAnnualHoliday = ReadDateAndTime(x.Element("daymonthyear"));
			}

			return retVal;
		}

		private void ReadAnyScenarioConfiguration(XElement x)
		{
			// Without a scenarioconfiguration element, the configuration is taken from the legacy
			// type attribute. A missing attribute casts to a null string and falls to the
			// SurfaceAndUnderground default.
			if (x.Element("scenarioconfiguration") == null)
				_Scenario.Configuration = ReadLegacyScheduleType(x.Attribute("type"));
			else
				_Scenario.Configuration = ReadScenarioConfiguration(x.Element("scenarioconfiguration"));
		}

		private static ScenarioConfigurations ReadScenarioConfiguration(XElement x)
		{
			if (x != null)
			{
				// The explicit bool cast of an XAttribute throws when the attribute is missing, so
				// both surface and underground must be present.
				bool isSurface = (bool)x.Attribute("surface");
				bool isUnderground = (bool)x.Attribute("underground");

				// Neither flag set is read as SurfaceAndUnderground, the same as both set; for
				// example surface="false" underground="false" gives SurfaceAndUnderground.
				if (isSurface && isUnderground)
					return ScenarioConfigurations.SurfaceAndUnderground;
				else if (isSurface)
					return ScenarioConfigurations.Surface;
				else if (isUnderground)
					return ScenarioConfigurations.Underground;
				else
					return ScenarioConfigurations.SurfaceAndUnderground;
			}
			else
				return ScenarioConfigurations.SurfaceAndUnderground;
		}

		private ScenarioConfigurations ReadLegacyScheduleType(XAttribute x)
		{
			// Maps the old schedule-type text onto the newer configuration enum, and unrecognised
			// text gives SurfaceAndUnderground.
			switch ((string)x)
			{
				case "development production":
					return ScenarioConfigurations.SurfaceAndUnderground;
				case "surface production":
					return ScenarioConfigurations.Surface;
				case "underground production":
					return ScenarioConfigurations.SurfaceAndUnderground;
				case "underground development":
					return ScenarioConfigurations.Underground;

				default:
					return ScenarioConfigurations.SurfaceAndUnderground;
			}
		}

		private void ReadGeologicalSetup(XElement x)
		{
			// Sources are read first because ReadMaterialQuality resolves each model attribute
			// against GeologicalModels by name.
			ReadGeologicalSources(x.Element("datasources"));
			ReadList(_Scenario.ScheduleDefinition.MaterialClasses, x.Element("materialclasses"), "class", ReadMaterialClass);
			ReadList(_Scenario.ScheduleDefinition.MaterialQualityDefinitions, x.Element("materialqualities"), "quality", ReadMaterialQuality);

			// An explicit usespartials element wins. The three naming and scale flags are read
			// only when partials are on and default to true, so otherwise they keep their prior
			// values.
			if (x.Element("usespartials") != null)
			{
				_Scenario.ScheduleDefinition.UsesPartialAttributes = ReadBool(x.Element("usespartials"), false);
				if (_Scenario.ScheduleDefinition.UsesPartialAttributes)
				{
					_Scenario.ScheduleDefinition.IsMaterialClassScalePartial = ReadBool(x.Element("materialclassscalepartial"), true);
					_Scenario.ScheduleDefinition.IsMaterialClassNamingPartialPrefix = ReadBool(x.Element("materialclassnamingpartialprefix"), true);
					_Scenario.ScheduleDefinition.IsAttributeNamingQualityPrefix = ReadBool(x.Element("attributenamingqualityprefix"), true);
				}
			}
			else
			{
				// When usespartials is absent, partial use is inferred, and one material class
				// with a non-empty PartialAttribute is enough to turn it on.
				foreach (var mc in _Scenario.ScheduleDefinition.MaterialClasses)
				{
					if (!string.IsNullOrEmpty(mc.PartialAttribute))
					{
						_Scenario.ScheduleDefinition.UsesPartialAttributes = true;
						break;
					}
				}
			}
		}

		private void ReadMiningLocationsCollections(XElement x)
		{
			if (x != null)
			{
				// Every child element is treated as a collection, whatever its element name.
				foreach (XElement xc in x.Elements())
				{
					string name = (string)xc.Attribute("name");
					MiningLocationsCollection mlc = MiningLocationsCollection.Default;

					// A collection named like the built-in default reuses the shared Default
					// instance instead of adding a duplicate, but its canvas is still read into it
					// below.
					if (!name.Equals(MiningLocationsCollection.Default.Name))
					{
						mlc = new MiningLocationsCollection()
						{
							Name = name,
							Comment = (string)xc.Attribute("comment"),
						};

						_Scenario.ScheduleDefinition.Collections.Add(mlc);
					}

					ReadCanvasItem(xc.Element("canvas"), mlc);
				}
			}
		}

		private void ReadGeologicalSources(XElement x)
		{
			// Children are dispatched on element name in document order, so models are added in
			// the order they appear. Unrecognised element names are skipped.
			foreach (XElement xs in x.Elements())
			{
				if (xs.Name == "blockmodel")
					ReadBlockModel(xs);
				if (xs.Name == "grid")
					ReadGrid(xs);
				if (xs.Name == "centroids")
					ReadStringCentroid(xs);
				if (xs.Name == "polygons")
					ReadStringPolygon(xs);
				if (xs.Name == "csv")
					ReadCSVModel(xs);
			}
		}

		private void ReadBlockModel(XElement x)
		{
			BlockModelSource model = new BlockModelSource(_Scenario.ScheduleDefinition);

			ReadGeologicalSource(x, model);
			// The geometry source is resolved against the scenario's working directory, with this
			// reader acting as the path resolver.
			model.Model.GeometrySource = ReadGeometrySourceElement(x.Element("geometrysource"), _Scenario.WorkingDirectory, x.Element("filename"), this);
			model.MaterialAttribute = (string)x.Element("materialattribute");
			model.ModelFormat = ReadBlockModelFormat(x.Element("format"));
			// Density settings are applied in sequence so that later elements win. The density
			// value sets DensityValue, a densityattribute switches to DensityAttribute, and
			// usedensityattribute, when present, decides between the two. For example, density
			// plus densityattribute without usedensityattribute gives DensityAttribute, but the
			// Density value is still stored.
			if (x.Element("density") != null)
			{
				model.Density = ReadDecimal(x.Element("density"));
				model.DensityType = BlockModelSource.DensityTypeEnum.DensityValue;
			}
			if (x.Element("densityattribute") != null)
			{
				model.DensityAttribute = (string)x.Element("densityattribute");
				model.DensityType = BlockModelSource.DensityTypeEnum.DensityAttribute;
			}

			if (x.Element("volumeadjustmentattribute") != null)
			{
				model.VolumeAdjustmentAttribute = (string)x.Element("volumeadjustmentattribute");
			}

			if (x.Element("usedensityattribute") != null)
			{
				model.DensityType = ReadBool(x.Element("usedensityattribute"), false)
					? BlockModelSource.DensityTypeEnum.DensityAttribute : BlockModelSource.DensityTypeEnum.DensityValue;
			}

			_Scenario.ScheduleDefinition.GeologicalModels.Add(model);
		}

		/// <summary>
		/// An unknown or missing format reads as Dratato.
		/// </summary>
		private BlockModelSource.Format ReadBlockModelFormat(XElement x)
		{
			switch ((string)x)
			{
				case "dratato":
					return BlockModelSource.Format.Dratato;
				case "freeformatsurpac":
					return BlockModelSource.Format.FreeFormatDratato;
				case "datamine":
					return BlockModelSource.Format.Datamine;
				case "vulcan":
					return BlockModelSource.Format.Vulcan;
				case "gems":
					return BlockModelSource.Format.Gems;
				default:
					return BlockModelSource.Format.Dratato;
			}
		}

		private void ReadGrid(XElement x)
		{
			// The grid reference is built and given its material classes before the
			// GridModelSource wraps it.
			GridModelReference inputGrid = new GridModelReference(_Scenario.ScheduleDefinition);
			inputGrid.SeamSequenceFile = ReadFileReference(x.Element("seamsequencefilename"));
			inputGrid.SeamGridFolder = ReadDirectoryReference(x.Element("seamfolder"));
			inputGrid.QualityGridFolder = ReadDirectoryReference(x.Element("qualityfolder"));
			var mcs = new List<string>();
			ReadList(mcs, x.Element("materialclasses"), "materialclass", (XElement mcx) =>
				{
					return (string)mcx;
				});
			// The class list is stored together with the file state of the seam sequence file,
			// resolved against the working directory.
			inputGrid.SetMaterialClasses(mcs, FileState.Get(_Scenario.WorkingDirectory, inputGrid.SeamSequenceFile));

			GridModelSource geoGrid = new GridModelSource(inputGrid);
			ReadGeologicalSource(x, geoGrid);
			geoGrid.BaseWeatheringGridName = (string)x.Element("weatheringname");

			// SeamSequence is the default. A density element switches to ConstantDensity, with 1
			// used when the value can't be read, and a densitygridsuffix overrides both to
			// DensityGrid.
			geoGrid.DensityType = GridModelSource.DensityTypeEnum.SeamSequence;

			if (x.Element("density") != null)
			{
				geoGrid.Density = ReadDecimal(x.Element("density"), 1);
				geoGrid.DensityType = GridModelSource.DensityTypeEnum.ConstantDensity;
			}

			if (x.Element("densitygridsuffix") != null)
			{
				geoGrid.DensityGridSuffix = (string)x.Element("densitygridsuffix");
				geoGrid.DensityType = GridModelSource.DensityTypeEnum.DensityGrid;
			}

			_Scenario.ScheduleDefinition.GeologicalModels.Add(geoGrid);
		}

		private void ReadStringCentroid(XElement x)
		{
			StringCentroidModelSource centroids = new StringCentroidModelSource(_Scenario.ScheduleDefinition);

			ReadGeologicalSource(x, centroids);
			centroids.Model.File = (string)ReadFileReference(x.Element("filename"));
			centroids.MaterialDField = (string)x.Element("materialdfield");
			centroids.VolumeDField = (string)x.Element("volumedfield");
			centroids.MassDField = (string)x.Element("massdfield");
			centroids.VolumeAdjustmentDField = (string)x.Element("volumeadjustmentdfield");

			_Scenario.ScheduleDefinition.GeologicalModels.Add(centroids);
		}

		private void ReadStringPolygon(XElement x)
		{
			StringPolygonModelSource polys = new StringPolygonModelSource(_Scenario.ScheduleDefinition);

			ReadGeologicalSource(x, polys);
			polys.Model.File = (string)ReadFileReference(x.Element("filename"));
			polys.MaterialDField = (string)x.Element("materialdfield");
			polys.HeightDField = (string)x.Element("heightdfield");

			// The optional elements only overwrite the values the constructor set when they are
			// present.
			if (x.Element("density") != null)
				polys.Density = ReadDecimal(x.Element("density"));
			if (x.Element("densitydfield") != null)
				polys.DensityDField = (string)x.Element("densitydfield");
			if (x.Element("volumeadjustmentdfield") != null)
				polys.VolumeAdjustmentDField = (string)x.Element("volumeadjustmentdfield");
			// The density type is derived from whether Density has a value, not from which
			// elements were read. If a density element is given, DensityValue wins even when
			// densitydfield is also present.
			polys.DensityType = polys.Density.HasValue ? StringPolygonModelSource.DensityTypeEnum.DensityValue : StringPolygonModelSource.DensityTypeEnum.DensityDField;

			_Scenario.ScheduleDefinition.GeologicalModels.Add(polys);
		}

		private void ReadCSVModel(XElement x)
		{
			CSVModelSource csv = new CSVModelSource(_Scenario.ScheduleDefinition);
		
			ReadGeologicalSource(x, csv);
			csv.Model.File = (string)ReadFileReference(x.Element("filename"));
			csv.MaterialColumn = (string)x.Element("materialcolumn");
			csv.XColumn = (string)x.Element("xcolumn");
			csv.YColumn = (string)x.Element("ycolumn");
			csv.ZColumn = (string)x.Element("zcolumn");
			csv.MassColumn = (string)x.Element("masscolumn");
			csv.VolumeColumn = (string)x.Element("volumecolumn");
			// Without this element, VolumeAdjustmentColumn keeps the constructor's value.
			if (x.Element("volumeadjustmentcolumn") != null)
				csv.VolumeAdjustmentColumn = (string)x.Element("volumeadjustmentcolumn");

			_Scenario.ScheduleDefinition.GeologicalModels.Add(csv);
		}

		/// <summary>
		/// Sets the fields shared by every geological source type: the name attribute, the image
		/// and the cached attribute list. Each type-specific reader calls this before setting its
		/// own fields.
		/// </summary>
		private void ReadGeologicalSource(XElement x, GeologicalModelSource s)
		{
			s.Name = (string)x.Attribute("name");
			s.Image = ReadImage(x.Element("image"));
			ReadList(s.Model.Attributes, x.Element("cachedattributes"), "attribute", ReadGeologicalAttribute);
		}

		private GeologicalModelAttribute ReadGeologicalAttribute(XElement x)
		{
			// The attribute's name and type come from XML attributes, and its value comes from the
			// element's text.
			return new GeologicalModelAttribute((string)x.Attribute("name"), (string)x.Attribute("type"), (string)x);
		}

		private KeyValuePair<string, SummaryData> ReadSummaryData(XElement x)
		{
			var data = new List<KeyValuePair<string, decimal>>();
			// The element's data children become key/value pairs, and the result is keyed by the
			// element's type attribute.
			ReadList(data, x, "data", ReadSummaryDataItem);

			return new KeyValuePair<string, SummaryData>((string)x.Attribute("type"), ToSummaryData(_Scenario.ScheduleDefinition, data));
		}

		private static SummaryData ToSummaryData(ScheduleDefinition schedule, List<KeyValuePair<string, decimal>> data)
		{
			var combinedMaterial = new SummaryData();

			// Pairs are applied in order, so a repeated mass, volume or length key leaves the last
			// value. Decimals are converted to double here.
			foreach (var d in data)
			{
				SetFieldValue(schedule, combinedMaterial, d.Key, (double)d.Value);
			}

			return combinedMaterial;
		}

		private static void SetFieldValue(ScheduleDefinition schedule, MaterialContainer combinedMaterial, string field, double value)
		{
			// The mass, volume and length keys match regardless of case, so "MASS" sets Mass. Any
			// other key is looked up as a material quality code.
			if (string.Equals(field, "mass", StringComparison.InvariantCultureIgnoreCase))
				combinedMaterial.Mass = value;
			else if (string.Equals(field, "volume", StringComparison.InvariantCultureIgnoreCase))
				combinedMaterial.Volume = value;
			else if (string.Equals(field, "length", StringComparison.InvariantCultureIgnoreCase))
				combinedMaterial.Length = value;
			// Else look for the field as MQD
			else if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(field))
				combinedMaterial.SetQuantity(schedule.MaterialQualityDefinitionsLookup[field], value);
		}

		private KeyValuePair<string, decimal> ReadSummaryDataItem(XElement x)
		{
			// A missing or unreadable value becomes 0.
			return new KeyValuePair<string, decimal>((string)x.Element("key"), ReadDecimal(x.Element("value"), 0));
		}

		private MaterialClassDefinition ReadMaterialClass(XElement x)
		{
			MaterialClassDefinition def = new MaterialClassDefinition();

			def.Code = (string)x.Element("name");
			def.ModelValue = (string)x.Element("modelvalue");
			def.PartialAttribute = (string)x.Element("partialattribute");
			def.PartialSGAttribute = (string)x.Element("partialsgattribute");
			// Grades are calculated unless calculategrades is explicitly false, and Color keeps
			// its default when no color element is given.
			def.CalculateGrades = ReadBool(x.Element("calculategrades"), true);
			def.Comments = (string)x.Element("comments");
			if (x.Element("color") != null)
			{
				def.Color = ReadColor(x.Element("color"));
			}

			return def;
		}

		private MaterialQualityDefinition ReadMaterialQuality(XElement x)
		{
			MaterialQualityDefinition def = new MaterialQualityDefinition();

			def.Code = (string)x.Element("name");
			// Missing or unrecognised weightby or reportby text throws InvalidDataException, which
			// stops the whole quality from being read.
			def.WeightBy = ReadWeightingType(x.Element("weightby"));
			def.ReportBy = ReadReportingType(x.Element("reportby"));
			// Three decimal places is the default.
			def.DecimalPlaces = ReadInt(x.Element("decimalplaces"), 3);
			def.Comments = (string)x.Element("comments");
			ReadList(def.ModelAttributes, x.Element("modelattributes"), "attribute", ReadModelAttribute);

			return def;
		}

		private ValueAggregation ReadReportingType(XElement x)
		{
			switch ((string)x)
			{
				case "aggregate": return ValueAggregation.Aggregate;
				case "sum": return ValueAggregation.Average;
			}
			throw new System.IO.InvalidDataException("Unexpected value");
		}

		private ValueWeighting ReadWeightingType(XElement x)
		{
			switch ((string)x)
			{
				case "mass": return ValueWeighting.Mass;
				case "none": return ValueWeighting.None;
				case "volume": return ValueWeighting.Volume;
				case "length": return ValueWeighting.Length;
			}
			throw new System.IO.InvalidDataException("Unexpected value");
		}

		private KeyValuePair<GeologicalModelSource, string> ReadModelAttribute(XElement x)
		{
			string geoName = (string)x.Element("model");
			// The first geological model whose name matches is used, so the sources must already
			// have been read.
			var geoSource = _Scenario.ScheduleDefinition.GeologicalModels.FirstOrDefault(g => g.Name == geoName);
			string attrName = (string)x.Element("attribute");

			if (geoSource != null)
			{
				return new KeyValuePair<GeologicalModelSource, string>(geoSource, attrName);
			}
			// When no model matches, a default pair with both key and value null is returned, and
			// the attribute name is dropped.
			return new KeyValuePair<GeologicalModelSource, string>();
		}

		private void ReadCutoffs(XElement x)
		{
			// Global assignments and ordinary cutoffs are read from the same parent and are told
			// apart by their element names, global and cutoff.
			ReadList(_Scenario.ScheduleDefinition.GlobalMaterialClassAssignments, x, "global", ReadGlobalCutoff);
			ReadList(_Scenario.ScheduleDefinition.CutoffDefinitions, x, "cutoff", ReadCutoff);
		}

		private GlobalMaterialClassAssignment ReadGlobalCutoff(XElement x)
		{
			var cut = new GlobalMaterialClassAssignment();

			// GlobalMaterialClassAssignment is passed to the CutoffDefinition reader, so it shares
			// all of the cutoff fields.
			ReadCutoffInplace(x, cut);

			return cut;
		}

		private CutoffDefinition ReadCutoff(XElement x)
		{
			var cut = new CutoffDefinition();

			ReadCutoffInplace(x, cut);

			return cut;
		}

		private void ReadCutoffInplace(XElement x, CutoffDefinition cut)
		{
			ReadOptionalEntity(x, cut);
			// The locations filter is resolved against the schedule's material holder lookup.
			cut.LocationsWildcard = ReadItemFilter<INamedObject>(x.Element("locations"), _Scenario.ScheduleDefinition.MaterialHoldersLookup);
			cut.ModelValue = (string)x.Element("modelvalue");
			cut.MaterialClass = (string)x.Element("materialclass");
			cut.GradeAttrName = (string)x.Element("gradeattribute");
			// The range is inclusive at the lower bound and exclusive at the upper bound, as the
			// element names state, and each bound defaults to 0 when missing.
			cut.MinValue = ReadDecimal(x.Element("equalorgreaterthan"), 0);
			cut.MaxValue = ReadDecimal(x.Element("lessthan"), 0);

			// Fix up old data if MaterialClass not set
			if (cut.MaterialClass.Length == 0)
			{
				// An empty material class is recovered from the model value. A class with a
				// matching ModelValue is tried first, then one whose Code equals it. For example,
				// model value "2" with a class whose ModelValue is "2" and Code is "HG" gives
				// MaterialClass "HG". With no match, it stays empty.
				var mc = _Scenario.ScheduleDefinition.MaterialClasses.FirstOrDefault(mat => mat.ModelValue == cut.ModelValue) ??
					_Scenario.ScheduleDefinition.MaterialClasses.FirstOrDefault(mat => mat.Code == cut.ModelValue);

				if (mc != null)
					cut.MaterialClass = mc.Code;
				else
					cut.MaterialClass = "";
			}

			// EffectiveDate keeps its default unless a date element exists.
			if (x.Element("date") != null)
				cut.EffectiveDate = (string)x.Element("date");

			// Counts attribute constraints only, because a cutoff holds at most two of them, in
			// slots 1 and 2 in document order.
			int constraintCount = 0;

			foreach (var xconstraint in x.Elements("constraint"))
			{
				if (xconstraint.Element("attribute") != null)
				{
					if (constraintCount == 0)
					{
						cut.ConstrainingAttrName1 = (string)xconstraint.Element("attribute");
						cut.ConstrainingOperator1 = (string)xconstraint.Element("operator");
						cut.ConstrainingValue1 = (string)xconstraint.Element("value");
						constraintCount++;
					}
					else if (constraintCount == 1)
					{
						cut.ConstrainingAttrName2 = (string)xconstraint.Element("attribute");
						cut.ConstrainingOperator2 = (string)xconstraint.Element("operator");
						cut.ConstrainingValue2 = (string)xconstraint.Element("value");
						constraintCount++;
					}
					else
						throw new InvalidDataException("Unexpected data");
				}
				else if (xconstraint.Element("file") != null)
				{
					// File constraints don't count towards the limit of two. If several are
					// present, the last file wins.
					cut.AdditionalConstraintFile = (string)ReadFileReference(xconstraint.Element("file"));
				}
				else
					throw new Exception("Unexpected data");
			}
		}

		private void ReadUserCalculations(XElement x)
		{
			ReadList(_Scenario.ScheduleDefinition.UserCalculations, x, "calculation", ReadUserCalculation);
		}

		private UserCalculationDefinition ReadUserCalculation(XElement x)
		{
			var val = new UserCalculationDefinition();

			ReadOptionalEntity(x, val);
			val.Code = (string)x.Element("name");
			val.Expression = (string)x.Element("expression");

			return val;
		}

		private void ReadUserDefinedParameters(XElement x)
		{
			ReadList(_Scenario.ScheduleDefinition.UserDefinedParameters, x, "parameter", ReadUserDefinedParameter);
		}

		private UserDefinedParameterDefinition ReadUserDefinedParameter(XElement x)
		{
			var val = new UserDefinedParameterDefinition();
			
			ReadOptionalEntity(x, val);
			val.Code = (string)x.Element("name");
			val.Type = ReadUserDefinedParameterType(x.Element("type"));
			val.WeightBy = ReadParameterWeighting(x.Element("weightby"));
			// A missing or unreadable background value becomes 0. BackgroundNumber is set only
			// when its element exists, so otherwise it keeps the constructor's value.
			val.BackgroundValue = ReadDecimal(x.Element("backgroundvalue"), 0);
			val.BackgroundText = ReadString(x.Element("backgroundtext"));
			if (x.Element("backgroundnumber") != null)
				val.BackgroundNumber = ReadDecimal(x.Element("backgroundnumber"), 0);

			return val;
		}

		private void ReadActivityTypes(XElement x)
		{
			if (x != null)
			{
				// The activity id map is replaced with a new empty dictionary before any activity
				// in this section is read.
				idToActivity = new Dictionary<int, Activity>();

				// The first activity element whose type is mining is read into the existing
				// MiningActivity object rather than a new one.
				ReadMiningActivity(x.Elements("activity").FirstOrDefault(xType => (string)xType.Element("type") == "mining"),
					_Scenario.ScheduleDefinition.ActivitySetup.MiningActivity);
				ReadList(_Scenario.ScheduleDefinition.ActivitySetup.Activities, x, "activity", ReadNonMiningActivity);
				// Precedences are read last, after all activity entries have been processed.
				ReadList(_Scenario.ScheduleDefinition.ActivitySetup.Precedences, x, "precedences", ReadActivityPrecedence);
			}
		}

		private void ReadMiningActivity(XElement x, Activity miningActivity)
		{
			// With no mining entry, the existing mining activity is left unchanged.
			if (x != null)
			{
				ReadActivityInline(x, miningActivity);
			}
		}

		private Activity ReadNonMiningActivity(XElement x)
		{
			var type = ReadActivityType(x.Element("type"));

			// The mining entry was read into the existing MiningActivity already; null leaves it
			// out of the list so it is not added a second time.
			if (type == ActivityType.Mining)
				return null;

			var act = new Activity();

			act.Type = type;
			ReadActivityInline(x, act);
			// Force update of colours
			act.ImageColor = act.ImageColor;

			return act;
		}
	}
}
