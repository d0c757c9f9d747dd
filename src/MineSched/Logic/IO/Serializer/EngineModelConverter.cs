/*
 * Converts a scenario's schedule definition, and optionally its stored results, into the engine's
 * model objects. The public entry CreateEngineScheduleDefinition creates a fresh engine definition
 * and fills it section by section: periods, development headings, production and fill locations
 * with their spatial properties and constraints, activities, precedences, collections, material
 * movement rules and geological model definitions, plus a name-sorted list of names for each kind
 * of item. The options object decides whether development items and results are included; when
 * development is off, those lists are set empty rather than left unset. Results are copied from a
 * results reader into flat row lists, such as one row per location, period, material class and
 * measure, or per block and resource. The class is static and keeps no state of its own; helpers
 * work only on the objects passed to them.
 */
namespace MineSched.Logic.IO.Serializer {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using MineSched.Engine.Model;
	using MineSched.Engine.Model.Results;
	using MineSched.Logic.IO.ExcelWorkbook;
	using MineSched.Logic.Scheduling;
	using MineSched.Logic.ScheduleDefinitionHelpers;
	using MineSched.Maths;
	using MineSched.Model;
	using MineSched.Model.Activities;
	using MineSched.Model.Constraints;
	using MineSched.Model.Development;
	using MineSched.Results.Helpers;
	using MineSched.Results.Helpers.Material;
	using MineSched.Results.Tables;
	using MineSched.Results.Types;
	using MineSched.Results.Types.MaterialMovementTypes;
	using MineSched.Results.Types.ResourceTypes;
	using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
	using MineSched.Results.Types.LocationTypes;
	using MineSched.Results.Types.LocationTypes.BlockTypes;
	using MineSched.Util;
	using MineSched.Util.Shared.Geometry;
	using MineSched.Util.Shared;
	using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
	using MineSched.Results.Types.MaterialTypes;

	using Results = MineSched.Engine.Model.Results.Results;
	using ScheduleDefinition = MineSched.Model.ScheduleDefinition;
	using Heading = MineSched.Engine.Model.Heading;
	using Activity = MineSched.Engine.Model.Activity;
	using ActivityPrecedence = MineSched.Engine.Model.ActivityPrecedence;
	using MaterialMovementRule = MineSched.Engine.Model.MaterialMovementRule;
	using FillLocation = MineSched.Engine.Model.FillLocation;
	using MiningLocation = MineSched.Results.Types.LocationTypes.MiningLocation;
	using MiningResource = MineSched.Results.Types.ResourceTypes.MiningResource;
	using ProductionLocation = MineSched.Engine.Model.ProductionLocation;

	public static class EngineModelConverter {
		/// <summary>
		/// Extension method that builds the whole engine definition in one pass. Development
		/// headings are built before the name lists, because the development name list at the end
		/// reuses the same dictionary instead of rebuilding it. Results are attached only when
		/// WriteResults is set, a results reader exists and it has at least one period.
		/// </summary>
		public static MineSched.Engine.Model.ScheduleDefinition CreateEngineScheduleDefinition(this Scenario scenario, PrepareParametersOptions options) {
			var definition = new MineSched.Engine.Model.ScheduleDefinition();
			definition.Name = scenario.Name;
			definition.Filename = scenario.Filename;
			// Each source period definition becomes one engine PeriodsDefinition, in the same
			// order. The time unit is mapped by the switch; a unit not listed there leaves the
			// engine TimeUnit at its default value.
			foreach (var period in scenario.ScheduleDefinition.PeriodDefinitions) {
				var enginePeriodsDefinition = new PeriodsDefinition();
				enginePeriodsDefinition.PeriodCount = period.PeriodCount;
				switch (period.TimeUnit) {
					case Model.SchedulingPeriodDefinition.TimeUnitType.Days: enginePeriodsDefinition.TimeUnit = PeriodsDefinition.TimeUnitType.Days; break;
					case Model.SchedulingPeriodDefinition.TimeUnitType.Months: enginePeriodsDefinition.TimeUnit = PeriodsDefinition.TimeUnitType.Months; break;
					case Model.SchedulingPeriodDefinition.TimeUnitType.Shift: enginePeriodsDefinition.TimeUnit = PeriodsDefinition.TimeUnitType.Shift; break;
					case Model.SchedulingPeriodDefinition.TimeUnitType.Weeks: enginePeriodsDefinition.TimeUnit = PeriodsDefinition.TimeUnitType.Weeks; break;
					case Model.SchedulingPeriodDefinition.TimeUnitType.Years: enginePeriodsDefinition.TimeUnit = PeriodsDefinition.TimeUnitType.Years; break;
				}
				enginePeriodsDefinition.TimeUnitCount = period.TimeUnitCount;
				definition.PeriodDefinitions.Add(enginePeriodsDefinition);
			}
			// Filled by CreateEngineDevelopmentLocations with the name of every heading it drops
			// because an earlier heading had the same name. Distinct then reports each name once:
			// headings named A, B, A, A give the list [A, A] and a duplicated-names list of [A].
			var duplicateHeadingNames = new List<string>();
			// With development turned off an empty dictionary stands in, so the later lines that
			// read developmentLocations still work and produce empty lists.
			var developmentLocations = options.WriteDevelopment ? CreateEngineDevelopmentLocations(scenario.ScheduleDefinition.DevelopmentSetup, duplicateHeadingNames) : new Dictionary<string, Heading> ();
			definition.DuplicatedDevelopmentLocationNames = duplicateHeadingNames.Distinct().ToList();
			definition.DevelopmentLocations = options.WriteDevelopment ? developmentLocations.Values.ToList() : new List<Heading>();
			definition.ProductionLocations = CreateProductionLocations(scenario);
			definition.FillLocations = CreateFillLocations(scenario);
			// Codes of location-type user parameters, sorted by code. The same parameters become
			// labels on each production location, although those labels keep the schedule's order,
			// not this sorted one.
			definition.LocationLabelNames = scenario.ScheduleDefinition.UserDefinedParameters.OrderBy(up => up.Code).Where(up => up.Type == UserDefinedParameterType.Location).Select(up => up.Code).ToList();
			// The name lists are sorted by name. Mining locations count as production
			// locations, and fill locations count as fill locations.
			definition.ProductionLocationNames = scenario.ScheduleDefinition.MiningLocations.Where(no => no.LocationType == LocationDefinition.LocationTypes.Mining).OrderBy(no => no.Name).Select(no => no.Name).ToList();
			definition.StockpileNames = scenario.ScheduleDefinition.Stockpiles.OrderBy(no => no.Name).Select(no => no.Name).ToList();
			definition.FillLocationNames = scenario.ScheduleDefinition.MiningLocations.Where(no => no.LocationType == LocationDefinition.LocationTypes.Fill).OrderBy(no => no.Name).Select(no => no.Name).ToList();
			definition.ProcessNames = scenario.ScheduleDefinition.Processes.OrderBy(no => no.Name).Select(no => no.Name).ToList();
			definition.DevelopmentLocationNames = options.WriteDevelopment ? developmentLocations.Values.OrderBy(l => l.Name).Select(l => l.Name).ToList() : new List<string>();
			// Only active manual block precedences are passed on, each as a file path resolved
			// against the working directory.
			definition.ManualBlockPrecedenceReferences = CreateManualPrecedences(scenario.ScheduleDefinition);
			definition.Activities = CreateActivities(scenario.ScheduleDefinition);
			definition.ActivityPrecedences = CreateActivityPrecedences(scenario.ScheduleDefinition);
			// ToList runs the lazy iterator once, so the name list on the next line is built from
			// the same objects rather than a second run of the yield loops.
			definition.LocationCollectionDefinitions = CreateEngineLocationCollectionDefinitions(scenario, options).ToList();
			definition.LocationCollectionDefinitionNames = definition.LocationCollectionDefinitions.OrderBy(d => d.Name).Select(d => d.Name).ToList();
			definition.MaterialMovementRules = CreateMaterialMovementRules(scenario.ScheduleDefinition);
			// Each geological model kind is picked out by its runtime type; a model whose type
			// matches none of the five checks appears in no name list and no definition list.
			definition.BlockModelNames = scenario.ScheduleDefinition.GeologicalModels.Where(m => m is BlockModelSource).OrderBy(m => m.Name).Select(m => m.Name).ToList();
			definition.GridModelNames = scenario.ScheduleDefinition.GeologicalModels.Where(m => m is GridModelSource).OrderBy(m => m.Name).Select(m => m.Name).ToList();
			definition.CsvModelNames = scenario.ScheduleDefinition.GeologicalModels.Where(m => m is CSVModelSource).OrderBy(m => m.Name).Select(m => m.Name).ToList();
			definition.StringCentroidModelNames = scenario.ScheduleDefinition.GeologicalModels.Where(m => m is StringCentroidModelSource).OrderBy(m => m.Name).Select(m => m.Name).ToList();
			definition.StringPolygonModelNames = scenario.ScheduleDefinition.GeologicalModels.Where(m => m is StringPolygonModelSource).OrderBy(m => m.Name).Select(m => m.Name).ToList();
			definition.BlockModelDefinitions = CreateBlockModelDefinitions(scenario.ScheduleDefinition);
			definition.CSVModelDefinitions = CreateCSVModelDefinitions(scenario.ScheduleDefinition);
			definition.StringCentroidModelDefinitions = CreateStringCentroidModelDefinitions(scenario.ScheduleDefinition);
			definition.StringPolygonModelDefinitions = CreateStringPolygonModelDefinitions(scenario.ScheduleDefinition);
			definition.GridModelDefinitions = CreateGridModelDefinitions(scenario.ScheduleDefinition);
			// The partial-percentages flag is forced false when development is off, while the
			// precision on the next line is copied either way.
			definition.UseDevelopmentPartialPercentages = options.WriteDevelopment ? scenario.ScheduleDefinition.DevelopmentSetup.UsePartialPercentages : false;
			definition.DevelopmentPartialPercentagesPrecision = scenario.ScheduleDefinition.DevelopmentSetup.PartialPercentagesPrecision;
			definition.IsAttributeNamingQualityPrefix = scenario.ScheduleDefinition.IsAttributeNamingQualityPrefix;
			definition.IsMaterialClassNamingPartialPrefix = scenario.ScheduleDefinition.IsMaterialClassNamingPartialPrefix;
			definition.IsMaterialClassScalePartial = scenario.ScheduleDefinition.IsMaterialClassScalePartial;
			// If any condition fails, definition.Results keeps whatever value the engine
			// definition started with.
			if (options.WriteResults && scenario.ResultsReader != null) {
				if (scenario.ResultsReader.PeriodTable.Periods.Any()) {
					definition.Results = CreateResults(scenario.ResultsReader);
				}
			}
			return definition;
		}

