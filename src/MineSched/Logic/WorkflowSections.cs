/*
 * Three enums for the workflow UI: categories, section groups, and WorkflowSections, whose member
 * names double as configuration names through WorkflowSectionDefinition.ConfigName.
 */
namespace MineSched.Logic {
    /// <summary>
    /// Whats on the left hand list on the workflow ui
    /// </summary>
    public enum WorkflowCategories {
        DefineGeology,
        SetupDevelopment,
        SetupSchedule,
        PublishResults
    }

    public enum WorkflowSectionGroups {
        Locations,
        Movement,
        Evaluate,
        Precedences,
        ProductionResources,
    }

    /// <summary>
    /// Values are implicit, so GeologicalModels is 1 and each later member counts up from there;
    /// adding a member in the middle shifts the value of every member after it.
    /// </summary>
    public enum WorkflowSections {
        None = 0, // This a special value and must not be a valid WorkflowSection.

        GeologicalModels,
        GeologicalValidate,

        Headings,
        Names,
        Connections,

        ParametersDevelopment,
        EvaluateDevelopment,
        Tracking,

        Locations2D,
        Locations3D,

        MaterialMovement,
        Haulage,

        Evaluate2D,
        Evaluate3D,

        Precedences2D,
        Precedences3D,

        ResourcesDevelopment,
        ResourcesDevelopmentStockpiles,

        ResourcesProduction2D,
        ResourcesProduction3D,

        ResourcesActivities2D,

        Parameters,
        Calendars,
        Activities,

        Targets,
        CreateSchedule,

        GraphicalResults,
        Animations,

        StandardReports,
        CustomReports,
        HaulageResults,
        GanttCharts,
        ModelUpdates,
        GraphicalSequencing,
    }
}
