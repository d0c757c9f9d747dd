/*
 * Registers geological models (block, string, CSV and grid) into a ScheduleDefinition and derives
 * material classes, quality definitions and chart data from them. AddModels sorts each geometry
 * source by its type and file extension and hands it to one of the Add* methods. Each Add* method
 * builds a source, renames it away from reserved words, appends it to GeologicalModels and then
 * makes its name unique against the other models. Summary data providers feed both material-class
 * creation and the chart helpers. RemoveGeologicalSource and GetAllowedMaterialClasses work on the
 * models already registered in the schedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.GeoData;
using MineSched.Logic.Development;
using MineSched.Logic.GeoData;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.Model.Results.Material;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    /// <summary>
    /// Stateless extension methods, so every effect lands on the ScheduleDefinition or model passed
    /// in.
    /// </summary>
    public static class GeologicalSourceHelper
    {
        /// <summary>
        /// Unsupported sources are only collected during the loop and reported after it, so the
        /// supported sources earlier in the list have already been added to
        /// scheduleDef.GeologicalModels when the exception is thrown.
        /// </summary>
        public static IEnumerable<GeologicalModelSource> AddModels(this ScheduleDefinition scheduleDef, IEnumerable<IGeometrySource> geometrySources)
        {
            var models = new List<GeologicalModelSource>();
            var invalidSources = new List<string>();

            foreach (IGeometrySource geometrySource in geometrySources)
            {
                if (geometrySource is FileGeometrySource)
                {
                    // The file path is made relative to the schedule's working directory before
                    // the extension tests; this does not change the extension, only the path each
                    // Add* method stores.
                    var filePath = geometrySource.FinalAddress;
                    string relativePath = FileTools.GetRelativePath(filePath, scheduleDef.WorkingDirectory);

                    // The extension sets tested below do not overlap, so the order of the checks
                    // does not change which method is chosen; ".gpr" is not among them, so a file
                    // source with that extension ends up in invalidSources.
                    if (HasValidBlockModelExtension(relativePath))
                        models.Add(AddBlockModel(scheduleDef, relativePath));
                    else if (HasValidStringModelExtension(relativePath))
                        models.Add(AddStringModel(scheduleDef, relativePath));
                    else if (HasValidCSVModelExtension(relativePath))
                        models.Add(AddCSVModel(scheduleDef, relativePath));
                    else if (HasValidGridModelExtension(relativePath))
                        models.Add(AddGridModel(scheduleDef, relativePath));
                    else
                        invalidSources.Add(GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource));
                }
                else if (geometrySource is GemsGeometrySource)
                {
                    // Gems sources skip the extension checks and are always treated as block
                    // models.
                    models.Add(AddBlockModel(scheduleDef, geometrySource));
                }
                else
                {
                    invalidSources.Add(GeometrySourceFactory.ToAbsolutePathSerialized(geometrySource));
                }
            }

            // The exception message is the serialized absolute form of every rejected source,
            // joined with ", ".
            if (invalidSources.Any())
                throw new GeoData.UnsupportedTypeException(string.Join(", ", invalidSources.Select(p => p)));

            return models;
        }

        /// <summary>
        /// Path.GetExtension returns the text from the last dot, dot included, or an empty string
        /// when there is none, and null for a null name, which the whitespace test turns into
        /// false; lowering makes the match case-insensitive, e.g. "Pit.STR" gives ".str" and true.
        /// </summary>
        public static bool HasValidStringModelExtension(string filename)
        {
            var ext = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            ext = ext.ToLower();
            return ext == ".str";
        }

        public static bool HasValidCSVModelExtension(string filename)
        {
            var ext = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            ext = ext.ToLower();
            return ext == ".csv";
        }

        /// <summary>
        /// Both ".b35" and ".b35s" count as grid models, e.g. "seams.B35S" is accepted.
        /// </summary>
        public static bool HasValidGridModelExtension(string filename)
        {
            var ext = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            ext = ext.ToLower();
            return ext == ".b35" || ext == ".b35s";
        }

        /// <summary>
        /// Five extensions are accepted; GetBlockModelFormatFromExtension relies on this exact set
        /// to pick a format.
        /// </summary>
        public static bool HasValidBlockModelExtension(string filename)
        {
            var ext = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            ext = ext.ToLower();
            return ext == ".mdl" || ext == ".fbm" || ext == ".dm" || ext == ".dms" || ext == ".bmf";
        }

        public static bool HasValidGemsBlockModelExtension(string filename)
        {
            var ext = Path.GetExtension(filename);
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            ext = ext.ToLower();
            return ext == ".gpr";
        }

        /// <summary>
        /// Any source that is not a FileGeometrySource, not only a GemsGeometrySource, is reported
        /// as Gems format.
        /// </summary>
        public static BlockModelSource.Format GetBlockModelFormatFromGeometrySource(IGeometrySource geometrySource)
        {
            var fileGeometrySource = geometrySource as FileGeometrySource;
            if (fileGeometrySource != null)
            {
                return GetBlockModelFormatFromExtension(fileGeometrySource.FinalAddress);
            }
            else
            {
                return BlockModelSource.Format.Gems;
            }
        }

        /// <summary>
        /// The guard rejects anything outside the block-model extension set, so the fallthrough
        /// after the switch can only be ".dm" or ".dms"; e.g. "x.DMS" passes the guard, matches no
        /// case and returns Datamine.
        /// </summary>
        public static BlockModelSource.Format GetBlockModelFormatFromExtension(string filename)
        {
            if (!HasValidBlockModelExtension(filename))
            {
                throw new Exception($"Unable to determine format of block model with extension '{Path.GetExtension(filename)}'.");
            }
            switch (Path.GetExtension(filename).ToLower())
            {
                case ".mdl":
                    return BlockModelSource.Format.MineSeed;
                case ".fbm":
                    return BlockModelSource.Format.FileBlockModel;
                case ".bmf":
                    return BlockModelSource.Format.Vulcan;
            }
            return BlockModelSource.Format.Datamine;
        }

        /// <summary>
        /// MineSeed and Gems formats are the ones that return false here.
        /// </summary>
        public static bool BlockModelSupportsFloatMaterialAttribute(BlockModelSource model)
        {
            return model.ModelFormat == BlockModelSource.Format.FileBlockModel ||
                   model.ModelFormat == BlockModelSource.Format.Datamine ||
                   model.ModelFormat == BlockModelSource.Format.Vulcan;
        }

        /// <summary>
        /// Adds a polygon or centroid string model to the schedule definition.
        /// </summary>
        /// <param name="filename">Name of the modelfile</param>
        /// <returns>The added model, or null if the file is not a string model</returns>
        public static StringModelSource AddStringModel(this ScheduleDefinition scheduleDef, string filename)
        {
            // Stays null, and nothing is added to the schedule, when the extension is not ".str"
            // or StringModelHelper returns no instance.
            StringModelSource model = null;

            if (HasValidStringModelExtension(filename))
            {
                model = StringModelHelper.CreateInstance(scheduleDef, (FileReference)filename);
                if (model != null)
                {
                    // The reserved-word rename runs before the model joins the list, and the
                    // uniqueness check runs after, so the final name is checked against the other
                    // models' names, including any suffix the rename added.
                    EnsureModelNameIsNotReservedWord(model);
                    scheduleDef.GeologicalModels.Add(model);
                    EnsureUniqueNameInList(model);
                }
            }

            return model;
        }

        public static CSVModelSource AddCSVModel(this ScheduleDefinition scheduleDef, string filename)
        {
            CSVModelSource model = null;

            if (HasValidCSVModelExtension(filename))
            {
                // The model name is the file name without its extension, e.g. "pit.csv" becomes
                // "pit", before the reserved-word and uniqueness adjustments.
                model = new CSVModelSource(scheduleDef)
                {
                    Model = new CSVModelReference(scheduleDef)
                    {
                        File = new FileReference(filename)
                    },
                    Name = Path.GetFileNameWithoutExtension(filename)
                };
                EnsureModelNameIsNotReservedWord(model);
                scheduleDef.GeologicalModels.Add(model);
                EnsureUniqueNameInList(model);
            }

            return model;
        }

        /// <summary>
        /// Wraps the relative file name in a FileGeometrySource rooted at the schedule's working
        /// directory, then uses the same checks as the geometry-source overload.
        /// </summary>
        public static BlockModelSource AddBlockModel(this ScheduleDefinition scheduleDef, string filename)
        {
            return AddBlockModel(scheduleDef, new FileGeometrySource(scheduleDef.WorkingDirectory, filename));
        }

        /// <summary>
        /// Add a block model from a geometry source (typically FileGeometrySource, but may be a GemsGeometrySource)
        /// </summary>
        public static BlockModelSource AddBlockModel(this ScheduleDefinition scheduleDef, IGeometrySource geometrySource)
        {
            BlockModelSource blockModelSource = null;

            // A file source with a non-block extension, or a source of any type other than these
            // two, makes this method return null without touching the schedule.
            bool validBlockModelFileExt = ((geometrySource is FileGeometrySource) && HasValidBlockModelExtension(geometrySource.FinalAddress));
            bool validGemsGeometrySource = (geometrySource is GemsGeometrySource);

            if (validBlockModelFileExt || validGemsGeometrySource)
            {
                blockModelSource = new BlockModelSource(scheduleDef)
                {
                    Model = new BlockModelReference(scheduleDef)
                    {
                        GeometrySource = geometrySource
                    },
                    Name = Path.GetFileNameWithoutExtension(geometrySource.DisplayName),
                    ModelFormat = GetBlockModelFormatFromGeometrySource(geometrySource)
                };
                EnsureModelNameIsNotReservedWord(blockModelSource);
                scheduleDef.GeologicalModels.Add(blockModelSource);
                EnsureUniqueNameInList(blockModelSource);
            }

            return blockModelSource;
        }

        /// <summary>
        /// Ensures that the model's name is not a reserved word. If so, rename it.
        /// </summary>
        /// <param name="model"></param>
        public static void EnsureModelNameIsNotReservedWord(this GeologicalModelSource model)
        {
            // Appends "_1" once and does not check the new name again; uniqueness is left to
            // EnsureUniqueNameInList.
            if (SchedulingHelper.IsReservedWord(model.Name))
            {
                model.Name = string.Format("{0}_1", model.Name);
            }
        }
        
        public static void EnsureUniqueNameInList(this GeologicalModelSource model)
        {
            // The schedule is reached through the model's reference, so that reference must
            // already be set; the model itself is excluded so its own current name does not count
            // as a clash.
            var scheduleDef = model.Model.Schedule;
            var otherModels = from m in scheduleDef.GeologicalModels where m != model select m;
            model.Name = ScheduleDefinition.GetUniqueName(otherModels, model.Name, "_", 2);
        }


        /// <summary>
        /// Returns null for a null model and throws for any type not listed; the checks run in the
        /// order shown and the first match picks the provider.
        /// </summary>
        public static SummaryDataProvider GetSummaryDataProvider(this GeologicalModelSource model)
        {
            if (model == null)
                return null;
            
            if (model is BlockModelSource)
                return new BlockModelSummaryDataProvider((BlockModelSource)model);
            if (model is StringCentroidModelSource)
                return new StringCentroidModelSummaryDataProvider((StringCentroidModelSource)model);
            if (model is StringPolygonModelSource)
                return new PolygonModelSummaryDataProvider((StringPolygonModelSource) model);
            if (model is CSVModelSource)
                return new CSVModelSummaryDataProvider((CSVModelSource)model);
            if (model is GridModelSource)
                return new GridModelSummaryDataProvider((GridModelSource)model);
            throw new Exception("Unknown model type");
        }

        /// <summary>
        /// The provider is built only so that a model that cannot be reached throws here; its
        /// result is not used. For block models the schedule must also have at least one geological
        /// model and at least one material class, and every class must have a non-empty name; the
        /// other three model types only need at least one material class.
        /// </summary>
        public static bool CanChartDataRefresh(this GeologicalModelSource model)
        {
            if (model == null) return false;

            // Will throw if can't connect to the model
            var summary = model.GetSummaryDataProvider();

            if (model is BlockModelSource)
            {
                var blockModel = model as BlockModelSource;
                if (blockModel == null)
                    return false;

                ScheduleDefinition s = blockModel.Model.Schedule;
                return s.GeologicalModels.Count > 0 && s.MaterialClasses.Count > 0 &&
                       !s.MaterialClasses.Any(mc => string.IsNullOrEmpty(mc.Name));
            }

            if (model is StringModelSource)
            {
                var stringModel = model as StringModelSource;
                return stringModel != null && stringModel.Model.Schedule.MaterialClasses.Count > 0;
            }

            if (model is CSVModelSource)
            {
                var csvModel = model as CSVModelSource;
                return csvModel != null && csvModel.Model.Schedule.MaterialClasses.Count > 0;
            }

            if (model is GridModelSource)
            {
                var gridModel = model as GridModelSource;
                return gridModel != null && gridModel.Model.Schedule.MaterialClasses.Count > 0;
            }
            
            // Reached only by a model type outside the four handled above.
            throw new Exception("Unknown model type");
        }

        /// <summary>
        /// Charts use the same provider as the summary.
        /// </summary>
        public static SummaryDataProvider GetChartDataProvider(this GeologicalModelSource model)
        {
            return model.GetSummaryDataProvider();
        }

        /// <summary>
        /// Adds a b35 or b35s grid model to the schedule definition.
        /// </summary>
        /// <param name="filename">Name of the modelfile</param>
        /// <returns>The added model, or null if the file is not a grid model</returns>
        public static GridModelSource AddGridModel(this ScheduleDefinition scheduleDef, string filename)
        {
            GridModelSource model = null;

            if (HasValidGridModelExtension(filename))
            {
                model = new GridModelSource(new GridModelReference(scheduleDef)
                {
                    SeamSequenceFile = new FileReference(filename)
                })
                {
                    Name = Path.GetFileNameWithoutExtension(filename)
                };
                EnsureModelNameIsNotReservedWord(model);
                scheduleDef.GeologicalModels.Add(model);
                EnsureUniqueNameInList(model);
            }
            return model;
        }

        /// <summary>
        /// Does nothing for a null schedule or one without a grid model. "LowerSeam" and
        /// "UpperSeam" are looked up by Name with the scenario's name comparer, and only missing
        /// ones are created, with their Code set. Found and newly created parameters alike are
        /// forced active and of Development type.
        /// </summary>
        public static void EnsureGridSeamUserParamsExist(ScheduleDefinition scheduleDef)
        {
            if (scheduleDef != null && scheduleDef.GeologicalModels.Any(m => m is GridModelSource))
            {
                string[] expectedUserParams = {"LowerSeam", "UpperSeam"};
                foreach (var name in expectedUserParams)
                {
                    var userParam =
                        scheduleDef.UserDefinedParameters.FirstOrDefault(u => Scenario.NameEqualityComparer.Equals(u.Name, name));
                    if (userParam == null)
                    {
                        userParam = new UserDefinedParameterDefinition();
                        userParam.Code = name;
                        scheduleDef.UserDefinedParameters.Add(userParam);
                    }
                    userParam.Active = true;
                    userParam.Type = UserDefinedParameterType.Development;
                }
            }
        }

        /// <summary>
        /// Links quality definitions that have no attribute for this model. It first tries an
        /// attribute named after the quality's Code, then each attribute name the quality already
        /// uses for other models, taking the first one that matches. For example, quality "AU"
        /// mapped to "au_ppm" on model A gets "au_ppm" on model B if B has no "AU" attribute.
        /// </summary>
        public static void CheckForUnlinkedAttributes(this ScheduleDefinition scheduleDef, GeologicalModelSource geo)
        {
            foreach (var materialQuality in scheduleDef.MaterialQualityDefinitions)
            {
                if (!materialQuality.ModelAttributes.ContainsKey(geo))
                {
                    var attr = FindAttributeWithName(geo, materialQuality.Code);
                    if (attr != null)
                    {
                        materialQuality.ModelAttributes[geo] = attr.Name;
                    }
                    else
                    {
                        foreach (string attrAlias in materialQuality.ModelAttributes.Values)
                        {
                            attr = FindAttributeWithName(geo, attrAlias);
                            if (attr != null)
                            {
                                // Writing to ModelAttributes changes the dictionary that Values is
                                // enumerating, so the loop must stop right here; continuing the
                                // enumeration after the write would throw.
                                materialQuality.ModelAttributes[geo] = attr.Name;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callers treat a null result from the Attributes indexer as "no attribute with that
        /// name".
        /// </summary>
        private static GeologicalModelAttribute FindAttributeWithName(GeologicalModelSource geo, string name)
        {
            return geo.Model.Attributes[name];
        }
        
        public static void AddMaterialClassesFromSummaryData(this ScheduleDefinition scheduleDef, SummaryDataProvider summaryProvider)
        {
            // Both queries are lazy, but OrderBy reads the whole sequence before yielding
            // anything, so every new value is found before the first material class is added.
            var currentMaterialClassNames = 
                from mc in scheduleDef.MaterialClasses select mc.Name;

            var newCodes = from v in summaryProvider.DataValues.Keys
                where ! currentMaterialClassNames.Contains(v)
                select v;

            // Natural case-insensitive order puts numeric values in numeric order, e.g. "2" before
            // "10", so classes are added in that order.
            AddMaterialClassesFromValues(scheduleDef, newCodes.OrderBy(v => v, NaturalComparer.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Add material classes that have not been previously encountered.
        /// </summary>
        public static void AddMaterialClassesFromValues(this ScheduleDefinition scheduleDef, IEnumerable<string> values)
        {
            // Values already used as a ModelValue are skipped, and so are repeats within the
            // input, because the check sees classes added earlier in the same loop.
            foreach (var value in values)
            {
                if (!scheduleDef.MaterialClasses.Any(matClass => matClass.ModelValue == value))
                {
                    var mc = new MaterialClassDefinition();
                    // Values that parse as an int get a prefixed code, e.g. "7" gives code
                    // "Class_7" with ModelValue "7", while "ORE" keeps code "ORE".
                    if (int.TryParse(value, out _))
                        mc.Code = $"Class_{value}";
                    else
                        mc.Code = value;
                    mc.ModelValue = value;

                    // Grades are turned off only for the exact, case-sensitive values "WEAT" and
                    // "WAST".
                    mc.CalculateGrades = value != "WEAT" && value != "WAST";
                    scheduleDef.MaterialClasses.Add(mc);
                }
            }
        }

        public static void AddAttributes(this ScheduleDefinition scheduleDef, GeologicalModelSource geo, IEnumerable<GeologicalModelAttribute> attrs)
        {
            foreach (var attr in attrs)
            {
                if (IsAddableAttribute(geo, attr))
                {
                    // The safe unique name is built against an empty list, so it is not made
                    // unique against existing qualities; the lookups below decide that instead.
                    var unsafeCode = ScheduleDefinition.MakeSafeName(attr.Name);
                    var uniqueCode = SchedulingHelper.MakeSafeUniqueName(new List<MaterialQualityDefinition>(), unsafeCode);
                    bool hasExisting = scheduleDef.MaterialQualityDefinitionsLookup.ContainsKey(unsafeCode);
                    // The unique form is looked up only when the plain safe name is not already
                    // present and the two forms differ under the scenario comparer. An attribute
                    // that matches an existing quality is skipped; it is not linked to that
                    // quality here.
                    if (!hasExisting && !Scenario.NameEqualityComparer.Equals(uniqueCode, unsafeCode))
                    {
                        hasExisting = scheduleDef.MaterialQualityDefinitionsLookup.ContainsKey(uniqueCode);
                    }
                    if (!hasExisting)
                    {

                        // New qualities are mass-weighted averages linked only to this model's
                        // attribute.
                        var q = new MaterialQualityDefinition();
                        q.Code = uniqueCode;
                        q.WeightBy = ValueWeighting.Mass;
                        q.ReportBy = ValueAggregation.Average;
                        q.ModelAttributes[geo] = attr.Name;
                        scheduleDef.MaterialQualityDefinitions.Add(q);
                    }
                }
            }
        }
        
        /// <summary>
        /// Both overloads turn the value code into a getter over SummaryData and share
        /// GetChartData, so they yield the same points for the same getter.
        /// </summary>
        public static IEnumerable<ChartDefinition.DataPoint> GetDataForAllMaterialClasses(SummaryDataProvider chartData, IGenericValue code,
            IEnumerable<MaterialClassDefinition> materialClasses)
        {
            return GetChartData(chartData, code.Getter<SummaryData>(), materialClasses);
        }

        public static IEnumerable<ChartDefinition.DataPoint> GetDataForAllMaterialClasses(SummaryDataProvider chartData, CommonGenericValues code,
            IEnumerable<MaterialClassDefinition> materialClasses)
        {
            return GetChartData(chartData, code.Getter<SummaryData>(), materialClasses);
        }

        /// <summary>
        /// Same as the overloads above, but only material classes with CalculateGrades set produce
        /// points.
        /// </summary>
        public static IEnumerable<ChartDefinition.DataPoint> UpdateChartDataMaterialClassesWithGrades(SummaryDataProvider chartData, 
            IGenericValue code, IEnumerable<MaterialClassDefinition> materialClasses)
        {
            return GetChartData(chartData, code.Getter<SummaryData>(), materialClasses.Where(m => m.CalculateGrades));
        }

        /// <summary>
        /// Returns false for null and for any model that is not a block model, whatever its
        /// attributes.
        /// </summary>
        public static bool IsVulcanBlockModel(GeologicalModelSource geologicalModel)
        {
            if (geologicalModel == null) return false;

            var bm = geologicalModel as BlockModelSource;
            return bm != null && bm.ModelFormat == BlockModelSource.Format.Vulcan;
        }


        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated, and the provider's
        /// data is read at that time. Points follow the order of materialClasses and are matched on
        /// the class Name with an exact, case-sensitive comparison; e.g. a class named "ORE" yields
        /// nothing if the key is "ore".
        /// </summary>
        private static IEnumerable<ChartDefinition.DataPoint> GetChartData(SummaryDataProvider chartData, Func<SummaryData, double> getter,
            IEnumerable<MaterialClassDefinition> materialClasses)
        {
            foreach (var mc in materialClasses)
            {
                var matClassKey = chartData.DataValues.Keys.FirstOrDefault(k => k == mc.Name);
                if (matClassKey == null)
                {
                    continue;
                }
              
                var data = chartData.DataValues[matClassKey];
                yield return new ChartDefinition.DataPoint
                {
                    Name = mc.Name,
                    Value = getter(data),
                    Visible = true
                };
            }
        }

        /// <summary>
        /// Non-block models accept every attribute. Block models accept only attributes whose type
        /// is "real", "float" or "calculated", compared case-insensitively.
        /// </summary>
        private static bool IsAddableAttribute(GeologicalModelSource geo, GeologicalModelAttribute attr)
        {
            // We don't add 'string' attributes for block models, which converts to a pain when
            // these are chosen as lut files...  (Just because people are used to that behaviour).
            return !(geo is BlockModelSource) || 
                    (attr.Type.Equals("real", StringComparison.CurrentCultureIgnoreCase) ||
                    attr.Type.Equals("float", StringComparison.CurrentCultureIgnoreCase) ||
                    attr.Type.Equals("calculated", StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Does nothing if the model is not registered; otherwise every reference to it is cleared
        /// before the model itself is removed from the list.
        /// </summary>
        public static void RemoveGeologicalSource(this ScheduleDefinition schedule, GeologicalModelSource geo)
        {
            if (schedule.GeologicalModels.Contains(geo))
            {
                // Any locations referring to this model should have its source set to null.
                foreach (var loc in schedule.Locations)
                {
                    // Locations are matched by reference identity, not by any equality override.
                    if (ReferenceEquals(loc.GeologicalSource, geo))
                    {
                        loc.GeologicalSource = null;
                    }
                }

                // So should any material quality definitions referring to this model
                foreach (var matQuality in schedule.MaterialQualityDefinitions)
                {
                    if (matQuality.ModelAttributes.ContainsKey(geo))
                    {
                        matQuality.ModelAttributes.Remove(geo);
                    }
                }

                DevelopmentHelper.RemoveParameterModelReferences(schedule.DevelopmentSetup.Design, geo);

                schedule.GeologicalModels.Remove(geo);
            }
        }

        /// <summary>
        /// Maps each accepted material-class code to its CalculateGrades flag. When the schedule
        /// has a grid model (only the first is used), it also adds "code:seam" keys for every
        /// accepted seam, e.g. class ORE with seams A and B gives "ORE", "ORE:A" and "ORE:B".
        /// </summary>
        public static Dictionary<string,bool> GetAllowedMaterialClasses(ScheduleDefinition schedule, ItemFilter filter)
        {
            var gridModel =
                schedule.GeologicalModels.OfType<GridModelSource>().FirstOrDefault();

            Dictionary<string, bool> result;
            if (gridModel != null)
            {
                ItemFilter materialClassFilter;
                ItemFilter seamNameFilter;

                // A filter containing ':' is split at the first colon only, e.g. "ORE*:S1" gives a
                // class part "ORE*" and a seam part "S1"; both parts are parsed against the
                // material-class lookup.
                if (filter.ToString().Contains(":"))
                {
                    var split = filter.ToString().Split(new[] {':'},2);
                    materialClassFilter = split[0].WildcardToFilter<INamedObject>(FilterHelper.EmptyWildcardBehaviour.Ignore, schedule.MaterialClassesLookup, true);
                    seamNameFilter = split[1].WildcardToFilter<INamedObject>(FilterHelper.EmptyWildcardBehaviour.Ignore, schedule.MaterialClassesLookup, true);
                }
                else
                {
                    materialClassFilter = filter;
                    // With no colon, the whole filter applies to classes and every seam is
                    // accepted.
                    seamNameFilter = FilterHelper.All;
                }

                result = new Dictionary<string,bool>();
                foreach (var matClass in schedule.MaterialClasses)
                {
                    if (!materialClassFilter.AcceptItem(matClass))
                        continue;
                    result[matClass.Code] = matClass.CalculateGrades;
                    foreach (var seam in GridModelHelper.GetSeams(gridModel.Model))
                    {
                        // The seam filter is tested against the seam's Code string, while the
                        // class filter is tested against the class object.
                        if (!seamNameFilter.AcceptItem(seam.Code))
                            continue;
                        result[$"{matClass.Code}:{seam.Code}"] = matClass.CalculateGrades;
                    }
                }
            }
            else
            {
                result = new Dictionary<string, bool>();
                foreach (var matClass in schedule.MaterialClasses)
                {
                    if (filter.AcceptItem(matClass))
                        result[matClass.Code] = matClass.CalculateGrades;
                }
            }

            // "UNDEFINED" is added with a true flag whenever the original filter accepts that
            // literal string, whether or not a grid model is present.
            if (filter.AcceptItem("UNDEFINED"))
                result["UNDEFINED"] = true;

            return result;
        }
    }
}
