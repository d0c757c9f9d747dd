using System;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model.Activities;
using MineSched.Results.Types.MaterialTypes;
using System.Collections.Generic;
using MineSched.ScheduleEngine.Public.Scheduling.Mining;
using MineSched.Results.Helpers.Material;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter.Activities {
    using ScheduleSetup = MineSched.ScheduleEngine.Public.Scheduling.ScheduleSetup;
    /// <summary>
    /// Descriptions of schedule activities.
    /// </summary>
    public class ActivityDescription {
        public ActivityDescription() {
        }
    }

    /// <summary>
    /// Splitting a task by polygon. A polygon is a mining location - the name is part of the identity
    /// of a mining location, so we just specify names here instead of locations.
    /// </summary>
    public class SplitByPolygon {
        /// <summary>
        /// Pieces holds every polygon split, while PiecesInSequence is filled separately with the
        /// ones in mining order; Tasks and ToString read from different lists, so both must be kept
        /// up to date.
        /// </summary>
        public readonly List<PolygonSplit> Pieces = new List<PolygonSplit>();
        public readonly List<PolygonSplit> PiecesInSequence = new List<PolygonSplit>();
        /// <summary>
        /// Time delay before the first polygon.
        /// </summary>
        public TimeSpan DelayBefore;
        /// <summary>
        /// Time delay after the last polygon.
        /// </summary>
        public TimeSpan DelayAfter;
        /// <summary>
        /// Defaults to true, so the pieces are expected to finish in sequence unless a caller
        /// clears this.
        /// </summary>
        public bool CompleteInSequence = true;

        /// <summary>
        /// Both delays are zero here; the splits are stored in the order given, and
        /// PiecesInSequence stays empty.
        /// </summary>
        public SplitByPolygon(params PolygonSplit[] splits) {
            DelayBefore = TimeSpan.Zero;
            DelayAfter = TimeSpan.Zero;
            Pieces.AddRange(splits);
        }

        public SplitByPolygon(TimeSpan delayBefore, TimeSpan delayAfter, params PolygonSplit[] splits) {
            DelayBefore = delayBefore;
            DelayAfter = delayAfter;
            Pieces.AddRange(splits);
        }

        /// <summary>
        /// Lazy projection, so it reflects the Task each piece holds when it is enumerated and
        /// yields null for pieces whose Task is not yet assigned.
        /// </summary>
        public IEnumerable<AncillaryTaskSetup> Tasks { get { return Pieces.Select(p => p.Task); } }
        public IEnumerable<AncillaryTaskSetup> TasksInSequence { get { return PiecesInSequence.Select(p => p.Task); } }

        public override string ToString() {
            // Only the sequenced pieces appear, for example "polygons (A,B),(C)" for two sequenced
            // pieces.
            return "polygons " + string.Join(",", PiecesInSequence.Select(t => "(" + string.Join(",", t.PolygonNames) + ")"));
        }
    }

    /// <summary>
    /// A split by quantity on a location.
    /// </summary>
    public class QuantitySplit {
        /// <summary>
        /// The amount of the total mining activity to mine on the location.
        /// </summary>
        public Quantity Quantity;
        /// <summary>
        /// The classes that are used when calculating the fraction in the location
        /// </summary>
        public MaterialClassSubset MaterialsInLocation;
        /// <summary>
        /// The fraction of the given materials at the location that we must mine before switching to other locations.
        /// </summary>
        public double FractionOfLocation;

        /// <summary>
        /// FractionOfLocation is stored as given, with no range check.
        /// </summary>
        public QuantitySplit(Quantity quantity, MaterialClassSubset materialsInLocation, double fractionOfLocation) {
            Quantity = quantity;
            MaterialsInLocation = materialsInLocation;
            FractionOfLocation = fractionOfLocation;
        }
    }
    /// <summary>
    /// Splitting a task by quantity. The given amounts of each quantity should be mined before
    /// we switch to a new location. Note that we need the activity grouping to know which task
    /// is represented by each split.
    /// </summary>
    public abstract class SplitByQuantity {
        /// <summary>
        /// Holds one split per location; Tasks is a separate list with one task per mining
        /// location, filled apart from this one.
        /// </summary>
        public readonly List<QuantitySplit> LocationQuantities = new List<QuantitySplit>();

        /// <summary>
        /// One task for each mining location in the activity.
        /// </summary>
        public readonly List<AncillaryTaskSetup> Tasks = new List<AncillaryTaskSetup>();
        /// <summary>
        /// Time delay before the first split gets under way.
        /// </summary>
        public TimeSpan DelayBefore;

        public SplitByQuantity(params QuantitySplit[] qty) {
            LocationQuantities.AddRange(qty);
        }
    }
    /// <summary>
    /// We don't split the location - we just have a single task that produces the given production.
    /// </summary>
    public class NotSplit {
        public Quantity Quantity;
        public TimeSpan DelayBefore, DelayAfter;
        public AncillaryTaskSetup Task;

        /// <summary>
        /// Delays are given in days, so 0.5 becomes a 12 hour TimeSpan; the task is assigned later.
        /// </summary>
        public NotSplit(Quantity quantity, double daysBefore = 0, double daysAfter = 0) {
            Quantity = quantity;
            DelayBefore = TimeSpan.FromDays(daysBefore);
            DelayAfter = TimeSpan.FromDays(daysAfter);
        }
    }

    public class PolygonSplit {
        public Quantity Quantity;
        public AncillaryTaskSetup Task;
        public readonly List<string> PolygonNames = new List<string>();

        /// <summary>
        /// The names are copied into PolygonNames, so later changes to the array do not affect this
        /// split.
        /// </summary>
        public PolygonSplit(Quantity quantity, String[] polygons) {
            Quantity = quantity;
            PolygonNames.AddRange(polygons);
        }
    }

    public class ActivityReference {
        public readonly WorkBasedTaskCategorySetup Activity;
        public readonly double Fraction;

        public ActivityReference(WorkBasedTaskCategorySetup activity, double fraction) {
            Activity = activity;
            Fraction = fraction;
        }

    }

    /// <summary>
    /// A mining task that has an actual schedule location.
    /// </summary>
    public class MiningOnLocation {
        public MiningTaskCategorySetup EngineActivityType;
        public MiningLocationSetup MiningLocation;
        public TaskSetup MiningTask;
        public TimeSpan DelayBefore, DelayAfter;

        public ActivityReference SplitsOnSpatialLocationPrecedences, SplitsOnSameLocationPrecedences, ProductionPrecedences;

        /// <summary>
        /// Delays come from the scenario location in days; the other constructor leaves them at
        /// zero.
        /// </summary>
        public MiningOnLocation(MiningTaskCategorySetup taskType, LocationDefinition scenarioLocation, MiningLocationSetup location, TaskSetup task, String[] polygonSequence = null, String[] allPolygons = null)
            : this(taskType, location, task, polygonSequence, allPolygons) {

            DelayBefore = TimeSpan.FromDays((double)scenarioLocation.DelayBeforeActivity);
            DelayAfter = TimeSpan.FromDays((double)scenarioLocation.DelayAfterActivity);
        }

        public readonly List<string> PolygonSequence = new List<string>();
        public readonly List<string> Polygons = new List<string>();

        public MiningOnLocation(MiningTaskCategorySetup taskType, MiningLocationSetup location, TaskSetup task, String[] polygonSequence = null, String[] allPolygons = null)
        {
            EngineActivityType = taskType;
            MiningLocation = location;
            MiningTask = task;

            PolygonSequence.AddRange(polygonSequence ?? new String[0]);
            // With no explicit polygon list, every polygon in the sequence counts as a polygon of
            // the location; when both are null, both lists stay empty.
            Polygons.AddRange(allPolygons ?? polygonSequence ?? new String[0]);
        }
    }


    public class ActivityOnLocation {
        /// <summary>
        /// Exactly one of the three splitting styles applies to each activity on a location.
        /// </summary>
        public Union3<NotSplit, SplitByQuantity, SplitByPolygon> Splitting;
        public WorkBasedTaskCategorySetup EngineActivityType;
        public MiningLocationSetup MiningLocation;
        /// <summary>
        /// These delays are plain doubles, unlike the TimeSpan delays on the split classes.
        /// </summary>
        public double DelayBeforeActivity, DelayBetweenSplits, DelayAfterActivity;
        
        public ActivityOnLocation(WorkBasedTaskCategorySetup activityType, MiningLocationSetup location) {
            EngineActivityType = activityType;
            MiningLocation = location;

            
        }

        public ActivityReference SplitsOnSpatialLocationPrecedences, SplitsOnSameLocationPrecedences, ProductionPrecedences, DevelopmentPrecedences;

        public string Name { get { return EngineActivityType.Name + " on " + MiningLocation.Name; } }

        public override string ToString() {
            // Relies on the ToString of the Union3 value to describe the splitting.
            return Name + " " + Splitting;
        }
    }

    /// <summary>
    /// Passes every call straight through to the ScheduleSetup, so the converter depends only on
    /// the view interface.
    /// </summary>
    class ActivityViewOnScheduleSetup : IActivityConverterView {
        private ScheduleSetup ss;

        public ActivityViewOnScheduleSetup(ScheduleSetup setup) {
            ss = setup;
        }

        public MaterialClassSubset AllMaterials {
            get { return ss.AllMaterials; }
        }

        public MiningTaskCategorySetup MiningTaskType {
            get { return ss.MiningTaskType; }
        }

        public Precedence ScheduleStart {
            get { return ss.AtStart; }
        }

        public ISplittableSubsetOfBlocks GetMiningSubset(MiningLocationSetup miningLocation) {
            return ss.GetMiningSubset(miningLocation);
        }

        public Precedence WhenFractionReached(TaskSetup task, double fraction, Measure measure, MaterialClassSubset materials) {
            return ss.WhenFractionReached(task, fraction, measure, materials);
        }

        public Precedence WhenAll(Precedence[] predecessors) {
            return ss.WhenAll(predecessors);
        }

    }
}
