/*
 * Turns a scenario's schedule results into flat material lists for reporting: ending balances,
 * material removed, material removed per block and resource, material added, and ancillary work.
 * Each list is built from the scenario's results reader on first access to its property and then
 * cached, so later reads return the same list. The movement lists keep only records whose period
 * number lies within the inclusive range given to the constructor. Each record is summed per group
 * through a MaterialMovementContainer and copied into a container with mass, volume, length and
 * any non-standard measure that matches a generic value in the schedule definition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Model;
using MineSched.Model.Results.Material;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Logic.Outputs
{
  /// <summary>
  /// Serves IMaterialResults from a single scenario over a fixed period range. The cached fields
  /// start null, and null means the list has not been built yet.
  /// </summary>
  internal class ResultsFromResultsReader : IMaterialResults
  {
    private MaterialList<MaterialByPeriodClassLocation> materialBalance = null;
    private MaterialList<MaterialByPeriodClassLocation> materialRemoved = null;
    private MaterialList<MaterialByPeriodClassLocationBenchGroupResource> materialRemovedDetailed = null;
    private MaterialList<MaterialByPeriodClassLocation> materialAdded = null;
    private TextParameterLookup textParameterLookup = null;
    /// <summary>
    /// Gives access to both the schedule definition and the results reader; each load reads both of
    /// them.
    /// </summary>
    private readonly Scenario scenario;
    /// <summary>
    /// Inclusive bounds on period numbers; for example, from 2 to 4 keeps periods 2, 3 and 4. If
    /// from is greater than to, the movement lists come out empty.
    /// </summary>
    private readonly int periodFrom;
    private readonly int periodTo;

    /// <summary>
    /// Only stores its arguments. Nothing is read from the scenario until a property is used.
    /// </summary>
    public ResultsFromResultsReader(Scenario scenario, int periodFrom, int periodTo)
    {
      this.scenario = scenario;
      this.periodFrom = periodFrom;
      this.periodTo = periodTo;
    }

    #region IMaterialResults Members

    /// <summary>
    /// Returns every period in the results, without the periodFrom and periodTo filter.
    /// </summary>
    public Period[] Periods
    {
      get { return scenario.ResultsReader.PeriodTable.Periods; }
    }

    public MaterialList<MaterialByPeriodClassLocation> Added
    {
      get
      {
        // A load that finds no records still returns an empty, non-null list, so it is cached and
        // not rebuilt.
        if (materialAdded == null)
        {
          // Added counts material at its destination and includes swell.
          materialAdded = LoadMaterialAdded(scenario.ScheduleDefinition, scenario.ResultsReader, periodFrom, periodTo);
        }

        return materialAdded;
      }
    }

    public MaterialList<MaterialByPeriodClassLocation> Balance
    {
      get
      {
        if (materialBalance == null)
        {
          // The balance rows come from the progress objects built in LoadMaterialBalance, not from
          // movement records.
          materialBalance = LoadMaterialBalance(scenario.ScheduleDefinition, scenario.ResultsReader, periodFrom, periodTo);
        }

        return materialBalance;
      }
    }

    public MaterialList<MaterialByPeriodClassLocation> Removed
    {
      get
      {
        if (materialRemoved == null)
        {
          // Removed counts material at its source and excludes swell.
          materialRemoved = LoadMaterialRemoved(scenario.ScheduleDefinition, scenario.ResultsReader, periodFrom, periodTo);
        }

        return materialRemoved;
      }
    }

    public MaterialList<MaterialByPeriodClassLocationBenchGroupResource> RemovedDetailed
    {
      get
      {
        if (materialRemovedDetailed == null)
        {
          // Keeps only records that have a source block, split by bench, group and resource.
          materialRemovedDetailed = LoadMaterialRemovedDetailed(scenario.ScheduleDefinition, scenario.ResultsReader, periodFrom, periodTo);
        }

        return materialRemovedDetailed;
      }
    }

    /// <summary>
    /// This is an iterator, so nothing runs until the caller enumerates it, and each enumeration
    /// reads the activity tables again. Location-level work is yielded first, then group-level
    /// work.
    /// </summary>
    public IEnumerable<AncillaryWorkByPeriodLocation> AncillaryWork
    {
      get
      {
        // The lookup is created on the first enumeration, not when the property is read, and it is
        // reused on later enumerations.
        if (textParameterLookup == null)
        {
          textParameterLookup = new TextParameterLookup(scenario.ResultsReader);
        }

        foreach (LocationAncillaryActivityWork work in scenario.ResultsReader.ActivityTable.LocationAncillaryActivityWork)
        {
          yield return
            new AncillaryWorkByPeriodLocation()
            {
              Period = work.Period.Number,
              Activity = work.Activity.Name,
              Location = work.Location.Name,
              Resource = work.Resource.Name,
              TextParameters = textParameterLookup[work.Location],
              Work = work.WorkCompleted
            };
        }

        // Group work takes its activity name from AncillaryActivity, whereas location work uses
        // Activity.
        foreach (GroupAncillaryActivityWork work in scenario.ResultsReader.ActivityTable.GroupAncillaryActivityWork)
        {
          yield return
            new AncillaryWorkByPeriodLocation()
            {
              Period = work.Period.Number,
              Activity = work.AncillaryActivity.Name,
              Location = work.Location.Name,
              Resource = work.Resource.Name,
              TextParameters = textParameterLookup[work.Location],
              Work = work.WorkCompleted
            };
        }
      }
    }

    #endregion

    /// <summary>
    /// Appends one row to materialBalance for each location-period entry that OrderByPeriod gives
    /// for the range, times each material class in the material table. A class is written even when
    /// its balance is zero, so 3 entries and 2 classes give 6 rows. The list is passed in so the
    /// stockpile, process and fill-location calls can add to the same list.
    /// </summary>
    private static void LoadBalances<T>(AddedBalanceRemovedProgress<T> balanceProgress, ScheduleDefinition scheduleDefinition, IScheduleResultsReader reader,
      int periodFrom, int periodTo, MaterialList<MaterialByPeriodClassLocation> materialBalance) where T : Location
    {
      foreach (var locationInPeriod in balanceProgress.OrderByPeriod(periodFrom, periodTo))
      {
        foreach (var materialClass in reader.MaterialTable.MaterialClasses)
        {
          var destinationContainer = new MaterialByPeriodClassLocation()
          {
            Location = locationInPeriod.Location.Name,
            MaterialClass = materialClass.Name,
            Period = locationInPeriod.Period.Number
          };

          // The values are the location's ending balance for the period, not the movement during
          // it.
          destinationContainer.Mass = locationInPeriod.EndingBalance[materialClass, StandardMeasure.Mass].Value;
          destinationContainer.Volume = locationInPeriod.EndingBalance[materialClass, StandardMeasure.Volume].Value;
          destinationContainer.Length = locationInPeriod.EndingBalance[materialClass, StandardMeasure.Length].Value;

          // A non-standard measure is stored only if its name is found in GenericValuesLookup and
          // that object is an IGenericValue. Otherwise the measure is left out of the row and no
          // error is raised.
          foreach (MaterialMeasure measure in reader.MaterialTable.NonStandardMeasures)
          {
            INamedObject nonStandard;
            if (scheduleDefinition.GenericValuesLookup.TryGetValue(measure.Name, out nonStandard) && nonStandard is IGenericValue)
            {
              destinationContainer.SetQuantity(nonStandard as IGenericValue, locationInPeriod.EndingBalance[materialClass, measure].Value);
            }
          }

          materialBalance.Add(destinationContainer);
        }
      }
    }

    /// <summary>
    /// Builds one list in this order: stockpile rows, then process rows, then fill-location rows.
    /// Each progress object is built from the same reader.
    /// </summary>
    private static MaterialList<MaterialByPeriodClassLocation> LoadMaterialBalance(ScheduleDefinition scheduleDefinition,
      IScheduleResultsReader reader, int periodFrom, int periodTo)
    {
      var materialBalance = new MaterialList<MaterialByPeriodClassLocation>();

      var stockpileProgress = new StockpileProgress(reader);
      var processProgress = new ProcessProgress(reader);
      var fillLocationProgress = new FillLocationProgress(reader);

      LoadBalances(stockpileProgress, scheduleDefinition, reader, periodFrom, periodTo, materialBalance);
      LoadBalances(processProgress, scheduleDefinition, reader, periodFrom, periodTo, materialBalance);
      LoadBalances(fillLocationProgress, scheduleDefinition, reader, periodFrom, periodTo, materialBalance);

      return materialBalance;
    }

    /// <summary>
    /// Copies one material class's summed movement into a report row. The swell option picks which
    /// total is read: MaterialMoved when swell is included, MaterialMovedBeforeSwell otherwise. The
    /// non-standard measures are read from the same chosen total, so every quantity in a row has
    /// the same swell basis.
    /// </summary>
    private static MaterialByPeriodClassLocation ConvertContainer(ScheduleDefinition scheduleDefinition, Period period, Location location, MaterialClass materialClass,
      IMaterialTableReader materialFamily, MaterialMovementContainer container, SwellOption swellOption)
    {
      CombinedQuantity measure = swellOption == SwellOption.IncludeSwell ? container.MaterialMoved : container.MaterialMovedBeforeSwell;
      var destinationContainer = new MaterialByPeriodClassLocation()
      {
        Period = period.Number,
        Location = location.Name,
        MaterialClass = materialClass.Name
      };

      destinationContainer.Mass = measure[materialClass, StandardMeasure.Mass].Value;
      destinationContainer.Volume = measure[materialClass, StandardMeasure.Volume].Value;
      destinationContainer.Length = measure[materialClass, StandardMeasure.Length].Value;

      foreach (MaterialMeasure nonStandardMeasure in materialFamily.NonStandardMeasures)
      {
        INamedObject nonStandard;

        if (scheduleDefinition.GenericValuesLookup.TryGetValue(nonStandardMeasure.Name, out nonStandard) && nonStandard is IGenericValue)
        {
          destinationContainer.SetQuantity(nonStandard as IGenericValue, measure[materialClass, nonStandardMeasure].Value);
        }
      }

      return destinationContainer;
    }

    /// <summary>
    /// Makes one row per distinct combination of period, source location and material class found
    /// in the filtered records. Combinations with no movement get no row, unlike the balance list.
    /// Rows for one period stay together because the outer loop runs over period groups.
    /// </summary>
    private static MaterialList<MaterialByPeriodClassLocation> LoadMaterialRemoved(ScheduleDefinition scheduleDefinition, IScheduleResultsReader reader, int periodFrom, int periodTo)
    {
      var materialRemoved = new MaterialList<MaterialByPeriodClassLocation>();
      var materialFamily = reader.MaterialTable;

      // The nested groupings are evaluated lazily as the loops below enumerate them. There is no
      // sort, so periods come out in the order they first appear in the movement table.
      var queryGroups =
        from record in reader.MaterialMovementTable.MaterialMovement
        where record.Period.Number >= periodFrom && record.Period.Number <= periodTo
        group record by record.Period into periodGroup
        select new
        {
          Period = periodGroup.Key,
          LocationGroup = from record in periodGroup
                          group record by record.SourceLocation into locationGroup
                          select new
                          {
                            Location = locationGroup.Key,
                            MaterialGroup = from record in locationGroup
                                            group record by record.MaterialClass into materialClassGroup
                                            select new
                                            {
                                              MaterialClass = materialClassGroup.Key,
                                              Records = materialClassGroup
                                            }
                          }
        };

      foreach (var periodGroup in queryGroups)
      {
        foreach (var locationGroup in periodGroup.LocationGroup)
        {
          foreach (var materialGroup in locationGroup.MaterialGroup)
          {
            // Sums every record for this combination, so two movements of the same class from the
            // same source in one period give a single row.
            var container = new MaterialMovementContainer(materialGroup.Records);
            var totalMoved = ConvertContainer(scheduleDefinition, periodGroup.Period, locationGroup.Location, materialGroup.MaterialClass,
              materialFamily, container, SwellOption.DontIncludeSwell);

            materialRemoved.Add(totalMoved);
          }
        }
      }

      return materialRemoved;
    }

    /// <summary>
    /// Breaks removals down below the location level. A row's key is its period, source block,
    /// resource and material class. Records with no source block are dropped first, because the
    /// row's location, group and bench are all read from the block.
    /// </summary>
    private static MaterialList<MaterialByPeriodClassLocationBenchGroupResource> LoadMaterialRemovedDetailed(ScheduleDefinition scheduleDefinition, IScheduleResultsReader reader, int periodFrom, int periodTo)
    {
      var materialRemoved = new MaterialList<MaterialByPeriodClassLocationBenchGroupResource>();
      var materialFamily = reader.MaterialTable;

      // Unlike LoadMaterialRemoved, the grouping is by block rather than location, so two blocks
      // on the same bench stay separate rows even when they share a location and group.
      var queryGroups =
        from record in reader.MaterialMovementTable.MaterialMovement
        where record.Period.Number >= periodFrom && record.Period.Number <= periodTo && record.SourceBlock != null
        group record by record.Period into periodGroup
        select new
        {
          Period = periodGroup.Key,
          BlockGroup = from record in periodGroup
                       group record by record.SourceBlock into blockGroup
                       select new
                       {
                         Block = blockGroup.Key,
                         ResourceGroup = from record in blockGroup
                                         group record by record.Resource into resourceGroup
                                         select new
                                         {
                                           Resource = resourceGroup.Key,
                                           MaterialGroup = from record in resourceGroup
                                                           group record by record.MaterialClass into materialClassGroup
                                                           select new
                                                           {
                                                             MaterialClass = materialClassGroup.Key,
                                                             Records = materialClassGroup
                                                           }
                                         }
                       }
        };

      foreach (var periodGroup in queryGroups)
      {
        foreach (var blockGroup in periodGroup.BlockGroup)
        {
          foreach (var resourceGroup in blockGroup.ResourceGroup)
          {
            foreach (var materialClassGroup in resourceGroup.MaterialGroup)
            {
              var container = new MaterialMovementContainer(materialClassGroup.Records);
              // This uses MaterialMoved, which is the total including swell. That differs from
              // LoadMaterialRemoved, which uses the before-swell total.
              CombinedQuantity measure = container.MaterialMoved;
              var destinationContainer = new MaterialByPeriodClassLocationBenchGroupResource()
              {
                Period = periodGroup.Period.Number,
                Location = blockGroup.Block.MiningLocation.Name,
                MaterialClass = materialClassGroup.MaterialClass.Name,
                Resource = resourceGroup.Resource.Name,
                Group = blockGroup.Block.Group,
                Bench = blockGroup.Block.ZCentre.ToString("F3", CultureInfo.InvariantCulture)
              };

              destinationContainer.Mass = measure[materialClassGroup.MaterialClass, StandardMeasure.Mass].Value;
              destinationContainer.Volume = measure[materialClassGroup.MaterialClass, StandardMeasure.Volume].Value;
              destinationContainer.Length = measure[materialClassGroup.MaterialClass, StandardMeasure.Length].Value;

              // Same rule as ConvertContainer: a non-standard measure is written only when it
              // matches a generic value in the schedule definition.
              foreach (MaterialMeasure nonStandardMeasure in materialFamily.NonStandardMeasures)
              {
                INamedObject nonStandard;

                if (scheduleDefinition.GenericValuesLookup.TryGetValue(nonStandardMeasure.Name, out nonStandard) && nonStandard is IGenericValue)
                {
                  destinationContainer.SetQuantity(nonStandard as IGenericValue, measure[materialClassGroup.MaterialClass, nonStandardMeasure].Value);
                }
              }

              materialRemoved.Add(destinationContainer);
            }
          }
        }
      }

      return materialRemoved;
    }

    /// <summary>
    /// Mirrors LoadMaterialRemoved but groups by DestinationLocation and includes swell. Each row
    /// is the material a location received in a period for one class.
    /// </summary>
    private static MaterialList<MaterialByPeriodClassLocation> LoadMaterialAdded(ScheduleDefinition scheduleDefinition, IScheduleResultsReader reader, int periodFrom, int periodTo)
    {
      var materialAdded = new MaterialList<MaterialByPeriodClassLocation>();
      var materialFamily = reader.MaterialTable;

      var queryGroups =
        from record in reader.MaterialMovementTable.MaterialMovement
        where record.Period.Number >= periodFrom && record.Period.Number <= periodTo
        orderby record.Period.Number
        group record by record.Period into periodGroup
        select new
        {
          Period = periodGroup.Key,
          LocationGroup = from record in periodGroup
                          group record by record.DestinationLocation into locationGroup
                          select new
                          {
                            Location = locationGroup.Key,
                            MaterialGroup = from record in locationGroup
                                            group record by record.MaterialClass into materialClassGroup
                                            select new
                                            {
                                              MaterialClass = materialClassGroup.Key,
                                              Records = materialClassGroup
                                            }
                          }
        };

      foreach (var periodGroup in queryGroups)
      {
        foreach (var locationGroup in periodGroup.LocationGroup)
        {
          foreach (var materialGroup in locationGroup.MaterialGroup)
          {
            // Sums all records arriving at this location in this period for this class into one
            // total.
            var container = new MaterialMovementContainer(materialGroup.Records);
            var totalMoved = ConvertContainer(scheduleDefinition, periodGroup.Period, locationGroup.Location, materialGroup.MaterialClass,
              materialFamily, container, SwellOption.IncludeSwell);

            materialAdded.Add(totalMoved);
          }
        }
      }

      return materialAdded;
    }

    /// <summary>
    /// Tells ConvertContainer whether to read the swell-inclusive total or the before-swell total.
    /// </summary>
    private enum SwellOption
    {
      IncludeSwell, DontIncludeSwell
    }
  }
}
