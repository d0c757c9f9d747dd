using System;
using MineSched.Model.Results;

namespace MineSched.Model
{
    /// <summary>
    /// How a schedule is exported as a Gantt chart to Microsoft Project: into which project, at
    /// which level of detail, with which task names, and which quantities, polygon descriptions
    /// and activities go into the task fields.
    /// </summary>
    [Serializable]
    public class MSProjectOutputSettings
    {
        /// <summary>
        /// Whether the export opens a new project or works in the project already open.
        /// </summary>
        public enum MSProjectInteractionMode
        {
            Open,
            Connect
        }

        /// <summary>
        /// One task per mining location, or one per bench, polygon or solid of a location.
        /// </summary>
        public enum LevelOfDetail
        {
            MiningLocations,
            BenchPolygonSolids,
        }

        private readonly FixedBindingList<MSProjectOutputElement> elements = new FixedBindingList<MSProjectOutputElement>();
        private readonly FixedBindingList<MSProjectOutputPolygonDescription> polygonDescriptions = new FixedBindingList<MSProjectOutputPolygonDescription>();
        private readonly FixedBindingList<MSProjectOutputActivity> activities = new FixedBindingList<MSProjectOutputActivity>();
        private readonly FixedBindingList<MSProjectLocationQuantiyUnit> locationQuantityUnits = new FixedBindingList<MSProjectLocationQuantiyUnit>();

        public MSProjectOutputSettings()
        {
            InteractionMode = MSProjectInteractionMode.Connect;
            LOD = LevelOfDetail.MiningLocations;
            ShowSummaryTasks = true;
        }

        public String ProjectName { get; set; }

        public MSProjectInteractionMode InteractionMode { get; set; }

        /// <summary>Whether the project's calendar is set from the schedule's calendars.</summary>
        public Boolean UpdateCalendar { get; set; }

        public LevelOfDetail LOD { get; set; }

        public Boolean ShowResources { get; set; }

        public Boolean ShowSummaryTasks { get; set; }

        public Boolean UsePolyDescriptionsInName { get; set; }

        /// <summary>The field of the polygons that names their tasks.</summary>
        public String NameDField { get; set; }

        public String MiningActivityPrefix { get; set; }

        public String MiningActivitySuffix { get; set; }

        public FixedBindingList<MSProjectOutputElement> MSProjectOutputElements { get { return elements; } }

        public FixedBindingList<MSProjectOutputPolygonDescription> MSProjectOutputPolygonDescriptions { get { return polygonDescriptions; } }

        public FixedBindingList<MSProjectOutputActivity> MSProjectOutputActivities { get { return activities; } }

        public FixedBindingList<MSProjectLocationQuantiyUnit> MSProjectLocationQuantiyUnitSettings { get { return locationQuantityUnits; } }
    }
}
