/*
 * Edits the schedule's initial surface priority definitions by reusing the surface priority
 * changes editor with base(false). It binds to SurfaceInitialPriorityDefinitions and rebinds
 * whenever the schedule replaces that list. It also sets up a sheet editing controller that does
 * not allow new rows. Its Init override runs from the base constructors and replaces the base
 * setup rather than extending it.
 */
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MineSched.UI.SetupSchedule.Detail
{
    [ToolboxItem(true)]
    public class InitialSurfacePrioritiesEditList : SurfacePriorityChangesEditList
    {
        private PriorityDefinitionsSheetEditingController modalSheetEditingController;

        public InitialSurfacePrioritiesEditList()
            : base(false)
        {
        }

        public override string ControlTitle => Localizer.Format(() => Resources.InitialProductionPrioritiesEditList_ControlTitle_Initial_Production_Priorities);

        public override string LocationsColumnCaption => Localizer.Format(() => Resources.Location_Column_Caption);

        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
            // common list controls fire event incorrectly here when updating their layout. Ignore it.
        }

        protected override void OnConnectScenarioReference()
        {
            // Rebuilt on every scenario connection, taking the values ModeController,
            // ScenarioReference and CurrentDevelopment hold at this moment.
            modalSheetEditingController = new PriorityDefinitionsSheetEditingController(PriorityDefinitionsGridView, commonListControls, CommonListControls.ItemCount)
            {
                AllowNewRows = false,
                FilterModeController = ModeController,
                ScenarioReference = ScenarioReference,
                DevelopmentSetup = CurrentDevelopment,
                BasePrioritiesEditList = this
            };
        }

        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.SurfaceInitialPriorityDefinitions;
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SurfaceInitialPriorityDefinitions"))
            {
                // Moving the handler off the old list before the swap and onto the new one after
                // it keeps only the current list wired; BeginInvoke queues the work on the
                // control's UI thread rather than running it inside the notification.
                Action action = delegate
                {
                    PriorityDefinitions.ListChanged -= PriorityDefinitionsListChanged;
                    PriorityDefinitions = CurrentSchedule.SurfaceInitialPriorityDefinitions;
                    PriorityDefinitions.ListChanged += PriorityDefinitionsListChanged;
                    UpdateDataSources();
                };

                BeginInvoke(action);
            }
        }

        protected override string GridLayoutKey => "InitialSurfacePrioritiesGrid";

        /// <summary>
        /// Runs from the base constructors before this class's constructor body; skipping base.Init
        /// leaves the advanced settings category null instead of SurfacePriorityDefinitions.
        /// </summary>
        protected override void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;

            advancedModeController.Category = null;
            advancedModeController.EnableSpreadsheetView = false;
        }
    }
}
