/*
 * Main application window: it creates the MineSchedApplication and a ScenarioReference, then keeps
 * the menu bar, the workflow toolbar and the advanced-spreadsheet options in step with whichever
 * scenario is connected. The constructor wires the reference's connect, disconnect and save
 * events. Connecting subscribes to the scenario's AdvancedSettings, disconnecting unsubscribes
 * again, and saving first commits pending grid edits. Menus refresh their check and enabled states
 * when they open, through GetItemData handlers. Load restores the saved window bounds, Shown
 * checks the licence before any startup action runs, and FormClosing saves the position and may
 * cancel the close. Scenario file commands (new, open, import, save, drag-drop, recent list) go
 * through the application object and then refresh the toolbar buttons.
 */
#region Using statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Logic.Haulage;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.App;
using MineSched.UI.Core;
using MineSched.UI.Core.DX.Grids;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.HelpViewing;
using MineSched.UI.Properties;
using MineSched.UI.RunTimeCustomisation;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.RuntimeResources;
using MineSched.Util.Shared.Licensing;
using MineSched.WinForms;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.UI.Licencing;
using Resources = MineSched.UI.Core.Properties.Resources;

#endregion

namespace MineSched.UI
{
    /// <summary>
    /// Acts as the IApplicationShell for the rest of the UI, exposing the scenario reference, its
    /// task queue, the current scenario and a Close that runs the normal form-closing checks.
    /// </summary>
    public class MainForm
        : XtraForm,
          IApplicationShell
    {
        /// <summary>
        /// Built in the constructor from this form, the task switching panel and the command-line
        /// arguments; the App property returns it and FormClosed disposes it.
        /// </summary>
        private readonly MineSchedApplication application;

        /// <summary>
        /// Held in a field so its InvalidElementsRemoved subscription stays alive for the life of
        /// the form; the removed names are listed in a dialog.
        /// </summary>
        private readonly ScenarioNamesWatcher namesWatcher;
        /// <summary>
        /// Raises LegacyHaulageImported; only failed imports are reported to the user.
        /// </summary>
        private readonly HaulageMonitor haulageMonitor;

        /// <summary>
        /// Created with the default tooltip controller; it backs the Contents menu item and the
        /// ContextSensitiveHelp property.
        /// </summary>
        private readonly MineSchedHelp mineSchedHelp;

        /// <summary>
        /// Shared with the task form, the task panel and both watchers, so all of them see the same
        /// connected scenario; its events drive the button updates and the AdvancedSettings
        /// subscriptions below.
        /// </summary>
        private readonly ScenarioReference scenarioReference;
        /// <summary>
        /// Owned by this form and disposed from MainForm_Disposed, not through the designer
        /// components container.
        /// </summary>
        private readonly TaskProcessorForm taskForm;

        public static bool ProcessedSaveAs { get; set; }

        public static string ScenarioNameWhenDoingSaveAs { get; set; }

        public static string ScenarioNameWithPathWhenLoading { get; set; }
  
        /// <summary>
        /// The order of steps matters: designer fields exist only after InitializeComponent, the
        /// application needs the task panel, and the scenario reference needs both the task form
        /// and App.Workflow.
        /// </summary>
        public MainForm(string[] args)
        {
            // Subscribed before anything else, so errors logged during the rest of construction
            // already appear as error dialogs.
            MSLog.MessageLogged += MSLog_MessageLogged;
            using (MSLog.TimingBlock("Creating MainForm"))
            {
                // Creates every designer field used below, including taskSwitchingPanel1, which
                // the application constructor receives.
                InitializeComponent();

                // Must come before any use of App, because App returns this field and App.Workflow
                // is read just below.
                application = new MineSchedApplication(this, taskSwitchingPanel1, args);

                // Animation stays off until OnShown turns it back on, so the setup work done
                // before the form is shown is not animated.
                workflowControl1.AnimationEnabled = false;
                workflowControl1.ArrowIcon = Properties.Resources.workflow_arrow_left;

                // The updater's TaskInfo was set in InitializeComponent; here it receives the
                // form, the bar manager, the application's workflow and the control it drives.
                workflowUpdater.MainForm = this;
                workflowUpdater.BarManager = barManager1;
                workflowUpdater.Workflow = App.Workflow;
                workflowUpdater.WorkflowControl = workflowControl1;

                // A static hook that lets popup menus, lookup popups and list boxes find the
                // customisation component that owns them; see the handler in the RunTime
                // Customisation region.
                RuntimeResourceComponent.OnFindCustomisationComponent +=
                    RunTimeCustomisationComponent_OnFindCustomisationComponent;

                Icon = Resources.minesched_icon;

                // Created first because ScenarioReference takes it; taskForm.ScenarioReference is
                // set back a few lines later, which makes the link two-way.
                taskForm = new TaskProcessorForm(this);

                scenarioReference = new ScenarioReference(taskForm, App.Workflow);
                // Both this event and WorkflowChanging flush the idle action queue, so queued idle
                // work runs against the old scenario or workflow before it changes.
                scenarioReference.DisconnectingScenario += FlushIdleQueueCallback;
                // Disconnect and Connect form a pair: one removes the AdvancedSettings handlers
                // from the outgoing scenario and the other adds them to the incoming one, so each
                // connected scenario has exactly one subscription.
                scenarioReference.DisconnectScenario += _ScenarioReference_DisconnectScenario;
                scenarioReference.ConnectScenario += _ScenarioReference_ConnectScenario;
                scenarioReference.ScenarioSaving += _ScenarioReference_SaveScenario;
                App.Workflow.WorkflowChanging += FlushIdleQueueCallback;
                App.Workflow.WorkflowChanged += ScenarioWatcher_WorkflowChanged;
                taskForm.ScenarioReference = scenarioReference;
                taskSwitchingPanel1.ScenarioReference = scenarioReference;

                namesWatcher = new ScenarioNamesWatcher
                               {
                                   ScenarioReference = scenarioReference
                               };
                namesWatcher.InvalidElementsRemoved += NamesWatcher_InvalidElementsRemoved;

                
               

                haulageMonitor = new HaulageMonitor
                                 {
                                     ScenarioReference = scenarioReference
                                 };
                haulageMonitor.LegacyHaulageImported += HaulageMonitor_LegacyHaulageImported;

                // DuringOnShown is still false here, so this is a real refresh of the workflow
                // buttons for the initial state with no scenario.
                UpdateButtons();
                // Disposing the form also disposes the task form and clears the licensing
                // singleton.
                Disposed += MainForm_Disposed;
                mineSchedHelp = new MineSchedHelp(this, defaultToolTipController1.DefaultController);

                #region Update various page configurations

                // Assign Tag properties:
                itemCheckConfigSurface.Tag = ScenarioConfigurations.Surface;
                // The configuration enum is kept in each check item's Tag; the shared click
                // handler and MenuConfiguration_GetItemData both read it back with a cast, so
                // every one of the three items needs a Tag.
                itemCheckConfigUnderground.Tag = ScenarioConfigurations.Underground;
                itemCheckConfigSurfaceAndUnderground.Tag = ScenarioConfigurations.SurfaceAndUnderground;



                // Import and write-solids items appear only in development mode; the designer sets
                // several items to Never, and the lines below override that at runtime.
                BarItemVisibility defaultDevMode = 
                    (App.DevelopmentMode ? BarItemVisibility.Always : BarItemVisibility.Never);

                // The designer hides New, Open and the recent-scenarios list; here they are always
                // made visible.
                itemNewScenario.Visibility = BarItemVisibility.Always;
                itemOpenScenario.Visibility = BarItemVisibility.Always;
                itemImportScenario.Visibility = defaultDevMode;
                itemWriteSolids.Visibility = defaultDevMode;
                barLinkContainerRecentScenarios.Visibility = BarItemVisibility.Always;

                // hide restricted items in case translation editing wasn't activated
                BarItemVisibility defaultVisibility = (RuntimeResourceManager.AllowEditing
                                                           ? BarItemVisibility.Always
                                                           : BarItemVisibility.Never);
                // The whole localisation menu is hidden unless runtime translation editing is
                // allowed.
                barSubItemLocalisation.Visibility = defaultVisibility;


                itemSendTranslations.Visibility = defaultVisibility;
                barSubItemSetLanguage.Visibility = defaultVisibility;
                barItemShowTranslationEditor.Visibility = defaultVisibility;

                if (RuntimeResourceManager.AllowEditing)
                {
                    // Fills the Set Language submenu and may clear stored user translations, so it
                    // runs only when the localisation menus are visible.
                    SetupTranslationEditing();
                }

                // Each spreadsheet check item carries its AdvancedSettings category in Tag; a
                // check item left without a Tag shows as unchecked and its clicks are ignored.
                checkSpreadsheetActivityAnimation.Tag = AdvancedSettings.Category.ActivityAnimation;
                checkSpreadsheetCutoffs.Tag = AdvancedSettings.Category.Cutoffs;
                checkSpreadsheetLocations.Tag = AdvancedSettings.Category.Locations;
                checkSpreadsheetMaterialMovement.Tag = AdvancedSettings.Category.MaterialMovement;
                checkSpreadsheetPolygonPrecedences.Tag = AdvancedSettings.Category.PolygonPrecedences;
                checkSpreadsheetProcessRates.Tag = AdvancedSettings.Category.ProcessRates;
                checkSpreadsheetProductionRates.Tag = AdvancedSettings.Category.ProductionRates;
                checkSpreadsheetDevelopmentRates.Tag = AdvancedSettings.Category.DevelopmentRates;
                checkSpreadsheetGroupConstraints.Tag = AdvancedSettings.Category.GroupLocationConstraints;
                checkSpreadsheetTracking.Tag = AdvancedSettings.Category.Tracking;
                checkSpreadsheetResourceCapacities.Tag = AdvancedSettings.Category.ResourceCapacities;
                checkSpreadsheetSpatialRelationships.Tag = AdvancedSettings.Category.SpatialRelationships;
                checkSpreadSheetProductionParameters.Tag = AdvancedSettings.Category.ProductionParameters;
                checkSpreadsheetPrecedences.Tag = AdvancedSettings.Category.Precedences;
                checkSpreadsheetAllPriorityDefinitions.Tag = AdvancedSettings.Category.AllPriorityDefinitions;

                // A static DevExpress setting, so the 500 ms EditValueChanged delay applies to
                // every repository-item editor in the process, not only to those on this form.
                DevExpress.XtraEditors.Repository.RepositoryItem.EditValueChangedFiringDelay = 500; //Delay by 500ms

                #endregion

                new WorkflowUpdater(scenarioReference, workflowControl1);
            }
        }

        /// <summary>
        /// True only while base.OnShown runs its Shown handlers; during that time UpdateButtons
        /// does nothing, and OnShown makes a single refresh afterwards.
        /// </summary>
        internal bool DuringOnShown { get; private set; }

        #region Callbacks from command line parsing

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] Arguments { get; set; }

