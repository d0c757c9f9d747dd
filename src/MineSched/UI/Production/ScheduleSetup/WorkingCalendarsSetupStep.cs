/*
 * Lays out a calendars editor beside a calendar assignment view and tells the assignment view
 * which schedule objects can hold calendars. While a scenario is connected, this step answers the
 * assignment view's request for calendar users. It answers with the mining resources and processes
 * that carry calendars. It rebuilds the assignments whenever the calendars, mining resources or
 * processes lists change. The split position is kept in the application settings.
 */
using System.Linq;
using System.Xml.Linq;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup.Detail;

namespace MineSched.UI.Production.ScheduleSetup
{
    /// <summary>
    /// The calendars step: the scenario's calendars with their working times and holidays on the
    /// left, and their assignment to the mining resources and processes on the right.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class WorkingCalendarsSetupStep : TaskPanel
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private CalendarsEditor calendarsEditor;
        private CalendarAssigning calendarAssigning;

        public WorkingCalendarsSetupStep()
        {
            this.InitializeComponent();
        }

        #region Overrides

        protected override void OnConnectScenarioReference()
        {
            calendarsEditor.ScenarioReference = ScenarioReference;
            calendarAssigning.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // The handler is attached before the first UpdateCalendarUsers call below.
            // OnDisconnectScenario detaches it, so connecting again does not attach it a second
            // time.
            calendarAssigning.BuildingCalendarUsersList += calendarAssigning_BuildingCalendarUsersList;

            // Removing a calendar takes it off its users, and a new one offers a new slot, so the
            // assignments are rebuilt on any change of the calendar list.
            AddVisibleScenarioListChanged(CurrentSchedule.Calendars, () => calendarAssigning.UpdateCalendarUsers());
            // Adding or removing a mining resource or process changes which objects can hold a
            // calendar, so these lists also rebuild the assignments.
            AddVisibleScenarioListChanged(CurrentSchedule.MiningResources, () => calendarAssigning.UpdateCalendarUsers());
            AddVisibleScenarioListChanged(CurrentSchedule.Processes, () => calendarAssigning.UpdateCalendarUsers());
            // Builds the assignments once for the scenario just connected, without waiting for a
            // list to change.
            calendarAssigning.UpdateCalendarUsers();
        }

        protected override void OnDisconnectScenario()
        {
            calendarAssigning.BuildingCalendarUsersList -= calendarAssigning_BuildingCalendarUsersList;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Saved under the same element and child names that OnLoadSettings reads, so both must
            // change together.
            settings.Set(new XElement("WorkingCalendarsSetupStep",
                new XElement("mainsplit", MineSchedDXUtils.Save(splitContainerMain))));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement xml = settings["WorkingCalendarsSetupStep"];

            MineSchedDXUtils.Load(this.splitContainerMain, xml.Element("mainsplit"));
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Calendars are used by the mining resources and the processes of the schedule.
        /// </summary>
        private void calendarAssigning_BuildingCalendarUsersList(object source, BuildingCalendarUsersListEventArgs e)
        {
            // OfType keeps only the resources and processes that implement IHasCalendars, so
            // objects without calendars are never offered. Resources are always listed before
            // processes.
            e.CalendarUsers.AddRange(CurrentSchedule.MiningResources.OfType<IHasCalendars>());
            e.CalendarUsers.AddRange(CurrentSchedule.Processes.OfType<IHasCalendars>());
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.calendarsEditor = new CalendarsEditor();
            this.calendarAssigning = new CalendarAssigning();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.calendarsEditor);
            this.splitContainerMain.Panel2.Controls.Add(this.calendarAssigning);
            this.splitContainerMain.SplitterPosition = 520;
            // 
            // calendarsEditor
            // 
            this.calendarsEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarsEditor.Name = "calendarsEditor";
            // 
            // calendarAssigning
            // 
            this.calendarAssigning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarAssigning.Name = "calendarAssigning";
            // 
            // WorkingCalendarsSetupStep
            // 
            this.Controls.Add(this.splitContainerMain);
            this.Name = "WorkingCalendarsSetupStep";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