		#region Results

		/// <summary>
		/// Writes one MaterialAddedBalanceRemoved row per record, material class and measure for a
		/// progress source (mining, fill, stockpile or process locations). Records come ordered by
		/// period within periodFrom..periodTo. Ancillary activity measures are skipped. For
		/// example, with classes A and B, three standard measures and one grade measure, where A
		/// has volume and does not calculate grades and B has zero volume everywhere, a record
		/// yields three rows for A and none for B.
		/// </summary>
		private static void LoadProgressIntoResults<T>(int periodFrom, int periodTo, IScheduleResultsReader resultsReader, AddedBalanceRemovedProgress<T> progress, Results results) where T : Location {
			foreach (var record in progress.OrderByPeriod(periodFrom, periodTo)) {
				CombinedQuantity removed = record.RemovedMaterial;
				ImmutableCombinedQuantity added = record.AddedMaterial;
				ImmutableCombinedQuantity balance = record.EndingBalance;

				foreach (MaterialClass materialClass in resultsReader.MaterialTable.MaterialClasses) {
					SingleMaterialClassCombinedQuantity materialRemoved = removed[materialClass];
					SingleMaterialClassCombinedQuantity materialAdded = added[materialClass];
					SingleMaterialClassCombinedQuantity materialBalance = balance[materialClass];
					// A class is written only if removed, added or ending balance has volume above
					// zero, so classes absent at this location and period produce no rows.
					if (materialRemoved.TotalVolume.IsAboveZero || materialAdded.TotalVolume.IsAboveZero || materialBalance.TotalVolume.IsAboveZero) {
						foreach (MaterialMeasure measure in resultsReader.MaterialTable.MaterialMeasures.Where(m => !(m is AncillaryActivityMeasure))) {
							// Standard measures are always written; any other measure, such as a
							// grade, only for classes that calculate grades.
							if (measure is StandardMeasure || materialClass.CalculateGrades) {
								double removedMeasure = removed[materialClass, measure].Value;
								double addedMeasure = added[materialClass, measure].Value;
								double balanceMeasure = balance[materialClass, measure].Value;
								results.MaterialAddedBalanceRemoved.Add(new MaterialAddedBalanceRemoved {
									Location = record.Location.Name,
									MaterialClass = materialClass.Name,
									Measure = measure.Name,
									Period = record.Period.Number,
									Removed = removedMeasure,
									Added = addedMeasure,
									Balance = balanceMeasure
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies ancillary activity work into ActivityWork rows. Location-level work is added
		/// first and leaves Group unset; group-level work follows and carries its group.
		/// </summary>
		private static void LoadActivitiesIntoResults(IScheduleResultsReader resultsReader, Results results) {
			foreach (LocationAncillaryActivityWork ancillaryActivity in resultsReader.ActivityTable.LocationAncillaryActivityWork) {
				results.ActivityWork.Add(new ActivityWork {
					Activity = ancillaryActivity.Activity.Name,
					Location = ancillaryActivity.Location.Name,
					Period = ancillaryActivity.Period.Number,
					Value = ancillaryActivity.WorkCompleted
				});
			}
			foreach (GroupAncillaryActivityWork ancillaryActivity in resultsReader.ActivityTable.GroupAncillaryActivityWork) {
				results.ActivityWork.Add(new ActivityWork {
					Activity = ancillaryActivity.AncillaryActivity.Name,
					Location = ancillaryActivity.Location.Name,
					Group = ancillaryActivity.Group,
					Period = ancillaryActivity.Period.Number,
					Value = ancillaryActivity.WorkCompleted
				});
			}
		}

		/// <summary>
		/// Produces two tables: BlockFractionsByResource, the share of each last-mined block taken
		/// by each mining resource, and LastBlocks, one last block per location and period with its
		/// total mined fraction. Mined blocks are gathered first, then blocks that fill movements
		/// ended in.
		/// </summary>
		private static void LoadLastBlockAndBlockFractionsIntoResults(IScheduleResultsReader resultsReader, Results results) {
			if(resultsReader.PeriodTable.Periods.Any()) {
				Period firstPeriod = resultsReader.PeriodTable.FirstPeriod;
				Period lastPeriod = resultsReader.PeriodTable.LastPeriod;

				// Both helpers are built once from the reader and reused for every block and
				// resource below.
				BlockFractionsCache blockFractions = new BlockFractionsCache(resultsReader);
				BlockMiningSequence blockSequence = new BlockMiningSequence(resultsReader);

				// Keyed by location and period, so a location holds at most one last block per
				// period; a later assignment for the same key replaces the earlier one.
				Dictionary<Tuple<SpatialLocation, Period>, Block> locationPeriodBlockMap = new Dictionary<Tuple<SpatialLocation, Period>, Block>();

				foreach (LastBlockMined mined in resultsReader.ActivityTable.LastBlocksMined) {
					Period period = mined.Period;
					MiningLocation location = mined.Block.MiningLocation;
					MiningBlock block = mined.Block;

					foreach (MiningResource resource in resultsReader.ResourceTable.MiningResources) {
						// Only resources that took a positive share of the block get a row; a
						// resource with portion 0 is left out.
						double portion = blockFractions.GetTotalBlockFractionResource(period, location, block, resource);
						if (portion > 0) {
							results.BlockFractionsByResource.Add(new BlockFractionByResource {
								Location = location.Name,
								Block = block.Number,
								Period = period.Number,
								Resource = resource.Name,
								Fraction = portion
							});
						}
					}

					// Records the mined block for its location and period after its resource rows
					// are written.
					locationPeriodBlockMap[Tuple.Create((SpatialLocation)location, period)] = block;
				}

				// Fill movements are grouped by a text key of period, destination location and
				// destination block, for example "row 4 FillA 17", and each group is represented
				// by its first record. Groups are ordered by period, location name, then block
				// number.
				foreach (var fill in resultsReader.MaterialMovementTable.MaterialMovement
					.Where(@record => @record.DestinationLocation is MineSched.Results.Types.LocationTypes.FillLocation)
					.Select(@record => new { record, key = "row " + @record.Period.Number + " " + @record.DestinationLocation.Name + " " + @record.DestinationBlock.Number })
					.GroupBy(a => a.key, a => a.record)
					.Select(grouping => new { grouping, block = grouping.First() })
					.OrderBy(a => a.block.Period.Number)
					.ThenBy(a => a.block.DestinationLocation.Name)
					.ThenBy(a => a.block.DestinationBlock.Number)
					.Select(a => new { Period = a.block.Period, Location = (MineSched.Results.Types.LocationTypes.FillLocation)a.block.DestinationLocation, Block = a.block.DestinationBlock, Movements = a.grouping.ToArray() })) {
					// Because groups come in ascending block order, when a fill location received
					// several blocks in one period the highest-numbered block is the one kept; for
					// blocks 12 and 17 in period 4, block 17 remains.
					locationPeriodBlockMap[Tuple.Create((SpatialLocation)fill.Location, fill.Period)] = fill.Block;
				}

				// One LastBlock row per location and period in the map, with the block's fraction
				// taken over all resources.
				foreach (var mapping in locationPeriodBlockMap) {
					var location = mapping.Key.Item1;
					var period = mapping.Key.Item2;
					var block = mapping.Value;
					var fraction = blockFractions.GetTotalBlockFraction(period, location, block);
					results.LastBlocks.Add(new LastBlock {
						Location = location.Name,
						Period = period.Number,
						Block = block.Number,
						Fraction = fraction
					});
				}
			}
		}

		/// <summary>
		/// Groups movements whose source is a mining location by period, location, bench centre
		/// elevation and subset name, for example the key "row 2 PitA 105.5 Ore". Each group keeps
		/// the period, location, subset and elevation of its first record and wraps all its
		/// movements in a MaterialMovementContainer, whose MaterialMoved is then read per material
		/// class.
		/// </summary>
		private static void LoadDetailedRemovedMaterialIntoResults(IScheduleResultsReader resultsReader, Results results) {
			var detailedRemoved = resultsReader.MaterialMovementTable.MaterialMovement
					.Where(record => record.SourceLocation is MiningLocation)
					.Select(record => new { record, key = "row " + record.Period.Number + " " + record.SourceLocation.Name + " " + record.SourceBlock.ZCentre + " " + record.SourceBlock.Subset.Name })
					.GroupBy(a => a.key, a => a.record)
					.Select(grouping => new { FirstRecord = grouping.First(), Grouping = grouping })
					.Select(a => new { a.FirstRecord.Period, MiningLocation = (MiningLocation)a.FirstRecord.SourceLocation, a.FirstRecord.SourceBlock.Subset, a.FirstRecord.SourceBlock.ZCentre, Movements = new MaterialMovementContainer(a.Grouping.ToArray()) });

			foreach (var group in detailedRemoved) {
				var period = group.Period;
				var location = group.MiningLocation;
				var subset = group.Subset;
				var elevation = group.ZCentre;
				var material = group.Movements.MaterialMoved;
				foreach (MaterialClass materialClass in resultsReader.MaterialTable.MaterialClasses) {
					SingleMaterialClassCombinedQuantity materialRemoved = material[materialClass];
					// Here only removed volume is tested, so a class with no material removed from
					// this bench and group adds no rows.
					if (materialRemoved.TotalVolume.IsAboveZero) {
						foreach (MaterialMeasure measure in resultsReader.MaterialTable.MaterialMeasures.Where(m => !(m is AncillaryActivityMeasure))) {
							if (measure is StandardMeasure || materialClass.CalculateGrades) {
								var removedMeasure = materialRemoved[measure].Value;
								results.MaterialRemovedByBenchAndGroup.Add(new MaterialRemovedByBenchAndGroup {
									Location = location.Name,
									MaterialClass = materialClass.Name,
									Elevation = elevation,
									Group = subset.LegacyName,
									Measure = measure.Name,
									Period = period.Number,
									Value = removedMeasure
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Records, for each mining location, the units its production is measured in. It runs only
		/// when the reader has both maximum rates and capacities.
		/// </summary>
		private static void LoadProductionUnitsIntoResults(IScheduleResultsReader resultsReader, Results results) {
			if (resultsReader.ResourceTable.MiningResourceMaximumRates.Any() && resultsReader.ResourceTable.MiningResourceCapacities.Any()) {
				var maxRatesByLocation = resultsReader.ResourceTable.MiningResourceMaximumRates.GroupBy(maxRate => maxRate.MiningLocation).Select(locationGroup => new {
					MiningLocation = locationGroup.Key,
					MaximumRates = locationGroup
				});

				foreach (var maxRatesByLocationGroup in maxRatesByLocation) {
					var miningLocation = maxRatesByLocationGroup.MiningLocation;
					// The resource of the last maximum-rate entry in the location's group decides
					// the capacity, which is the first capacity found for that resource; a
					// location with no matching capacity gets no row.
					var lastResource = maxRatesByLocationGroup.MaximumRates.Last().Resource;
					var miningResourceCapacity = resultsReader.ResourceTable.MiningResourceCapacities.FirstOrDefault(c => c.Resource == lastResource);
					if (miningResourceCapacity != null) {
						string units = string.Empty;
						// Standard measure names are upper-cased, so a measure named Mass is
						// written as MASS, while another measure name is written as stored.
						if (miningResourceCapacity.Measure is StandardMeasure) {
							units = miningResourceCapacity.Measure.Name.ToUpper();
						} else {
							units = miningResourceCapacity.Measure.Name;
						}
						results.ProductionUnits.Add(new ProductionUnits {
							Location = miningLocation.Name,
							MaterialClasses = miningResourceCapacity.MaterialClasses.Select(m => m.Name).ToList(),
							Units = units
						});
					}
				}
			}
		}

		/// <summary>
		/// Builds the engine results, appending tables in a fixed order: activity work, last blocks
		/// and fractions, production units, added, balance and removed rows for mining, fill,
		/// stockpile and process locations, then removed material by bench and group. With no
		/// periods the returned Results stays empty.
		/// </summary>
		private static Results CreateResults(IScheduleResultsReader resultsReader) {
			var engineResults = new Results();
			if (resultsReader.PeriodTable.Periods.Any()) {
				LoadActivitiesIntoResults(resultsReader, engineResults);
				LoadLastBlockAndBlockFractionsIntoResults(resultsReader, engineResults);
				LoadProductionUnitsIntoResults(resultsReader, engineResults);

				// Period numbers of the first and last periods bound the progress records read
				// below.
				var periodFrom = resultsReader.PeriodTable.FirstPeriod.Number;
				var periodTo = resultsReader.PeriodTable.LastPeriod.Number;

				LoadProgressIntoResults(periodFrom, periodTo, resultsReader, new MiningLocationProgress(resultsReader), engineResults);
				LoadProgressIntoResults(periodFrom, periodTo, resultsReader, new FillLocationProgress(resultsReader), engineResults);
				LoadProgressIntoResults(periodFrom, periodTo, resultsReader, new StockpileProgress(resultsReader), engineResults);
				LoadProgressIntoResults(periodFrom, periodTo, resultsReader, new ProcessProgress(resultsReader), engineResults);
				LoadDetailedRemovedMaterialIntoResults(resultsReader, engineResults);
			}

			return engineResults;
		}

		#endregion Results

		/// <summary>
		/// Lazy iterator. Development collections come first, and only when development is written,
		/// each with a filter of its heading names; mining location collections follow, each with a
		/// filter of its location names. Names in a filter are joined with single spaces, and each
		/// definition sets just one of the two filters.
		/// </summary>
		private static IEnumerable<LocationCollectionDefinition> CreateEngineLocationCollectionDefinitions(Scenario scenario, PrepareParametersOptions options) {
			foreach (DevelopmentDefinition collection in options.WriteDevelopment ? scenario.ScheduleDefinition.DevelopmentCollections : Enumerable.Empty<DevelopmentDefinition>()) {
				yield return new LocationCollectionDefinition {
					Name = collection.Name,
					DevelopmentLocationNameFilter = MaterialHolderHelper.Join(LocationHelper.GetHeadingsInCollections(scenario.ScheduleDefinition, new[] { collection }), " ")
				};
			}
			foreach (MiningLocationsCollection collection in scenario.ScheduleDefinition.Collections) {
				yield return new LocationCollectionDefinition {
					Name = collection.Name,
					ProductionLocationNameFilter = MaterialHolderHelper.Join(LocationHelper.GetLocationsInCollections(scenario.ScheduleDefinition, new[] { collection }), " ")
				};
			}
		}

		/// <summary>
		/// One engine definition per block model source. The model URI comes from the geometry
		/// source's final address, or an empty string when there is none.
		/// </summary>
		private static List<BlockModelDefinition> CreateBlockModelDefinitions(ScheduleDefinition schedule) {
			var definitions = new List<BlockModelDefinition>();
			foreach (BlockModelSource source in schedule.GeologicalModels.OfType<BlockModelSource>()) {
				var definition = new BlockModelDefinition();
				definition.Name = source.Name;
				definition.URI = GetAbsoluteAddress(source.Model.GeometrySource);
				definition.MaterialClassAttributeName = source.MaterialAttribute;
				definition.VolumeAdjustmentAttributeName = source.VolumeAdjustmentAttribute;
				// Density resolves in order: the attribute name when the density type is attribute
				// and a name is set; else the density number as text when the type is value and a
				// density exists; else an empty string. A value-type source with density 2.7 gives
				// "2.7"; an attribute-type source with no name gives "".
				definition.DensityValueOrAttributeName = source.DensityType == BlockModelSource.DensityTypeEnum.DensityAttribute && !String.IsNullOrEmpty(source.DensityAttribute)
					? source.DensityAttribute
					: (source.DensityType == BlockModelSource.DensityTypeEnum.DensityValue && source.Density != null)
						? source.Density.Value.ToString()
						: String.Empty;
				definitions.Add(definition);
			}
			return definitions;
		}

		/// <summary>
		/// Copies the polyline file and the material, mass, volume and volume adjustment
		/// description field names of each string centroid source unchanged.
		/// </summary>
		private static List<StringCentroidModelDefinition> CreateStringCentroidModelDefinitions(ScheduleDefinition schedule) {
			var definitions = new List<StringCentroidModelDefinition>();
			foreach (StringCentroidModelSource source in schedule.GeologicalModels.OfType<StringCentroidModelSource>()) {
				var definition = new StringCentroidModelDefinition();
				definition.Name = source.Name;
				definition.PolylineURI = source.Model.File;
				definition.MaterialClassDescriptionField = source.MaterialDField;
				definition.MassDescriptionField = source.MassDField;
				definition.VolumeDescriptionField = source.VolumeDField;
				definition.VolumeAdjustmentDescriptionField = source.VolumeAdjustmentDField;
				definitions.Add(definition);
			}
			return definitions;
		}

		/// <summary>
		/// Same field copying for string polygon sources, plus height and density; density follows
		/// the block model rule, using the description field instead of an attribute.
		/// </summary>
		private static List<StringPolygonModelDefinition> CreateStringPolygonModelDefinitions(ScheduleDefinition schedule) {
			var definitions = new List<StringPolygonModelDefinition>();
			foreach (StringPolygonModelSource source in schedule.GeologicalModels.OfType<StringPolygonModelSource>()) {
				var definition = new StringPolygonModelDefinition();
				definition.Name = source.Name;
				definition.PolylineURI = source.Model.File;
				definition.MaterialClassDescriptionField = source.MaterialDField;
				definition.HeightDescriptionField = source.HeightDField;
				definition.DensityDescriptionField = source.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityDField && !String.IsNullOrEmpty(source.DensityDField)
					? source.DensityDField
					: (source.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityValue && source.Density != null)
						? source.Density.Value.ToString()
						: String.Empty;
				definition.VolumeAdjustmentDescriptionField = source.VolumeAdjustmentDField;
				definitions.Add(definition);
			}
			return definitions;
		}

		/// <summary>
		/// Copies each CSV source's file path and column names, then adds quality columns.
		/// </summary>
		private static List<CSVModelDefinition> CreateCSVModelDefinitions(ScheduleDefinition schedule) {
			var definitions = new List<CSVModelDefinition>();
			foreach (CSVModelSource source in schedule.GeologicalModels.OfType<CSVModelSource>()) {
				var definition = new CSVModelDefinition();
				definition.Name = source.Name;
				definition.FilePath = source.Model.File;
				definition.MaterialClassColumnName = source.MaterialColumn;
				definition.MassColumnName = source.MassColumn;
				definition.VolumeColumnName = source.VolumeColumn;
				definition.VolumeAdjustmentColumnName = source.VolumeAdjustmentColumn;
				definition.XColumnName = source.XColumn;
				definition.YColumnName = source.YColumn;
				definition.ZColumnName = source.ZColumn;
				// A quality definition adds a column entry, keyed by its name, only if it has a
				// name and a non-null model attribute for this CSV source; other sources'
				// attributes are ignored.
				foreach (MaterialQualityDefinition materialQualityDefinition in schedule.MaterialQualityDefinitions) {
					if (materialQualityDefinition.ModelAttributes.ContainsKey(source) && materialQualityDefinition.ModelAttributes[source] != null && !String.IsNullOrEmpty(materialQualityDefinition.Name)) {
						definition.MaterialQualityColumnNames.Add(materialQualityDefinition.Name, materialQualityDefinition.ModelAttributes[source]);
					}
				}
				definitions.Add(definition);
			}
			return definitions;
		}

		/// <summary>
		/// Grid model sources: the seam sequence file is resolved against the schedule's working
		/// directory, while the grid folders are copied as stored.
		/// </summary>
		private static List<GridModelDefinition> CreateGridModelDefinitions(ScheduleDefinition schedule) {
			var definitions = new List<GridModelDefinition>();
			foreach (GridModelSource source in schedule.GeologicalModels.OfType<GridModelSource>()) {
				var definition = new GridModelDefinition();
				definition.Name = source.Name;
				definition.SeamSequenceFilePath = source.Model.SeamSequenceFile.GetAbsolutePath(schedule.WorkingDirectory);
				definition.SeamGridFolderPath = source.Model.SeamGridFolder;
				definition.QualitySeamFolderPath = source.Model.QualityGridFolder;
				definition.BaseOfWeatheringGridName = source.BaseWeatheringGridName;
				// Density becomes the grid suffix when the type is density grid and a suffix is
				// set, the constant density as text when the type is constant density, and an
				// empty string otherwise.
				definition.DensityGridSuffixOrValue = source.DensityType == GridModelSource.DensityTypeEnum.DensityGrid && !String.IsNullOrEmpty(source.DensityGridSuffix)
					? source.DensityGridSuffix
					: (source.DensityType == GridModelSource.DensityTypeEnum.ConstantDensity) 
					? source.Density.ToString()
					: String.Empty;
				definitions.Add(definition);
			}
			return definitions;
		}

		/// <summary>
		/// Operators map one to one; an operator outside the six listed throws, which aborts the
		/// whole conversion.
		/// </summary>
		private static Constraint CreateBlockConstraint(BlockConstraint blockConstraint) {
			var constraint = new Constraint();
			constraint.Type = ConstraintType.Block;
			constraint.BlockAttributeName = blockConstraint.AttributeName;
			switch (blockConstraint.Operator) {
				case BlockConstraint.Operators.Equal: constraint.Operator = ConstraintOperatorType.Equal; break;
				case BlockConstraint.Operators.NotEqual: constraint.Operator = ConstraintOperatorType.NotEqual; break;
				case BlockConstraint.Operators.Less: constraint.Operator = ConstraintOperatorType.Less; break;
				case BlockConstraint.Operators.LessOrEqual: constraint.Operator = ConstraintOperatorType.LessOrEqual; break;
				case BlockConstraint.Operators.Greater: constraint.Operator = ConstraintOperatorType.Greater; break;
				case BlockConstraint.Operators.GreaterOrEqual: constraint.Operator = ConstraintOperatorType.GreaterOrEqual; break;
				default: throw new Exception(String.Format("Unknown block constraint operator type: {0}", blockConstraint.Operator.ToString()));
			}
			constraint.BlockValue = blockConstraint.Value;
			return constraint;
		}

		private static Constraint CreateStringConstraint(StringConstraint stringConstraint) {
			var constraint = new Constraint();
			constraint.Type = ConstraintType.String;
			constraint.Inside = stringConstraint.Inside;
			constraint.PolylineURI = GetAbsoluteAddress(stringConstraint.GeometrySource);
			constraint.StringRange = stringConstraint.StringRange;
			constraint.SegmentRange = stringConstraint.SegmentRange;
			// An absent bound becomes an empty string rather than a number; a lower bound of 100
			// becomes "100".
			constraint.LowerBound = stringConstraint.LowerBound.HasValue ? stringConstraint.LowerBound.ToString() : String.Empty;
			constraint.UpperBound = stringConstraint.UpperBound.HasValue ? stringConstraint.UpperBound.ToString() : String.Empty;
			// An extend direction outside the six listed throws, stopping the conversion.
			switch (stringConstraint.ExtendDirection) {
				case StringConstraint.Directions.X: constraint.ExtendDirection = StringConstraintExtensionType.X; break;
				case StringConstraint.Directions.Y: constraint.ExtendDirection = StringConstraintExtensionType.Y; break;
				case StringConstraint.Directions.Z: constraint.ExtendDirection = StringConstraintExtensionType.Z; break;
				case StringConstraint.Directions.None: constraint.ExtendDirection = StringConstraintExtensionType.None; break;
				case StringConstraint.Directions.Start: constraint.ExtendDirection = StringConstraintExtensionType.Start; break;
				case StringConstraint.Directions.End: constraint.ExtendDirection = StringConstraintExtensionType.End; break;
				default: throw new Exception(String.Format("Unknown string constraint extend direction type: {0}", stringConstraint.ExtendDirection.ToString()));
			}
			return constraint;
		}

		/// <summary>
		/// Solid constraints pass the object and trisolation ranges through unchanged and point at
		/// the geometry's final address.
		/// </summary>
		private static Constraint CreateSolidConstraint(SolidConstraint solidConstraint) {
			return new Constraint {
				Type = ConstraintType.Solid,
				Inside = solidConstraint.Inside,
				TriangulationURI = GetAbsoluteAddress(solidConstraint.GeometrySource),
				ObjectRange = solidConstraint.ObjectRange,
				TrisolationRange = solidConstraint.TrisolationRange
			};
		}

		/// <summary>
		/// A surface constraint holds a single object number and trisolation number, which are
		/// written as text into the same range fields solid constraints use.
		/// </summary>
		private static Constraint CreateSurfaceConstraint(DTMConstraint dtmConstraint) {
			return new Constraint {
				Type = ConstraintType.Surface,
				Above = dtmConstraint.Above,
				TriangulationURI = GetAbsoluteAddress(dtmConstraint.GeometrySource),
				ObjectRange = dtmConstraint.ObjectNumber.ToString(),
				TrisolationRange = dtmConstraint.TrisolationNumber.ToString()
			};
		}

		/// <summary>
		/// Axis-aligned plane constraints store one coordinate value and the Above flag; the X, Y
		/// and Z versions differ only in their type.
		/// </summary>
		private static Constraint CreateXPlaneConstraint(XPlaneConstraint xPlaneConstraint) {
			return new Constraint {
				Type = ConstraintType.XPlane,
				Above = xPlaneConstraint.Above,
				XYZValue = xPlaneConstraint.Value
			};
		}

		private static Constraint CreateYPlaneConstraint(YPlaneConstraint yPlaneConstraint) {
			return new Constraint {
				Type = ConstraintType.YPlane,
				Above = yPlaneConstraint.Above,
				XYZValue = yPlaneConstraint.Value
			};
		}

		private static Constraint CreateZPlaneConstraint(ZPlaneConstraint zPlaneConstraint) {
			return new Constraint {
				Type = ConstraintType.ZPlane,
				Above = zPlaneConstraint.Above,
				XYZValue = zPlaneConstraint.Value
			};
		}

		/// <summary>
		/// A general plane keeps its four coefficients A, B, C and D together with the Above flag.
		/// </summary>
		private static Constraint CreatePlaneConstraint(PlaneConstraint planeConstraint) {
			return new Constraint {
				Type = ConstraintType.Plane,
				Above = planeConstraint.Above,
				AValue = planeConstraint.A,
				BValue = planeConstraint.B,
				CValue = planeConstraint.C,
				DValue = planeConstraint.D
			};
		}

		/// <summary>
		/// The constraint file path is passed as stored, not resolved through GetAbsoluteAddress.
		/// </summary>
		private static Constraint CreateConstraintFileConstraint(ConstraintFileConstraint constraintFileConstraint) {
			return new Constraint {
				Type = ConstraintType.ConstraintFile,
				Inside = constraintFileConstraint.Inside,
				ConstraintFilePath = constraintFileConstraint.Filename
			};
		}

		/// <summary>
		/// The grid file path is likewise passed as stored, with the Above flag.
		/// </summary>
		private static Constraint CreateGridConstraint(GridConstraint gridConstraint) {
			return new Constraint {
				Type = ConstraintType.Grid,
				Above = gridConstraint.Above,
				GridFilePath = gridConstraint.Filename
			};
		}

		/// <summary>
		/// Converts each referenced constraint by trying each type cast in turn and using the first
		/// that matches, so a type derived from one checked earlier takes that earlier branch. A
		/// constraint of any other type throws with its runtime type name, so one unsupported
		/// constraint fails the whole conversion.
		/// </summary>
		private static List<Constraint> CreateLocationConstraints(IEnumerable<ConstraintReference> modelConstraints) {
			var engineConstraints = new List<Constraint>();
			foreach (ConstraintReference reference in modelConstraints) {
				BlockConstraint blockConstraint = reference.Constraint as BlockConstraint;
				StringConstraint stringConstraint = reference.Constraint as StringConstraint;
				SolidConstraint solidConstraint = reference.Constraint as SolidConstraint;
				DTMConstraint dtmConstraint = reference.Constraint as DTMConstraint;
				XPlaneConstraint xPlaneConstraint = reference.Constraint as XPlaneConstraint;
				YPlaneConstraint yPlaneConstraint = reference.Constraint as YPlaneConstraint;
				ZPlaneConstraint zPlaneConstraint = reference.Constraint as ZPlaneConstraint;
				PlaneConstraint planeConstraint = reference.Constraint as PlaneConstraint;
				ConstraintFileConstraint constraintFileConstraint = reference.Constraint as ConstraintFileConstraint;
				GridConstraint gridConstraint = reference.Constraint as GridConstraint;
				if (blockConstraint != null) {
					engineConstraints.Add(CreateBlockConstraint(blockConstraint));
				} else if (stringConstraint != null) {
					engineConstraints.Add(CreateStringConstraint(stringConstraint));
				} else if (solidConstraint != null) {
					engineConstraints.Add(CreateSolidConstraint(solidConstraint));
				} else if (dtmConstraint != null) {
					engineConstraints.Add(CreateSurfaceConstraint(dtmConstraint));
				} else if (xPlaneConstraint != null) {
					engineConstraints.Add(CreateXPlaneConstraint(xPlaneConstraint));
				} else if (yPlaneConstraint != null) {
					engineConstraints.Add(CreateYPlaneConstraint(yPlaneConstraint));
				} else if (zPlaneConstraint != null) {
					engineConstraints.Add(CreateZPlaneConstraint(zPlaneConstraint));
				} else if (planeConstraint != null) {
					engineConstraints.Add(CreatePlaneConstraint(planeConstraint));
				} else if (constraintFileConstraint != null) {
					engineConstraints.Add(CreateConstraintFileConstraint(constraintFileConstraint));
				} else if (gridConstraint != null) {
					engineConstraints.Add(CreateGridConstraint(gridConstraint));
				} else {
					throw new Exception(String.Format("Unknown location constraint type {0}", reference.Constraint.GetType()));
				}
			}
			return engineConstraints;
		}


		/// <summary>
		/// Maps the location's mining method to the engine method. Solids and SolidETBS become
		/// Solid2 and Solid3; any method not listed, such as Line, becomes Solid1.
		/// </summary>
		private static MiningOrFillMethodType SetLocationDefinitionMiningMethodsValue(LocationDefinition.MiningMethods value) {
			switch (value) {
				case LocationDefinition.MiningMethods.Floor: return MiningOrFillMethodType.Floor;
				case LocationDefinition.MiningMethods.Path: return MiningOrFillMethodType.Path;
				case LocationDefinition.MiningMethods.Solids: return MiningOrFillMethodType.Solid2;
				case LocationDefinition.MiningMethods.SolidETBS: return MiningOrFillMethodType.Solid3;
				case LocationDefinition.MiningMethods.SeamRoof: return MiningOrFillMethodType.Seam;
				default: return MiningOrFillMethodType.Solid1;
			}
		}

		/// <summary>
		/// Builds the spatial properties shared by production and fill locations. Partial settings
		/// are filled only when partial percentages are on; otherwise PartialOn and
		/// PartialPrecision keep their defaults. When partial percentages are on but the location's
		/// partial constraint is reported incompatible, PartialOn is set to None while the
		/// precision is still copied.
		/// </summary>
		public static BlockSpatialProperties CreateSpatialProperties(LocationDefinition l) {
			var properties = new BlockSpatialProperties();

			properties.Method = SetLocationDefinitionMiningMethodsValue(l.MiningMethod);
			properties.Direction = SetLocationDefinitionDirectionsValue(l.Direction, l.DirectionNumber, l.DirectionDField);
			properties.XBlockSize = l.BlockSizeX;
			properties.YBlockSize = l.BlockSizeY;
			properties.IsBlockConsolidatedEnabled = l.ConsolidateBlocksConsideringMiningDirection;
			properties.BenchPosition = SetLocationDefinitionBenchElevationsValue(l.BenchElevation);
			properties.FirstMidBenchElevation = l.FirstBenchElevation;
			properties.LastMidBenchElevation = l.LastBenchElevation;
			properties.BenchHeight = l.BenchHeight;
			properties.IsPartialPercentagesEnabled = l.UsePartialPercentages;
			if (l.UsePartialPercentages == true) {
				if (LocationHelper.HasCompatiblePartialConstraintValue(l)) {
					properties.PartialOn = SetLocationDefinitionPartialConstraintTypeValue(l.PartialConstraint);
				} else {
					properties.PartialOn = PartialConstraintType.None;
				}
				properties.PartialPrecision = l.PartialPrecision;
			}
			// A location with no geological source gets an empty source name.
			properties.GeologicalSourceName = l.GeologicalSource == null ? String.Empty : l.GeologicalSource.Name;
			properties.Constraints = CreateLocationConstraints(l.Constraints);

			// If start position was set to use a geometry file but only gave a constraint path, use that instead.
			var lineGeomFile = GetAbsoluteAddress(l.StringGeometrySource);
			if (l.StartPosition == LocationDefinition.StartPositionType.UsingFile && String.IsNullOrEmpty(lineGeomFile)) {
				lineGeomFile = l.StartPositionFile;
			}
			properties.AssociatedPolylineURI = lineGeomFile;
			// The solid URI is empty when the location has no solids geometry source.
			properties.AssociatedSolidURI = GetAbsoluteAddress(l.SolidsGeometrySource);
			return properties;
		}

		/// <summary>
		/// Creates one engine location per mining-type location, active or not, each labelled with
		/// every location-type user parameter and the value the location has for it.
		/// </summary>
		private static List<ProductionLocation> CreateProductionLocations(Scenario scenario) {
			var locations = new List<ProductionLocation>();
			ScheduleDefinition schedule = scenario.ScheduleDefinition;
			foreach (LocationDefinition l in schedule.Locations) {
				if (l.LocationType == LocationDefinition.LocationTypes.Mining) {
					var engineLocation = new ProductionLocation(l.Name);
					engineLocation.Active = l.Active;
					engineLocation.SpatialProperties = CreateSpatialProperties(l);
					foreach (UserDefinedParameterDefinition up in schedule.UserDefinedParameters.Where(up => up.Type == UserDefinedParameterType.Location)) {
						engineLocation.Labels.Add(new LocationLabel {
							Name = up.Code,
							Value = LocationHelper.GetLocationUserParameterValue(schedule, l, up)
						});
					}
					locations.Add(engineLocation);

					var isRoamer = l.Configuration == LocationDefinition.LocationConfiguration.Roamer;
					var isLine = l.MiningMethod == LocationDefinition.MiningMethods.Line;
					var isCurtainOrRadial = (l.Direction == LocationDefinition.Directions.Curtain) || (l.Direction == LocationDefinition.Directions.Ring);
					var hasStringGeometrySource = l.StringGeometrySource != null;
					var isAutomaticDirection = l.Direction == LocationDefinition.Directions.Automatic || l.Direction == LocationDefinition.Directions.Down || l.Direction == LocationDefinition.Directions.Left || l.Direction == LocationDefinition.Directions.Right || l.Direction == LocationDefinition.Directions.Azimuth;
					var isConsolidated = l.ConsolidateBlocksConsideringMiningDirection;
					var isSolid = l.Direction == LocationDefinition.Directions.Solid || l.Direction == LocationDefinition.Directions.Radial || l.Direction == LocationDefinition.Directions.Wander || l.Direction == LocationDefinition.Directions.Z;

					// Reduced, bounds are attached only to roamer locations using the line method
					// with a string geometry source, when the direction is solid-like or
					// automatic-like, or is curtain or ring with consolidation on. A roamer line
					// location with Curtain direction and consolidation off gets no bounds; with
					// Down direction it gets bounds either way.
					if (
						(isRoamer) &&
						(
							(isLine && hasStringGeometrySource && (isCurtainOrRadial || isAutomaticDirection) && isConsolidated) ||
							(isLine && hasStringGeometrySource && (isSolid || (isAutomaticDirection && !isConsolidated)))
						)) {
						var triangleMesh = TriangleMeshCache.Get(l);
						// If the cache returns no mesh, the bounds are left unset.
						if (triangleMesh != null) {
							engineLocation.Bounds3DMin = triangleMesh.BoundsMin;
							engineLocation.Bounds3DMax = triangleMesh.BoundsMax;
						}
					}
				}
			}
			return locations;
		}

		/// <summary>
		/// Turns a direction into the engine's text form: DField returns the field name, Azimuth
		/// returns the angle as text, so 45 gives "45", and the listed named directions return
		/// fixed lowercase words. Every direction not listed, for example Curtain, Ring, Automatic
		/// or Z, returns "all".
		/// </summary>
		private static String SetLocationDefinitionDirectionsValue(LocationDefinition.Directions value, decimal azimuth, String dfield) {
			switch (value) {
				case LocationDefinition.Directions.DField: return dfield;
				case LocationDefinition.Directions.Azimuth: return azimuth.ToString();
				case LocationDefinition.Directions.Down: return "north";
				case LocationDefinition.Directions.Right: return "east";
				case LocationDefinition.Directions.Left: return "south";
				case LocationDefinition.Directions.Up: return "west";
				case LocationDefinition.Directions.Radial: return "radial";
				case LocationDefinition.Directions.Wander: return "roaming";
				case LocationDefinition.Directions.Solid: return "none";
				default: return "all";
			}
		}

		/// <summary>
		/// Partial constraint types map one to one by name; None and any unknown value both give
		/// None.
		/// </summary>
		private static PartialConstraintType SetLocationDefinitionPartialConstraintTypeValue(LocationDefinition.PartialConstraintType value) {
			switch (value) {
				case LocationDefinition.PartialConstraintType.Millions: return PartialConstraintType.Millions;
				case LocationDefinition.PartialConstraintType.Mass: return PartialConstraintType.Mass;
				case LocationDefinition.PartialConstraintType.Thousands: return PartialConstraintType.Thousands;
				case LocationDefinition.PartialConstraintType.Hundreds: return PartialConstraintType.Hundreds;
				case LocationDefinition.PartialConstraintType.Tens: return PartialConstraintType.Tens;
				case LocationDefinition.PartialConstraintType.Units: return PartialConstraintType.Units;
				case LocationDefinition.PartialConstraintType.Tenths: return PartialConstraintType.Tenths;
				case LocationDefinition.PartialConstraintType.Hundredths: return PartialConstraintType.Hundredths;
				case LocationDefinition.PartialConstraintType.Thousandths: return PartialConstraintType.Thousandths;
				case LocationDefinition.PartialConstraintType.None:
				default: return PartialConstraintType.None;
			}
		}

		/// <summary>
		/// KeepHomogenous maps to Flooring and Centre to Centre; NoAdjustments and any value not
		/// listed become Floating.
		/// </summary>
		private static BenchPositionType SetLocationDefinitionBenchElevationsValue(LocationDefinition.BenchElevations value) {
			switch (value) {
				case LocationDefinition.BenchElevations.KeepHomogenous: return BenchPositionType.Flooring;
				case LocationDefinition.BenchElevations.NoAdjustments: return BenchPositionType.Floating;
				case LocationDefinition.BenchElevations.Centre: return BenchPositionType.Centre;
				default: return BenchPositionType.Floating;
			}
		}

		/// <summary>
		/// Fill-type locations get the same spatial properties as production locations, but no
		/// labels and no bounds.
		/// </summary>
		private static List<FillLocation> CreateFillLocations(Scenario scenario) {
			var locations = new List<FillLocation>();
			ScheduleDefinition schedule = scenario.ScheduleDefinition;
			foreach (var l in schedule.Locations) {
				if (l.LocationType == LocationDefinition.LocationTypes.Fill) {
					var engineLocation = new FillLocation(l.Name);
					engineLocation.Active = l.Active;
					engineLocation.SpatialProperties = CreateSpatialProperties(l);
					locations.Add(engineLocation);
				}
			}
			return locations;
		}

		private static List<MaterialMovementRule> CreateMaterialMovementRules(ScheduleDefinition schedule) {
			var rules = new List<MaterialMovementRule>();
			// A rule is kept only when it is active and has a destination that is itself active;
			// rules pointing at an inactive or missing destination are dropped silently.
			foreach (var r in schedule.MaterialMovementRules.Where(r => r.Active && r.DestinationLocation != null && r.DestinationLocation.Active)) {
				var engineRule = new MaterialMovementRule();
				engineRule.SourceLocationWildcard = r.SourceLocationWildcard.ToString();
				engineRule.MaterialClassWildcard = r.MaterialClassesWildcard.ToString();
				engineRule.DestinationLocationName = r.DestinationLocation.Name;
				engineRule.RatioOrPriority = r.RatioOrPriority;
				// The date or event becomes an empty string when the event list is null or empty.
				engineRule.DateOrEvent = SetDateOrEventValue(schedule, r.DateOrEvent);
				engineRule.Delay = r.DateOrEventLag;
				engineRule.HaulageRouteName = r.HaulageRouteWildcard.ToString();
				rules.Add(engineRule);
			}
			return rules;
		}

		/// <summary>
		/// Builds one engine heading per distinct non-empty heading name. The first heading with a
		/// name is kept; each later one with that name is added to duplicates and logged as a
		/// warning.
		/// </summary>
		private static Dictionary<string, Heading> CreateEngineDevelopmentLocations(DevelopmentSetup setup, List<string> duplicates) {
			var engineHeadings = new Dictionary<string, Heading>();
			foreach (Model.Development.Heading h in setup.Design.Headings.Where(h => !String.IsNullOrEmpty(h.Name))) {
				if (!engineHeadings.ContainsKey(h.Name)) {
					var engineHeading = new Heading();
					engineHeading.Name = h.Name;
					engineHeading.Labels = new List<LocationLabel>();

					foreach (UserDefinedParameterDefinition up in h.InitialParameters.StoredUserParameters.Where(p => p.Type == UserDefinedParameterType.Location)) {
						var value = h.InitialParameters[up];
						// A null or empty parameter value falls back to the parameter's background
						// text, so each location-type parameter yields a label.
						var valueString = value == null || String.IsNullOrEmpty(value.ToString()) ? up.BackgroundText : value.ToString();
						engineHeading.Labels.Add(new LocationLabel { Name = up.Code, Value = valueString });
					}

					engineHeadings.Add(h.Name, engineHeading);
				} else {
					duplicates.Add(h.Name);
					MSLog.Warning("Dropped duplicate heading with name '{0}' during export to Tcl.", h.Name);
				}
			}
			return engineHeadings;
		}

		/// <summary>
		/// One engine activity per pair of activity and active mining location, made only when that
		/// location defines properties for the activity. Output runs activity by activity: with
		/// activities P and Q and active locations X and Y, where Y lacks properties for Q, the
		/// list is P-X, P-Y, Q-X.
		/// </summary>
		private static List<Activity> CreateActivities(ScheduleDefinition schedule) {
			var engineActivities = new List<Activity>();
			foreach (MineSched.Model.Activities.Activity mineSchedActivity in schedule.ActivitySetup.Activities) {
				foreach (MineSched.Model.LocationDefinition mineSchedLocation in schedule.MiningLocations.Where(l => l.Active)) {
					MineSched.Model.Activities.ActivityLocationProperties mineSchedActivityProperties;
					if (mineSchedLocation.ActivityProperties.TryGetValue(mineSchedActivity, out mineSchedActivityProperties)) {
						var activity = new MineSched.Engine.Model.Activity(mineSchedActivity.Name, mineSchedLocation.Name);
						activity.MSProjectQuantityUnits = mineSchedActivityProperties.MSProjectQuantityUnits;
						activity.MSProjectNamePrefix = mineSchedActivityProperties.MSProjectNamePrefix;
						activity.MSProjectNameSuffix = mineSchedActivityProperties.MSProjectNameSuffix;
						activity.EqualResourceDistribution = mineSchedActivity.EqualResourceDistribution;
						activity.SplitByPolygonOrObject = mineSchedActivity.SplittingEnabled;
						engineActivities.Add(activity);
					}
				}
			}
			return engineActivities;
		}

		/// <summary>
		/// Precedences are passed by activity name only, predecessor first, in the schedule's
		/// order.
		/// </summary>
		private static List<ActivityPrecedence> CreateActivityPrecedences(ScheduleDefinition schedule) {
			var engineActivityPrecedences = new List<ActivityPrecedence>();
			foreach(var precedence in schedule.ActivitySetup.Precedences) {
				engineActivityPrecedences.Add(new ActivityPrecedence(precedence.Predecessor.Name, precedence.Successor.Name));
			}
			return engineActivityPrecedences;
		}

		private static List<String> CreateManualPrecedences(ScheduleDefinition schedule) {
			var uris = new List<String>();
			foreach(var precedence in schedule.ManualBlockPrecedences.Where(p => p.Active)) {
				uris.Add(precedence.StringFile.GetAbsolutePath(schedule.WorkingDirectory));
			}
			return uris;
		}

		#region Helpers

		/// <summary>
		/// Upper-cases the unit only when it is MASS, VOLUME or LENGTH in any letter case, so
		/// "mass" becomes "MASS" while "tonnes" is returned unchanged.
		/// </summary>
		private static string EnsureCaseOfStandardUnit(string unit) {
			if (String.Equals(unit, "MASS", StringComparison.InvariantCultureIgnoreCase) ||
				String.Equals(unit, "VOLUME", StringComparison.InvariantCultureIgnoreCase) ||
				String.Equals(unit, "LENGTH", StringComparison.InvariantCultureIgnoreCase)
			) {
				return unit.ToUpper();
			} else {
				return unit;
			}
		}

		/// <summary>
		/// Delegates non-empty event lists to the workbook helper; the as-cast gives null if that
		/// helper returns something other than a string.
		/// </summary>
		private static string SetDateOrEventValue(ScheduleDefinition schedule, Model.EventList eventList) {
			return Model.EventList.IsNullOrEmpty(eventList) ? 
				String.Empty : 
				WorkbookImportExport.SetDateOrEventValue(schedule, eventList, false) as string;
		}

		/// <summary>
		/// Extension that maps a missing geometry source to an empty string, letting callers assign
		/// URIs without their own null checks.
		/// </summary>
		private static string GetAbsoluteAddress(this IGeometrySource geometrySource) {
			return geometrySource == null ? String.Empty : geometrySource.FinalAddress;
		}

		#endregion
	}
}
