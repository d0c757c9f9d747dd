/*
 * Hosts haulage setup in the development view, with filtering and selection turned off. The tools
 * offered are orbit and a haulage selection tool, with orbit as the default. Display options
 * depend on the scenario: an underground configuration adds loading costs to the default list.
 * OnInitialized subscribes to changes in the schedule's haul lines and to the canvas's first
 * zoom-all, and OnDisconnectCanvas removes both subscriptions. Adding, deleting or resetting haul
 * lines refreshes the display menu, and the first zoom-all frames the haul lines when any exist.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.Development;
using MineSched.UI.Development.Sections;
using MineSched.UI.Development.Tools;
using MineSched.Util.Localization;
using com = MineSched.Util.Localization.Localizer;

namespace MineSched.UI.SetupSchedule.Haulage
{
    class HaulageSection : DevelopmentSection
    {
        public HaulageSection()
        {
            AllowFiltering = false;
            AllowSelection = false;
        }

        /// <summary>
        /// The select tool is built on the first read of AllowedTools and reused after that, though
        /// a new array is returned on each read. Canvas must already be set at that first read,
        /// whereas DefaultTool returns null when there is no canvas.
        /// </summary>
        private HaulageSelectTool selectTool;
        public override Tool3D[] AllowedTools
        {
            get
            {
                if (selectTool == null)
                    selectTool = new HaulageSelectTool(Canvas);
                return new Tool3D[]
                           {
                               Canvas.View.OrbitTool,
                               selectTool
                           };
            }
        }

        public override Tool3D DefaultTool
        {
            get
            {
                return Canvas == null ? null : Canvas.View.OrbitTool;
            }
        }

        [DevelopmentPanel("B592F0D8-30A5-439C-91A7-4BC6F4631A59")]
        public HaulageGeometryView HaulageGeometryView { get; set; }

        [DevelopmentPanel("5F4DB1B1-B88F-4ED9-AF8C-7A282CB6DB06")]
        public TrucksSummary TrucksSummary { get; set; }

        [DevelopmentPanel("74DF3254-DAF6-4C2A-91FA-CFC50A27D5C6")]
        public HaulageView HaulageView { get; set; }

        protected override Model.DisplayOptions.Option[] AvailableDisplayOptions 
        {
            get 
            {
                // A null scenario counts as having no underground, so the default option list is
                // used.
                bool hasUnderground = CurrentScenario != null && CurrentScenario.Configuration.HasUnderground();

                return hasUnderground ? DevScenarioAvailableDisplayOptions : DefaultAvailableDisplayOptions;
            }
        }
        Model.DisplayOptions.Option[] DefaultAvailableDisplayOptions 
        { 
            get 
            {
                return new Model.DisplayOptions.Option[]
                    {
                        Model.DisplayOptions.Option.HaulLines,
                        Model.DisplayOptions.Option.DisplayDots,
                        Model.DisplayOptions.Option.HaulLineNames,
                        Model.DisplayOptions.Option.ShowDots,
                        Model.DisplayOptions.Option.ShowData,
                    }; 
            } 
        }
        protected Model.DisplayOptions.Option[] DevScenarioAvailableDisplayOptions
        {
            get
            {
                var baseArray = DefaultAvailableDisplayOptions;

                // The extra option goes after the defaults: the five default options plus
                // ShowLoadingCosts give six, with ShowLoadingCosts last.
                return baseArray.Concat(new Model.DisplayOptions.Option[] {Model.DisplayOptions.Option.ShowLoadingCosts}).ToArray();
            }
        }
        protected override Model.DisplayOptions.Option[] AutoDisplayOptions
        {
            get
            {
                return new Model.DisplayOptions.Option[]
                    {
                        Model.DisplayOptions.Option.HaulLines,
                    };
            }
        }
        protected override IScheduleItemFilter SectionFilter
        {
            get { return new NameFilter(FilterHelper.Nothing, ScheduleItemFilterOption.Both); }
        }
        protected override void OnInitialized()
        {
            Canvas.View.OrbitTool.ToolFeedback = com.Format(() => UI.Properties.Resources.Haulage_Section_Orbit_Tool_Feedback);
            // Each subscription here has a matching removal in OnDisconnectCanvas, so both lists
            // must change together to avoid handlers left attached.
            CurrentSchedule.HaulLines.ListChanged += HaulLines_ListChanged;
            Canvas.FirstZoomAll += Canvas_FirstZoomAll;

            Canvas.UpdateDisplayMenuItems(false);            
        }

        protected override void OnDisconnectCanvas()
        {
            CurrentSchedule.HaulLines.ListChanged -= HaulLines_ListChanged;
            Canvas.FirstZoomAll -= Canvas_FirstZoomAll;
        }

        private void HaulLines_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions, deletions and resets refresh the menu. Edits to an existing haul
            // line, moves and descriptor changes leave it as it is.
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.Reset)
                Canvas.UpdateDisplayMenuItems(false);
        }
        private void Canvas_FirstZoomAll(object sender, ZoomAllEventArgs e)
        {
            // With no haul lines, the event arguments are left untouched and the canvas keeps its
            // own zoom-all behaviour.
            if(CurrentSchedule.HaulLines.Any())
            {
                e.ZoomToExtentsMode = ZoomToExtentsMode.SpecificObjects;
                e.ZoomObjects = CurrentSchedule.HaulLines;
            }
        }
    }
}
