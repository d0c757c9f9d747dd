/*
 * Turns location-level scenario settings into schedule-engine setup for the converter: model and
 * fill loaders, block precedence, group sequencing, priorities, block factors, volumes, swell and
 * production factors, stockpile capacities, spatial and polygon precedences, and user parameter
 * values. Most converters follow one pattern. They keep the active rules whose location wildcard
 * accepts the location, resolve the rule's timing through events.When, parse the value as a
 * double, and pass it to the matching setup interface with that timing. Rules whose values do not
 * parse are skipped. ParseMaterialSpecificParameter splits material-specific property names into a
 * parameter name and a material-class wildcard. GetMiningOrFillLocation searches fillLocations and
 * miningLocations, so spatial and polygon precedences resolve only once those collections are
 * filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public;
using MineSched.ScheduleEngine.Public.GeologicalSetup;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Util;
using MineSched.Util.DynamicProperties;
using MineSched.Logic.ScheduleEngineConverter.Views;

namespace MineSched.Logic.ScheduleEngineConverter
{
    partial class Converter: IActivityScenarioView, ILocationsView
    {

        /// <summary>
        /// Casts the description to SimpleModelDescription, so any other ModelDescription subtype
        /// fails with an InvalidCastException before the provider is reached; the date is passed
        /// through unchanged.
        /// </summary>
        private IMiningModelUpdater GetMiningModelCutoffLoader(ModelDescription modelDescription, DateTime date)
        {
            return msiModelLoaderProvider.GetMiningModelUpdater((SimpleModelDescription)modelDescription, date);
        }

        /// <summary>
        /// Enable next groups in sequence when the current one has finished (if rule GROUPS_IN_DEFINED_SEQUENCE is in Production Properties table, or blocks are consolidated considering mining direction). 
        /// </summary>
        /// <param name="scenarioLocation">The location currently being loaded.</param>
        /// <param name="locationSetup">The setup of the mining location.</param>
        /// <param name="precedenceProperties">The Production Precedence Properties table.</param>
        private void SetupGroupsInSequence(LocationDefinition scenarioLocation, MiningLocationSetup locationSetup, IEnumerable<ProductionPropertyRule> precedenceProperties)
        {
            foreach (var rule in precedenceProperties.Where(r => r.Active))
            {
                // A rule triggers sequencing only if its location wildcard accepts this location,
                // its property is exactly GROUPS_IN_DEFINED_SEQUENCE and its value reads as true.
                // An empty or unrecognised value defaults to false here. Each matching rule makes
                // its own call to EnableGroupsInSequence.
                if (rule.LocationsWildcard.AcceptItem(scenarioLocation)
                    && (rule.Property == "GROUPS_IN_DEFINED_SEQUENCE")
                    && GetBooleanValue(rule.Value, false))
                {
                    EnableGroupsInSequence(scenarioLocation, locationSetup);
                }
            }
            // The consolidate-by-mining-direction flag enables sequencing independently of the
            // rules above, so a location can reach EnableGroupsInSequence both here and through a
            // rule.
            if (scenarioLocation.ConsolidateBlocksConsideringMiningDirection)
            {
                EnableGroupsInSequence(scenarioLocation, locationSetup);
            }
        }

        /// <summary>
        /// Returns the ordered group names for a range string by delegating to
        /// MsiModelLoaderProvider; EnableGroupsInSequence treats a null result as no groups.
        /// </summary>
        public string[] GetGroups(string range)
        {
            return MsiModelLoaderProvider.GetGroupSequence(range);
        }

        private void EnableGroupsInSequence(LocationDefinition scenarioLocation, MiningLocationSetup locationSetup)
        {
            string[] groups = GetGroups(scenarioLocation.GroupRange);

            // Fewer than two groups leaves nothing to chain, so null, empty and single-group
            // results add no precedence.
            if (groups != null && groups.Length > 1)
            {
                // Holds the most recent group that resolved to a subset. It only moves forward on
                // a non-null subset, so a missing group is bridged over. Example: for groups A, B,
                // C where B yields null, C gets the predecessor A.Finished.
                ISubsetOfBlocks lastGroup = null;

                foreach (string group in groups)
                {
                    ISubsetOfBlocks irep = ss.GetMiningSubset(locationSetup).WithGroup(group);

                    if (irep != null)
                    {
                        if (lastGroup != null)
                        {
                            // Each group may start only after the previous resolved group has
                            // finished, which forms a chain in the order GetGroups returned.
                            irep.AddPredecessor(lastGroup.Finished);
                        }
                        lastGroup = irep;
                    }
                }
            }
        }

        private bool GetBooleanValue(string value, bool defaultValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            value = value.ToLower();
            if (value == "y" || value == "yes" || value == "true" || value == "1")
            {
                // "y"/"yes"/"true"/"1" count as true and "n"/"no"/"not"/"false"/"0" as false,
                // compared after lower-casing, so each value the parameter validator accepts is
                // read. Any other text falls back to the caller's default, and so does null or
                // empty input.
                return true;
            }
            if (value == "n" || value == "no" || value == "not" || value == "false" || value == "0")
            {
                return false;
            }

            return defaultValue;
        }

        private bool ParseMaterialSpecificParameter(string parameterAndMaterials, string expectedParameter, char separator, out MaterialClassSubset materials)
        {
            // Precondition: parameterAndMaterials is non-null, since Trim is called on it.
            // Trimming first lets the exact and prefix tests ignore surrounding spaces.
            parameterAndMaterials = parameterAndMaterials.Trim();
            string prefix = expectedParameter + separator;
            // A bare parameter name applies to every material. Example: BLOCK_FACTOR gives
            // ss.AllMaterials and true.
            if (parameterAndMaterials == expectedParameter)
            {
                materials = ss.AllMaterials;
                return true;
            }
            // After the separator comes a material-class wildcard. Example with '_':
            // BLOCK_FACTOR_Ore gives the prefix BLOCK_FACTOR_ and the wildcard Ore. An empty
            // remainder such as BLOCK_FACTOR_ matches all classes because of EmptyMeansAll.
            if (parameterAndMaterials.StartsWith(prefix))
            {
                string materialClasses = parameterAndMaterials.Substring(prefix.Length);

                ItemFilter filter = FilterHelper.WildcardToFilter<INamedObject>(materialClasses,
                    FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, scenario.ScheduleDefinition.MaterialClassesLookup, false);
                materials = GetMaterialClasses(filter);
                return true;
            }
            // Any other name, including a longer name without the separator such as BLOCK_FACTORX,
            // is not this parameter. Callers rely on the false result to skip unrelated rules.
            materials = ss.NoMaterials;
            return false;
        }

        /// <summary>
        /// Store in the same order a task with corresponding priority and delays to start when are supplied.
        /// It cannot be converted, because we have no time frame. It's used next to task the corresponding priority
        /// </summary>
        /// <param name="location">Location for wich the task priority is defined</param>
        /// <param name="priority">Priority defined</param>
        /// <param name="when">Delay defined for priority</param>
        private void StoreMiningPriority(MiningLocationSetup location, double priority, Precedence when)
        {
            List<Tuple<double, Precedence>> priorities;
            // Priorities are grouped per location in a list created on first use. Each is appended
            // in call order, so the sequence is kept together with its timing.
            if (!storedPriorities.TryGetValue(location, out priorities))
            {
                priorities = new List<Tuple<double, Precedence>>();
                storedPriorities[location] = priorities;
            }
            priorities.Add(Tuple.Create(priority, when));
        }

        private void ConvertLocationPriorities(INamedObject scenarioLocation, IHasLocationPrioritySetup hasLocationPriority, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            foreach (var prop in miningPropertyRules.Where(p => p.Active && p.Property == "LOCATION_PRIORITY"))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertLocationPriority(scenarioLocation, hasLocationPriority, prop);
                }
            }
        }

        private void ConvertLocationPriority(INamedObject scenarioLocation, IHasLocationPrioritySetup hasLocationPriority, ProductionPropertyRule prop)
        {
            if (prop.Property == "LOCATION_PRIORITY")
            {
                // The priority is set with the rule's timing; a value that does not parse as a
                // double is ignored.
                Precedence when = events.When(prop, scenarioLocation);
                double priority;
                if (Double.TryParse(prop.Value, out priority))
                {
                    hasLocationPriority.SetLocationPriority(priority, when);
                }
            }
        }

        private void ConvertBlockFactors(INamedObject scenarioLocation, IHasBlockFactorSetup hasBlockFactor, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            // Every active rule for the location is passed on, whatever its property.
            // ConvertBlockFactor filters by name through ParseMaterialSpecificParameter, so
            // unrelated rules fall through without effect.
            foreach (var prop in miningPropertyRules.Where(p => p.Active))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertBlockFactor(scenarioLocation, hasBlockFactor, prop);
                }
            }
        }

        private void ConvertBlockFactor(INamedObject scenarioLocation, IHasBlockFactorSetup hasBlockFactor, ProductionPropertyRule prop)
        {
            // The timing is resolved for every accepted rule before the name is checked, so
            // events.When also runs for rules that turn out not to be block factors.
            Precedence when = events.When(prop, scenarioLocation);
            MaterialClassSubset materials;
            double blockFactor;
            // Both the name and the value must parse. Example: BLOCK_FACTOR_Ore with value 1.2
            // sets 1.2 for the Ore classes at the rule's timing.
            if (ParseMaterialSpecificParameter(prop.Property, "BLOCK_FACTOR", '_', out materials) && Double.TryParse(prop.Value, out blockFactor))
            {
                hasBlockFactor.SetBlockFactor(materials, blockFactor, when);
            }
        }

        private void ConvertBlockVolumes(INamedObject scenarioLocation, IHasBlockVolumeSetup hasBlockVolume, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            // Same filtering as ConvertBlockFactors; ConvertBlockVolume ignores names other than
            // BLOCK_VOLUME.
            foreach (var prop in miningPropertyRules.Where(p => p.Active))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertBlockVolume(scenarioLocation, hasBlockVolume, prop);
                }
            }
        }

        private void ConvertBlockVolume(INamedObject scenarioLocation, IHasBlockVolumeSetup hasBlockVolume, ProductionPropertyRule prop)
        {
            MaterialClassSubset materials;
            if (ParseMaterialSpecificParameter(prop.Property, "BLOCK_VOLUME", '_', out materials))
            {
                // Block volume can only be fixed. A rule whose first event has a type other than
                // None, or whose lag is positive, throws NotImplementedException and aborts the
                // conversion. A null or empty event list with zero lag passes.
                if ((prop.DateOrEvent.Events != null && prop.DateOrEvent.Events.Count > 0 && prop.DateOrEvent.Events[0].Type != SchedulingEventType.None)
                    || prop.DateOrEventLag > 0)
                {
                    throw new NotImplementedException("BLOCK_VOLUME parameter changing over time is not supported");
                }
                double blockVolume;
                // Unlike the other factors, no timing is passed to SetBlockVolume.
                if (Double.TryParse(prop.Value, out blockVolume))
                {
                    hasBlockVolume.SetBlockVolume(materials, blockVolume);
                }
            }
        }

        private void ConvertSwellFactors(INamedObject scenarioLocation, IHasSwellFactorSetup hasSwellFactor, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            foreach (var prop in miningPropertyRules.Where(p => p.Active))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertSwellFactor(scenarioLocation, hasSwellFactor, prop);
                }
            }
        }

        private void ConvertSwellFactor(INamedObject scenarioLocation, IHasSwellFactorSetup hasSwellFactor, ProductionPropertyRule prop)
        {
            Precedence when = events.When(prop, scenarioLocation);
            MaterialClassSubset materials;
            double swellFactor;
            // Works like ConvertBlockFactor, using the SWELL_FACTOR name and the '_' separator.
            if (ParseMaterialSpecificParameter(prop.Property, "SWELL_FACTOR", '_', out materials) && Double.TryParse(prop.Value, out swellFactor))
            {
                hasSwellFactor.SetSwellFactor(materials, swellFactor, when);
            }
        }

        private void ConvertProductionFactor(INamedObject scenarioLocation, IHasProductionFactorsSetup hasProductionFactors, MiningRateRule prop)
        {
            Precedence when = events.When(prop, scenarioLocation);
            // PRODFACT_ATTRIBUTES is handled first because its value is a quality wildcard, not a
            // number. It would not match PRODFACT below anyway, since that match needs a space
            // after the name.
            if (prop.Parameter == "PRODFACT_ATTRIBUTES")
            {
                Quality[] qualities = GetMaterialQualities(new WildcardFilter(prop.Value));
                hasProductionFactors.SetProductionFactorQualities(qualities, when);
            }
            else
            {
                MaterialClassSubset materials;
                double prodFact;
                // Material-specific production factors use a space separator, as in PRODFACT Ore.
                if (ParseMaterialSpecificParameter(prop.Parameter, "PRODFACT", ' ', out materials) && Double.TryParse(prop.Value, out prodFact))
                {
                    hasProductionFactors.SetProductionFactor(materials, prodFact, when);
                }
            }
        }

        private void ConvertProductionFactors(INamedObject scenarioLocation, IHasProductionFactorsSetup hasProductionFactors, FixedBindingList<MiningRateRule> miningRateRules)
        {
            foreach (var prop in miningRateRules.Where(p => p.Active))
            {
                // Mining rate rules use LocationWildcard and Parameter in place of the
                // LocationsWildcard and Property of production property rules.
                if (prop.LocationWildcard.AcceptItem(scenarioLocation))
                {
                    ConvertProductionFactor(scenarioLocation, hasProductionFactors, prop);
                }
            }
        }

        private void ConvertStockpileCapacities(StockpileDefinition scenarioStockpile, StockpileSetup stockpileSetup, FixedBindingList<ProductionPropertyRule> miningPropertyRules)
        {
            foreach (var prop in miningPropertyRules.Where(p => p.Active))
            {
                if (prop.LocationsWildcard.AcceptItem(scenarioStockpile))
                {
                    // No location is passed to events.When for stockpile rules.
                    Precedence when = events.When(prop, null);
                    // Only MIN_CAPACITY and MAX_CAPACITY are read; other properties and
                    // non-numeric values are ignored. Values are volumes, so MAX_CAPACITY 5000
                    // becomes a 5000 volume aggregate quantity.
                    if (prop.Property == "MIN_CAPACITY")
                    {
                        double capacity;
                        if (Double.TryParse(prop.Value, out capacity))
                        {
                            stockpileSetup.SetMinimumCapacity(Quantity.FromAggregate(capacity, StandardMeasure.Volume), when);
                        }
                    }
                    else if (prop.Property == "MAX_CAPACITY")
                    {
                        double capacity;
                        if (Double.TryParse(prop.Value, out capacity))
                        {
                            stockpileSetup.SetMaximumCapacity(Quantity.FromAggregate(capacity, StandardMeasure.Volume), when);
                        }
                    }
                }
            }
        }

        private IMiningModelLoaderWithSummary GetMiningModelLoader(ModelDescription modelDescription, SpatialLocationDescription spatialDescription)
        {
            // Same SimpleModelDescription cast as the cutoff loader; the spatial description is
            // passed through.
            return msiModelLoaderProvider.GetMiningModelLoader((SimpleModelDescription)modelDescription, spatialDescription);
        }

        private IBlockPrecedenceLoader GetPrecedenceLoader(BlockPrecedenceDescription description)
        {
            // Sequencing replaces the precedence calculator: BlocksInSequence is built without the
            // description, so the description's other content is not used on this path.
            if (description.MineBlocksInSequence)
            {
                return new BlocksInSequence();
            }
            else
            {
                return ss.GetBlockPrecedenceCalculator(description);
            }
        }

        /// <summary>
        /// Creates tasks for any mining location that are not already under a development heading
        /// </summary>
        private void SetupLocationMiningActivities()
        {
            // Locations that are under a heading are skipped; every other location gets exactly
            // one mining task here.
            foreach (MiningLocationSetup location in miningLocations)
            {
                if (!locationToHeading.ContainsKey(location))
                {
                    var task = miningTaskCategory.AddTask(location, null);
                    // The task is recorded both by category and per location. taskTypeToTasks must
                    // already hold an entry for miningTaskCategory, and locationTasks one for each
                    // location, because both are indexed here rather than created.
                    taskTypeToTasks[miningTaskCategory].Add(task);
                    locationTasks[location][miningTaskCategory] = new MiningTask[] { task };
                }
            }
        }

        internal BlockPrecedenceDescription CreatePrecedenceDescription(ScheduleDefinition sd, LocationDefinition location)
        {
            var precedenceDescription = new BlockPrecedenceDescription();
            // Building the model description first means a location without a known geological
            // source throws before any rule is read.
            precedenceDescription.ModelDescription = CreateModelDescription(location);

            foreach (ProductionPropertyRule prop in sd.ProductionProperties)
            {
                // An active BLOCKS_IN_SEQUENCE rule turns sequencing on unless its value says no.
                // An empty value counts as yes.
                if (prop.Active && prop.LocationsWildcard.AcceptItem(location) && prop.Property == "BLOCKS_IN_SEQUENCE"
                    && GetBooleanValue(prop.Value, true))
                {
                    // Rules can only switch sequencing on. A later rule with a false value does
                    // not reset it, so one matching true rule is enough.
                    precedenceDescription.MineBlocksInSequence = true;
                }
            }

            return precedenceDescription;
        }

        internal ModelDescription CreateModelDescription(LocationDefinition location)
        {
            ModelDescription md = new ModelDescription(location.Name);
            // A missing source and one absent from geologicalDataMap both raise
            // UndefinedOrUnknownGeologicalModel, so the map lookup that follows never meets an
            // unknown key.
            if (location.GeologicalSource == null || !this.geologicalDataMap.Contains(location.GeologicalSource))
            {
                throw new UndefinedOrUnknownGeologicalModel(location);
            }
            md.InputData = this.geologicalDataMap[location.GeologicalSource];
            return md;
        }

        private void SetupFillLocations()
        {
            // Both collections are recreated on each call, so fill locations from an earlier call
            // are discarded rather than duplicated.
            this.fillLocations = new List<FillLocationSetup>();
            this.fillLocationLookup = new ScenarioEngineMap<LocationDefinition, FillLocationSetup>();

            foreach (LocationDefinition loc in ScheduleDefinition.Locations.Where(l => l.Active))
            {
                if (loc.LocationType == LocationDefinition.LocationTypes.Fill)
                {
                    SetupFillLocation(loc);
                }
            }
        }

        private void SetupFillLocation(LocationDefinition scenarioLocation)
        {
            // The precedence description is created first because its ModelDescription feeds the
            // fill model loader.
            BlockPrecedenceDescription precedenceDescription = CreatePrecedenceDescription(ScheduleDefinition, scenarioLocation);
            IFillModelLoader loader = GetFillModelLoader(scenarioLocation, precedenceDescription.ModelDescription);

            IBlockPrecedenceLoader precedenceLoader = GetPrecedenceLoader(precedenceDescription);

            FillLocationSetup setup = ss.AddFillLocation(
                    scenarioLocation.Name,
                    LocationDescriptionHelper.Convert(scenarioLocation, scenario.WorkingDirectory),
                    loader,
                    precedenceLoader);

            // Adding the setup to both the list and the lookup lets GetMiningOrFillLocation find
            // it by name and lets callers map it from its definition.
            fillLocations.Add(setup);
            fillLocationLookup.Add(scenarioLocation, setup);
        }

        private IFillModelLoader GetFillModelLoader(LocationDefinition scenarioLocation, ModelDescription modelDescription)
        {
            // Only the model description, cast to SimpleModelDescription, is passed to the
            // provider.
            return msiModelLoaderProvider.GetFillModelLoader((SimpleModelDescription)modelDescription);
        }

        private LocationWithBlocks GetMiningOrFillLocation(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Mining locations are searched before fill locations, so a name found in both
            // resolves to the mining one. Matching is exact and case-sensitive.
            foreach (MiningLocationSetup l in miningLocations)
            {
                if (l.Name == name)
                {
                    return l;
                }
            }
            foreach (FillLocationSetup l in fillLocations)
            {
                if (l.Name == name)
                {
                    return l;
                }
            }
            return null;
        }

        private void SetupSpatialRelationships()
        {
            foreach (SpatialRelationshipDefinition relationship in ScheduleDefinition.SpatialRelationships)
            {
                // A relationship that names an empty or unknown location is skipped silently,
                // since either lookup then returns null.
                LocationWithBlocks primary = GetMiningOrFillLocation(relationship.Primary);
                LocationWithBlocks secondary = GetMiningOrFillLocation(relationship.Secondary);
                if (primary != null && secondary != null)
                {
                    // The secondary location gets the primary as a spatial predecessor.
                    secondary.AddSpatiallyPrecedingLocation(primary);
                }
            }
        }

        private void SetupPolygonPrecedences()
        {
            foreach (PolygonPrecedenceDefinition relationship in ScheduleDefinition.PolygonPrecedences)
            {
                LocationWithBlocks primary = GetMiningOrFillLocation(relationship.Primary);
                LocationWithBlocks secondary = GetMiningOrFillLocation(relationship.Secondary);
                if (primary != null && secondary != null)
                {
                    // Polygon precedences resolve names the same way, and the secondary gets the
                    // primary as its predecessor.
                    secondary.AddPolygonPrecedence(primary);
                }
            }
        }

        private void SetupUserParameterValuesForLocationDefinition(LocationDefinition locationDefinition, UserDefinedParameterDefinition parameterDefinition)
        {
            // Only mining locations receive user parameter values; locations of other types are
            // ignored.
            if (locationDefinition.LocationType == LocationDefinition.LocationTypes.Mining)
            {                
                if (parameterDefinition.Type == UserDefinedParameterType.Text)
                {
                    string value = LocationHelper.GetLocationUserParameterValue(ScheduleDefinition, locationDefinition, parameterDefinition);
                    // A text value equal to the background text is treated as unset and is not
                    // passed on.
                    if (value != parameterDefinition.BackgroundText)
                    {
                        productionLocationLookup[locationDefinition].SetTextUserParameterValue(textUserParameterMap[parameterDefinition], value);
                    }
                }
                else
                {
                    MiningLocationSetup locationSetup = productionLocationLookup[locationDefinition];
                    // Numeric values come first from production property rules whose property
                    // equals the parameter name, each with its own timing. Rule values that do not
                    // parse are skipped.
                    foreach (ProductionPropertyRule r in ScheduleDefinition.ProductionProperties.Where(r => r.Active && r.LocationsWildcard.AcceptItem(locationDefinition) && r.Property == parameterDefinition.Name))
                    {
                        Precedence p = events.When(r, locationDefinition);
                        double value;
                        if (double.TryParse(r.Value, out value))
                        {
                            locationSetup.SetNumericUserParameterValue(numericUserParameterMap[parameterDefinition], value, p);
                        }
                    }

                    // The location's own value is then applied at ss.AtStart if it is present and
                    // numeric. It goes to the same setup as the rule values.
                    if (locationDefinition.UserParameters[parameterDefinition] != null && !string.IsNullOrEmpty(locationDefinition.UserParameters[parameterDefinition].ToString()))
                    {
                        double value;
                        if (double.TryParse(locationDefinition.UserParameters[parameterDefinition].ToString(), out value))
                        {
                            locationSetup.SetNumericUserParameterValue(numericUserParameterMap[parameterDefinition], value, ss.AtStart);
                        }
                    }
                }
            }
        }

        private void SetupUserParameterValuesForHeading(Heading heading, UserDefinedParameterDefinition parameterDefinition)
        {            
            if (parameterDefinition.Type == UserDefinedParameterType.Text)
            {
                // Expects the stored initial value to be a string or null, since it is cast
                // directly.
                string value = (string)heading.InitialParameters[parameterDefinition];
                if (value != parameterDefinition.BackgroundText)
                {
                    headingLookup[heading].SetTextUserParameterValue(textUserParameterMap[parameterDefinition], value);
                }
            }
            else
            {
                // Numeric values are gathered from three sources in turn: matching production
                // property rules with their timing, initial heading parameters at ss.AtStart, and
                // design parameters timed by distance along the heading.
                MiningLocationSetup locationSetup = headingLookup[heading];
                foreach (ProductionPropertyRule r in ScheduleDefinition.ProductionProperties.Where(r => r.Active && r.LocationsWildcard.AcceptItem(heading) && r.Property == parameterDefinition.Name))
                {
                    Precedence p = events.When(r, heading);
                    double value;
                    if (double.TryParse(r.Value, out value))
                    {
                        locationSetup.SetNumericUserParameterValue(numericUserParameterMap[parameterDefinition], value, p);
                    }
                }

                foreach (HeadingParameter hp in ScheduleDefinition.DevelopmentSetup.Design.InitialParameters.Where(hp => hp.Heading == heading))
                {
                    if (hp[parameterDefinition] != null && !string.IsNullOrEmpty(hp[parameterDefinition].ToString()))
                    {
                        double value;
                        if (double.TryParse(hp[parameterDefinition].ToString(), out value))
                        {
                            locationSetup.SetNumericUserParameterValue(numericUserParameterMap[parameterDefinition], value, ss.AtStart);
                        }
                    }
                }

                foreach (HeadingParameter hp in ScheduleDefinition.DevelopmentSetup.Design.Parameters.Where(hp => hp.Heading == heading))
                {
                    if (hp[parameterDefinition] != null && !string.IsNullOrEmpty(hp[parameterDefinition].ToString()))
                    {
                        decimal lengthAlong = hp.LengthAlong;
                        // Each design parameter row takes effect when the heading reaches its
                        // LengthAlong, converted from decimal to double. For example, a row at
                        // 25.5 sets its value at WhenLengthReached(heading, 25.5).
                        Precedence start = WhenLengthReached(heading, (double)lengthAlong);
                        Precedence p = start;
                        double value;
                        if (double.TryParse(hp[parameterDefinition].ToString(), out value))
                        {
                            locationSetup.SetNumericUserParameterValue(numericUserParameterMap[parameterDefinition], value, p);
                        }
                    }
                }
            }
        }
    }
}
