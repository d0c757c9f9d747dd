namespace MineSched.GanttChartConverter.ResultsImpl
{
  using System.Collections.Generic;
  using MineSched.GanttChartConverter.Schedule;
  using MineSched.GanttChartConverter.ResultsImpl.LocationTypes;
  using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
  using MineSched.GanttChartConverter.ResultsImpl.Utilities;
  using MineSched.Results.Tables;
  using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
  using MineSched.Results.Types.ActivityTypes;
  using MineSched.Results.Types.LocationTypes;
  using MineSched.Results.Types.MaterialMovementTypes;
  using MineSched.Results.Types.MaterialTypes;

  using MineSched.Results.Types.PrecedenceTypes;
  using MineSched.Results.Types.ResourceTypes;
  using System.Linq;
  using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;

  /// <summary>
  /// This activity implementation is location specific.
  /// </summary>
  public abstract class SubLocationActivity : Activity, ISubLocationActivity
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SubLocationActivity"/> class.
    /// </summary>
    /// <param name="reader">Schedule results reader.</param>
    /// <param name="resultActivityType">Result activity type.</param>
    /// <param name="resultMiningLocation">Result mining location.</param>
    /// <param name="stringFileCache">Results reader string cache.</param>
    /// <param name="defaultUnitNames">Default activity Unit Names</param>
    protected SubLocationActivity(
      IScheduleResultsReader reader,
      ResultsActivityType resultActivityType,
      MiningLocation resultMiningLocation,
      GanttChartStringFileCache stringFileCache,
      ActivityUnitNames defaultUnitNames)
        : base(reader, resultActivityType, resultMiningLocation, stringFileCache, defaultUnitNames)
    {
    }

    /// <summary>
    /// Gets the sub-location this activity is working on.
    /// </summary>
    public abstract ISubLocation SubLocation { get; }

    /// <summary>
    /// Gets the assigned resources.
    /// </summary>
    public override IEnumerable<IActivityResource> AssignedResources
    {
      get
      {
        if (ResultActivityType.IsMining)
        {
          // Mining activities expect the sub-location to be a SubLocationWithBlockSubset, because
          // the resources are read from the material movements out of its blocks.
          var subLocationWithBlockSubset = this.SubLocation as SubLocationWithBlockSubset;
          var materialMovements = subLocationWithBlockSubset.GetMaterialMovementFrom();
          // A resource that made several movements is listed only once.
          return materialMovements.Select(m => m.Resource).Distinct().Select(r => new ActivityResource(r, this.Reader));
        }

        // Ancillary resources come from group ancillary work rows whose group is the name of this
        // sub-location.
        var groupAncillaryActivityWorks = this.Reader.ActivityTable.GroupAncillaryActivityWork.Where(p =>
          p.AncillaryActivity == ResultActivityType && p.Location == ResultMiningLocation && p.Group == SubLocation.Name);

        var resources = groupAncillaryActivityWorks.Select(a => a.Resource).Distinct();
        return resources.Select(r => new ActivityResource(r, this.Reader));
      }
    }

    /// <summary>
    /// Gets the activities that are predecessors of this sub-location activity.
    /// </summary>
    /// <returns>
    /// An enumerable of the activities that are predecessors of this sub-location activity.
    /// </returns>
    public override IEnumerable<IActivity> PredecessorActivities
    {
      get
      {
        IEnumerable<ActivityPrecedence> activityPrecedences;

        // Bench sub-locations match precedences by elevation, and every other kind matches by
        // group name. This is why the bench check has to come first.
        var benchSubLocation = this.SubLocation as BenchSubLocation;
        if (benchSubLocation != null)
        {
          activityPrecedences = this.Reader.PrecedenceTable.ActivityPrecedences.Where(p =>
            p.SecondaryLocation == ResultMiningLocation &&
            p.SecondaryActivity == ResultActivityType &&
            p.SecondaryType == ActivityPrecedenceType.Bench &&
            p.SecondaryBench == benchSubLocation.ZElevation);
        }
        else
        {
          activityPrecedences = this.Reader.PrecedenceTable.ActivityPrecedences.Where(p =>
            p.SecondaryLocation == ResultMiningLocation &&
            p.SecondaryActivity == ResultActivityType &&
            p.SecondaryType == ActivityPrecedenceType.Group &&
            p.SecondaryGroup == SubLocation.Name);
        }

        return ToActivities(activityPrecedences);
      }
    }

    /// <summary>
    /// Does another <see cref="ISubLocationActivity"/> equal this instance.
    /// </summary>
    /// <param name="other">Other <see cref="ISubLocationActivity"/>.</param>
    /// <returns><c>true</c> if they are equal, otherwise <c>false</c>.</returns>
    public bool Equals(ISubLocationActivity other)
    {
      // Only another SubLocationActivity can be equal. A null or any other ISubLocationActivity
      // implementation gives false. Equality needs the same location, sub-location and activity
      // type.
      var subLocationActivity = other as SubLocationActivity;
      return subLocationActivity != null &&
          ResultMiningLocation == subLocationActivity.ResultMiningLocation &&
          this.SubLocation.Equals(subLocationActivity.SubLocation) &&
          ResultActivityType == subLocationActivity.ResultActivityType;
    }

    /// <summary>
    /// Gets the default work quantity.
    /// </summary>
    public override double DefaultWorkQuantity
    {
      get
      {
        var measure = GetDefaultMeasureByResourceCapacity();

        // With no default measure the result is zero for both mining and ancillary activities,
        // even when ancillary work has been recorded.
        if (measure == null)
        {
          return 0.0D;
        }

        if (ResultActivityType.IsMining)
        {
          // Only material of the default classes counts toward the quantity removed, measured in
          // the default measure.
          var materialClasses = GetDefaultMaterialClassesByResourceCapacity();
          return this.SubLocation.GetQuantityRemoved(
            new MaterialMeasure((MineSched.Results.Types.MaterialTypes.MaterialMeasure)measure), materialClasses.Select(m => new MaterialClass(m)));
        }

        // These rows use the same match as the ancillary resources: same location, group named as
        // the sub-location, same activity type.
        var ancillaryActivitiesBySubLocation =
            this.Reader.ActivityTable.GroupAncillaryActivityWork.Where(
                w =>
                w.Location == ResultMiningLocation &&
                w.Group == this.SubLocation.Name &&
                w.AncillaryActivity == this.ResultActivityType);

        // When no rows match, the sum is zero.
        return ancillaryActivitiesBySubLocation.Sum(w => w.WorkCompleted);
      }
    }

    /// <summary>
    /// Returns a string that represents a sub-location activity.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
      return string.Format(
        "Activity: {0} in Location: {1}, Sub-location: {2}",
        Type.Name,
        this.SubLocation.Location.Name,
        this.SubLocation.Name);
    }
  }
}
