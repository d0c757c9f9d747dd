/*
 * Sets up the development canvas to show haulage results. It adds a select tool beside the orbit
 * tool and limits display options and visible items to haulage data. When the base section calls
 * OnInitialized, this section subscribes to changes in the schedule's haul lines and haulage
 * result lines. Adds, deletes and resets on those lists refresh the display menu. It also
 * subscribes to the canvas's first zoom-all, so the first view frames the result lines.
 * OnDisconnectCanvas removes the same three handlers.
 */
using System.ComponentModel;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development;
using MineSched.UI.Development.Sections;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Haulage
{
    class HaulageResultsSection : DevelopmentSection
    {
        /// <summary>
        /// AllowedTools creates this on first read and reuses it on later reads.
        /// </summary>
        HaulageResultsSelectTool selectTool;

        public HaulageResultsSection()
        {
            AllowFiltering = true;
            AllowSelection = true;
        }

        public override Tool3D[] AllowedTools
        {
            get
            {
                // The select tool is bound to the Canvas set at the first read of this property,
                // so a canvas must be connected by then.
                if(selectTool == null)
                    selectTool = new HaulageResultsSelectTool(Canvas);

                return new Tool3D[] { Canvas.View.OrbitTool, selectTool };
            }
        }

        public override Tool3D DefaultTool
        {
            get
            {
                // Unlike AllowedTools, this getter allows a missing canvas and returns null
                // instead of touching Canvas.View.
                if(Canvas == null)
                    return null;
                return Canvas.View.OrbitTool;
            }
        }

        /// <summary>
        /// Creates a VisibilityConstraintForm suitable for filtering the haulage models within this section.
        /// This implementation overrides the <see cref="MineSched.UI.Development.Sections.DevelopmentSection.CreateVisibilityConstraintForm"/> method.
        /// </summary>
        public override IVisibilityConstraintForm CreateVisibilityConstraintForm()
        {
            return new HaulageVisibilityConstraintForm(ScenarioReference, Canvas.FilteredScheduleSetup);
        }

        /// <summary>
        /// Gets the HaulageResultsView that provides node selection and the corresponding data grid.
        /// </summary>
        [DevelopmentPanel("86EA1BDF-2B2B-4C6C-8AE6-A665FABA05EC")]
        public HaulageResultsView HaulageResultsView { get; set; }

        //----------------------------------------------------------------------

        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                // A null scenario counts as not underground, so the four default options are
                // offered.
                bool isDev = CurrentScenario != null && CurrentScenario.Configuration.HasUnderground();
                if (!isDev)
                {
                    return DefaultAvailableDisplayOptions;
                }
                return DevScenarioAvailableDisplayOptions; 
            }
        }

        private Option[] DefaultAvailableDisplayOptions
        {
            get
            {
                // The display options shown when in this view.
                return new[] { Option.HaulageResults, Option.LoadingNodes, Option.DumpingNodes, Option.Velocities,  };
            }
        }

        protected Option[] DevScenarioAvailableDisplayOptions
        {
            get
            {
                // new Option[1] holds one element with Option's default value. The underground
                // list therefore has five entries: the four defaults followed by that element.
                return DefaultAvailableDisplayOptions.Concat(new Option[1]).ToArray();
            }
        }

        protected override Option[] AutoDisplayOptions
        {
            // The base section's display-options handler turns these on automatically, in addition
            // to making them available.
            get { return new[] { Option.HaulageResults }; }
        }

        protected override IScheduleItemFilter SectionFilter
        {
            get
            {
                // Accepts every haulage result line. The name filters use FilterHelper.Nothing for
                // headings and for locations only, so other schedule items pass.
                return new AndFilter(HaulageResultLineFilter.AcceptAll, new NameFilter(FilterHelper.Nothing, ScheduleItemFilterOption.Development), new NameFilter(FilterHelper.Nothing, ScheduleItemFilterOption.Production)); 
            }
        }

        //-------------------------------------------------------------------------------------------------

        protected override void OnInitialized()
        {
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Resources.HaulageResults_Section_Orbit_Tool_Feedback);
            // Both lists share one handler. OnDisconnectCanvas removes these subscriptions through
            // whatever CurrentSchedule returns at that time.
            CurrentSchedule.HaulLines.ListChanged += Haulage_ListChanged;
            CurrentSchedule.HaulageResultLines.ListChanged += Haulage_ListChanged;
            Canvas.FirstZoomAll += Canvas_FirstZoomAll;

            Canvas.UpdateDisplayMenuItems(false);
        }

        protected override void OnDisconnectCanvas()
        {
            CurrentSchedule.HaulLines.ListChanged -= Haulage_ListChanged;
            CurrentSchedule.HaulageResultLines.ListChanged -= Haulage_ListChanged;
            Canvas.FirstZoomAll -= Canvas_FirstZoomAll;
        }

        void Haulage_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only structural changes refresh the menu; ItemChanged and the other change types are
            // ignored. The refresh is queued on the canvas ActionQueue instead of running inside
            // the list event.
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
                Canvas.ActionQueue.Add(() => Canvas.UpdateDisplayMenuItems(false));
        }

        void Canvas_FirstZoomAll(object sender, ZoomAllEventArgs e)
        {
            // With no result lines, the event args are left unchanged and the first zoom-all keeps
            // the mode the canvas already set.
            if (CurrentSchedule.HaulageResultLines.Any())
            {
                e.ZoomToExtentsMode = ZoomToExtentsMode.SpecificObjects;
                e.ZoomObjects = CurrentSchedule.HaulageResultLines;
            }
        }
    }
}
