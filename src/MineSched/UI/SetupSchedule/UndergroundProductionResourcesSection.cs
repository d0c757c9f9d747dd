/*
 * Sets up the schedule-setup section for underground mining locations, which hosts panels for
 * resources, resource capacities, rates and group location constraints. When a scenario connects,
 * it subscribes to the schedule's mining resource list, the resources panel's rule-created event,
 * toolbox updates and panel visibility changes, and it removes the same handlers on disconnect.
 * Visibility changes, toolbox updates and advanced-setting changes all lead to UpdateView.
 * UpdateView locks the resources list, selection, filtering and the select tool while a
 * spreadsheet-driven category's panel is in use, and it puts the canvas on the orbit tool. Other
 * handlers bring the capacities or rates panel forward when resources or rates are added.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraBars;

using MineSched.Graphics3D;
using static MineSched.Model.AdvancedSettings;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development;
using MineSched.UI.Development.Sections;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule
{
    class UndergroundProductionResourcesSection : DevelopmentSection
    {
        [DevelopmentPanel("F6611997-0272-4352-91D2-C75D65562E2B")]
        public ResourcesList ResourcesList { get; set; }
        [DevelopmentPanel("DAA0C650-07D6-49e6-8237-F267DD5DCC29")]
        public ResourceCapacitiesList ResourcesCapacitiesList { get; set; }
        [DevelopmentPanel("224A28E9-4B39-4752-AC10-4E44BF09A3AF")]
        public UndergroundRatesSummary RatesList { get; set; }
        [DevelopmentPanel("8399DE9B-C512-4217-8297-7831CAD5A573")]
        public UndergroundGroupLocationConstraintsSummary GroupLocationConstraintsSummary { get; set; }

        public override Tool3D[] AllowedTools
        {
            get
            {
                // The select tool is disabled only when a spreadsheet-driven category's own panel
                // is visible. For example, if rates are spreadsheet-driven but the rates panel is
                // hidden and capacities are entered manually, the value is false and the tool
                // stays enabled.
                bool spreadsheetHidesManualResourceCapacityEntry = 
                    ( CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.ProductionRates) && RatesList.Visible ) || 
                    ( CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.ResourceCapacities) && ResourcesCapacitiesList.Visible );

                return new Tool3D[]
                {
                    this.Canvas.View.OrbitTool,
                    new SelectTool(this.Canvas)
                        {
                            EnabledButton = !spreadsheetHidesManualResourceCapacityEntry
                        },
                };
            }
        }

        protected override IScheduleItemFilter SectionFilter
        {
            // Limits the section's schedule items to mining locations whose configuration is
            // underground.
            get { return new LocationFilter(LocationDefinition.LocationTypes.Mining, LocationDefinition.LocationConfiguration.Underground); }
        }

        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new Option[]
                {
                    Option.ShowScheduleGrid,
                    Option.VisibilityPanel,
                    Option.ZoomToScheduleArea,
                    Option.ZoomToSelectionArea,
                    Option.ZoomToFilteredArea,
                    Option.ZoomToCurrentTime,
                    Option.FilterPanel
                };
            }
        }
        /// <summary>
        /// These are the options turned on automatically, drawn mostly from the available list,
        /// plus Locations.
        /// </summary>
        protected override Option[] AutoDisplayOptions
        {
            get
            {
                return new Option[]
                {
                    Option.Locations,
                    Option.ZoomToSelectionArea,
                    Option.ZoomToFilteredArea
                };
            }
        }

        protected override void OnConnectScenario()
        {
            // Gives this capacities grid its own layout key, so its saved layout is kept apart
            // from other uses of the same list control.
            ResourcesCapacitiesList.GridLayoutKey = "UndergroundProductionResourceCapacitiesGrid";

            this.CurrentSchedule.MiningResources.ListChanged += Resources_ListChanged;
            this.ResourcesList.ResourceCapacityRuleCreated += ResourcesList_ResourceCapacityRuleCreated;

            // consider whether or not this section is in the middle of editing an item
            SetupStep.ToolboxUpdated += SetupStep_ToolboxUpdated;

            // These handlers pass the panel that changed as the sender, so UpdateView judges that
            // panel alone.
            ResourcesCapacitiesList.VisibleChanged += OnTabVisibilityChanged;
            RatesList.VisibleChanged += OnTabVisibilityChanged;
            GroupLocationConstraintsSummary.VisibleChanged += OnTabVisibilityChanged;
        }

        void OnTabVisibilityChanged(object sender, EventArgs e)
        {
            UpdateView(sender);
        }

        /// <summary>
        /// Removes exactly the handlers added in OnConnectScenario. If one were left attached,
        /// reconnecting would subscribe it twice and its handler would run twice per event.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            this.CurrentSchedule.MiningResources.ListChanged -= Resources_ListChanged;
            this.ResourcesList.ResourceCapacityRuleCreated -= ResourcesList_ResourceCapacityRuleCreated;

            SetupStep.ToolboxUpdated -= SetupStep_ToolboxUpdated;

            ResourcesCapacitiesList.VisibleChanged -= OnTabVisibilityChanged;
            RatesList.VisibleChanged -= OnTabVisibilityChanged;
            GroupLocationConstraintsSummary.VisibleChanged -= OnTabVisibilityChanged;
        }

        protected override void OnConnectCanvas()
        {
            this.Canvas.DevelopmentRatesAdded += Canvas_ProductionRatesAdded;
            // The orbit tool shows localized guidance while this canvas is connected, and the text
            // is cleared again on disconnect.
            this.Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Resources.Underground_Production_Resources_Section_Orbit_Tool_Feedback);
        }

        protected override void OnDisconnectCanvas()
        {
            this.Canvas.DevelopmentRatesAdded -= Canvas_ProductionRatesAdded;
            this.Canvas.View.OrbitTool.ToolFeedback = String.Empty;
        }

        protected override void OnAdvancedSettingsChanged()
        {
            UpdateView();
        }

        void Canvas_ProductionRatesAdded(object sender, EventArgs e)
        {
            this.ShowPanel(this.RatesList);
        }

        void ResourcesList_ResourceCapacityRuleCreated(object sender, ResourceCapacityRuleCreatedEventArgs e)
        {
            // A newly created capacity rule opens directly for editing in the capacities panel.
            this.ResourcesCapacitiesList.EditCapacity(e.Rule);
        }

        void Resources_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Edits to a resource refresh both the capacities grid and the rates grid, since both
            // show resource data. Additions bring the capacities panel forward, and all other
            // change kinds are ignored.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                ResourcesCapacitiesList.RefreshGrid();
                RatesList.RefreshGrid();
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.ShowPanel(ResourcesCapacitiesList);
            }
        }

        void UpdateView(object sender = null)
        {
            // Nothing is updated while the canvas is unavailable.
            if (CanvasIsAvailable)
            {
                var spreadsheetManualResourcesRates =
                    CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.ProductionRates);
                var spreadsheetManualResourcesCapacities =
                    CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.ResourceCapacities);

                // With no sender, both spreadsheet-driven panels are checked against their Visible
                // flags. With a sender, only the sender's type decides, and its Visible flag is
                // not read. For example, if capacities are spreadsheet-driven and the group
                // constraints panel raises the event, the result is false.
                var spreadsheetManagingUI = sender == null
                                                ? (spreadsheetManualResourcesRates && RatesList.Visible) ||
                                                  (spreadsheetManualResourcesCapacities && ResourcesCapacitiesList.Visible)
                                                : (spreadsheetManualResourcesRates && sender is UndergroundRatesSummary) ||
                                                  (spreadsheetManualResourcesCapacities && sender is ResourceCapacitiesList);

                // One flag drives the resources list, selection and filtering together, so they
                // are always enabled or disabled as a set.
                this.ResourcesList.Enabled = !spreadsheetManagingUI;
                this.AllowSelection = !spreadsheetManagingUI;
                this.AllowFiltering = !spreadsheetManagingUI;

                // Only toolbar items tagged with a SelectTool are changed. Both the bar button and
                // the tool's own EnabledButton are set, so they cannot disagree.
                foreach (BarButtonItem toolItem in SetupStep.ToolItems)
                {
                    if (toolItem.Tag is SelectTool)
                    {
                        toolItem.Enabled = !spreadsheetManagingUI;

                        if (toolItem.Tag is Tool3D)
                            (toolItem.Tag as Tool3D).EnabledButton = !spreadsheetManagingUI;
                    }
                }

                // Switching to the orbit tool means no selection tool stays active after selection
                // has been disallowed.
                if (spreadsheetManagingUI && this.Canvas != null)
                    this.Canvas.CurrentTool = this.Canvas.View.OrbitTool;

                // Runs after AllowSelection and AllowFiltering are set, so the toolbars show the
                // new state.
                SetupStep.UpdateSelectionAndFilterToolbars();
            }
        }

        void SetupStep_ToolboxUpdated(object sender, EventArgs e)
        {
            // A rebuilt toolbox gets fresh tool items, so the enabled states are applied again.
            UpdateView();
        }
    }
}