    #endregion

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MineSchedApplication App
    {
      get { return application; }
    }

    /// <summary>
    /// Gives other components the designer's task switching panel, the same panel passed to the
    /// application.
    /// </summary>
    public TaskPanelSwitcher TaskPanelSwitcher
    {
      get { return taskSwitchingPanel1; }
    }

    /// <summary>
    /// Attached to both DisconnectingScenario and WorkflowChanging.
    /// </summary>
    void FlushIdleQueueCallback(object sender, EventArgs e)
    {
      IdleActionQueue.Flush();
    }

    /// <summary>
    /// Adds one Set Language entry per known language. If user translations are stored and the
    /// dialog returns Yes, they are cleared and the cleared state is saved straight away.
    /// </summary>
    void SetupTranslationEditing()
    {
      foreach (CultureInfo lang in LanguageTools.KnownLanguages)
      {
        AddLanguageItem(lang);
      }

      if (RuntimeResourceManager.Default.TotalUserTranslationsCount > 0)
      {
        DialogResult res = VistaDialog.ShowFromXML(
          () => DialogResources.Translations_LoadUserTranslations);

        if (res == DialogResult.Yes)
        {
          RuntimeResourceManager.Default.ClearUserResources();
          RuntimeResourceManager.Default.Save();
        }
      }
    }


    /// <summary>
    /// The removed names are flattened and passed as the dialog's argument.
    /// </summary>
    void NamesWatcher_InvalidElementsRemoved(object sender, InvalidElementsRemovedArgs e)
    {
      VistaDialog.ShowFromXML(
        () => DialogResources.DataSetup_InformInvalidNamesRemoved,
        e.GetFlattenedNames());
    }

    /// <summary>
    /// Successful imports need no message; only a failed import shows the failure dialog.
    /// </summary>
    void HaulageMonitor_LegacyHaulageImported(object sender, LegacyHaulageImportedEventArgs e)
    {
      if (!e.Success)
      {
        VistaDialog.ShowFromXML(
          () => DialogResources.HaulageImport_Failure);
      }
    }

    /// <summary>
    /// The caption is the native name, two spaces, then the culture name in brackets, for example
    /// "Deutsch  (de-DE)". The click lambda captures lang, so each entry sets its own culture.
    /// </summary>
    void AddLanguageItem(CultureInfo lang)
    {
      var button = new BarButtonItem(barSubItemSetLanguage.Manager,
                                     string.Format("{0}  ({1})", lang.NativeName, lang.Name));
      barSubItemSetLanguage.Manager.Items.Add(button);
      button.ItemClick += (sender, ev) => SetCustomCulture(lang);
      button.Visibility = BarItemVisibility.Always;
      barSubItemSetLanguage.ItemLinks.Add(button);
    }

    /// <summary>
    /// A null culture is stored as an empty string, which is how DefaultLanguageItem resets to the
    /// default language. The setting is only written to disk, so it takes effect on the next start.
    /// </summary>
    void SetCustomCulture(CultureInfo lang)
    {
      var si = MineSchedSettings.Load();
      si.CustomCulture = lang != null ? lang.Name : string.Empty;
      MineSchedSettings.Save(si);

      XtraMessageBox.Show("You will need to restart MineSched for this to take effect");
    }

    #region RunTime Customisation
    /// <summary>
    /// Submenus use the first dock control of their manager that has a component. Popup menus try
    /// the manager's form first and then the dock controls. Lookup popups and list boxes use their
    /// owner editor. Any other sender leaves e unchanged.
    /// </summary>
    void RunTimeCustomisationComponent_OnFindCustomisationComponent
      (object sender, RuntimeResourceComponent.FindCustomisationComponentEventArgs e)
    {
      if (sender is SubMenuBarControl)
      {
        SubMenuBarControl control = (SubMenuBarControl) sender;

        foreach (BarDockControl barDock in control.Manager.DockControls)
        {
          RuntimeResourceComponent component
            = RuntimeResourceComponent.FindCustomisationComponent(barDock);

          if (component != null)
          {
            e.RuntimeComponent = component;
            break;
          }
        }
      }
      else if (sender is PopupMenuBarControl)
      {
        PopupMenuBarControl control = (PopupMenuBarControl) sender;
        RuntimeResourceComponent component
          = RuntimeResourceComponent.FindCustomisationComponent(control.Menu.Manager.Form);
        if (component != null)
        {
          e.RuntimeComponent = component;
          return;
        }
        foreach (BarDockControl barDock in control.Manager.DockControls)
        {
          component = RuntimeResourceComponent.FindCustomisationComponent(barDock);

          if (component != null)
          {
            e.RuntimeComponent = component;
            break;
          }
        }
      }
      else if (sender is DevExpress.XtraEditors.Popup.PopupLookUpEditForm)
      {
        DevExpress.XtraEditors.Popup.PopupLookUpEditForm control =
          (DevExpress.XtraEditors.Popup.PopupLookUpEditForm) sender;
        e.RuntimeComponent = RuntimeResourceComponent.FindCustomisationComponent(control.OwnerEdit);
      }
      else if (sender is DevExpress.XtraEditors.Popup.PopupListBox)
      {
        DevExpress.XtraEditors.Popup.PopupListBox control = (DevExpress.XtraEditors.Popup.PopupListBox) sender;
        e.RuntimeComponent = RuntimeResourceComponent.FindCustomisationComponent(control.OwnerEdit);
      }
    }
    #endregion

    #region ErrorHandling

    void ShowError(MSLog.Msg message)
    {
      VistaDialog.ShowError(message.Title, message.Summary, message.Body);
    }

    /// <summary>
    /// Only error-level messages produce a dialog. Calls from other threads are marshalled with
    /// Invoke, which blocks the logging thread until the dialog has been shown and closed.
    /// </summary>
    void MSLog_MessageLogged(MSLog.Msg message, int indentLevel)
    {
      if (message.Level == MSLog.LevelError)
      {
        if (InvokeRequired)
        {
          Invoke((MethodInvoker) (() => ShowError(message)));
        }
        else
        {
          ShowError(message);
        }
      }
    }

    #endregion

    void MainForm_Disposed(object sender, EventArgs e)
    {
      taskForm.Dispose();
      LicensingManager.ClearInstance();
    }

    void ScenarioWatcher_WorkflowChanged(object sender, EventArgs e)
    {
      UpdateButtons();
    }

    /// <summary>
    /// Runs after the new scenario is current, so the subscriptions and the workbook validation
    /// setup apply to that scenario.
    /// </summary>
    void _ScenarioReference_ConnectScenario(object sender, EventArgs e)
    {
      UpdateButtons();
      CurrentScenario.AdvancedSettings.AdvancedSettingsChanging += AdvancedSettings_AdvancedSettingsChanging;
      CurrentScenario.AdvancedSettings.AdvancedSettingsChanged += AdvancedSettings_AdvancedSettingsChanged;
      SchedulingHelper.SetupWorkbookValidation(CurrentScenario.ScheduleDefinition);
    }

    /// <summary>
    /// Relies on CurrentScenario still being the outgoing scenario, so the same AdvancedSettings
    /// instance is unsubscribed.
    /// </summary>
    void _ScenarioReference_DisconnectScenario(object sender, EventArgs e)
    {
      CurrentScenario.AdvancedSettings.AdvancedSettingsChanging -= AdvancedSettings_AdvancedSettingsChanging;
      CurrentScenario.AdvancedSettings.AdvancedSettingsChanged -= AdvancedSettings_AdvancedSettingsChanged;
    }

    /// <summary>
    /// Every grid in the control tree gets FinishEdit called on each view that implements IEditor,
    /// so pending cell edits are committed into the scenario before it is written.
    /// </summary>
    void _ScenarioReference_SaveScenario(object sender, EventArgs e)
    {
      IEnumerable<MineSchedGridControl> grids = GetChildControls<MineSchedGridControl>(this);

      foreach (IEditor editor in grids.SelectMany(control => control.Views.OfType<IEditor>()))
      {
        editor.FinishEdit();
      }
    }

    /// <summary>
    /// The Changing and Changed handlers make the same transfer for the affected categories, once
    /// before and once after the settings change.
    /// </summary>
    void AdvancedSettings_AdvancedSettingsChanged(object sender, AdvancedSettings.AdvancedSettingsEventArgs e)
    {
      WorkbookSync.TransferAll(
        CurrentScenario,
        WorkbookSync.Source.None,
        e.Categories);
    }

    void AdvancedSettings_AdvancedSettingsChanging(object sender, AdvancedSettings.AdvancedSettingsEventArgs e)
    {
      WorkbookSync.TransferAll(
        CurrentScenario,
        WorkbookSync.Source.None,
        e.Categories);
    }

    #region API for external components

    /// <summary>
    /// Exposed so other components can add their own items to the View menu.
    /// </summary>
    internal BarSubItem ViewMenu
    {
      get { return itemView; }
    }

    /// <summary>
    /// Exposed so other components can add their own items to the Development menu.
    /// </summary>
    internal BarSubItem DevelopmentMenu
    {
      get { return itemDevelopment; }
    }

    internal ScenarioReference ScenarioReference { get { return scenarioReference; } }
    /// <summary>
    /// Explicit interface implementation that forwards to the internal property.
    /// </summary>
    ScenarioReference IApplicationShell.ScenarioReference { get { return ScenarioReference; } }

    public ITaskQueue TaskQueue { get { return ScenarioReference.TaskQueue; } }
    /// <summary>
    /// Returns null when there is no reference; otherwise it returns whatever the reference holds,
    /// so callers below still check for null.
    /// </summary>
    public Scenario CurrentScenario
    {
      get
      {
        if (ScenarioReference == null)
          return null;
        else
          return ScenarioReference.CurrentScenario;
      }
    }
    #endregion

