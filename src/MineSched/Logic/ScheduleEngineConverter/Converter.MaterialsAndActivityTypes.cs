/*
 * Translates a schedule definition into setup objects by registering measures, material classes,
 * qualities, user parameters, user calculations, activity task types, processes, stockpile
 * starting balances and location targets. The steps share state held on the converter: the
 * name-keyed measures dictionary, the material-class lookup, the activity maps and the
 * task-type-to-task lists. SetupMaterialClasses creates the measures dictionary and fills the
 * material-class lookup. It therefore has to run before SetupUserParameters and
 * SetupMaterialQualities add entries, and before GetMeasure or GetMaterialClass are used.
 * Stockpile starting balances resolve class and quality names through those lookups and drop
 * entries that do not resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.PublishResults;
using MineSched.Results.Helpers;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Model.Development;
using MineSched.Results.Helpers.Material;
using MineSched.ScheduleEngine.Public.GeologicalSetup;
using MineSched.ScheduleEngine.Public.GeologicalSetup.GeologicalModels;
using MineSched.Results.Types;
using MineSched.ScheduleEngine;
using MineSched.ScheduleEngine.Public;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal partial class Converter: IActivityScenarioView, Views.ILocationsView
    {
        /// <summary>
        /// For every active user-defined parameter, fills its values on each active mining location
        /// and then on the development headings. The parameter loop is outermost, so all locations
        /// and headings receive one parameter before the next parameter is handled.
        /// </summary>
        private void SetupUserParameterLocationValues()
        {
            foreach (var p in ScheduleDefinition.UserDefinedParameters.Where(p=>p.Active))
            {
                foreach (var l in ScheduleDefinition.Locations.Where(r=>r.Active && r.LocationType == LocationDefinition.LocationTypes.Mining))
                {
                    SetupUserParameterValuesForLocationDefinition(l, p);
                }
                // Headings are not filtered by any Active flag, unlike locations, so every heading
                // in the design gets the parameter.
                foreach (var h in ScheduleDefinition.DevelopmentSetup.Design.Headings)
                {
                    SetupUserParameterValuesForHeading(h, p);
                }
            }
        }

        //Stockpiles
        private void SetStockpileStartingBalance(StockpileDefinition scenarioStockpile, StockpileSetup stockpileSetup)
        {
            // With the None setting the stockpile gets no start balance at all. Any other setting
            // reaches SetStartBalance at the end, even when the table or CSV yields no values, in
            // which case the combined quantity passed is empty.
            if (scenarioStockpile.UseStartingBalances != StockpileDefinition.StartingBalanceEnum.None)
            {
                // Pre-seeds one empty measure map per entry of ss.AllMaterials, so the indexing
                // further down writes into an existing inner map for those materials.
                var balanceDictionary = new Dictionary<MaterialClass, Dictionary<Measure, double>>();
                foreach (var m in ss.AllMaterials)
                {
                    balanceDictionary.Add(m, new Dictionary<Measure, double>());
                }


                if (scenarioStockpile.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.Table)
                {
                    //We're allowed the same material class and quality twice so that the same value can be set in two (or more other qualities)
                    foreach (var q in scenarioStockpile.StartingBalances)
                    {
                        // Rows with a blank class or quality are ignored, and rows naming an
                        // unknown class or measure are dropped without error. A later row for the
                        // same class and measure overwrites the earlier value.
                        if (!string.IsNullOrWhiteSpace(q.MaterialClass) && !string.IsNullOrWhiteSpace(q.MaterialQuality))
                        {
                            var mat = GetMaterialClass(q.MaterialClass);
                            var measure = GetMeasure(q.MaterialQuality);
                            if (mat != null && measure != null)
                            {
                                // The entered value is converted by FromAveragedValueNoWeight and
                                // only its Value is kept, so the dictionary holds converted
                                // numbers for both summed and averaged measures.
                                var qty = Quantity.FromAveragedValueNoWeight((double)q.Value, measure);
                                balanceDictionary[mat][measure] = (double)qty.Value;
                            }
                        }
                    }
                }
                else if (scenarioStockpile.UseStartingBalances == StockpileDefinition.StartingBalanceEnum.CSV && !string.IsNullOrEmpty(scenarioStockpile.StartingBalancesCSV))
                {
                    var balances = Util.IO.CSVTools.LoadCSVAsArray(Util.IO.FileTools.GetAbsolutePath(ss.ScenarioPath, scenarioStockpile.StartingBalancesCSV), System.Text.Encoding.UTF8);
                    if (balances.Count() > 0)
                    {

                        for (int i = 0; i < balances.Count(); i++)
                        {
                            // Each row needs at least four columns: stockpile name, material-class
                            // pattern, quality name and value. Rows whose first cell is exactly
                            // "#" are skipped, and rows for other stockpiles are ignored, so one
                            // file can hold balances for several stockpiles.
                            if (balances[i].Length >= 4 && balances[i][0] != "#")
                            {
                                var stockpileName = balances[i][0];
                                var materialClass = balances[i][1];
                                var quality = balances[i][2];
                                var qualityValue = balances[i][3];

                                if (stockpileName == stockpileSetup.Name)
                                {
                                    // The class column becomes a filter over the material-class
                                    // lookup, so one row can set the same measure on several
                                    // classes. The row is dropped when nothing matches, the
                                    // quality is unknown, or the value fails double.TryParse,
                                    // which parses with the current culture.
                                    var matClassFilter = FilterHelper.WildcardToFilter<INamedObject>(materialClass, FilterHelper.EmptyWildcardBehaviour.Include, scenario.ScheduleDefinition.MaterialClassesLookup, true);
                                    var matClasses = GetMaterialClasses(matClassFilter);
                                    var measure = GetMeasure(quality);
                                    double dVal;
                                    if (matClasses.Any() && measure != null && double.TryParse(qualityValue, out dVal))
                                    {
                                        var q = Quantity.FromAveragedValueNoWeight(dVal, measure);
                                        foreach (var m in matClasses)
                                        {
                                            balanceDictionary[m][measure] = (double)q.Value;
                                        }
                                    };
                                }
                            }
                        }
                    }
                }

                // Negative volumes are clamped to zero before combining, so averaged qualities
                // weighted by volume also use the clamped figure; a volume of -5 becomes 0.
                foreach (var m in balanceDictionary.Keys)
                {
                    double val=0d;
                    if (balanceDictionary[m].TryGetValue(StandardMeasure.Volume, out val) && val < 0)
                    {
                        balanceDictionary[m][StandardMeasure.Volume] = 0d;
                    }
                }

                // Builds the starting balance. Summed measures go in directly through
                // FromAggregate, while averaged ones are paired with the same material's mass,
                // volume or length total, chosen by the quality's WeightBy.
                var combined = new CombinedQuantity();
                foreach (var mat in balanceDictionary.Keys)
                {
                    foreach (var quality in balanceDictionary[mat].Keys)
                    {
                        var value = balanceDictionary[mat][quality];
                        if (quality.Aggregation == AggregationType.Sum)
                        {
                            var qty = Quantity.FromAggregate(value, quality);
                            combined.Set(mat, qty);
                        }
                        else //Assume averaged
                        {
                            var sumQuality = 0d;
                            switch (quality.WeightBy)
                            {
                                case WeightingType.Mass:
                                    // TryGetValue leaves sumQuality at 0 when the weighting
                                    // measure was never set. For example, Fe 62 weighted by mass
                                    // with a mass of 1000 passes (62, 1000), but with no mass
                                    // entry it passes (62, 0).
                                    balanceDictionary[mat].TryGetValue(StandardMeasure.Mass, out sumQuality);
                                    break;
                                case WeightingType.Volume:
                                    balanceDictionary[mat].TryGetValue(StandardMeasure.Volume, out sumQuality);
                                    break;
                                case WeightingType.Length:
                                    balanceDictionary[mat].TryGetValue(StandardMeasure.Length, out sumQuality);
                                    break;
                                // Any weighting type other than mass, volume or length throws here
                                // and aborts the stockpile setup.
                                default:
                                    throw new Exception("Unknown weighting type");
                            }


                            var qty = Quantity.FromAveragedActualValue(value, sumQuality, quality);
                            combined.Set(mat, qty);
                        }
                    }
                }

                stockpileSetup.SetStartBalance(combined);
            }
            
        }

        /// <summary>
        /// Applies each active production property rule whose location wildcard accepts this
        /// location, in list order. When two rules set the same property, the later rule's setter
        /// call comes after the earlier one.
        /// </summary>
        private void ConvertMiningLocationTargetParameters(INamedObject scenarioLocation, MiningLocationSetup locationSetup, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            foreach (var prop in miningPropertyRules.Where(p => p.Active))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertMiningLocationTargetParameter(scenarioLocation, locationSetup, prop);
                }
            }
        }

        private void ConvertMiningLocationTargetParameter(INamedObject scenarioLocation, MiningLocationSetup locationSetup, ProductionPropertyRule prop)
        {
            // The events for this rule and location are computed once and passed to whichever
            // setter the property selects. Property names are compared case-sensitively, and
            // unrecognised names or values that fail to parse set nothing.
            var events = this.events.When(prop, scenarioLocation);
            if (prop.Property == "SCOPE_LEVELS")
            {
                //Justification: int.TryParse ignores leading zeros
                int levelsAll;
                if (int.TryParse(prop.Value, out levelsAll))
                    locationSetup.SetTargetMaximumScopeLevelsAllDirections(levelsAll, events);
            }
            else if (prop.Property == "SCOPE_LEVELS_HORIZONTAL")
            {
                int levelsHorizontal;
                if (int.TryParse(prop.Value, out levelsHorizontal))
                    locationSetup.SetTargetMaximumScopeLevelsHorizontalDirection(levelsHorizontal, events);
            }
            else if (prop.Property == "SCOPE_LEVELS_VERTICAL")
            {
                int levelsVertical;
                if (int.TryParse(prop.Value, out levelsVertical))
                    locationSetup.SetTargetMaximumScopeLevelsVerticalDirection(levelsVertical, events);
            }
            else if (prop.Property.StartsWith("SCOPE_FACTOR_"))
            {
                //Justification: int.TryParse ignores leading zeros
                int level;
                // The level is the text after the last underscore, so
                // "SCOPE_FACTOR_HORIZONTAL_LEVEL_03" gives level 3. A name whose tail is not an
                // integer, or a value that is not a double, sets nothing.
                if (int.TryParse(prop.Property.Split('_').Last(), out level))
                {
                    double factor;
                    if (double.TryParse(prop.Value, out factor))
                    {
                        // "SCOPE_FACTOR_HORIZONTAL_LEVEL_2" does not start with
                        // "SCOPE_FACTOR_LEVEL_", so the three prefixes cannot shadow each other.
                        // Names under SCOPE_FACTOR_ that match none of them set nothing.
                        if (prop.Property.StartsWith("SCOPE_FACTOR_LEVEL_"))
                        {
                            locationSetup.SetTargetScopeLevelFactorAllDirections(level, factor, events);
                            return;
                        }
                        else if (prop.Property.StartsWith("SCOPE_FACTOR_HORIZONTAL_LEVEL_"))
                        {
                            locationSetup.SetTargetScopeLevelFactorHorizontalDirection(level, factor, events);
                            return;
                        }
                        else if (prop.Property.StartsWith("SCOPE_FACTOR_VERTICAL_LEVEL_"))
                        {
                            locationSetup.SetTargetScopeLevelFactorVerticalDirection(level, factor, events);
                            return;
                        }
                    }
                }
            }
            else if (prop.Property == "METHOD")
            {
                // Only the value 2 selects a method, scope levels; any other integer sets nothing.
                int method;
                if (int.TryParse(prop.Value, out method))
                {
                    if (method == 2)
                    {
                        //Scope levels
                        locationSetup.SetTargetMethod(MiningLocationSetup.TargetMethod.ScopeLevels, events);
                    }
                }
            }
        }

           
        
        /// <summary>
        /// Returns null for an empty or null unit before the lookup, which keeps a null key away
        /// from Dictionary.TryGetValue. It also returns null for names never registered; callers
        /// treat null as unknown and skip the entry.
        /// </summary>
        private Measure GetMeasure(string unit)
        {
            Measure m;
           if(string.IsNullOrEmpty(unit) || !this.measures.TryGetValue(unit, out m))
           {
               return null;
           }
           return m;
        }

        /// <summary>
        /// Returns null when the name is not in the lookup. A null name would make TryGetValue
        /// throw, so the caller checks for blank names first.
        /// </summary>
        private MaterialClass GetMaterialClass(string name)
        {
            MaterialClass cls;
            materialClassLookup.TryGetValue(name, out cls);
            return cls;
        }

        /// <summary>
        /// Builds the activity-to-task-type maps: the scenario mining activity and an internal
        /// stockpile activity are mapped to the mining and stockpile task types, and each type gets
        /// an empty task list. This must run before SetupAncillaryActivityTypes, which reads
        /// allActivities and writes taskTypeToTasks and ancillaryActivities.
        /// </summary>
        private void SetupActivityTypesAndQuantities()
        {
            //Associate SED tool types with scenario allocations types
            ancillaryActivityCommonUnit = ss.AddAncillaryQuality("ancillary_activity_units");
            miningTaskCategory = ss.MiningTaskType;
            stockpileTaskCategory = ss.StockpileTaskType;
            // Both the mining and stockpile task types take as units only the measures whose
            // aggregation is Sum; averaged qualities are excluded.
            miningTaskCategory.SetUnits(
                this.ss.AllMaterialMeasures.Where(q => q.Aggregation == Results.Types.MaterialTypes.AggregationType.Sum)
                    .Select(q => q as Results.Types.MaterialTypes.Measure));
            stockpileTaskCategory.SetUnits(this.ss.AllMaterialMeasures.Where(q => q.Aggregation == Results.Types.MaterialTypes.AggregationType.Sum).Select(q => q as Results.Types.MaterialTypes.Measure));
            var scenarioMiningActivity = FindOrCreateScenarioMiningActivity();
            ancillaryActivities = new ScenarioEngineMap<Activity, WorkBasedTaskCategorySetup>();
            allActivities = new ScenarioEngineMap<Activity, TaskCategorySetup>();
            allActivities.Add(scenarioMiningActivity, miningTaskCategory);
            var scenarioStockpileActivity = CreateScenarioStockpileActivity();
            allActivities.Add(scenarioStockpileActivity, stockpileTaskCategory);
            taskTypeToTasks = new Dictionary<TaskCategorySetup, List<TaskSetup>>();
            taskTypeToTasks[miningTaskCategory] = new List<TaskSetup>();
            taskTypeToTasks[stockpileTaskCategory] = new List<TaskSetup>();
            SetupAncillaryActivityTypes();
        }

        /// <summary>
        /// Builds a new stockpile activity on each call instead of taking one from the definition.
        /// </summary>
        private Activity CreateScenarioStockpileActivity()
        {
            return new Activity()
            {
                Type = ActivityType.Stockpile,
                Name = "__internal_STOCKPILE_activity__"
            };
        }

        /// <summary>
        /// Returns the definition's mining activity as is; nothing is created here.
        /// </summary>
        private Activity FindOrCreateScenarioMiningActivity()
        {
            return this.ScheduleDefinition.ActivitySetup.MiningActivity;
        }

        /// <summary>
        /// Walks the defined activities in order, and a null result from the map is taken to mean
        /// not yet mapped. A mapped activity, such as the mining activity if it is listed, keeps
        /// its task type and is not registered again. Every work-based type then has its rate and
        /// split flags copied from the activity.
        /// </summary>
        private void SetupAncillaryActivityTypes()
        {
            var activitySchedule = this.ScheduleDefinition.ActivitySetup.Activities;
            //Force creation
            foreach (var scenarioActivity in activitySchedule)
            {
                //Look for a mapping first
                var taskCategory = this.allActivities[scenarioActivity];
                //Only do the work once.
                if (taskCategory == null)
                {
                    taskCategory = this.SetupAnciallaryActivityDefinition(scenarioActivity);
                }

                if (taskCategory is WorkBasedTaskCategorySetupBase)
                {
                    SetupWorkBasedActivity(scenarioActivity, (WorkBasedTaskCategorySetupBase) taskCategory);
                }
            }
        }

        private void SetupWorkBasedActivity(Activity scenarioActivity, WorkBasedTaskCategorySetupBase workBasedTaskCategory)
        {
            // Equal resource distribution also turns on reduced working rates. For example,
            // EqualResourceDistribution true with AllowReducedRates false still sets
            // AllowReducedWorkingRates true, as well as EqualRatesForEqualPriorities.
            workBasedTaskCategory.AllowReducedWorkingRates = scenarioActivity.EqualResourceDistribution ||
                                                             scenarioActivity.AllowReducedRates;
            workBasedTaskCategory.AllowTaskSplit = scenarioActivity.AllowResourceReallocation;
            workBasedTaskCategory.EqualRatesForEqualPriorities = scenarioActivity.EqualResourceDistribution;
        }

        /// <summary>
        /// Registers the new type under the activity name with the common ancillary unit as its
        /// only unit and gives it an empty task list. It also records the type in both
        /// ancillaryActivities and allActivities, so the lookup in SetupAncillaryActivityTypes
        /// finds it.
        /// </summary>
        private WorkBasedTaskCategorySetup SetupAnciallaryActivityDefinition(Activity scenarioActivity)
        {
            var t = ss.AddWorkBasedTaskType(scenarioActivity.Name);
            t.SetUnits(new[] {this.AncillaryActivityCommonUnit});
            taskTypeToTasks[t] = new List<TaskSetup>();
            ancillaryActivities.Add(scenarioActivity, t);
            allActivities.Add(scenarioActivity, t);
            return t;
        }
    
        /// <summary>
        /// Holds the unit created at the start of SetupActivityTypesAndQuantities, so it is only
        /// set once that method has run.
        /// </summary>
        protected AncillaryActivityMeasure AncillaryActivityCommonUnit
        {
            get { return ancillaryActivityCommonUnit; }
        }

        


    }

    //User parameters
    partial class Converter
    {
      /// <summary>
      /// Creates fresh maps on every call, then registers each active parameter. Text parameters go
      /// only into textUserParameterMap. Numeric ones go into the numeric map, the name lookup and
      /// the shared measures dictionary, so GetMeasure can resolve a numeric parameter name like a
      /// quality.
      /// </summary>
      private void SetupUserParameters()
        {
            textUserParameterMap = new Dictionary<UserDefinedParameterDefinition, TextUserParameter>();
            numericUserParameterMap = new Dictionary<UserDefinedParameterDefinition, NumericUserParameter>();
            numericUserParameterLookup=new Dictionary<string, NumericUserParameter>(Scenario.NameEqualityComparer);
            foreach (var p in ScheduleDefinition.UserDefinedParameters.Where(p=>p.Active))
            {
                if (p.Type == UserDefinedParameterType.Text)
                {
                    var up = ss.AddTextUserParameter(p.Name, p.BackgroundText);
                    textUserParameterMap.Add(p, up);
                }
                else if (p.Type == UserDefinedParameterType.Numeric)
                {
                    // WeightBy maps one to one onto the results weighting type; a value outside
                    // the four listed cases keeps the default of mass.
                    var weighting = Results.Types.MaterialTypes.WeightingType.Mass;
                    if (p.WeightBy == ValueWeighting.Length)
                        weighting = Results.Types.MaterialTypes.WeightingType.Length;
                    else if (p.WeightBy == ValueWeighting.Volume)
                        weighting = Results.Types.MaterialTypes.WeightingType.Volume;
                    else if (p.WeightBy == ValueWeighting.Mass)
                        weighting = Results.Types.MaterialTypes.WeightingType.Mass;
                    else if (p.WeightBy == ValueWeighting.None)
                        weighting = Results.Types.MaterialTypes.WeightingType.None;

                    var up = ss.AddNumericUserParameter(p.Name, weighting, p.BackgroundNumber);
                    numericUserParameterMap.Add(p, up);
                    // Dictionary.Add throws when two active numeric parameters have names that are
                    // equal under the name comparer. The measures indexer, by contrast, replaces
                    // any existing entry of the same name, including the standard mass, volume and
                    // length entries.
                    numericUserParameterLookup.Add(p.Name, up);
                    this.measures[p.Name] = up as Measure;
                }
                
            }
        }
    }

    //Material setup
    partial class Converter
    {
        /// <summary>
        /// Registers every material quality definition in order, with no Active filter. Aggregate
        /// ones go through AddAggregateQuality; the others are averaged, with the mapped weighting
        /// defaulting to mass.
        /// </summary>
        private void SetupMaterialQualities()
        {
            qualitiesMap = new Dictionary<MaterialQualityDefinition, Quality>();
            qualityLookup=new Dictionary<string, Quality>(Scenario.NameEqualityComparer);
            qualityOrdering = new Dictionary<Quality, int>();
            int qualityOrderingCounter = 0;
            foreach (var q in ScheduleDefinition.MaterialQualityDefinitions)
            {
                Results.Types.MaterialTypes.Quality schQual;

                if (q.ReportBy == ValueAggregation.Aggregate)
                {
                    schQual = ss.AddAggregateQuality(q.Name);
                }
                else
                {
                    Results.Types.MaterialTypes.WeightingType weighting = Results.Types.MaterialTypes.WeightingType.Mass;
                    if (q.WeightBy == ValueWeighting.Length)
                        weighting = Results.Types.MaterialTypes.WeightingType.Length;
                    else if (q.WeightBy == ValueWeighting.Volume)
                        weighting = Results.Types.MaterialTypes.WeightingType.Volume;
                    else if (q.WeightBy == ValueWeighting.Mass)
                        weighting = Results.Types.MaterialTypes.WeightingType.Mass;
                    else if (q.WeightBy == ValueWeighting.None)
                        weighting = Results.Types.MaterialTypes.WeightingType.None;


                    schQual = ss.AddAveragedQuality(q.Name, weighting);
                }
                qualitiesMap[q] = schQual;
                
                // The counter advances for every definition, so the ordering follows definition
                // order; for example, the third definition gets 2.
                qualityOrdering[schQual] = qualityOrderingCounter;
                qualityLookup[schQual.Name] = schQual;
                //Upsert quality over user params
                this.measures[q.Name] = schQual;
                qualityOrderingCounter++;
            }

        }

        /// <summary>
        /// Only active calculations are added to the material table. The lookup uses the indexer,
        /// so two calculations whose names compare equal are both added to the table, but only the
        /// later one is found by name.
        /// </summary>
        private void SetupUserCalculations()
        {
            userCalculationLookup = new Dictionary<string, UserCalculation>(Scenario.NameEqualityComparer);
            foreach (var c in ScheduleDefinition.UserCalculations.Where(c=>c.Active))
            {
                UserCalculation result = new UserCalculation(c.Name, c.Expression);
                this.ss.ResultsWriter.MaterialTable.AddUserCalculation(result);
                userCalculationLookup[c.Name] = result;
            }
        }

        /// <summary>
        /// Must run before SetupUserParameters and SetupMaterialQualities, because it replaces the
        /// measures dictionary and would discard the entries they add. The three casings of each
        /// standard measure are registered explicitly so they resolve whatever the name comparer
        /// does.
        /// </summary>
        private void SetupMaterialClasses()
        {
            measures = new Dictionary<string, Measure>(Scenario.NameEqualityComparer);
            materialClassLookup = new Dictionary<string, MaterialClass>(Scenario.NameEqualityComparer);
            measures["mass"] = Results.Types.MaterialTypes.StandardMeasure.Mass;
            measures["volume"] = Results.Types.MaterialTypes.StandardMeasure.Volume;
            measures["length"] = Results.Types.MaterialTypes.StandardMeasure.Length;

            measures["Mass"] = Results.Types.MaterialTypes.StandardMeasure.Mass;
            measures["Volume"] = Results.Types.MaterialTypes.StandardMeasure.Volume;
            measures["Length"] = Results.Types.MaterialTypes.StandardMeasure.Length;

            measures["MASS"] = Results.Types.MaterialTypes.StandardMeasure.Mass;
            measures["VOLUME"] = Results.Types.MaterialTypes.StandardMeasure.Volume;
            measures["LENGTH"] = Results.Types.MaterialTypes.StandardMeasure.Length;

            // Only the first grid model is used. Material classes whose model value is neither the
            // waste type nor a seam type present in that grid become plain classes; the others are
            // expanded per seam below.
            if (gridModelMap.Any())
            {
                var grid = gridModelMap.First().EngineObject;
                foreach (var srcMaterialClass in ScheduleDefinition.MaterialClasses)
                {
                    //Waste type malarky, if modelvalue is defined then we can make seams
                    if (srcMaterialClass.ModelValue != GridModel.Seam.WasteType &&
                        !grid.SeamTypes.Contains(srcMaterialClass.ModelValue))
                    {
                        AddStandardMaterialCass(srcMaterialClass);

                    }
                }


                // For each seam, waste-type classes get one class, and classes whose model value
                // equals the seam type get one class for each matching seam. For example, a class
                // "Coal" on seam code "A" becomes "Coal:A".
                foreach (var seam in grid.Seams)
                {
                    foreach (var srcMaterialClass in ScheduleDefinition.MaterialClasses)
                    {
                        //Waste type malarky, if modelvalue is defined then we can make seams
                        if (srcMaterialClass.ModelValue == GridModel.Seam.WasteType)
                        {
                            AddMaterialCassForGridSeam(srcMaterialClass, grid, seam);
                        }

                        if (srcMaterialClass.ModelValue == seam.Type)
                        {
                            AddMaterialCassForGridSeam(srcMaterialClass, grid, seam);
                        }
                    }

                }
            }
            else
            {
                foreach (var srcMaterialClass in ScheduleDefinition.MaterialClasses)
                {
                    AddStandardMaterialCass(srcMaterialClass);
                }
                
            }
            // UNDEFINED is added after all definition classes, then the name lookup is filled from
            // every registered material. Plain, per-seam and UNDEFINED names therefore all
            // resolve, with per-seam classes found only by their "Name:Code" form.
            undefined = ss.AddMaterialClass("UNDEFINED", MaterialClassOptions.CalculateGrades);
            foreach (var mat in ss.AllMaterials)
            {
                materialClassLookup[mat.Name] = mat;
            }
        }

        /// <summary>
        /// Names the class from the definition name and seam code, and records the definition's
        /// model value against it on the grid model. It then appends the class to
        /// gridMaterialClasses under the plain definition name, creating the list on first use;
        /// gridMaterialClasses must already exist, as it is not created here.
        /// </summary>
        private void AddMaterialCassForGridSeam(MaterialClassDefinition srcMaterialClass, GridModel gridModel, GridModel.Seam seam)
        {
            var name = string.Format("{0}:{1}", srcMaterialClass.Name, seam.Code);

            var gridMatClass = ss.AddMaterialClass(name, srcMaterialClass.CalculateGrades ? MaterialClassOptions.CalculateGrades : MaterialClassOptions.DontCalculateGrades);
            gridModel.MaterialClassModelValues.Add(gridMatClass, srcMaterialClass.ModelValue);
            if (!gridMaterialClasses.ContainsKey(srcMaterialClass.Name))
            {
                gridMaterialClasses.Add(srcMaterialClass.Name, new List<MaterialClass>());
            }
            gridMaterialClasses[srcMaterialClass.Name].Add(gridMatClass);
        }

        /// <summary>
        /// Registers a class under the definition's own name with its grade-calculation option. The
        /// returned class is not kept; it is found later through materialClassLookup.
        /// </summary>
        private void AddStandardMaterialCass(MaterialClassDefinition srcMaterialClass)
        {
            ss.AddMaterialClass(srcMaterialClass.Name, srcMaterialClass.CalculateGrades ? MaterialClassOptions.CalculateGrades : MaterialClassOptions.DontCalculateGrades);
        }
    }

    //Process setup
    partial class Converter
    {
        /// <summary>
        /// Creates the process, then sets its working times to the ranges the process calendar
        /// yields between schedule start and end, passing an empty calendar list.
        /// </summary>
        private ProcessSetup SetupProcess(ProcessDefinition scenarioProcess)
        {
            var proc = ss.AddProcess(scenarioProcess.Name, 0,0,0);
            var calendar = ss.ScheduleStart;
            var end = ss.ScheduleEnd;
            var actualCalendar = Calendars.CalculateActualWorkingTimes(scenarioProcess, calendar, end,
                new List<MineSched.Model.Calendar>());
            proc.SetWorkingTimes(actualCalendar.Ranges);
            return proc;
        }
    }
}
