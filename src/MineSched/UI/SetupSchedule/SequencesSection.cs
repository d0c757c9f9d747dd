/*
 * Provides the schedule-setup view section for manual sequences and for the development and
 * production priority lists. It offers the orbit, select and create-manual-sequence tools. The
 * last two are built once and then enabled or disabled from two inputs: whether precedences are
 * spreadsheet-driven in the scenario's advanced settings, and which of the five panels is showing.
 * Connecting a scenario subscribes every panel's VisibleChanged to that re-check, and
 * disconnecting removes those subscriptions. Connecting the canvas wires the Delete key to remove
 * the selected manual precedence. AllowedTools and the re-check read CurrentScenario, Canvas and
 * all five panels, so these must be set before either runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development.Sections;
using MineSched.UI.Development.Tools;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.UI.SetupSchedule.Tools;
using MineSched.UI.Visualisation;
using MineSched.Logic.ScheduleSetup;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.UI.DX;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.UI.SetupSchedule
{
    class SequencesSection : DevelopmentSection
    {
        /// <summary>
        /// Created lazily in AllowedTools and reused afterwards. Their initial EnabledButton state
        /// comes from that first read, and later changes arrive through
        /// UpdateViewForSpreadsheetMode.
        /// </summary>
        private SelectTool selectTool;
        private CreateManualSequencesTool createManualSequencesTool;

        #region Tools
        public override Tool3D[] AllowedTools
        {
            get
            {
                bool disableSelect, disableCreateManualSequence;
                // A null sender makes the check use the panels' current Visible flags. The check
                // can also switch Canvas.CurrentTool to the orbit tool as a side effect.
                CheckAdvancedSettings(null, out disableCreateManualSequence, out disableSelect);

                if(selectTool == null)
                {
                    selectTool = new SelectTool(Canvas)
                    {
                        EnabledButton = !disableSelect
                    };
                }

                if(createManualSequencesTool == null)
                {
                    createManualSequencesTool = new CreateManualSequencesTool(Canvas)
                    {
                        EnabledButton = !disableCreateManualSequence
                    };
                    // Subscribing only inside the creation branch means repeated reads of
                    // AllowedTools never add the handler twice.
                    createManualSequencesTool.ButtonPressed += OnCreateManualSequenceToolPressed;
                }
                // A new array is built on every read, with the orbit tool first; the tool
                // instances inside it are the shared ones.
                return new Tool3D[]
                {
                    Canvas.View.OrbitTool,
                    selectTool,
                    createManualSequencesTool,
                };
            }
        }
        #endregion

        #region Panels
        /// <summary>
        /// These panels are dereferenced without null checks by CheckAdvancedSettings and the
        /// scenario connect and disconnect handlers, so they must be populated before either runs.
        /// </summary>
        [DevelopmentPanel("355889AE-1006-4ba2-A1EE-5C4A61515DBB")]
        public ManualSequenceList SequencesList { get; set; }

        [DevelopmentPanel("EB78D935-5E14-4C82-B3D5-86BD03CE2830")]
        public InitialDevelopmentPrioritiesEditList InitialDevelopmentPriorities { get; set; }

        [DevelopmentPanel("DB3B149B-9857-41EB-BDFD-02B1FDF83775")]
        public InitialProductionPrioritiesEditList InitialProductionPriorities { get; set; }

        [DevelopmentPanel("FCE7DB7E-81BA-4133-BA50-6EDEA32F2E06")]
        public DevelopmentPriorityChangesEditList DevelopmentPriorityChanges { get; set; }

        [DevelopmentPanel("6A480031-8B16-4024-AFA2-A40D9A7DCEFC")]
        public ProductionPriorityChangesEditList ProductionPriorityChanges { get; set; }
        #endregion

        protected override DisplayOptions.Option[] AvailableDisplayOptions
        {
            get
            {
                return new[]
                       {
                           DisplayOptions.Option.HeadingNames,
                           DisplayOptions.Option.Directions,
                           DisplayOptions.Option.WallOutlines,
                           DisplayOptions.Option.WallSolids,
                           DisplayOptions.Option.StartPoints,
                           DisplayOptions.Option.ParameterChanges,
                           DisplayOptions.Option.TrackingDates,
                           DisplayOptions.Option.Connections,
                           DisplayOptions.Option.Precedences,
                           DisplayOptions.Option.HeadingResources,
                           DisplayOptions.Option.HeadingRates,
                           DisplayOptions.Option.HeadingPriorities,
                           DisplayOptions.Option.RateChanges,
                           DisplayOptions.Option.ParameterValues,
                           DisplayOptions.Option.Locations,
                           DisplayOptions.Option.LocationNames,
                           DisplayOptions.Option.LocationResources,
                           DisplayOptions.Option.LocationRates,
                           DisplayOptions.Option.LocationPriorities,
                           DisplayOptions.Option.Centrelines
                       };
            }
        }

        /// <summary>
        /// Both entries also appear in AvailableDisplayOptions.
        /// </summary>
        protected override DisplayOptions.Option[] AutoDisplayOptions
        {
            get
            {
                return new[]
                       {
                           DisplayOptions.Option.Precedences,
                           DisplayOptions.Option.Locations
                       };
            }
        }

        /// <summary>
        /// Returns the first ManualPrecedence among the canvas selection, or null when none is
        /// selected. The setter replaces the whole selection with the single value through
        /// SelectionAction.Set.
        /// </summary>
        internal ManualPrecedence SelectedManualPrecedence
        {
            get
            {
                var objects = Canvas.Selection.SelectedObjects.OfType<ManualPrecedence>().ToList();
                if(!objects.Any())
                {
                    return null;
                }
                return objects.First();
            }
            set
            {
                Selection.SetSelectionSingle(value, SelectionAction.Set);
            }
        }

        /// <summary>
        /// Pressing the create tool's button brings the sequence list panel into view.
        /// </summary>
        protected void OnCreateManualSequenceToolPressed(object sender, EventArgs eventArgs)
        {
            ShowPanel(SequencesList);
        }

        protected override void OnAdvancedSettingsChanged()
        {
            UpdateViewForSpreadsheetMode();
        }

        /// <summary>
        /// The sender is the panel whose visibility changed. Passing it on makes the check count
        /// only that panel as shown, instead of reading every Visible flag.
        /// </summary>
        private void OnTabVisibilityChanged(object sender, EventArgs e)
        {
            UpdateViewForSpreadsheetMode(sender);
        }

        private void UpdateViewForSpreadsheetMode(object sender = null)
        {
            // The check dereferences CurrentScenario and Canvas, so nothing happens until both are
            // available.
            if(CurrentScenario == null || !CanvasIsAvailable)
            {
                return;
            }

            bool disableSelect, disableCreateManualSequence;
            bool reasonsToDisableSelectOrManSeq = CheckAdvancedSettings(sender, out disableCreateManualSequence, out disableSelect);

            // Selection and filtering stay allowed only when no disabling condition applies.
            AllowSelection = !reasonsToDisableSelectOrManSeq;
            AllowFiltering = !reasonsToDisableSelectOrManSeq;

            // Toolbar items are matched to tools through their Tag. Both the bar item and the
            // tool's EnabledButton are set, keeping them the same as what AllowedTools applies.
            foreach(DevExpress.XtraBars.BarButtonItem button in SetupStep.ToolItems)
            {
                if(button.Tag is CreateManualSequencesTool)
                {
                    button.Enabled = !disableCreateManualSequence;
                    ((Tool3D)button.Tag).EnabledButton = !disableCreateManualSequence;
                }
                else if(button.Tag is SelectTool)
                {
                    button.Enabled = !disableSelect;
                    ((Tool3D)button.Tag).EnabledButton = !disableSelect;
                }
            }

            // Going back to orbit tool
            if(Canvas != null && !Canvas.CurrentTool.EnabledButton)
            {
                Canvas.CurrentTool = Canvas.View.OrbitTool;
            }

            // Runs last, so the toolbars reflect the AllowSelection and AllowFiltering values set
            // above.
            SetupStep.UpdateSelectionAndFilterToolbars();
        }

        /// <summary>
        /// Returns true when creating manual sequences must be disabled. With a null sender each
        /// flag comes from panel visibility. Otherwise only the sender's panel type counts, and the
        /// extra type tests keep the initial-priority lists out of the "changes" flag. Example:
        /// with spreadsheet-driven precedences and a ProductionPriorityChangesEditList sender,
        /// creation and select are both disabled. With an InitialProductionPrioritiesEditList
        /// sender, nothing is disabled.
        /// </summary>
        private  bool CheckAdvancedSettings(object sender, out bool reasonsToDisableCreateManualSequences, out bool reasonsToDisableSelect)
        {
            bool reasonsToDisableCreateManualSeqAction = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Precedences);
            bool reasonsToDisableCreateManualSeqDev = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Precedences);

            bool showManSeqList = sender == null ? SequencesList.Visible : sender is ManualSequenceList ? true : false;

            bool showADevPriorityChangesList = sender == null ? DevelopmentPriorityChanges.Visible || ProductionPriorityChanges.Visible :
                (sender is DevelopmentPriorityChangesEditList && !((sender as DevelopmentPriorityChangesEditList) is InitialDevelopmentPrioritiesEditList)) ||
                (sender is ProductionPriorityChangesEditList && !((sender as ProductionPriorityChangesEditList) is InitialProductionPrioritiesEditList));

            bool showPriorityListsWithoutChanges = sender == null ? InitialDevelopmentPriorities.Visible || InitialProductionPriorities.Visible :
                ((sender is InitialDevelopmentPrioritiesEditList || sender is InitialProductionPrioritiesEditList));

            // Disabling needs spreadsheet-driven precedences together with the sequence list or a
            // priority-changes list shown. Without spreadsheet-driven precedences this is always
            // false.
            var reasonsToDisable = (reasonsToDisableCreateManualSeqAction && showManSeqList) || (reasonsToDisableCreateManualSeqDev && showADevPriorityChangesList);

            reasonsToDisableCreateManualSequences = reasonsToDisable;

            // Independent of spreadsheet mode: when the create tool is active and any priority
            // list is shown, the canvas falls back to the orbit tool.
            if (Canvas.CurrentTool == createManualSequencesTool)
            {
                if (showPriorityListsWithoutChanges || showADevPriorityChangesList)
                {
                    Canvas.CurrentTool = Canvas.View.OrbitTool;
                }
            }

            // Select stays enabled while an initial-priority list is shown, even when creation is
            // disabled.
            reasonsToDisableSelect = reasonsToDisable && !showPriorityListsWithoutChanges;

            return reasonsToDisable;
        }

        /// <summary>
        /// Each subscription here is matched by a removal in OnDisconnectScenario, so a reconnect
        /// does not double the handler.
        /// </summary>
        protected override void OnConnectScenario()
        {
            SequencesList.VisibleChanged += OnTabVisibilityChanged;
            InitialDevelopmentPriorities.VisibleChanged += OnTabVisibilityChanged;
            DevelopmentPriorityChanges.VisibleChanged += OnTabVisibilityChanged;
            InitialProductionPriorities.VisibleChanged += OnTabVisibilityChanged;
            ProductionPriorityChanges.VisibleChanged += OnTabVisibilityChanged;
        }

        protected override void OnDisconnectScenario()
        {
            SequencesList.VisibleChanged -= OnTabVisibilityChanged;
            InitialDevelopmentPriorities.VisibleChanged -= OnTabVisibilityChanged;
            DevelopmentPriorityChanges.VisibleChanged -= OnTabVisibilityChanged;
            InitialProductionPriorities.VisibleChanged -= OnTabVisibilityChanged;
            ProductionPriorityChanges.VisibleChanged -= OnTabVisibilityChanged;
        }

        protected override void OnConnectCanvas()
        {
            Canvas.DeleteKeyPressed += Canvas_DeleteKeyPressed;
            // The orbit tool's feedback text is set here and cleared to an empty string on
            // disconnect.
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() =>
                                                                  Properties.Resources.
                                                                      Precedences_Section_Orbit_Tool_Feedback);
        }

        protected override void OnDisconnectCanvas()
        {
            Canvas.DeleteKeyPressed -= Canvas_DeleteKeyPressed;
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }

        /// <summary>
        /// Delete removes the selected manual precedence from the current development, but only
        /// while a SelectTool or CreateSequencesTool is current. It does nothing when no precedence
        /// is selected.
        /// </summary>
        private void Canvas_DeleteKeyPressed(object sender, EventArgs e)
        {
            if(Canvas.CurrentTool is SelectTool || Canvas.CurrentTool is CreateSequencesTool)
            {
                var selectedSequence = SelectedManualPrecedence;
                if((selectedSequence != null))
                {
                    Canvas.CurrentDevelopment.ManualPrecedences.Remove(selectedSequence);
                }
            }
        }
    }
}