    /// <summary>
    /// The application is disposed only after the form has really closed, not when a close is
    /// cancelled.
    /// </summary>
    void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      App.Dispose();
    }

    /// <summary>
    /// Walks the tree depth-first and lazily. A control of type T is yielded and its children are
    /// not searched, so grids nested inside a grid are not returned.
    /// </summary>
    IEnumerable<T> GetChildControls<T>(Control parent) where T : class
    {
      foreach (Control control in parent.Controls)
      {
        if (control is T)
        {
          yield return control as T;
        }
        else
        {
          foreach (T subControlResult in GetChildControls<T>(control))
          {
            yield return subControlResult;
          }
        }
      }
    }

    /// <summary>
    /// Both Close Scenario and Exit close the whole form, so they go through the modal and
    /// modified-scenario checks in FormClosing.
    /// </summary>
    private void itemCloseScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      Close();
    }

    private void itemExit_ItemClick(object sender, ItemClickEventArgs e)
    {
      Close();
    }

    private void itemOpenScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      OpenScenario();
    }
    
    private void itemImportScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      ImportScenario();
    }

    /// <summary>
    /// The finally block refreshes the buttons even when the import throws or is cancelled.
    /// </summary>
    void ImportScenario()
    {
      try
      {
        App.ImportScenario();
      }
      finally
      {
        UpdateButtons();
      }
    }

    /// <summary>
    /// Opens with Surface passed as the configuration. The linked workbook is updated in the
    /// finally block, so it also runs after a cancelled or failed open.
    /// </summary>
    private void OpenScenario()
    {
      try
      {
        App.OpenScenarioFromDialog(ScenarioConfigurations.Surface);
      }
      finally
      {
        UpdateButtons();

        App.UpdateLinkedWorkbook();
      }
    }

    private void itemNewScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Without a core licence the prompt decides, and a refusal ends the command before the
      // new-scenario dialog appears.
      if (!LicensingManager.Instance.PromptLicencedForCore())
        return;

      NewScenario();

    }

    private void NewScenario()
    {
      try
      {
        App.NewScenarioFromDialog();
      }
      finally
      {
        UpdateButtons();
      }
    }

    private void ButAboutDialog_ItemClick(object sender, ItemClickEventArgs e)
    {
      using (AboutForm f = new AboutForm())
      {
        f.ShowDialog();
      }
    }

    private void itemSaveScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      Save();
    }

    private void itemSaveScenarioAs_ItemClick(object sender, ItemClickEventArgs e)
    {
      SaveAs();
    }

    /// <summary>
    /// Shared by all three configuration items; the scenario's configuration becomes the enum
    /// stored in the clicked item's Tag. The items are disabled when no scenario exists, see
    /// MenuConfiguration_GetItemData.
    /// </summary>
    private void itemCheckConfigSurface_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (e.Item is BarCheckItem)
      {
        CurrentScenario.Configuration = (ScenarioConfigurations)((BarCheckItem)e.Item).Tag;
      }
    }

    private void SaveAs()
    {
      try
      {
        App.SaveAs();
      }
      finally
      {
        UpdateButtons();
      }
    }

    private void Save()
    {
      try
      {
        App.Save();
      }
      finally
      {
        UpdateButtons();
      }
    }
    
    /// <summary>
    /// The window position is saved even when the close is then cancelled. The close is cancelled
    /// if leaving the modal section returns 0 or the modified-scenario check returns false. An
    /// exception also cancels the close and is rethrown wrapped.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      SaveWindowPosition();

      try
      {
        // Prevent shutdown if app is modal
        if (App != null)
        {
          e.Cancel = ((App.TryToLeaveModalSection() == 0)
            || !App.CheckIfScenarioModified());
        }
      }
      catch (Exception ex)
      {
        e.Cancel = true;
        throw new Exception("Exception thrown in call to this.App.CheckIfScenarioModified()", ex);
      }
    }

  

    /// <summary>
    /// Skipped while inside OnShown; otherwise the updater refreshes the workflow toolbar buttons
    /// with false as its argument.
    /// </summary>
    protected void UpdateButtons()
    {
      if (DuringOnShown)
        return;

      workflowUpdater.UpdateButtons(false);
    }

    /// <summary>
    /// Startup actions started from the Shown handlers do not refresh the buttons one by one;
    /// animation is turned on and a single refresh is made once base.OnShown has returned.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      DuringOnShown = true;
      base.OnShown(e);
      DuringOnShown = false;

      workflowControl1.AnimationEnabled = true;
      UpdateButtons();
    }

    void UpdateTitle()
    {
    }

    /// <summary>
    /// A non-empty licence result means the licence was not accepted. The
    /// "ApplicationRunningFirstTime" result skips the error dialog but still shows the prompt, and
    /// declining the prompt closes the form before any startup action.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
      UpdateTitle();
      string licenceResult = LicensingManager.Instance.GetLicence(this.App.Arguments);

      if (!string.IsNullOrEmpty(licenceResult))
      {
        if(!licenceResult.Equals("ApplicationRunningFirstTime"))
          VistaDialog.ShowError(Localizer.Format(() => Properties.Resources.Licencing_Validation_Error_Title), licenceResult);

        if (!LicensingManager.Instance.Prompt())
        {
          this.Close();
          return;
        }
      }

      // Make sure everything's been drawn before we start doing stuff
      Application.DoEvents();
     
      try
      {
        SuspendLayout();
        // The startup action runs between SuspendLayout and ResumeLayout, and layout resumes even
        // if the action throws.
        if (App.StartupAction != null)
          this.App.RespondToScenarioChoice(this.App.StartupAction);
      }
      finally
      {
        ResumeLayout();
      }
    }

    /// <summary>
    /// Only Excel and MineSched filenames get the Copy effect; anything else leaves the effect as
    /// it is, so the drop is refused.
    /// </summary>
    private void MainForm_DragOver(object sender, DragEventArgs e)
    {
      string filename = WinFormsHelper.GetFilename(e);
      if (filename != null)
      {
        if (FileTools.IsFilenameExcel(filename) || FileTools.IsFilenameMineSched(filename))
        {
          e.Effect = DragDropEffects.Copy;
        }
      }
    }

    /// <summary>
    /// BeginInvoke posts the open to the message queue, so the drop event returns before the
    /// scenario load begins.
    /// </summary>
    private void MainForm_DragDrop(object sender, DragEventArgs e)
    {
      var filename = WinFormsHelper.GetFilename(e);
      Action a = () => OpenFromFile(filename);

      BeginInvoke(a);
    }

    /// <summary>
    /// Shared by drag-drop and the recent-file menu; a null filename or a file of another type is
    /// ignored.
    /// </summary>
    void OpenFromFile(string filename)
    {
      if (filename != null)
      {
        if (FileTools.IsFilenameExcel(filename)
          || FileTools.IsFilenameMineSched(filename))
        {
          App.OpenScenario(filename);
          App.UpdateLinkedWorkbook();
        }
      }
    }

    /// <summary>
    /// The old entries are unhooked, removed from the bar manager and disposed before new ones are
    /// built, so items do not pile up each time the menu opens. At most 10 recent files are listed,
    /// each with a shortened caption and the full path kept in Hint.
    /// </summary>
    private void UpdateRecentScenariosList()
    {
      var prior =
        barLinkContainerRecentScenarios.ItemLinks.Cast<BarItemLink>().Select(v => v.Item).ToArray();

      BarManager m = barManager1;

      barLinkContainerRecentScenarios.ItemLinks.Clear();

      foreach (BarItem it in prior)
      {
        it.ItemClick -= MRU_Scenario_ItemClick;
        m.Items.Remove(it);
        it.Dispose();
      }

      var si = MineSchedSettings.Load();
      foreach (var recentScenario in si.RecentScenarioFiles.Take(10))
      {
        var linkPersist = barLinkContainerRecentScenarios.AddItem(
          new BarButtonItem(m, FileTools.ShortenPath(recentScenario)));

        linkPersist.Item.Hint = recentScenario;
        linkPersist.Item.ItemClick += MRU_Scenario_ItemClick;
      }
    }

    /// <summary>
    /// The full path is read back from Hint, where UpdateRecentScenariosList stored it.
    /// </summary>
    internal void MRU_Scenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      string filename = e.Item.Hint;
      OpenFromFile(filename);
    }

    internal ContextSensitiveHelp ContextSensitiveHelp
    {
      get { return mineSchedHelp.ContextSensitive; }
    }

    private void itemContents_ItemClick(object sender, ItemClickEventArgs e)
    {
      mineSchedHelp.ShowContents();
    }

    private void BarButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
    {
    }

    /// <summary>
    /// Switching a category on happens straight away; switching it off needs a Yes from the
    /// confirmation dialog, and a No leaves it unchanged.
    /// </summary>
    private void ToggleAdvancedSpreadsheetDriven(AdvancedSettings.Category category)
    {
      bool enabled = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(category);
      if (!enabled || CheckWithUserForAdvancedChange())
      {
        CurrentScenario.AdvancedSettings.SetSpreadsheetDriven(!enabled, category);
      }
    }

    /// <summary>
    /// Clicks from items with no Tag are ignored.
    /// </summary>
    private void CheckSpreadsheetDrivenButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (e.Item is BarCheckItem && ((BarCheckItem)e.Item).Tag != null)
      {
        ToggleAdvancedSpreadsheetDriven((AdvancedSettings.Category)((BarCheckItem)e.Item).Tag);
      }
    }

    /// <summary>
    /// With no scenario, the toggle changes nothing and only closes the menus. Leaving advanced
    /// mode closes the menus, even when the user declines.
    /// </summary>
    private void CheckItemShowAdvancedEditing_ItemClick(object sender, ItemClickEventArgs e)
    {
      bool wasAdvancedMode = (CurrentScenario == null) || CurrentScenario.AdvancedSettings.AdvancedMode;
      if (CurrentScenario != null && (!wasAdvancedMode || CheckWithUserForAdvancedChange()))
      {
        CurrentScenario.AdvancedSettings.AdvancedMode = !wasAdvancedMode;
        // The check items keep their submenu open after a click, so the menu states are refreshed
        // here instead of waiting for the next GetItemData.
        UpdateSpreadsheetSubMenu();
      }

      if (wasAdvancedMode)
      {
        barManager1.CloseMenus();
      }
    }

    private bool CheckWithUserForAdvancedChange()
    {
      return DialogResult.Yes == 
             VistaDialog.ShowFromXML(() => DialogResources.SpreadsheetModeChange);
    }

    /// <summary>
    /// Raised each time the Spreadsheet menu opens, so its check states always match the current
    /// scenario.
    /// </summary>
    private void BarSubItemAdvanced_GetItemData(object sender, EventArgs e)
    {
      UpdateSpreadsheetSubMenu();
    }

    /// <summary>
    /// With no scenario, nothing is changed and the items keep their last state.
    /// </summary>
    private void UpdateSpreadsheetSubMenu()
    {
      if (CurrentScenario != null)
      {
        bool advanced = CurrentScenario.AdvancedSettings.AdvancedMode;
        checkItemShowAdvancedEditing.Checked = advanced;
        SetCheckButtonStatus(checkSpreadsheetActivityAnimation);
        SetCheckButtonStatus(checkSpreadsheetCutoffs);
        SetCheckButtonStatus(checkSpreadsheetLocations);
        SetCheckButtonStatus(checkSpreadsheetMaterialMovement);
        SetCheckButtonStatus(checkSpreadsheetPolygonPrecedences);
        SetCheckButtonStatus(checkSpreadsheetProcessRates);
        SetCheckButtonStatus(checkSpreadsheetProductionRates);
        SetCheckButtonStatus(checkSpreadsheetDevelopmentRates);
        SetCheckButtonStatus(checkSpreadsheetGroupConstraints);
        SetCheckButtonStatus(checkSpreadsheetResourceCapacities);
        SetCheckButtonStatus(checkSpreadsheetSpatialRelationships);
        SetCheckButtonStatus(checkSpreadSheetProductionParameters);
        SetCheckButtonStatus(checkSpreadsheetTracking);
        SetCheckButtonStatus(checkSpreadsheetPrecedences);
        SetCheckButtonStatus(checkSpreadsheetAllPriorityDefinitions);
        // specific items
        itemShowWorkbook.Enabled = advanced;
      }
    }

    /// <summary>
    /// The caller has already checked that CurrentScenario is not null. Every spreadsheet check
    /// item is enabled only in advanced mode.
    /// </summary>
    private void SetCheckButtonStatus(BarCheckItem check)
    {
      if (check.Tag != null)
      {
        check.Checked = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven((AdvancedSettings.Category)check.Tag);
      }
      else
      {
        check.Checked = false;
      }

      check.Enabled = CurrentScenario.AdvancedSettings.AdvancedMode;
    }

    /// <summary>
    /// Requires a core licence and then opens the workbook manager as a modal dialog inside a log
    /// block.
    /// </summary>
    private void itemShowWorkbook_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (!Licencing.LicencingManagerExtensions.PromptLicencedForCore(LicensingManager.Instance))
        return;

      using (MSLog.Block("Workbooks manager form"))
      {
        using (WorkbookManagementForm f = new WorkbookManagementForm(App, ScenarioReference))
        {
          f.ShowDialog();
        }
      }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
      LoadWindowPosition();
    }

    /// <summary>
    /// The form is set to Normal before Bounds is assigned, so the saved rectangle becomes the
    /// restore size; the saved state, such as Maximized, is applied afterwards. The bounds are
    /// first moved onto a visible screen area.
    /// </summary>
    private void LoadWindowPosition()
    {
      MineSchedSettings si = MineSchedSettings.Load();

      WindowState = FormWindowState.Normal; // assure that we reset to normal and that user-initiated close doesn't store maximized or minimized coordinates

      Bounds = WinFormsHelper.EnsureBoundsVisible(new Rectangle(si.MainWindowLocation, si.MainWindowSize));
      WindowState = si.MainWindowState;
    }

    /// <summary>
    /// When the form is maximised or minimised, RestoreBounds is saved instead of Bounds, so the
    /// next start gets the normal-size rectangle and the state is kept separately.
    /// </summary>
    private void SaveWindowPosition()
    {
      MineSchedSettings si = MineSchedSettings.Load();

      si.MainWindowState = WindowState;
      if (WindowState != FormWindowState.Normal)
      {
        si.MainWindowSize = RestoreBounds.Size;
        si.MainWindowLocation = RestoreBounds.Location;
      }
      else
      {
        si.MainWindowSize = Bounds.Size;
        si.MainWindowLocation = Bounds.Location;
      }

      MineSchedSettings.Save(si);
    }

    private void DefaultToolTipController1_DefaultController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      RuntimeResourceHelper.GetActiveObjectInfo(e, runTimeCustomisationComponent1.ResourceManager);
    }

    #region Translation features

    private void ItemSendTranslations_ItemClick(object sender, ItemClickEventArgs e)
    {
      RuntimeResourceHelper.EmailTranslations();
    }

    private void ItemSaveTranslations_ItemClick(object sender, ItemClickEventArgs e)
    {
      RuntimeResourceHelper.SaveTranslations(); 
    }

    /// <summary>
    /// Shows translation editor in standalone window.
    /// </summary>
    private void BarItemShowTranslationEditor_ItemClick(object sender, ItemClickEventArgs e)
    {
      using (RuntimeResourceEditorForm form = new RuntimeResourceEditorForm(
        runTimeCustomisationComponent1.ResourceManager))
      {
        form.ShowDialog();
      }
    }

    private void DefaultLanguageItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      SetCustomCulture(null);
    }

    /// <summary>
    /// Close goes through FormClosing, which can cancel. The user translation files are deleted
    /// only if the form is no longer visible afterwards, meaning the close went through; one file
    /// is deleted for each known user culture.
    /// </summary>
    private void BarItemClearLanguageLocalisations_ItemClick(object sender, ItemClickEventArgs e)
    {
      VistaDialogResource result = new VistaDialogResource(
        () => DialogResources.Translations_ClearTranslations);
      DialogResult res = MineSched.UI.DX.VistaDialog.ShowFromXML(result);

      if (res == DialogResult.Yes)
      {
        Close();

        // delete languages if main form was closed
        if (!Visible)
        {
          RuntimeResourceManager manager = runTimeCustomisationComponent1.ResourceManager;
          foreach (CultureInfo culture in manager.KnownUserCultures)
          {
            File.Delete(Path.Combine(manager.UserResourceDirectory, manager.GetFilenameForCulture(culture)));
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// The recent list is rebuilt each time the Scenario menu opens, so changes to the settings
    /// file show up without a restart.
    /// </summary>
    void ItemScenario_GetItemData(object sender, EventArgs e)
    {
      UpdateRecentScenariosList();
    }

    /// <summary>
    /// Does nothing without a scenario; otherwise it writes the headings of the scenario's
    /// development design.
    /// </summary>
    private void ItemWriteSolids_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (CurrentScenario == null)
      {
        return;
      }
      Chunking.WriteChunkedHeadings(CurrentScenario, CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.Headings);
    }

    /// <summary>
    /// Without a scenario all three items are disabled. With one, only the item whose Tag equals
    /// the scenario's configuration is checked.
    /// </summary>
    private void MenuConfiguration_GetItemData(object sender, EventArgs e)
    {
      if (CurrentScenario != null)
      {
        itemCheckConfigSurface.Enabled = true;
        itemCheckConfigUnderground.Enabled = true;
        itemCheckConfigSurfaceAndUnderground.Enabled = true;

        itemCheckConfigSurface.Checked = CurrentScenario.Configuration == (ScenarioConfigurations)itemCheckConfigSurface.Tag;
        itemCheckConfigUnderground.Checked = CurrentScenario.Configuration == (ScenarioConfigurations)itemCheckConfigUnderground.Tag;
        itemCheckConfigSurfaceAndUnderground.Checked = CurrentScenario.Configuration == (ScenarioConfigurations)itemCheckConfigSurfaceAndUnderground.Tag;
      }
      else
      {
        itemCheckConfigSurface.Enabled = false;
        itemCheckConfigUnderground.Enabled = false;
        itemCheckConfigSurfaceAndUnderground.Enabled = false;
      }
    }

    private void ItemScenario_ItemClick(object sender, ItemClickEventArgs e)
    {
      //Can't save Scenario in Older Version, so save As (doing a Save as is the only way for this
      itemSaveScenario.Enabled = (App.OlderVersionLoaded != true);
    }

    /// <summary>
    /// While a scenario from an older version is loaded, Ctrl+S is caught here before the menu
    /// shortcut can run a plain Save, and it goes through Save As with a dialog instead. Only the
    /// Windows key-down and system-key-down messages are handled, so only key presses
    /// trigger it, never key releases. Any other key, or any key when no older version is loaded,
    /// falls through to the base handling.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (App.OlderVersionLoaded == true)
      {
        if(msg.Msg == (int)MessageFiltering.WindowsMessages.WM_KEYDOWN || msg.Msg == (int)MessageFiltering.WindowsMessages.WM_SYSKEYDOWN)  
        {
          switch (keyData)
          {
            case Keys.Control | Keys.S:
              // The result is returned as the handled flag, so a false result reports Ctrl+S as
              // not handled.
              return App.SaveAsWithDialog();
          }
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Shows the licence prompt whatever the current licence state; its result is not used here.
    /// </summary>
    private void BarButtonItemLicencing_ItemClick(object sender, ItemClickEventArgs e)
    {
      LicensingManager.Instance.Prompt();
      this.UpdateTitle();
    }

    #region Generated Code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
        this.barManager1 = new DevExpress.XtraBars.BarManager();
        this.bar2 = new DevExpress.XtraBars.Bar();
        this.itemScenario = new DevExpress.XtraBars.BarSubItem();
        this.itemNewScenario = new DevExpress.XtraBars.BarButtonItem();
        this.itemOpenScenario = new DevExpress.XtraBars.BarButtonItem();
        this.itemImportScenario = new DevExpress.XtraBars.BarButtonItem();
        this.itemSaveScenario = new DevExpress.XtraBars.BarButtonItem();
        this.itemSaveScenarioAs = new DevExpress.XtraBars.BarButtonItem();
        this.menuConfiguration = new DevExpress.XtraBars.BarSubItem();
        this.itemCheckConfigSurface = new DevExpress.XtraBars.BarCheckItem();
        this.itemCheckConfigUnderground = new DevExpress.XtraBars.BarCheckItem();
        this.itemCheckConfigSurfaceAndUnderground = new DevExpress.XtraBars.BarCheckItem();
        this.barButtonItemLicencing = new DevExpress.XtraBars.BarButtonItem();
        this.barLinkContainerRecentScenarios = new DevExpress.XtraBars.BarLinkContainerItem();
        this.itemExit = new DevExpress.XtraBars.BarButtonItem();
        this.itemCloseScenario = new DevExpress.XtraBars.BarButtonItem();
        this.itemView = new DevExpress.XtraBars.BarSubItem();
        this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
        this.checkItemOffice2007Blue = new DevExpress.XtraBars.BarCheckItem();
        this.checkItemOffice2007Black = new DevExpress.XtraBars.BarCheckItem();
        this.checkItemOffice2007Silver = new DevExpress.XtraBars.BarCheckItem();
        this.checkItemXP = new DevExpress.XtraBars.BarCheckItem();
        this.checkItemOffice2003 = new DevExpress.XtraBars.BarCheckItem();
        this.itemDevelopment = new DevExpress.XtraBars.BarSubItem();
        this.itemWriteSolids = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItemSpreadsheet = new DevExpress.XtraBars.BarSubItem();
        this.checkItemShowAdvancedEditing = new DevExpress.XtraBars.BarCheckItem();
        this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
        this.checkSpreadsheetLocations = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetCutoffs = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetMaterialMovement = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetProcessRates = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetPrecedences = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetAllPriorityDefinitions = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetResourceCapacities = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetDevelopmentRates = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetProductionRates = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetGroupConstraints = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetSpatialRelationships = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetPolygonPrecedences = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadSheetProductionParameters = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetActivityAnimation = new DevExpress.XtraBars.BarCheckItem();
        this.checkSpreadsheetTracking = new DevExpress.XtraBars.BarCheckItem();
        this.itemShowWorkbook = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItemLocalisation = new DevExpress.XtraBars.BarSubItem();
        this.barItemShowTranslationEditor = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItemSetLanguage = new DevExpress.XtraBars.BarSubItem();
        this.defaultLanguageItem = new DevExpress.XtraBars.BarButtonItem();
        this.itemSaveTranslations = new DevExpress.XtraBars.BarButtonItem();
        this.itemSendTranslations = new DevExpress.XtraBars.BarButtonItem();
        this.barItemClearLanguageLocalisations = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
        this.itemContents = new DevExpress.XtraBars.BarButtonItem();
        this.butAboutDialog = new DevExpress.XtraBars.BarButtonItem();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.standaloneBarDockControlSections = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.standaloneBarDockControlSteps = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        this.itemDevWindow = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
        this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
        this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
        this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
        this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
        this.barButtonItemOptions = new DevExpress.XtraBars.BarButtonItem();
        this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
        this.taskSwitchingPanel1 = new MineSched.UI.TaskPanelSwitcher();
        this.taskButtonInfo = new MineSched.UI.TaskButtonInfo();
        this.butStepCalendars = new DevExpress.XtraBars.BarLargeButtonItem();
        this.runTimeCustomisationComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent();
        this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController();
        this.workflowControl1 = new MineSched.UI.Core.WorkflowControl();
        this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController();
        this.workflowUpdater = new MineSched.UI.WorkflowToolbarUIUpdater();
        ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.workflowUpdater)).BeginInit();
        this.SuspendLayout();
        // 
        // defaultLookAndFeel1
        // 
        this.defaultLookAndFeel1.LookAndFeel.SkinName = "Office 2007 Blue";
        // 
        // barManager1
        // 
        this.barManager1.AllowCustomization = false;
        this.barManager1.AllowMoveBarOnToolbar = false;
        this.barManager1.AllowQuickCustomization = false;
        this.barManager1.AllowShowToolbarsPopup = false;
        this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
        this.barManager1.DockControls.Add(this.barDockControlTop);
        this.barManager1.DockControls.Add(this.barDockControlBottom);
        this.barManager1.DockControls.Add(this.barDockControlLeft);
        this.barManager1.DockControls.Add(this.barDockControlRight);
        this.barManager1.DockControls.Add(this.standaloneBarDockControlSections);
        this.barManager1.DockControls.Add(this.standaloneBarDockControlSteps);
        this.barManager1.Form = this;
        this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.itemScenario,
            this.itemOpenScenario,
            this.itemSaveScenario,
            this.itemSaveScenarioAs,
            this.itemCloseScenario,
            this.itemExit,
            this.itemNewScenario,
            this.butAboutDialog,
            this.itemDevWindow,
            this.barLinkContainerRecentScenarios,
            this.barButtonItem2,
            this.barSubItem1,
            this.itemContents,
            this.barSubItemSpreadsheet,
            this.checkSpreadsheetLocations,
            this.checkSpreadsheetResourceCapacities,
            this.checkSpreadsheetProductionRates,
            this.checkSpreadsheetSpatialRelationships,
            this.checkSpreadsheetPolygonPrecedences,
            this.checkSpreadsheetActivityAnimation,
            this.checkItemShowAdvancedEditing,
            this.checkSpreadsheetMaterialMovement,
            this.itemView,
            this.barStaticItem1,
            this.checkSpreadsheetCutoffs,
            this.itemShowWorkbook,
            this.barButtonItem5,
            this.barSubItem2,
            this.checkItemOffice2007Blue,
            this.checkItemOffice2007Black,
            this.checkItemOffice2007Silver,
            this.checkItemXP,
            this.checkItemOffice2003,
            this.checkSpreadSheetProductionParameters,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem6,
            this.barButtonItem7,
            this.itemSendTranslations,
            this.barItemShowTranslationEditor,
            this.barSubItemSetLanguage,
            this.defaultLanguageItem,
            this.barItemClearLanguageLocalisations,
            this.barSubItemLocalisation,
            this.checkSpreadsheetProcessRates,
            this.itemDevelopment,
            this.checkSpreadsheetTracking,
            this.checkSpreadsheetDevelopmentRates,
            this.itemImportScenario,
            this.checkSpreadsheetGroupConstraints,
            this.itemWriteSolids,
            this.menuConfiguration,
            this.itemCheckConfigSurface,
            this.itemCheckConfigUnderground,
            this.itemCheckConfigSurfaceAndUnderground,
            this.checkSpreadsheetPrecedences,
            this.checkSpreadsheetAllPriorityDefinitions,
            this.barLargeButtonItem1,
            this.barLargeButtonItem2,
            this.barLargeButtonItem3,
            this.barLargeButtonItem4,
            this.itemSaveTranslations,
            this.barButtonItemLicencing,
            this.barButtonItemOptions});
        this.barManager1.MainMenu = this.bar2;
        this.barManager1.MaxItemId = 152;
        this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
        this.barManager1.ShowFullMenus = true;
        // 
        // bar2
        // 
        this.bar2.BarName = "Main menu";
        this.bar2.DockCol = 0;
        this.bar2.DockRow = 0;
        this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.bar2.FloatLocation = new System.Drawing.Point(716, 239);
        this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemScenario),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemView),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDevelopment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSpreadsheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLocalisation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
        this.bar2.OptionsBar.AllowQuickCustomization = false;
        this.bar2.OptionsBar.DisableClose = true;
        this.bar2.OptionsBar.DisableCustomization = true;
        this.bar2.OptionsBar.DrawDragBorder = false;
        this.bar2.OptionsBar.MultiLine = true;
        this.bar2.OptionsBar.UseWholeRow = true;
        resources.ApplyResources(this.bar2, "bar2");
        // 
        // itemScenario
        // 
        resources.ApplyResources(this.itemScenario, "itemScenario");
        this.itemScenario.Id = 1;
        this.itemScenario.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("itemScenario.ItemAppearance.Normal.Font")));
        this.itemScenario.ItemAppearance.Normal.Options.UseFont = true;
        this.itemScenario.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemNewScenario),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemOpenScenario),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemImportScenario),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSaveScenario),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSaveScenarioAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuConfiguration, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLicencing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerRecentScenarios, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemExit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCloseScenario)});
        this.itemScenario.Name = "itemScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemScenario.GetItemData += new System.EventHandler(this.ItemScenario_GetItemData);
        this.itemScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemScenario_ItemClick);
        // 
        // itemNewScenario
        // 
        resources.ApplyResources(this.itemNewScenario, "itemNewScenario");
        this.itemNewScenario.Glyph = MineSched.UI.Properties.Resources.page_white_16;
        this.itemNewScenario.Id = 12;
        this.itemNewScenario.Name = "itemNewScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemNewScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemNewScenario.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.itemNewScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemNewScenario_ItemClick);
        // 
        // itemOpenScenario
        // 
        resources.ApplyResources(this.itemOpenScenario, "itemOpenScenario");
        this.itemOpenScenario.Glyph = MineSched.UI.Properties.Resources.folder_16;
        this.itemOpenScenario.Id = 2;
        this.itemOpenScenario.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
        this.itemOpenScenario.Name = "itemOpenScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemOpenScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemOpenScenario.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.itemOpenScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemOpenScenario_ItemClick);
        // 
        // itemImportScenario
        // 
        resources.ApplyResources(this.itemImportScenario, "itemImportScenario");
        this.itemImportScenario.Id = 120;
        this.itemImportScenario.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
        this.itemImportScenario.Name = "itemImportScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemImportScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemImportScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemImportScenario_ItemClick);
        // 
        // itemSaveScenario
        // 
        resources.ApplyResources(this.itemSaveScenario, "itemSaveScenario");
        this.itemSaveScenario.Glyph = MineSched.UI.Properties.Resources.save_16;
        this.itemSaveScenario.GlyphDisabled = MineSched.UI.Properties.Resources.save_inactive_16;
        this.itemSaveScenario.Id = 3;
        this.itemSaveScenario.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
        this.itemSaveScenario.Name = "itemSaveScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemSaveScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemSaveScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSaveScenario_ItemClick);
        // 
        // itemSaveScenarioAs
        // 
        resources.ApplyResources(this.itemSaveScenarioAs, "itemSaveScenarioAs");
        this.itemSaveScenarioAs.Glyph = MineSched.UI.Properties.Resources.save_as_16;
        this.itemSaveScenarioAs.GlyphDisabled = MineSched.UI.Properties.Resources.save_as_inactive_16;
        this.itemSaveScenarioAs.Id = 4;
        this.itemSaveScenarioAs.Name = "itemSaveScenarioAs";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemSaveScenarioAs, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemSaveScenarioAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSaveScenarioAs_ItemClick);
        // 
        // menuConfiguration
        // 
        resources.ApplyResources(this.menuConfiguration, "menuConfiguration");
        this.menuConfiguration.Glyph = MineSched.UI.Properties.Resources.settings16;
        this.menuConfiguration.Id = 124;
        this.menuConfiguration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckConfigSurface),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckConfigUnderground),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckConfigSurfaceAndUnderground)});
        this.menuConfiguration.Name = "menuConfiguration";
        this.taskButtonInfo.SetScenarioConfiguration(this.menuConfiguration, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.menuConfiguration.GetItemData += new System.EventHandler(this.MenuConfiguration_GetItemData);
        // 
        // itemCheckConfigSurface
        // 
        resources.ApplyResources(this.itemCheckConfigSurface, "itemCheckConfigSurface");
        this.itemCheckConfigSurface.Id = 125;
        this.itemCheckConfigSurface.Name = "itemCheckConfigSurface";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemCheckConfigSurface, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemCheckConfigSurface.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckConfigSurface_ItemClick);
        // 
        // itemCheckConfigUnderground
        // 
        resources.ApplyResources(this.itemCheckConfigUnderground, "itemCheckConfigUnderground");
        this.itemCheckConfigUnderground.Id = 126;
        this.itemCheckConfigUnderground.Name = "itemCheckConfigUnderground";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemCheckConfigUnderground, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemCheckConfigUnderground.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckConfigSurface_ItemClick);
        // 
        // itemCheckConfigSurfaceAndUnderground
        // 
        resources.ApplyResources(this.itemCheckConfigSurfaceAndUnderground, "itemCheckConfigSurfaceAndUnderground");
        this.itemCheckConfigSurfaceAndUnderground.Id = 127;
        this.itemCheckConfigSurfaceAndUnderground.Name = "itemCheckConfigSurfaceAndUnderground";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemCheckConfigSurfaceAndUnderground, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemCheckConfigSurfaceAndUnderground.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckConfigSurface_ItemClick);
        // 
        // barButtonItemLicencing
        // 
        resources.ApplyResources(this.barButtonItemLicencing, "barButtonItemLicencing");
        this.barButtonItemLicencing.Id = 150;
        this.barButtonItemLicencing.Name = "barButtonItemLicencing";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItemLicencing, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barButtonItemLicencing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLicencing_ItemClick);
        // 
        // barLinkContainerRecentScenarios
        // 
        resources.ApplyResources(this.barLinkContainerRecentScenarios, "barLinkContainerRecentScenarios");
        this.barLinkContainerRecentScenarios.Id = 45;
        this.barLinkContainerRecentScenarios.Name = "barLinkContainerRecentScenarios";
        this.taskButtonInfo.SetScenarioConfiguration(this.barLinkContainerRecentScenarios, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barLinkContainerRecentScenarios.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        // 
        // itemExit
        // 
        resources.ApplyResources(this.itemExit, "itemExit");
        this.itemExit.Glyph = MineSched.UI.Properties.Resources.exit_16;
        this.itemExit.Id = 6;
        this.itemExit.Name = "itemExit";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemExit, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemExit_ItemClick);
        // 
        // itemCloseScenario
        // 
        resources.ApplyResources(this.itemCloseScenario, "itemCloseScenario");
        this.itemCloseScenario.Id = 5;
        this.itemCloseScenario.Name = "itemCloseScenario";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemCloseScenario, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemCloseScenario.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.itemCloseScenario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCloseScenario_ItemClick);
        // 
        // itemView
        // 
        resources.ApplyResources(this.itemView, "itemView");
        this.itemView.Id = 64;
        this.itemView.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("itemView.ItemAppearance.Normal.Font")));
        this.itemView.ItemAppearance.Normal.Options.UseFont = true;
        this.itemView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
        this.itemView.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
        this.itemView.Name = "itemView";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemView, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barSubItem2
        // 
        resources.ApplyResources(this.barSubItem2, "barSubItem2");
        this.barSubItem2.Id = 81;
        this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemOffice2007Blue),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemOffice2007Black),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemOffice2007Silver),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemXP),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemOffice2003)});
        this.barSubItem2.MergeOrder = 100001;
        this.barSubItem2.Name = "barSubItem2";
        this.taskButtonInfo.SetScenarioConfiguration(this.barSubItem2, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barSubItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        // 
        // checkItemOffice2007Blue
        // 
        this.checkItemOffice2007Blue.Id = 101;
        this.checkItemOffice2007Blue.Name = "checkItemOffice2007Blue";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemOffice2007Blue, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // checkItemOffice2007Black
        // 
        this.checkItemOffice2007Black.Id = 102;
        this.checkItemOffice2007Black.Name = "checkItemOffice2007Black";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemOffice2007Black, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // checkItemOffice2007Silver
        // 
        this.checkItemOffice2007Silver.Id = 103;
        this.checkItemOffice2007Silver.Name = "checkItemOffice2007Silver";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemOffice2007Silver, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // checkItemXP
        // 
        this.checkItemXP.Id = 104;
        this.checkItemXP.Name = "checkItemXP";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemXP, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // checkItemOffice2003
        // 
        this.checkItemOffice2003.Id = 105;
        this.checkItemOffice2003.Name = "checkItemOffice2003";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemOffice2003, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // itemDevelopment
        // 
        resources.ApplyResources(this.itemDevelopment, "itemDevelopment");
        this.itemDevelopment.Id = 117;
        this.itemDevelopment.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("itemDevelopment.ItemAppearance.Normal.Font")));
        this.itemDevelopment.ItemAppearance.Normal.Options.UseFont = true;
        this.itemDevelopment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemWriteSolids)});
        this.itemDevelopment.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
        this.itemDevelopment.Name = "itemDevelopment";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemDevelopment, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // itemWriteSolids
        // 
        resources.ApplyResources(this.itemWriteSolids, "itemWriteSolids");
        this.itemWriteSolids.Id = 123;
        this.itemWriteSolids.Name = "itemWriteSolids";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemWriteSolids, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemWriteSolids.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemWriteSolids_ItemClick);
        // 
        // barSubItemSpreadsheet
        // 
        resources.ApplyResources(this.barSubItemSpreadsheet, "barSubItemSpreadsheet");
        this.barSubItemSpreadsheet.Id = 46;
        this.barSubItemSpreadsheet.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barSubItemSpreadsheet.ItemAppearance.Normal.Font")));
        this.barSubItemSpreadsheet.ItemAppearance.Normal.Options.UseFont = true;
        this.barSubItemSpreadsheet.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.checkItemShowAdvancedEditing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetLocations),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetCutoffs),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetMaterialMovement),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetProcessRates),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetPrecedences),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetAllPriorityDefinitions),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetResourceCapacities),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetDevelopmentRates),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetProductionRates),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetGroupConstraints),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetSpatialRelationships),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetPolygonPrecedences),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadSheetProductionParameters),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetActivityAnimation),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpreadsheetTracking),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemShowWorkbook, true)});
        this.barSubItemSpreadsheet.Name = "barSubItemSpreadsheet";
        this.taskButtonInfo.SetScenarioConfiguration(this.barSubItemSpreadsheet, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barSubItemSpreadsheet.GetItemData += new System.EventHandler(this.BarSubItemAdvanced_GetItemData);
        // 
        // checkItemShowAdvancedEditing
        // 
        resources.ApplyResources(this.checkItemShowAdvancedEditing, "checkItemShowAdvancedEditing");
        this.checkItemShowAdvancedEditing.CloseSubMenuOnClick = false;
        this.checkItemShowAdvancedEditing.Id = 60;
        this.checkItemShowAdvancedEditing.Name = "checkItemShowAdvancedEditing";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkItemShowAdvancedEditing, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkItemShowAdvancedEditing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckItemShowAdvancedEditing_ItemClick);
        // 
        // barStaticItem1
        // 
        this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
        this.barStaticItem1.Enabled = false;
        this.barStaticItem1.Id = 65;
        this.barStaticItem1.Name = "barStaticItem1";
        this.taskButtonInfo.SetScenarioConfiguration(this.barStaticItem1, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // checkSpreadsheetLocations
        // 
        resources.ApplyResources(this.checkSpreadsheetLocations, "checkSpreadsheetLocations");
        this.checkSpreadsheetLocations.CloseSubMenuOnClick = false;
        this.checkSpreadsheetLocations.Id = 52;
        this.checkSpreadsheetLocations.Name = "checkSpreadsheetLocations";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetLocations, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetLocations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetCutoffs
        // 
        resources.ApplyResources(this.checkSpreadsheetCutoffs, "checkSpreadsheetCutoffs");
        this.checkSpreadsheetCutoffs.CloseSubMenuOnClick = false;
        this.checkSpreadsheetCutoffs.Id = 67;
        this.checkSpreadsheetCutoffs.Name = "checkSpreadsheetCutoffs";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetCutoffs, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetCutoffs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetMaterialMovement
        // 
        resources.ApplyResources(this.checkSpreadsheetMaterialMovement, "checkSpreadsheetMaterialMovement");
        this.checkSpreadsheetMaterialMovement.CloseSubMenuOnClick = false;
        this.checkSpreadsheetMaterialMovement.Id = 63;
        this.checkSpreadsheetMaterialMovement.Name = "checkSpreadsheetMaterialMovement";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetMaterialMovement, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetMaterialMovement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetProcessRates
        // 
        resources.ApplyResources(this.checkSpreadsheetProcessRates, "checkSpreadsheetProcessRates");
        this.checkSpreadsheetProcessRates.CloseSubMenuOnClick = false;
        this.checkSpreadsheetProcessRates.Id = 100;
        this.checkSpreadsheetProcessRates.Name = "checkSpreadsheetProcessRates";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetProcessRates, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetProcessRates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetPrecedences
        // 
        resources.ApplyResources(this.checkSpreadsheetPrecedences, "checkSpreadsheetPrecedences");
        this.checkSpreadsheetPrecedences.CloseSubMenuOnClick = false;
        this.checkSpreadsheetPrecedences.Id = 130;
        this.checkSpreadsheetPrecedences.Name = "checkSpreadsheetPrecedences";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetPrecedences, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetPrecedences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetAllPriorityDefinitions
        // 
        resources.ApplyResources(this.checkSpreadsheetAllPriorityDefinitions, "checkSpreadsheetAllPriorityDefinitions");
        this.checkSpreadsheetAllPriorityDefinitions.CloseSubMenuOnClick = false;
        this.checkSpreadsheetAllPriorityDefinitions.Id = 129;
        this.checkSpreadsheetAllPriorityDefinitions.Name = "checkSpreadsheetAllPriorityDefinitions";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetAllPriorityDefinitions, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetAllPriorityDefinitions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetResourceCapacities
        // 
        resources.ApplyResources(this.checkSpreadsheetResourceCapacities, "checkSpreadsheetResourceCapacities");
        this.checkSpreadsheetResourceCapacities.CloseSubMenuOnClick = false;
        this.checkSpreadsheetResourceCapacities.Id = 54;
        this.checkSpreadsheetResourceCapacities.Name = "checkSpreadsheetResourceCapacities";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetResourceCapacities, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetResourceCapacities.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetDevelopmentRates
        // 
        resources.ApplyResources(this.checkSpreadsheetDevelopmentRates, "checkSpreadsheetDevelopmentRates");
        this.checkSpreadsheetDevelopmentRates.CloseSubMenuOnClick = false;
        this.checkSpreadsheetDevelopmentRates.Id = 119;
        this.checkSpreadsheetDevelopmentRates.Name = "checkSpreadsheetDevelopmentRates";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetDevelopmentRates, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetDevelopmentRates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetProductionRates
        // 
        resources.ApplyResources(this.checkSpreadsheetProductionRates, "checkSpreadsheetProductionRates");
        this.checkSpreadsheetProductionRates.CloseSubMenuOnClick = false;
        this.checkSpreadsheetProductionRates.Id = 55;
        this.checkSpreadsheetProductionRates.Name = "checkSpreadsheetProductionRates";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetProductionRates, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetProductionRates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetGroupConstraints
        // 
        resources.ApplyResources(this.checkSpreadsheetGroupConstraints, "checkSpreadsheetGroupConstraints");
        this.checkSpreadsheetGroupConstraints.CloseSubMenuOnClick = false;
        this.checkSpreadsheetGroupConstraints.Id = 121;
        this.checkSpreadsheetGroupConstraints.Name = "checkSpreadsheetGroupConstraints";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetGroupConstraints, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetGroupConstraints.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetSpatialRelationships
        // 
        resources.ApplyResources(this.checkSpreadsheetSpatialRelationships, "checkSpreadsheetSpatialRelationships");
        this.checkSpreadsheetSpatialRelationships.CloseSubMenuOnClick = false;
        this.checkSpreadsheetSpatialRelationships.Id = 56;
        this.checkSpreadsheetSpatialRelationships.Name = "checkSpreadsheetSpatialRelationships";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetSpatialRelationships, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetSpatialRelationships.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetPolygonPrecedences
        // 
        resources.ApplyResources(this.checkSpreadsheetPolygonPrecedences, "checkSpreadsheetPolygonPrecedences");
        this.checkSpreadsheetPolygonPrecedences.CloseSubMenuOnClick = false;
        this.checkSpreadsheetPolygonPrecedences.Id = 57;
        this.checkSpreadsheetPolygonPrecedences.Name = "checkSpreadsheetPolygonPrecedences";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetPolygonPrecedences, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetPolygonPrecedences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadSheetProductionParameters
        // 
        resources.ApplyResources(this.checkSpreadSheetProductionParameters, "checkSpreadSheetProductionParameters");
        this.checkSpreadSheetProductionParameters.CloseSubMenuOnClick = false;
        this.checkSpreadSheetProductionParameters.Id = 87;
        this.checkSpreadSheetProductionParameters.Name = "checkSpreadSheetProductionParameters";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadSheetProductionParameters, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadSheetProductionParameters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetActivityAnimation
        // 
        resources.ApplyResources(this.checkSpreadsheetActivityAnimation, "checkSpreadsheetActivityAnimation");
        this.checkSpreadsheetActivityAnimation.CloseSubMenuOnClick = false;
        this.checkSpreadsheetActivityAnimation.Id = 58;
        this.checkSpreadsheetActivityAnimation.Name = "checkSpreadsheetActivityAnimation";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetActivityAnimation, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetActivityAnimation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // checkSpreadsheetTracking
        // 
        resources.ApplyResources(this.checkSpreadsheetTracking, "checkSpreadsheetTracking");
        this.checkSpreadsheetTracking.CloseSubMenuOnClick = false;
        this.checkSpreadsheetTracking.Id = 118;
        this.checkSpreadsheetTracking.Name = "checkSpreadsheetTracking";
        this.taskButtonInfo.SetScenarioConfiguration(this.checkSpreadsheetTracking, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.checkSpreadsheetTracking.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckSpreadsheetDrivenButton_ItemClick);
        // 
        // itemShowWorkbook
        // 
        resources.ApplyResources(this.itemShowWorkbook, "itemShowWorkbook");
        this.itemShowWorkbook.Id = 68;
        this.itemShowWorkbook.Name = "itemShowWorkbook";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemShowWorkbook, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemShowWorkbook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemShowWorkbook_ItemClick);
        // 
        // barSubItemLocalisation
        // 
        this.barSubItemLocalisation.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        resources.ApplyResources(this.barSubItemLocalisation, "barSubItemLocalisation");
        this.barSubItemLocalisation.Id = 99;
        this.barSubItemLocalisation.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barSubItemLocalisation.ItemAppearance.Normal.Font")));
        this.barSubItemLocalisation.ItemAppearance.Normal.Options.UseFont = true;
        this.barSubItemLocalisation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowTranslationEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSetLanguage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSaveTranslations, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSendTranslations),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearLanguageLocalisations, true)});
        this.barSubItemLocalisation.Name = "barSubItemLocalisation";
        this.taskButtonInfo.SetScenarioConfiguration(this.barSubItemLocalisation, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barItemShowTranslationEditor
        // 
        resources.ApplyResources(this.barItemShowTranslationEditor, "barItemShowTranslationEditor");
        this.barItemShowTranslationEditor.Id = 93;
        this.barItemShowTranslationEditor.Name = "barItemShowTranslationEditor";
        this.taskButtonInfo.SetScenarioConfiguration(this.barItemShowTranslationEditor, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barItemShowTranslationEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemShowTranslationEditor_ItemClick);
        // 
        // barSubItemSetLanguage
        // 
        resources.ApplyResources(this.barSubItemSetLanguage, "barSubItemSetLanguage");
        this.barSubItemSetLanguage.Id = 94;
        this.barSubItemSetLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.defaultLanguageItem)});
        this.barSubItemSetLanguage.Name = "barSubItemSetLanguage";
        this.taskButtonInfo.SetScenarioConfiguration(this.barSubItemSetLanguage, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // defaultLanguageItem
        // 
        resources.ApplyResources(this.defaultLanguageItem, "defaultLanguageItem");
        this.defaultLanguageItem.Id = 95;
        this.defaultLanguageItem.Name = "defaultLanguageItem";
        this.taskButtonInfo.SetScenarioConfiguration(this.defaultLanguageItem, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.defaultLanguageItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DefaultLanguageItem_ItemClick);
        // 
        // itemSaveTranslations
        // 
        resources.ApplyResources(this.itemSaveTranslations, "itemSaveTranslations");
        this.itemSaveTranslations.Id = 149;
        this.itemSaveTranslations.Name = "itemSaveTranslations";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemSaveTranslations, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemSaveTranslations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemSaveTranslations_ItemClick);
        // 
        // itemSendTranslations
        // 
        resources.ApplyResources(this.itemSendTranslations, "itemSendTranslations");
        this.itemSendTranslations.Id = 92;
        this.itemSendTranslations.Name = "itemSendTranslations";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemSendTranslations, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemSendTranslations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemSendTranslations_ItemClick);
        // 
        // barItemClearLanguageLocalisations
        // 
        resources.ApplyResources(this.barItemClearLanguageLocalisations, "barItemClearLanguageLocalisations");
        this.barItemClearLanguageLocalisations.Id = 97;
        this.barItemClearLanguageLocalisations.Name = "barItemClearLanguageLocalisations";
        this.taskButtonInfo.SetScenarioConfiguration(this.barItemClearLanguageLocalisations, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.barItemClearLanguageLocalisations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClearLanguageLocalisations_ItemClick);
        // 
        // barSubItem1
        // 
        this.barSubItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        resources.ApplyResources(this.barSubItem1, "barSubItem1");
        this.barSubItem1.Glyph = MineSched.UI.Properties.Resources.help;
        this.barSubItem1.Id = 47;
        this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemContents),
            new DevExpress.XtraBars.LinkPersistInfo(this.butAboutDialog)});
        this.barSubItem1.Name = "barSubItem1";
        this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
        this.taskButtonInfo.SetScenarioConfiguration(this.barSubItem1, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // itemContents
        // 
        resources.ApplyResources(this.itemContents, "itemContents");
        this.itemContents.Id = 48;
        this.itemContents.Name = "itemContents";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemContents, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.itemContents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemContents_ItemClick);
        // 
        // butAboutDialog
        // 
        this.butAboutDialog.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        resources.ApplyResources(this.butAboutDialog, "butAboutDialog");
        this.butAboutDialog.Id = 31;
        this.butAboutDialog.Name = "butAboutDialog";
        this.taskButtonInfo.SetScenarioConfiguration(this.butAboutDialog, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        this.butAboutDialog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButAboutDialog_ItemClick);
        // 
        // barDockControlTop
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.barDockControlTop, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlTop.AllowHtmlText"))));
        this.barDockControlTop.CausesValidation = false;
        resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
        // 
        // barDockControlBottom
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.barDockControlBottom, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlBottom.AllowHtmlText"))));
        this.barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
        // 
        // barDockControlLeft
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.barDockControlLeft, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlLeft.AllowHtmlText"))));
        this.barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
        // 
        // barDockControlRight
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.barDockControlRight, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlRight.AllowHtmlText"))));
        this.barDockControlRight.CausesValidation = false;
        resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
        // 
        // standaloneBarDockControlSections
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.standaloneBarDockControlSections, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("standaloneBarDockControlSections.AllowHtmlText"))));
        resources.ApplyResources(this.standaloneBarDockControlSections, "standaloneBarDockControlSections");
        this.standaloneBarDockControlSections.CausesValidation = false;
        this.standaloneBarDockControlSections.Name = "standaloneBarDockControlSections";
        // 
        // standaloneBarDockControlSteps
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.standaloneBarDockControlSteps, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("standaloneBarDockControlSteps.AllowHtmlText"))));
        resources.ApplyResources(this.standaloneBarDockControlSteps, "standaloneBarDockControlSteps");
        this.standaloneBarDockControlSteps.CausesValidation = false;
        this.standaloneBarDockControlSteps.Name = "standaloneBarDockControlSteps";
        // 
        // barButtonItem1
        // 
        resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
        this.barButtonItem1.Id = 0;
        this.barButtonItem1.Name = "barButtonItem1";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem1, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // itemDevWindow
        // 
        this.itemDevWindow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        resources.ApplyResources(this.itemDevWindow, "itemDevWindow");
        this.itemDevWindow.Id = 44;
        this.itemDevWindow.Name = "itemDevWindow";
        this.taskButtonInfo.SetScenarioConfiguration(this.itemDevWindow, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem2
        // 
        resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
        this.barButtonItem2.Id = 46;
        this.barButtonItem2.Name = "barButtonItem2";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem2, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem5
        // 
        resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
        this.barButtonItem5.Id = 80;
        this.barButtonItem5.MergeOrder = 10000;
        this.barButtonItem5.Name = "barButtonItem5";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem5, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem3
        // 
        resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
        this.barButtonItem3.Id = 88;
        this.barButtonItem3.Name = "barButtonItem3";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem3, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem4
        // 
        resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
        this.barButtonItem4.Id = 89;
        this.barButtonItem4.Name = "barButtonItem4";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem4, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem6
        // 
        resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
        this.barButtonItem6.Id = 90;
        this.barButtonItem6.Name = "barButtonItem6";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem6, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItem7
        // 
        resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
        this.barButtonItem7.Id = 91;
        this.barButtonItem7.Name = "barButtonItem7";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItem7, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barLargeButtonItem1
        // 
        resources.ApplyResources(this.barLargeButtonItem1, "barLargeButtonItem1");
        this.barLargeButtonItem1.Id = 137;
        this.barLargeButtonItem1.Name = "barLargeButtonItem1";
        this.taskButtonInfo.SetScenarioConfiguration(this.barLargeButtonItem1, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barLargeButtonItem2
        // 
        resources.ApplyResources(this.barLargeButtonItem2, "barLargeButtonItem2");
        this.barLargeButtonItem2.Id = 138;
        this.barLargeButtonItem2.Name = "barLargeButtonItem2";
        this.taskButtonInfo.SetScenarioConfiguration(this.barLargeButtonItem2, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barLargeButtonItem3
        // 
        resources.ApplyResources(this.barLargeButtonItem3, "barLargeButtonItem3");
        this.barLargeButtonItem3.Id = 141;
        this.barLargeButtonItem3.Name = "barLargeButtonItem3";
        this.taskButtonInfo.SetScenarioConfiguration(this.barLargeButtonItem3, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barLargeButtonItem4
        // 
        resources.ApplyResources(this.barLargeButtonItem4, "barLargeButtonItem4");
        this.barLargeButtonItem4.Id = 142;
        this.barLargeButtonItem4.Name = "barLargeButtonItem4";
        this.taskButtonInfo.SetScenarioConfiguration(this.barLargeButtonItem4, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // barButtonItemOptions
        // 
        resources.ApplyResources(this.barButtonItemOptions, "barButtonItemOptions");
        this.barButtonItemOptions.Id = 151;
        this.barButtonItemOptions.Name = "barButtonItemOptions";
        this.taskButtonInfo.SetScenarioConfiguration(this.barButtonItemOptions, MineSched.Model.ScenarioConfigurations.SurfaceAndUnderground);
        // 
        // repositoryItemPictureEdit1
        // 
        this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
        // 
        // taskSwitchingPanel1
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.taskSwitchingPanel1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("taskSwitchingPanel1.AllowHtmlText"))));
        resources.ApplyResources(this.taskSwitchingPanel1, "taskSwitchingPanel1");
        this.taskSwitchingPanel1.Name = "taskSwitchingPanel1";
        this.taskSwitchingPanel1.Title = "";
        // 
        // butStepCalendars
        // 
        resources.ApplyResources(this.butStepCalendars, "butStepCalendars");
        this.butStepCalendars.Id = 23;
        this.butStepCalendars.Name = "butStepCalendars";
        this.taskButtonInfo.SetScenarioConfiguration(this.butStepCalendars, MineSched.Model.ScenarioConfigurations.Surface);
        this.taskButtonInfo.SetWorkflowStep(this.butStepCalendars, "Setup");
        this.taskButtonInfo.SetWorkflowTask(this.butStepCalendars, "Calendars");
        // 
        // runTimeCustomisationComponent1
        // 
        this.runTimeCustomisationComponent1.ParentControl = this;
        this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
        // 
        // defaultToolTipController1
        // 
        // 
        // 
        // 
        this.defaultToolTipController1.DefaultController.AutoPopDelay = 300000;
        this.defaultToolTipController1.DefaultController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
        this.defaultToolTipController1.DefaultController.Rounded = true;
        this.defaultToolTipController1.DefaultController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
        this.defaultToolTipController1.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.DefaultToolTipController1_DefaultController_GetActiveObjectInfo);
        // 
        // workflowControl1
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.workflowControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("workflowControl1.AllowHtmlText"))));
        this.workflowControl1.AnimationEnabled = true;
        this.workflowControl1.ArrowIcon = null;
        resources.ApplyResources(this.workflowControl1, "workflowControl1");
        this.workflowControl1.HoverItem = null;
        this.workflowControl1.Name = "workflowControl1";
        this.workflowControl1.ScrollFraction = 0D;
        this.workflowControl1.SectionFont = new System.Drawing.Font("Segoe UI", 9F);
        this.workflowControl1.SelectedItem = null;
        this.workflowControl1.StepFont = new System.Drawing.Font("Segoe UI", 10F);
        this.workflowControl1.TargetScrollFraction = 0D;
        // 
        // defaultBarAndDockingController1
        // 
        this.defaultBarAndDockingController1.Controller.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 9F);
        this.defaultBarAndDockingController1.Controller.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
        this.defaultBarAndDockingController1.Controller.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
        // 
        // workflowUpdater
        // 
        this.workflowUpdater.TaskInfo = this.taskButtonInfo;
        this.workflowUpdater.Workflow = null;
        // 
        // MainForm
        // 
        this.AllowDrop = true;
        this.defaultToolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.Controls.Add(this.taskSwitchingPanel1);
        this.Controls.Add(this.standaloneBarDockControlSections);
        this.Controls.Add(this.standaloneBarDockControlSteps);
        this.Controls.Add(this.workflowControl1);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "MainForm";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Shown += new System.EventHandler(this.MainForm_Shown);
        this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
        this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainForm_DragOver);
        ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.workflowUpdater)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem itemScenario;
    private DevExpress.XtraBars.BarButtonItem itemOpenScenario;
    private DevExpress.XtraBars.BarButtonItem itemSaveScenario;
    private DevExpress.XtraBars.BarButtonItem itemSaveScenarioAs;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem itemCloseScenario;
    private DevExpress.XtraBars.BarButtonItem itemExit;
    private TaskPanelSwitcher taskSwitchingPanel1;
    private DevExpress.XtraBars.BarButtonItem itemNewScenario;
    /// <summary>
    /// The designer sets a scenario configuration on each bar item through this component, and it
    /// is handed to workflowUpdater as its TaskInfo.
    /// </summary>
    private TaskButtonInfo taskButtonInfo;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    /// <summary>
    /// The only designer item given a workflow step ("Setup") and task ("Calendars") through
    /// taskButtonInfo, with the Surface configuration.
    /// </summary>
    private DevExpress.XtraBars.BarLargeButtonItem butStepCalendars;
    private DevExpress.XtraBars.BarButtonItem butAboutDialog;
    private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runTimeCustomisationComponent1;
    private DevExpress.XtraBars.BarButtonItem itemDevWindow;
    /// <summary>
    /// Its links are cleared and rebuilt by UpdateRecentScenariosList, so links added in the
    /// designer would not survive the first time the menu opens.
    /// </summary>
    private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerRecentScenarios;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem itemContents;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.BarSubItem barSubItemSpreadsheet;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetLocations;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetResourceCapacities;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetProductionRates;
    private DevExpress.XtraBars.BarCheckItem checkItemShowAdvancedEditing;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetSpatialRelationships;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetPolygonPrecedences;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetActivityAnimation;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetMaterialMovement;
    private DevExpress.XtraBars.BarSubItem itemView;
    private DevExpress.XtraBars.BarStaticItem barStaticItem1;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetCutoffs;
    private DevExpress.XtraBars.BarButtonItem itemShowWorkbook;
    private DevExpress.XtraBars.BarSubItem barSubItem2;
    private DevExpress.XtraBars.BarCheckItem checkItemOffice2007Blue;
    private DevExpress.XtraBars.BarCheckItem checkItemOffice2007Black;
    private DevExpress.XtraBars.BarCheckItem checkItemOffice2007Silver;
    private DevExpress.XtraBars.BarCheckItem checkItemXP;
    private DevExpress.XtraBars.BarButtonItem barButtonItem5;
    private DevExpress.XtraBars.BarCheckItem checkItemOffice2003;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControlSections;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControlSteps;
    private DevExpress.XtraBars.BarCheckItem checkSpreadSheetProductionParameters;
    private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem7;
    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
    private DevExpress.XtraBars.BarButtonItem barButtonItem4;
    private DevExpress.XtraBars.BarButtonItem barButtonItem6;
    private DevExpress.XtraBars.BarButtonItem itemSendTranslations;
    private DevExpress.XtraBars.BarButtonItem barItemShowTranslationEditor;
    private DevExpress.XtraBars.BarSubItem barSubItemSetLanguage;
    private DevExpress.XtraBars.BarButtonItem defaultLanguageItem;
    private DevExpress.XtraBars.BarButtonItem barItemClearLanguageLocalisations;
    private DevExpress.XtraBars.BarSubItem barSubItemLocalisation;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetProcessRates;
    private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingController1;
    /// <summary>
    /// Set up both in InitializeComponent (TaskInfo) and in the constructor (form, bar manager,
    /// workflow, control); UpdateButtons forwards to it.
    /// </summary>
    private WorkflowToolbarUIUpdater workflowUpdater;
    private DevExpress.XtraBars.BarSubItem itemDevelopment;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetTracking;
    private MineSched.UI.Core.WorkflowControl workflowControl1;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetDevelopmentRates;
    private DevExpress.XtraBars.BarButtonItem itemImportScenario;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetGroupConstraints;
    private DevExpress.XtraBars.BarButtonItem itemWriteSolids;
    private DevExpress.XtraBars.BarSubItem menuConfiguration;
    private DevExpress.XtraBars.BarCheckItem itemCheckConfigSurface;
    private DevExpress.XtraBars.BarCheckItem itemCheckConfigUnderground;
    private DevExpress.XtraBars.BarCheckItem itemCheckConfigSurfaceAndUnderground;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetPrecedences;
    private DevExpress.XtraBars.BarCheckItem checkSpreadsheetAllPriorityDefinitions;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
    private DevExpress.XtraBars.BarButtonItem itemSaveTranslations;
    private DevExpress.XtraBars.BarButtonItem barButtonItemLicencing;
    private DevExpress.XtraBars.BarButtonItem barButtonItemOptions;

    #endregion

   
    #region IApplicationShell Members

    /// <summary>
    /// Explicit interface member, so a close requested by a shell consumer runs the same
    /// FormClosing checks as a menu close.
    /// </summary>
    void IApplicationShell.Close()
    {
      Close();
    }

    #endregion
  }
}
