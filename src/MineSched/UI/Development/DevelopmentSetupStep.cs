/*
 * Hosts a development canvas with a toolbox, a filter bar and a selection bar for the connected
 * scenario, and sends user actions from them to the schedule setup view model and the current
 * development section. OnConnectScenario builds a DevelopmentSectionSwitcher and a
 * ScheduleSetupViewModel, then routes filter, selection and display-option change events into
 * FilteredOrSelectedHeadingsChanged. That handler posts a repaint and a toolbar refresh. Whenever
 * the switcher connects a section, the toolbox is rebuilt from that section's allowed tools and an
 * active tool is chosen. OnDisconnectScenario undoes the subscriptions and disposes the switcher
 * and the view model. Many handlers read the view model without a null check, so they rely on a
 * scenario being connected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.PrepareModel;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleEngineConverter;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.Model.Haulage;
using MineSched.Model.Validation;
using MineSched.UI.Development.Sections;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX;
using MineSched.UI.DX.RunTimeCustomisation;
using MineSched.UI.Properties;
using MineSched.UI.RunTimeCustomisation;
using MineSched.UI.Visualisation;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.RuntimeResources;
using MineSched.WinForms;
using PSTaskDialog;
using DialogResult=System.Windows.Forms.DialogResult;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Provides a drawing space for the sceme, schedule and results development.
    /// </summary>
    [ToolboxItem(false)]
    public partial class DevelopmentSetupStep : TaskPanel
    {
        /// <summary>
        /// The headings glyph set is used by UpdateSelectionToolbar for heading-oriented sections.
        /// These are the same images the designer assigns to the selection and clear buttons, so
        /// the toolbar looks the same before the first update.
        /// </summary>
        private static readonly Bitmap IconHeadingsSelectAll = Resources._37selectall16;
        private static readonly Bitmap IconHeadingsSelectNone = Resources._38selectnone16;
        private static readonly Bitmap IconHeadingsSelectPrevious = Resources._54left16;
        private static readonly Bitmap IconHeadingsSelectNext = Resources._55right16;

        /// <summary>
        /// The locations glyph set is used by UpdateSelectionToolbar for the 3D production, haulage
        /// and 3D evaluate sections.
        /// </summary>
        private static readonly Bitmap IconLocationsSelectAll = Resources._11add16;
        private static readonly Bitmap IconLocationsSelectNone = Resources._12delete16;
        private static readonly Bitmap IconLocationsSelectPrevious = Resources._13left16;
        private static readonly Bitmap IconLocationsSelectNext = Resources._14right16;

        /// <summary>
        /// The combined glyph set is used by UpdateSelectionToolbar for every section not listed in
        /// its switch, including when no section is current.
        /// </summary>
        private static readonly Bitmap IconCombinedSelectAll = Resources._05add16;
        private static readonly Bitmap IconCombinedSelectNone = Resources._06delete16;
        private static readonly Bitmap IconCombinedSelectPrevious = Resources._07left16;
        private static readonly Bitmap IconCombinedSelectNext = Resources._08right16;

        /// <summary>
        /// Indicates if this setup step has been loaded since being constructed.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The control to select which development section to display
        /// </summary>
        private DevelopmentSectionSwitcher sectionSwitcher;

        /// <summary>
        /// Provides logic to manage the current schedule definition covered by this step.
        /// </summary>
        private ScheduleSetupViewModel scheduleSetupViewModel;

        /// <summary>
        /// Updating the tool buttons iterates through the child items of each control
        /// within the step. This flag allows us to prevent events triggered by this process
        /// updating the tools themselves.
        /// </summary>
        private bool inUpdateToolButtons = false;

        /// <summary>
        /// Created on the first Show Options click and reused by later clicks; it is never set back
        /// to null in this class.
        /// </summary>
        private DevelopmentOptionsForm optionsForm;

        /// <summary>
        /// Last active tool when we deactivate the section.
        /// </summary>
        private Tool3D lastClickedTool;

        /// <summary>
        /// Indicates the batched control's raw counter value - e.g. values greater
        /// than 0 mean the batched controls are suspended and incremental
        /// upadtes should not take place as they will be recalculated in one go when
        /// the suspension is removed (when the updater value gets back to 0);
        /// </summary>
        private readonly BeginEndUpdater layoutUpdater;

        /// <summary>
        /// Updating the selection forces themodel to re-render setting a new selection however if
        /// the selection is by wildcard manager then the full query text box is cleared and then set again
        /// with each character entered as more and more locations because selected. to togle this occurring
        /// we use the manager selecting by name to ignore the selection from the model
        /// </summary>
        private bool selectingByName;

        /// <summary>
        /// Constructs an instance of the setup step
        /// </summary>
        public DevelopmentSetupStep()
        {
            // BeginLayoutUpdate and EndLayoutUpdate are passed in as the suspend and resume
            // callbacks. UpdateLayout hands out blocks from this updater, so nested using blocks
            // share a single suspension.
            layoutUpdater = new BeginEndUpdater(BeginLayoutUpdate, EndLayoutUpdate);

            inUpdateToolButtons = false;

            // We need to track the load event to make this control function correctly.
            loaded = false;

            // Initialize the step display
            InitializeComponent();
            
            // Never allow the panel popup menu to appear.
            DockManager.PopupMenuShowing += (s, e) => 
                e.Cancel = true;

            // Runs before any scenario is connected. Every enablement that depends on the view
            // model therefore comes out false here: filter undo/redo, all the selection buttons,
            // and Select Next, because isAllowingEverything is false too.
            UpdateToolButtons();

            // The Filter Box Tool property must be set after the filter box tool
            // itself has been created.
            itemFilterDrawBoxTool.Tag = new FilterByBoxTool(Canvas);
            
            // The filter sees keyboard messages before the focused control does.
            // SelectByNameEditKeyHandler always returns false, so the messages are still delivered
            // normally.
            AddEarlyMessageFilter(MessageFiltering.CreateMessageFilter(SelectByNameEditKeyHandler));

            // IsDevelopmentMode is false unless the control already sits under a MainForm, so the
            // menu bar's visibility is settled by what the top-level control is at this point.
            mainMenuBar.Visible = IsDevelopmentMode;
        }

        /// <summary>
        /// Raised when a section becomes the current active section of the setup step
        /// </summary>
        public event EventHandler SectionConnected;

        /// <summary>
        /// Raised when the tool list is updated.
        /// </summary>
        public event EventHandler ToolboxUpdated;

        /// <summary>
        /// Returns the canvas associated with the development step
        /// </summary>
        public DevelopmentCanvas Canvas
        {
            get { return developmentCanvas1; }
        }

        /// <summary>
        /// Gets the raw, unfiltered selection. This may contain objects that are not visibile
        /// or not selectable in the current step.
        /// </summary>
        public SelectionWithHistory UnfilteredSelection
        {
            // This property and the next two return null until OnConnectScenario creates the view
            // model, and again after OnDisconnectScenario disposes it. UpdateToolButtons checks
            // them for null; most click handlers do not.
            get { return scheduleSetupViewModel == null ? null : scheduleSetupViewModel.UnfilteredSelection; }
        }

        /// <summary>
        /// Gets the current temporary selection for this step. This filtered selection object
        /// is never null, but its selection may be empty if no objects are selected.
        /// </summary>
        public FilteredSelection FilteredSelection
        {
            get { return scheduleSetupViewModel == null ? null : scheduleSetupViewModel.FilteredSelection; }
        }

        /// <summary>
        /// Gets the scheduling setup view model that is used to manage the filtered and selected
        /// scheduling definition.
        /// </summary>
        public FilteredScheduleSetup FilteredScheduleSetup
        {
            get { return scheduleSetupViewModel == null ? null : scheduleSetupViewModel.FilteredScheduleSetup; }
        }

        /// <summary>
        /// Gets an IEnumerable that enumerates the tool buttons in the toolbox.
        /// </summary>
        /// <remarks>
        /// Because some of the items are radio-buttons and some are normal buttons, it isn't practical
        /// to use LINQ for this in the enumerator below.
        /// </remarks>
        public IEnumerable<BarButtonItem> ToolItems
        {
            get
            {
                // Only links whose item is a BarButtonItem are yielded, so the fixed-width
                // BarStaticItem that UpdateToolbox appends is skipped.
                foreach (BarItemLink barItemLink in barToolbox.ItemLinks.Cast<BarItemLink>())
                {
                    BarItem item = barItemLink.Item;

                    if (item is BarButtonItem)
                    {
                        yield return (BarButtonItem)item;
                    }
                }

                // The filter box tool sits on the filter bar, not the toolbox, but it is always
                // yielded last so that UpdateToolButtons can set its Down state together with the
                // toolbox tools.
                yield return itemFilterDrawBoxTool;
            }
        }

        internal bool IsDevelopmentMode
        {
            get
            {
                // Defaults to false whenever the top-level control is missing or is not a
                // MainForm, for example before the step is parented.
                bool result = false;
                MainForm mainForm = TopLevelControl as MainForm;

                if (mainForm != null)
                {
                    result = mainForm.App.DevelopmentMode;
                }

                return result;
            }
        }

        internal DockManager DockManager
        {
            get { return dockManager1; }
        }

        private static bool IsAddingSelection
        {
            // ModifierKeys is compared for equality, so the check passes only when Control is the
            // single modifier. With Ctrl+Shift held, neither this nor IsSubtractingSelection
            // matches, and callers fall back to replace/Set.
            get { return (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.ControlKey); }
        }

        private static bool IsSubtractingSelection
        {
            // Same equality rule as IsAddingSelection: Shift must be the only modifier held for a
            // subtraction.
            get { return (Control.ModifierKeys == Keys.Shift || Control.ModifierKeys == Keys.ShiftKey); }
        }

        /// <summary>
        /// Gets whether or not selection is currently allowed in this setup step.
        /// </summary>
        /// <returns>True if selection is currently allowed.</returns>
        private bool AllowSelection
        {
            get
            {
                // False before a scenario is connected and whenever the switcher has no current
                // section, so the selection handlers that check it do nothing in those states.
                return (sectionSwitcher != null
                        && sectionSwitcher.CurrentSection != null
                        && sectionSwitcher.CurrentSection.AllowSelection);
            }
        }

        #region User Control Member Functions

        /// <summary>
        /// Also reached from developmentCanvas1_DragOver, so drags over the canvas and over the
        /// panel both reach the current section, which is cast to IDropHandler.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            if (sectionSwitcher.CurrentSection != null)
            {
                ((IDropHandler)sectionSwitcher.CurrentSection).Over(drgevent);
            }
        }

        /// <summary>
        /// Drops are forwarded the same way as drag-over: the base handler runs first, then the
        /// current section's Drop.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            if (sectionSwitcher.CurrentSection != null)
            {
                ((IDropHandler)sectionSwitcher.CurrentSection).Drop(drgevent);
            }
        }

        /// <summary>
        /// Raises the Load event. Flags this step as loaded and then initialises the display.
        /// </summary>
        /// <param name="e">E contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set before the scenario work below, so an OnConnectScenario that comes later knows
            // it must create graphics and update the display itself.
            loaded = true;

            if (CurrentScenario != null)
            {
                // The overlay shows the initialising text until the queued low-priority action
                // clears it, which happens after work of higher priority in ActionQueue.
                developmentCanvas1.OverlayLabelText = Localizer.Format(() => Resources.DevelopmentCanvas_Initializing);

                ActionQueue.Add(ActionPriority.Low, DoLowPriorityPopulateScene);
            }

            // The designer places the filter and selection bars on dock row 1 under the main menu.
            // Here they move to row 0, filter in column 0 and selection in column 1;
            // ApplyDockRowCol makes the new positions take effect.
            barFilter.DockRow = 0;
            barFilter.DockCol = 0;
            barFilter.ApplyDockRowCol();

            barSelection.DockRow = 0;
            barSelection.DockCol = 1;
            barSelection.ApplyDockRowCol();
			
			// The Development submenu holds Run Prepare Model, the dock layout commands and Show
			// Options. Load is where the step is expected to be parented, so development mode is
			// checked again here.
			itemDevelopment.Visibility = IsDevelopmentMode
                                             ? BarItemVisibility.Always
                                             : BarItemVisibility.Never;

            // Graphics are created on load, and again in OnConnectScenario if a scenario is
            // connected after load. One of the two paths covers each order of load and connection.
            Canvas.DoCreateGraphics();
            UpdateWorkflowSectionSwitcher();
            UpdateDisplay();
        }

        private void DoLowPriorityPopulateScene()
        {
            // The overlay is cleared only if it still holds the initialising text, so any other
            // overlay message set in the meantime stays.
            if (developmentCanvas1.OverlayLabelText == Localizer.Format(() => Resources.DevelopmentCanvas_Initializing))
            {
                developmentCanvas1.OverlayLabelText = string.Empty;
            }
        }

        /// <summary>
        /// Extends the base so that the canvas receives the <see cref="ScenarioReference"/>.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            // Runs before OnConnectScenario in the base flow, so the canvas has its scenario
            // reference before it receives the filtered setup and selection.
            developmentCanvas1.ScenarioReference = ScenarioReference;
        }

        #endregion

        #region Scenario Member Functions

        /// <summary>
        /// Extends <see cref="SetupStep.OnConnectScenario"/> so that we 
        /// subscribe to the filter, selection, display option and design events.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // Every location's 3D representation is synced before the section switcher and view
            // model exist, so the first section has current geometry.
            foreach (LocationDefinition location in CurrentSchedule.Locations)
            {
                LocationHelper.SyncTo3DRepresentation(CurrentScenario, location);
            }

            // The switcher's SectionConnected triggers a toolbox rebuild, and SectionDisconnecting
            // saves the current tool so that the next section can reuse it.
            sectionSwitcher = new DevelopmentSectionSwitcher(this);
            sectionSwitcher.SectionConnected += sectionSwitcher_SectionConnected;
            sectionSwitcher.SectionDisconnecting += sectionSwitcher_SectionDisconnecting;

            // The view model has to exist before the subscriptions below: FilteredScheduleSetup
            // and FilteredSelection are read through it and would be null otherwise.
            scheduleSetupViewModel = new ScheduleSetupViewModel
                                    {
                                        ActionQueue = ActionQueue,
                                        ScenarioReference = ScenarioReference
                                    };

            // Filter changes, selection changes and display option changes all go to one handler,
            // because each of them changes what the canvas draws and which toolbar buttons apply.
            FilteredScheduleSetup.FilterChanged += FilteredOrSelectedHeadingsChanged;
            FilteredSelection.SelectionChanged += FilteredOrSelectedHeadingsChanged;

            //Keep track of display options so that the scene can update accordingly,
            //in particular for location envelope visibility
            CurrentDevelopment.DisplayOptions.DisplayOptionsChanged += FilteredOrSelectedHeadingsChanged;

            // The canvas draws and selects through the same filtered setup and selection objects
            // that the toolbar commands change, so the two stay in step.
            Canvas.FilteredScheduleSetup = FilteredScheduleSetup;
            Canvas.Selection = FilteredSelection;
            
            CurrentDevelopment.Design.HeadingsChanged += Design_HeadingsChanged;

            // Sets the switcher's workflow step, which can connect a section and so rebuild the
            // toolbox; this does nothing until the step has been loaded.
            UpdateWorkflowSectionSwitcher();
            CurrentDevelopment.ResumePrepareModelMonitoring();

            // If the step has not loaded yet, OnLoad creates the graphics and updates the display
            // later.
            if (loaded)
            {
                Canvas.DoCreateGraphics();
                UpdateDisplay();
            }

            
        }

        /// <summary>
        /// Extends <see cref="SetupStep.OnDisconnectScenario"/> so that the event subscriptions
        /// are removed and the section switcher and view model are disposed.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // Each subscription made in OnConnectScenario is removed before the view model is
            // disposed, because FilteredSelection and FilteredScheduleSetup are read through the
            // view model.
            FilteredSelection.SelectionChanged -= FilteredOrSelectedHeadingsChanged;
            CurrentDevelopment.DisplayOptions.DisplayOptionsChanged -= FilteredOrSelectedHeadingsChanged;
            FilteredScheduleSetup.FilterChanged -= FilteredOrSelectedHeadingsChanged;
            CurrentDevelopment.Design.HeadingsChanged -= Design_HeadingsChanged;

            // Pairs with ResumePrepareModelMonitoring in OnConnectScenario.
            CurrentDevelopment.SuspendPrepareModelMonitoring();

            // Make sure that the section switcher is disconnected before we mess around
            // with the scenario.
            if (sectionSwitcher != null)
            {
                sectionSwitcher.SectionConnected -= sectionSwitcher_SectionConnected;
                sectionSwitcher.SectionDisconnecting -= sectionSwitcher_SectionDisconnecting;

                // The switcher is disposed and cleared before the scene is cleared and the view
                // model released, so no section is still attached while the scenario data goes
                // away.
                sectionSwitcher.Dispose();
                sectionSwitcher = null;
            }

            // The scene is cleared and the canvas detached from the filtered setup before the view
            // model behind that setup is disposed.
            developmentCanvas1.View.ClearScene();
            Canvas.FilteredScheduleSetup = null;

            // Disposed last; after this the three view-model properties return null again.
            scheduleSetupViewModel.Dispose();
            scheduleSetupViewModel = null;
        }

        #region RepositoryItem Event Handlers

        private void repositoryItemButtonEditFilter_CloseUp(object sender, CloseUpEventArgs e)
        {
            // The sender is the active editor, not the repository item, so the cast can fail; in
            // that case nothing happens.
            BaseEdit baseEdit = sender as BaseEdit;

            if (baseEdit != null)
            {
                // Commit the input after closing the drop down and return focus to
                // the filter edit box. The focus will be lost to the drop down window.
                baseEdit.Focus();
            }
        }

        /// <summary>
        /// Shared by the select-by-name editor and, through
        /// repositoryItemButtonEditFilter_CustomDisplayText, by the filter editor. It changes the
        /// appearance of the repository item, which affects every editor that uses that item.
        /// </summary>
        private void repositoryItem_CustomDisplayText_ItalicNullValue(object sender, CustomDisplayTextEventArgs e)
        {
            RepositoryItem properties = sender as RepositoryItem;

            if (properties != null)
            {
                // A null value and a value whose text is empty both count as empty; whitespace
                // counts as a value here.
                if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString()))
                {
                    e.DisplayText = properties.NullText;

                    // The font is swapped only when it is not already italic. Repeated
                    // display-text events therefore do not allocate a new Font each time.
                    if (!properties.Appearance.Font.Italic)
                    {
                        properties.Appearance.Font = new Font(properties.Appearance.Font, FontStyle.Italic);
                        properties.Appearance.ForeColor = Color.Gray;
                    }
                }
                else
                {
                    SetDefaultFont(properties);
                }
            }
        }

        /// <summary>
        /// Undoes the italic gray placeholder style: the font is set back to regular and the text
        /// colour to the system window text colour. When the font is not italic, nothing changes.
        /// </summary>
        private static void SetDefaultFont(RepositoryItem properties)
        {
            if (properties.Appearance.Font.Italic)
            {
                properties.Appearance.Font = new Font(properties.Appearance.Font, FontStyle.Regular);
                properties.Appearance.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Entering the editor switches off the placeholder style even while the value is empty, so
        /// typed text appears in the normal font.
        /// </summary>
        private void RepositoryItem_Enter_SetDefaultFont(object sender, EventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;

            if (edit != null)
            {
                SetDefaultFont(edit.Properties);
            }
        }

        /// <summary>
        /// Button 0 shows a plus, minus or search glyph to match the modifier keys held right now.
        /// DoApplySelection reads the modifier keys again when it applies, so the glyph is a
        /// preview of the action that will run.
        /// </summary>
        private static void UpdateSelectedEditButton(RepositoryItemButtonEdit repo)
        {
            if (IsAddingSelection)
            {
                repo.Buttons[0].Kind = ButtonPredefines.Plus;
                repo.Buttons[0].Tag = "add";
            }
            else if (IsSubtractingSelection)
            {
                repo.Buttons[0].Kind = ButtonPredefines.Minus;
                repo.Buttons[0].Tag = "subtract";
            }
            else
            {
                repo.Buttons[0].Kind = ButtonPredefines.Search;
                repo.Buttons[0].Tag = "replace";
            }
        }

        #endregion

        #region Repository Item Event Handlers

        /// <summary>
        /// The canvas raises this whenever its tool changes, including changes made from
        /// UpdateToolbox or ActivateTool, so the Down states follow the canvas.
        /// </summary>
        private void developmentCanvas1_CurrentToolChanged(object sender, EventArgs e)
        {
            UpdateToolButtons();
        }

        #endregion

        /// <summary>
        /// Layout, dock manager and bar manager are suspended in that order; EndLayoutUpdate
        /// resumes them in reverse, so the updates stay properly nested.
        /// </summary>
        private void BeginLayoutUpdate()
        {
            SuspendLayout();
            dockManager1.BeginUpdate();
            barManager1.BeginUpdate();
        }

        private void EndLayoutUpdate()
        {
            barManager1.EndUpdate();
            dockManager1.EndUpdate();
            ResumeLayout();
        }

        #region Toolbox handling

        /// <summary>
        /// Matches the button states for the tool bar buttons with the current tool.
        /// </summary>
        private void UpdateToolButtons()
        {
            // Setting Down raises DownChanged, whose handlers call this method again. The flag
            // turns those nested calls into no-ops.
            if (inUpdateToolButtons)
            {
                return;
            }

            try
            {
                inUpdateToolButtons = true;

                // Search through all of the tool buttons until we find the matching item.
                Type currentToolType = developmentCanvas1.CurrentTool.GetType();

                // ToItems is copied into an array before the loop. A button is Down when its Tag
                // has the same type as the current tool, so a new tool instance of the same class
                // still lights the button.
                foreach (BarButtonItem barButtonItem in ToolItems.ToArray())
                {
                    barButtonItem.Down = (barButtonItem.Tag != null && barButtonItem.Tag.GetType() == currentToolType);
                }

                // Filter undo/redo are enabled from the history of the filtered setup; with no
                // scenario both are disabled.
                itemFilterUndo.Enabled = FilteredScheduleSetup != null && FilteredScheduleSetup.CanUndo;
                itemFilterRedo.Enabled = FilteredScheduleSetup != null && FilteredScheduleSetup.CanRedo;

                bool hasFilteredScheduleSetup = FilteredScheduleSetup != null;
                bool hasScheduleItems = FilteredScheduleSetup != null && FilteredScheduleSetup.ScheduleItems.Any();
                bool hasSelection = FilteredSelection != null && FilteredSelection.SelectedObjects != null && FilteredSelection.SelectedObjects.Length > 0;

                bool isAllowingEverything = FilteredScheduleSetup != null && FilteredScheduleSetup.IsAllowingEverything;

                // Select All, Select None and the name box need at least one schedule item; with
                // an empty schedule all three are disabled.
                itemSelectAll.Enabled = hasFilteredScheduleSetup && hasScheduleItems;
                itemSelectNone.Enabled = hasFilteredScheduleSetup && hasScheduleItems;
                itemSelectByName.Enabled = hasFilteredScheduleSetup && hasScheduleItems;
                itemSelectionUndo.Enabled = (hasFilteredScheduleSetup && UnfilteredSelection != null && UnfilteredSelection.CanUndo);
                itemSelectionRedo.Enabled = (hasFilteredScheduleSetup && UnfilteredSelection != null && UnfilteredSelection.CanRedo);

                // Previous needs a non-empty selection. Next is also enabled when the filter
                // allows everything: with nothing selected and no filter, Previous is disabled but
                // Next is enabled.
                itemSelectionPrevious.Enabled = hasSelection;
                itemSelectionNext.Enabled = isAllowingEverything || hasSelection;
            }
            finally
            {
                // Reset in finally, so an exception thrown during the update cannot leave later
                // updates blocked.
                inUpdateToolButtons = false;
            }
        }

        private void FilteredOrSelectedHeadingsChanged(object sender, EventArgs e)
        {
            // Copied now because the posted delegate runs after DoApplySelection has set the flag
            // back to false. Without the copy, a change caused by select-by-name would wipe the
            // text just typed.
            var localIsSelectingByName = selectingByName;

            // Posted so that it runs after the current event has finished, which gives the
            // selection's item-path recalculation time to complete before the toolbars and display
            // are refreshed.
            this.BeginInvoke((MethodInvoker)delegate
            {
                if (!localIsSelectingByName)
                    itemSelectByName.EditValue = null;

                UpdateToolButtons();
                UpdateDisplay();
            }); // queues the display update to allow the FilteredSelection RecalculateItemPath command time to execute
        }

        private void sectionSwitcher_SectionDisconnecting(object sender, EventArgs e)
        {
            // The outgoing section's tool is stored so that UpdateToolbox can select the same tool
            // type in the next section when that section has no default tool.
            lastClickedTool = Canvas.CurrentTool;
        }

        private void sectionSwitcher_SectionConnected(object sender, EventArgs e)
        {
            // The toolbox is rebuilt before SectionConnected is raised, so subscribers see the new
            // section's tools.
            UpdateToolbox();
            OnSectionConnected();
        }

        /// <summary>
        /// Saves the default docking configuration for all scheduling sections.
        /// </summary>
        /// <param name="settings"></param>
        private void SaveAllTaskDefaultDockingLayouts(ApplicationSettings settings)
        {
            // Delegates to the switcher, which saves the layout for its sections into the given
            // settings.
            sectionSwitcher.SaveDefaultDockingLayout(settings);
        }

        #endregion

        private void UpdateSelectionToolbar()
        {
            // CurrentSection here is the workflow section value, not the switcher's section. It
            // chooses which glyph set the selection buttons and the clear-filter button use.
            switch (CurrentSection)
            {
                case WorkflowSections.ResourcesDevelopment:
                case WorkflowSections.EvaluateDevelopment:
                case WorkflowSections.ParametersDevelopment:
                case WorkflowSections.Tracking:
                case WorkflowSections.HaulageResults:
                    itemSelectAll.Glyph = IconHeadingsSelectAll;
                    itemSelectNone.Glyph = IconHeadingsSelectNone;
                    itemSelectionPrevious.Glyph = IconHeadingsSelectPrevious;
                    itemSelectionNext.Glyph = IconHeadingsSelectNext;
                    itemFilterClear.Glyph = IconHeadingsSelectNone;
                    break;

                case WorkflowSections.ResourcesProduction3D:
                case WorkflowSections.Haulage:
                case WorkflowSections.Evaluate3D:
                    itemSelectAll.Glyph = IconLocationsSelectAll;
                    itemSelectNone.Glyph = IconLocationsSelectNone;
                    itemSelectionPrevious.Glyph = IconLocationsSelectPrevious;
                    itemSelectionNext.Glyph = IconLocationsSelectNext;
                    itemFilterClear.Glyph = IconLocationsSelectNone;
                    break;

                default:
                    itemSelectAll.Glyph = IconCombinedSelectAll;
                    itemSelectNone.Glyph = IconCombinedSelectNone;
                    itemSelectionPrevious.Glyph = IconCombinedSelectPrevious;
                    itemSelectionNext.Glyph = IconCombinedSelectNext;
                    itemFilterClear.Glyph = IconCombinedSelectNone;
                    break;
            }
        }

        internal IDisposable UpdateLayout()
        {
            // Use inside a using block; layout, dock and bar updates stay suspended until the
            // outermost block is disposed.
            return layoutUpdater.UpdateBlock();
        }

        public void UpdateSelectionAndFilterToolbars()
        {
            // Refreshing the bars is queued at low priority, so it runs after the work already
            // queued in ActionQueue, not inside the caller's event.
            ActionQueue.Add(ActionPriority.Low, DoUpdateToolBars);
        }

        private void DoUpdateToolBars()
        {
            try
            {
                // Bar changes are batched, and EndUpdate sits in finally so that an exception
                // cannot leave the bar manager suspended.
                barManager1.BeginUpdate();

                // Refreshing the filter item redraws its display text, so the filter box's
                // visibility summary picks up the latest caches.
                itemFilterQuickAdd.Refresh();

                UpdateSelectionToolbar();

                // The filter bar is shown only when a section is current and allows filtering;
                // with no scenario or no section it is hidden.
                barFilter.Visible = sectionSwitcher != null
                                 && sectionSwitcher.CurrentSection != null
                                 && sectionSwitcher.CurrentSection.AllowFiltering;

                // The selection bar follows AllowSelection, which is false whenever there is no
                // current section.
                barSelection.Visible = AllowSelection;
            }
            finally
            {
                barManager1.EndUpdate();
            }
        }

        public void UpdateWorkflowSectionSwitcher()
        {
            // The switcher may connect a new section inside this block; the layout suspension
            // keeps the resulting toolbox and dock changes from being laid out piece by piece.
            using (UpdateLayout())
            {
                // The workflow step is passed on only after load and while a scenario and switcher
                // exist. The toolbar refresh below is queued in every case.
                if (loaded && CurrentScenario != null && sectionSwitcher != null)
                    sectionSwitcher.WorkflowStep = Workflow.CurrentState;

                UpdateSelectionAndFilterToolbars();
            }
        }

        /// <summary>
        /// Updates the toolbox for the current page/section.
        /// </summary>
        private void UpdateToolbox()
        {
            if (sectionSwitcher != null && sectionSwitcher.CurrentSection != null)
            {
                Tool3D[] allowedTools = sectionSwitcher.CurrentSection.AllowedTools;

                // With a single allowed tool the bar is hidden, but it is still rebuilt below so
                // that this tool becomes current. It is shown again at the end only when more than
                // one tool is allowed.
                if (allowedTools.Length == 1)
                {
                    barToolbox.Visible = false;
                }

                // The old items are collected before ClearLinks so they can also be removed from
                // the bar manager's items. Without that, each rebuild would leave the previous
                // section's items registered.
                List<BarItem> list = barToolbox.ItemLinks.Cast<BarItemLink>().Select(link => link.Item).ToList();
                barToolbox.ClearLinks();

                foreach (BarItem barItem in list)
                {
                    barManager1.Items.Remove(barItem);
                }

                foreach (Tool3D tool in allowedTools)
                {
                    // The caption and name come from the tool's type name; a SelectTool, for
                    // example, gives the name itemSelectTool. That name is the key for the runtime
                    // label and tooltip lookups below. The unknown icon is replaced when the tool
                    // has its own icon.
                    var toolItem = new BarLargeButtonItem(barManager1, tool.GetType().Name) 
                    { Name = string.Format("item{0}", tool.GetType().Name), LargeGlyph = Resources.unknown_icon_32 };

                    BarLargeButtonItem item = toolItem;

                    if (tool.ToolbarIcon != null)
                    {
                        item.LargeGlyph = tool.ToolbarIcon;
                    }

                    BarItemLink newLink = barToolbox.AddItem(item);

                    item.PaintStyle = BarItemPaintStyle.CaptionGlyph;

                    // Tools with a click action become plain buttons that run ClickAction. All
                    // other tools become check buttons whose press activates the tool.
                    if (tool.HasClickAction)
                    {
                        item.ButtonStyle = BarButtonStyle.Default;
                        item.ItemClick += item_ItemClick;
                    }
                    else
                    {
                        item.ButtonStyle = BarButtonStyle.Check;
                        item.DownChanged += item_DownChanged;
                        item.ItemPress += item_ItemPress;
                    }

                    // GroupIndex 5 matches the designer's filter box tool, so pressing any toolbox
                    // tool or the box tool releases the others, and AllowAllUp lets every button
                    // in the group be up at once.
                    item.AllowAllUp = true;
                    newLink.Visible = true;
                    item.Tag = tool;
                    item.GroupIndex = 5;

                    // A customised label resource, if one exists, replaces the caption taken from
                    // the type name.
                    var labelResource = runTimeCustomisationComponent1.GetResource(item.Name, RuntimeResource.GetFriendlyName(typeof(LabelResource))) as LabelResource;

                    if (labelResource != null)
                        item.Caption = labelResource.Text;

                    // Each space becomes a line break, so a label such as "Move Heading" is shown
                    // on two lines under the large glyph.
                    item.Caption = item.Caption.Replace(" ", Environment.NewLine);

                    // The tooltip object is created only on demand; an existing one is configured
                    // again from the resource.
                    var superToolTipResource = runTimeCustomisationComponent1.GetResource(item.Name, RuntimeResource.GetFriendlyName(typeof(SuperToolTipResource))) as SuperToolTipResource;

                    if (superToolTipResource != null)
                    {
                        if (item.SuperTip == null)
                            item.SuperTip = new SuperToolTip();

                        item.SuperTip.Setup(superToolTipResource.SetupArgs);
                    }

                    // Configure the item state now so that filtering can occur.
                    item.Enabled = tool.EnabledButton;
                }

                // A borderless static item, fixed at 50 pixels wide, ends the toolbox. ToolItems
                // skips it because it is not a button.
                var minimumsizer = new BarStaticItem
                {
                    Name = "minimumsizer",
                    AutoSize = BarStaticItemSize.None,
                    Width = 50,
                    Visibility = BarItemVisibility.Always,
                    Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
                };
                barToolbox.AddItem(minimumsizer);

                // The section's own default takes priority, then the tool used last. Either one is
                // matched by type among the allowed tools. When neither matches, the first allowed
                // tool is used; for example, if the last tool was a SelectTool and the new section
                // allows only other tools, allowedTools[0] becomes current.
                Tool3D defaultTool = (sectionSwitcher.CurrentSection.DefaultTool ?? lastClickedTool);
                Tool3D lastActiveTool = allowedTools[0];

                foreach (Tool3D tool in allowedTools)
                {
                    if (defaultTool != null && tool.GetType() == defaultTool.GetType())
                    {
                        lastActiveTool = tool;
                        break;
                    }
                }

                developmentCanvas1.CurrentTool = lastActiveTool;

                if (allowedTools.Length > 1)
                {
                    barToolbox.Visible = true;
                }
            }

            UpdateToolButtons();
            // The filter bar is shifted 59 when the toolbox is visible and 0 when it is not.
            barFilter.Offset = (barToolbox.Visible ? 59 : 0);

            // Raised after the Down states are refreshed, so subscribers see the new buttons
            // already matched to the current tool.
            if (ToolboxUpdated != null)
            {
                ToolboxUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This Event Handler will call the buttons alterantive clk action only if they dont use the standard events - see Tool3D.ClkAction and Tool3D.HasClkAction
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">E contains the event data.</param>
        private void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only tools flagged with a click action respond here; check-style tools are activated
            // through item_ItemPress.
            var tool = e.Item.Tag as Tool3D;
            if (tool != null && tool.HasClickAction)
            {
                tool.ClickAction();
            }
        }

        /// <summary>
        /// This Event Handler will set tool as active and call the double click or press events as required also
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">E contains the event data.</param>
        private void item_ItemPress(object sender, ItemClickEventArgs e)
        {
            var tool = e.Item.Tag as Tool3D;

            if (tool != null)
            {
                // Reset before OnPressed so that the tool sees a single press; ItemDoubleClick
                // sets the flag to true before it activates the tool.
                tool.DoubleClicked = false;
                tool.OnPressed();
                ActivateTool(tool);
            }
        }

        /// <summary>
        /// Both press and double-click arrive here. Recording lastClickedTool lets the next section
        /// reuse this tool type.
        /// </summary>
        private void ActivateTool(Tool3D tool)
        {
            Canvas.CurrentTool = tool;
            lastClickedTool = tool;
            // Once we've made a selection we want to pull the focus back to the 3D view - because clicking
            // on the button pulled the focus away from it.
            Canvas.Focus();
        }

        /// <summary>
        /// This Event Handler will set relevent tool as the active, then call the double click events
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">E contains the event data.</param>
        private void ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            var tool = e.Item.Tag as Tool3D;

            if (tool != null)
            {
                // The tool is activated with DoubleClicked set and OnPressed is not called, unlike
                // a single press.
                tool.DoubleClicked = true;
                ActivateTool(tool);
            }
        }

        /// <summary>
        /// Shared by the toolbox check buttons and the filter box tool; the guard in
        /// UpdateToolButtons stops the recursion that setting Down would cause.
        /// </summary>
        private void item_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateToolButtons();
        }

        #region Display Updating

        private void UpdateDisplay()
        {
            // Both steps are deferred: the view repaints later, and the toolbar refresh is queued
            // on ActionQueue.
            developmentCanvas1.View.RepaintViewLater();
            UpdateSelectionAndFilterToolbars();
        }

        #region Event Handling

        private void Design_HeadingsChanged(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        #endregion

        private void butPrepareModel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The prepare-model work is added to the scenario's task queue under a localised
            // label, and processing for that label is then started.
            var manager = new PrepareModelManager(CurrentScenario);
            string label = Localizer.Format(() => MineSched.Logic.Properties.Resources.ScriptProgress_PrepareModelDevelopment);
            ScenarioReference.TaskQueue.Add(label, manager.PrepareModelDevelopment);
            TaskQueue.ProcessAll(label);
        }

        #endregion

        private void itemToolSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new SelectTool is made on each click. Unlike ActivateTool, this does not update
            // lastClickedTool or move focus to the canvas.
            developmentCanvas1.CurrentTool = new SelectTool(developmentCanvas1);
            UpdateToolButtons();
        }

        private void itemToolSelect_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateToolButtons();
        }

        private void butResetDockingToDefaults_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult result = VistaDialog.ShowWarning("Reset docking layout to default", "Are you sure you want to reset docking layout for all development panels to the default layout?\r\n\r\nThere is no undo for this action.",
                                        "Yes");

            // Only an OK result from the warning dialog resets the layouts, and only while a
            // switcher exists.
            if (result == DialogResult.OK && sectionSwitcher != null)
            {
                sectionSwitcher.ResetDockingDefault();
            }
        }

        private void butSaveDockLayoutAsDefaults_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult result = VistaDialog.ShowWarning("Save current docking layout as default", "Are you sure you want to replace the default docking layout for all development panels with the current settings?\r\n\r\nThere is no undo for this action.",
                                                          "Yes");

            // Saving goes into the scenario's application settings; nothing is saved unless the
            // dialog returns OK.
            if (result == DialogResult.OK)
            {
                ApplicationSettings settings = CurrentScenario.ApplicationSettings;
                SaveAllTaskDefaultDockingLayouts(settings);
            }
        }

        #region Filter

        private void repositoryItemButtonEditFilter_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The designer tags the search button "add" and the ellipsis button "custom". The
            // Recent button has no tag, so neither branch runs for it.
            if (e.Button.Tag != null && e.Button.Tag.ToString() == "add")
            {
                ApplyFilterEdit(sender);
            }
            else if (e.Button.Tag != null && e.Button.Tag.ToString() == "custom")
            {
                ShowEditFilterDialog(sender as BaseEdit);
            }
        }

        private void ShowEditFilterDialog(BaseEdit edit)
        {
            if (edit != null)
            {
                // The current section supplies the constraint form. A snapshot of the filter is
                // taken first because the form can change the filter while it is open.
                IVisibilityConstraintForm constraint = sectionSwitcher.CurrentSection.CreateVisibilityConstraintForm();
                Form form = constraint.Form;

                using (form)
                {
                    // Save the current filter state in case we want to revert back
                    // if the form is cancelled.
                    FilteredScheduleSetup.Snapshot snapshot = FilteredScheduleSetup.GetSnapshot();
                    // The form is centred under the editor, 8 pixels below it. With an editor 200
                    // wide and a form 400 wide, the form's left edge lands 100 pixels left of the
                    // editor, and it is then moved if needed to stay on screen.
                    Point ok = edit.PointToScreen(new Point(0,0));
                    constraint.Form.Location = ok + new Size(edit.Width/2 - constraint.Form.Width/2, edit.Height + 8);
                    constraint.Form.StartPosition = FormStartPosition.Manual;
                    constraint.Form.Bounds = WinFormsHelper.EnsureBoundsVisible(constraint.Form.Bounds);

                    if (constraint.Form.ShowDialog() == DialogResult.OK)
                    {
                        // On OK with changes, the snapshot is restored first and the dialog's
                        // filter is then added once with Or, so the changes made while editing
                        // become a single filter step.
                        if (constraint.ChangesMade)
                        {
                            FilteredScheduleSetup.RestoreFromSnapshot(snapshot);
                            FilteredScheduleSetup.AddFilter(constraint.Filter, FilteredScheduleSetup.Operator.Or);
                        }

                        // The filter is cleared after the new filter is applied.
                        edit.EditValue = null;
                        edit.Text = string.Empty;

                        // The filter edit box is also cleared.
                        itemFilterQuickAdd.EditValue = null;
                    }
                    else
                    {
                        // On cancel, the changes made while editing are rolled back; if nothing
                        // changed, the filter is left alone.
                        if (constraint.ChangesMade)
                        {
                            FilteredScheduleSetup.RestoreFromSnapshot(snapshot);
                        }
                    }
                }
            }
        }

        private void itemFilterClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing, undoing and redoing the filter all raise FilterChanged, which refreshes
            // the display and the undo/redo buttons.
            FilteredScheduleSetup.ClearFilter(false, true);
        }

        private void itemFilterUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            FilteredScheduleSetup.UndoFilter();
        }

        private void itemFilterRedo_ItemClick(object sender, ItemClickEventArgs e)
        {
            FilteredScheduleSetup.RedoFilter();
        }

        #endregion

        #region Selection

        private void itemSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each selection toolbar button calls the handler that the canvas raises for the same
            // command, so keyboard and toolbar paths behave alike.
            DevelopmentCanvas1_SelectAll(sender, e);
        }

        private void itemSelectNone_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevelopmentCanvas1_SelectNone(sender, e);
        }

        private void itemSelectionUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevelopmentCanvas1_UndoSelectionHistory(sender, e);
        }

        private void itemSelectionRedo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevelopmentCanvas1_RedoSelectionHistory(sender, e);
        }

        #endregion

        private void DevelopmentCanvas1_SelectAll(object sender, EventArgs e)
        {
            // Select All checks AllowSelection; Select None and the undo/redo handlers below act
            // without that check.
            if (AllowSelection)
            {
                scheduleSetupViewModel.SelectAll();
            }
        }

        private void DevelopmentCanvas1_SelectNone(object sender, EventArgs e)
        {
            scheduleSetupViewModel.SelectNone();
        }

        private void DevelopmentCanvas1_UndoSelectionHistory(object sender, EventArgs e)
        {
            // Undo and redo act on the unfiltered selection history, so they can bring back
            // objects that are hidden in the current step.
            UnfilteredSelection.Undo();
        }

        private void DevelopmentCanvas1_RedoSelectionHistory(object sender, EventArgs e)
        {
            UnfilteredSelection.Redo();
        }

        private void itemSelectionPrevious_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Previous and Next select predecessors and successors of the current selection
            // through the view model.
            if (AllowSelection)
            {
                scheduleSetupViewModel.SelectPredecessors();
            }
        }

        private void itemSelectionNext_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AllowSelection)
            {
                scheduleSetupViewModel.SelectSuccessors();
            }
        }

        private void repositoryItemSelectByName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (AllowSelection)
            {
            BaseEdit edit = sender as BaseEdit;
                // The Combo button only opens the list of earlier wildcards; every other button
                // applies the typed wildcard.
                if (e.Button.Kind != ButtonPredefines.Combo)
                    ApplySelection(edit);
            }
        }

        private void ApplySelection(BaseEdit edit)
        {
            // Posted so that the wildcard is read and applied after the current message has been
            // handled.
            Action<BaseEdit> doApplySelection = DoApplySelection;
            BeginInvoke(doApplySelection, edit);
        }

        private void DoApplySelection(BaseEdit edit)
        {
            // Empty text is ignored, so selectingByName stays false and nothing changes.
            if (edit != null && !string.IsNullOrEmpty(edit.Text))
            {
            // While set, FilteredOrSelectedHeadingsChanged keeps the name box's text. The flag is
            // cleared at the end of this block.
            selectingByName = true;
            SelectionAction action;
                string wildcard = edit.Text;

                // The action is chosen from the keys held when the posted call runs: Ctrl alone
                // adds, Shift alone subtracts, and anything else, including Ctrl+Shift, replaces
                // the selection.
                if (IsAddingSelection)
                {
                    action = SelectionAction.Add;
                }
                else if (IsSubtractingSelection)
                {
                    action = SelectionAction.Subtract;
                }
                else
                {
                    action = SelectionAction.Set;
                }

                scheduleSetupViewModel.ApplySelectionWildcard(wildcard, action);

                // The active in-place editor is closed so that the applied wildcard is committed
                // and the bar leaves edit mode.
                if (barManager1.ActiveEditItemLink != null)
                {
                    barManager1.ActiveEditItemLink.CloseEditor();
                }

                selectingByName = false;
            }
        }

        private bool SelectByNameEditKeyHandler(ref Message m)
        {
            // Does nothing while the step is hidden, so key handling in other steps is left alone.
            if (Visible)
            {
                if ((m.Msg == 256) || (m.Msg == 257))
                {
                    // On both key message codes handled here, the search button's glyph is
                    // refreshed, so it follows Ctrl and Shift as they are pressed and released.
                    UpdateSelectButtonEdit();

                    if (m.Msg == 256)
                    {
                        // Only the first message code together with key value 13 triggers a
                        // selection, and only when the active editor uses the select-by-name
                        // repository item, matched by its name.
                        if (m.WParam.ToInt32() == 13)
                        {
                            if (barManager1.ActiveEditor != null && barManager1.ActiveEditor.Properties.Name == repositoryItemSelectByName.Name)
                    {
                                ApplySelection(barManager1.ActiveEditor);
                            }
                        }
                    }
                }
            }

            return false; // we only want to capture the Shift and control key broadcast - still allow other controls to receive these messages
        }

        private void UpdateSelectButtonEdit()
        {
            // With no active editor, the repository item itself is updated, which drives the
            // editor shown on the bar. Otherwise the active editor's own properties are updated so
            // that the change is visible straight away.
            if (barManager1.ActiveEditor == null)
            {
                UpdateSelectedEditButton(repositoryItemSelectByName);
            }
            else if (barManager1.ActiveEditor is ButtonEdit && barManager1.ActiveEditor.Properties.Name == repositoryItemSelectByName.Name)
            {
                UpdateSelectedEditButton((RepositoryItemButtonEdit)barManager1.ActiveEditor.Properties);
            }
        }

        private void itemShowOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (optionsForm == null)
            {
                optionsForm = new DevelopmentOptionsForm(this);
            }

            // The form is shown modeless and owned by the hosting form; later clicks show the same
            // instance again.
            optionsForm.Show(FindForm());
        }

        private void developmentCanvas1_DragOver(object sender, DragEventArgs e)
        {
            // Canvas drags are routed through this panel's OnDragOver, which calls the base and
            // then the current section.
            OnDragOver(e);
        }

        private void developmentCanvas1_DragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        private void repositoryItemButtonEditFilter_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The italic placeholder is applied first; when a scenario is connected, an empty
            // value then has its placeholder text replaced by a visibility summary.
            repositoryItem_CustomDisplayText_ItalicNullValue(sender, e);

            if (FilteredScheduleSetup != null)
            {
                // Whitespace counts as empty here, unlike in
                // repositoryItem_CustomDisplayText_ItalicNullValue, so a value of spaces shows the
                // summary in the regular font.
                if (e.Value == null || e.Value.ToString().Trim() == string.Empty)
                {
                    string text = GetDisplayTextForFilteredItems();
                    e.DisplayText = text;
                }
            }
        }

        private string GetDisplayTextForFilteredItems()
        {
            bool isCaringAboutLocations = IsSectionCaringAboutLocations;
            bool isCaringAboutHeadings = IsSectionCaringAboutHeadings;
            bool isCaringAboutHaulage = IsSectionCaringAboutHaulage;
            // This flag is true whenever the headings and locations flags are equal, and otherwise
            // takes the haulage flag. Headings alone with haulage off gives the headings text;
            // locations alone with haulage off gives the locations text; both, neither, or either
            // one with haulage on gives the combined text.
            bool isCaringAboutHauilageOnly = isCaringAboutHeadings == isCaringAboutLocations ? true : isCaringAboutHaulage;
            string text;

            VisibilityFilterItemCache<Heading> headingsCache = FilteredScheduleSetup.HeadingsCache;
            VisibilityFilterItemCache<LocationDefinition> locationsCache = FilteredScheduleSetup.LocationsCache;
            VisibilityFilterItemCache<HaulageResultLine> haulageCache = FilteredScheduleSetup.HaulageResultsCache;

            if (isCaringAboutHeadings && !isCaringAboutHauilageOnly)
            {
                if (headingsCache.HiddenItems.Length == 0)
                {
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_All_Headings);
                }
                else
                {
                    // The visible count and the total are passed; with 7 visible and 3 hidden
                    // headings the arguments are 7 and 10.
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_X_Headings, headingsCache.VisibleItems.Length, headingsCache.VisibleItems.Length + headingsCache.HiddenItems.Length);
                }
            }
            else if (isCaringAboutLocations && !isCaringAboutHauilageOnly)
            {
                if (locationsCache.HiddenItems.Length == 0)
                {
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_All_Locations);
                }
                else
                {
                    // Same shape as the headings case, with the counts taken from the locations
                    // cache.
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_X_Locations, locationsCache.VisibleItems.Length, locationsCache.VisibleItems.Length + locationsCache.HiddenItems.Length);
                }
            }
            else
            {
                // The all-items text is used only when no heading, location or haulage line is
                // hidden.
                if (headingsCache.HiddenItems.Length==0 && locationsCache.HiddenItems.Length==0 && haulageCache.HiddenItems.Length == 0)
                {
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_All_Items);
                }
                else
                {
                    // The combined count adds the visible headings, locations and haulage lines;
                    // for example 10 headings, 3 locations and 2 haulage lines give 15, of all of
                    // them shown or not.
                    int visible = headingsCache.VisibleItems.Length + locationsCache.VisibleItems.Length + haulageCache.VisibleItems.Length;
                    text = Localizer.Format(() => Resources.Canvas_Visibility_Showing_X_Items, visible,
                                            visible + headingsCache.HiddenItems.Length + locationsCache.HiddenItems.Length + haulageCache.HiddenItems.Length);
                }
            }

            return text;
        }

        private bool IsSectionCaringAboutHeadings
        {
            get
            {
                // The results view has an implicit filter on location results. The implicit filter
                // will cause all heading results to be hidden. If this is the case for the current
                // task section then we should not show heading information. If the section itself
                // has no implicit filter for headings then use the normal heading display options.
                return !(FilteredScheduleSetup.PermanentFilter is LocationFilter)
                    && (developmentCanvas1.IsDisplayOptionChecked(Option.ShowHeadings)
                    || developmentCanvas1.IsDisplayOptionChecked(Option.ShowHaulage)
                    || developmentCanvas1.IsDisplayOptionChecked(Option.ShowHeadingDetails));
            }
        }

        private bool IsSectionCaringAboutLocations
        {
            // Locations count either through a permanent location filter or through the Locations
            // display option.
            get { return FilteredScheduleSetup.PermanentFilter is LocationFilter || developmentCanvas1.IsDisplayOptionChecked(Option.Locations); }
        }

        private bool IsSectionCaringAboutHaulage
        {
        // Haulage counts either through a permanent haulage-result filter or through the
        // HaulageResults display option.
        get { return FilteredScheduleSetup.PermanentFilter is HaulageResultLineFilter || developmentCanvas1.IsDisplayOptionChecked(Option.HaulageResults); }
        }

        private void repositoryItemButtonEditFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same enum value, so both comparisons match the
            // same key.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                ApplyFilterEdit(sender);
            }
        }

        private void ApplyFilterEdit(object sender)
        {
            BaseEdit edit = sender as BaseEdit;

            if (edit != null)
            {
                string filter = edit.Text;
                // The typed text is parsed against the current schedule and added with Or,
                // widening what is visible rather than narrowing it.
                FilteredScheduleSetup.AddFilter(ScheduleItemFilterHelper.Parse<INamedObject>(CurrentSchedule, filter, null), FilteredScheduleSetup.Operator.Or);

                // The filter edit box is also cleared.
                edit.EditValue = null;

                MRUEdit mruEdit = sender as MRUEdit;

                if (mruEdit != null)
                {
                    // Only MRU editors record the text, so it shows up in the Recent drop-down.
                    mruEdit.Properties.Items.Add(filter);
                }

                // Focus returns to the canvas and any open bar menus close, which ends editing in
                // the filter box.
                developmentCanvas1.Focus();
                barManager1.CloseMenus();
            }
        }

        #endregion

        #region Modal View Stuff

        public override string GetLocalisedModalSectionCaption()
        {
            string result = string.Empty;

            if (sectionSwitcher != null)
            {
                DevelopmentSection developmentSection = sectionSwitcher.CurrentSection;

                if (developmentSection != null)
                {
                    // The key is built from the section's type name: a section class called
                    // ResourcesSection, for example, looks up
                    // ModalSubSectionCaption_ResourcesSection.
                    string key = string.Format("ModalSubSectionCaption_{0}", developmentSection.GetType().Name);
                    CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                    var resourceManager = RuntimeResourceManager.Default;
                    var resource = resourceManager.GetResource(RuntimeResourcesContainer.GLOBAL, key, "label", culture) as ITextResource;
                    // A runtime text resource takes priority; otherwise the compiled resources are
                    // used for the UI culture. Without a switcher or section, the result stays
                    // empty.
                    result = resource != null ? resource.Text : Resources.ResourceManager.GetString(key, culture);
                }
            }

            return result;
        }

        public override void OnCommitModalSectionChanges()
        {
            // Commit and cancel go only to the current section; without a switcher or section they
            // do nothing.
            DevelopmentSection currentSection = (sectionSwitcher == null ? null : sectionSwitcher.CurrentSection);

            if (currentSection != null)
            {
                currentSection.OnCommitModalSectionChanges();
            }
        }

        public override void OnCancelModalSectionChanges()
        {
            DevelopmentSection currentSection = (sectionSwitcher == null ? null : sectionSwitcher.CurrentSection);

            if (currentSection != null)
            {
                currentSection.OnCancelModalSectionChanges();
            }
        }

        #endregion

        private void OnSectionConnected()
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = SectionConnected;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
