namespace MineSched.UI.SetupSchedule.Activities
{
    using MineSched.Model;
    using MineSched.UI.Canvas2D;
    using MineSched.UI.Production.ScheduleSetup;

    /// <summary>
    /// The 2D schema of the scenario's activities: activity nodes, their precedences and the
    /// resources allocated to them. Camera position and zoom are kept in the scenario's
    /// activities canvas settings.
    /// </summary>
    public class ActivitiesCanvas2D : SchemaPanel
    {
        protected override CanvasSettings CanvasSettings
        {
            get
            {
                return this.CurrentScenario.DefaultSettings.ActivitiesCanvas;
            }
        }

        protected override IDiagramSynchronizer CreateDiagramSynchronizer()
        {
            return new ActivitiesCanvasSynchronizer(this);
        }
    }
}
