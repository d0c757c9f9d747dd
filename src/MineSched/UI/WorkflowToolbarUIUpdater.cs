/*
 * Keeps the main window's title and menus in step with the task panel being shown. Assigning
 * MainForm subscribes to its task panel switcher's CurrentPanelChanged event. On each change the
 * previous panel's menu bar is unmerged from the BarManager's main menu, and the new panel's bar
 * is hidden and merged in. A button update is then queued, which rebuilds the title from the
 * scenario file name and product version, applies a licence prefix, and shows the View and
 * Development menus only when they hold a visible item. BarManager must be set before a panel
 * change that merges or unmerges.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.UI.Core;
using DevExpress.XtraBars;
using MineSched.UI.Properties;
using MineSched.Util.Shared.Licensing;
using MineSched.UI.Licencing;
using MineSched.Reflection;

namespace MineSched.UI
{
    public partial class WorkflowToolbarUIUpdater : Component, ISupportInitialize
    {
        /// <summary>
        /// Backing field for MainForm; the setter reads it to find which form's switcher to
        /// unsubscribe from.
        /// </summary>
        private MainForm mainForm;
        private TaskButtonInfo info;
        /// <summary>
        /// The panel menu bar now merged into the main menu, or null; compared by reference so a
        /// merge happens only when the panel's bar actually changes.
        /// </summary>
        private Bar lastMergedMenuBar;

        public WorkflowToolbarUIUpdater()
        {
            InitializeComponent();
        }

        public WorkflowToolbarUIUpdater(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        [DefaultValue(null)]
        public MainForm MainForm
        {
            get { return mainForm; }
            // The old form is disconnected before the field is replaced, so its switcher stops
            // calling this handler; assigning null only disconnects.
            set
            {
                if (mainForm != null)
                {
                    DisconnectMainForm();
                }

                mainForm = value;

                if (mainForm != null)
                {
                    ConnectMainform();
                }
            }
        }

        public TaskButtonInfo TaskInfo
        {
            get { return info; }
            set { info = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowControl WorkflowControl { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MineSched.UI.App.MineSchedApplication App 
        { 
            get
            {
                if (MainForm == null)
                    return null;

                return MainForm.App;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MineSched.Model.Scenario CurrentScenario
        {
            get
            {
                if (App == null)
                    return null;

                return App.CurrentScenario;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpress.XtraBars.BarManager BarManager { get; set; }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (this.BarManager == null)
                return;
        }
        
        #endregion
        
        internal Bar CurrentPanelMenuBar
        {
            // Null when there is no main form or no current panel, which makes the handler unmerge
            // without merging anything new.
            get
            {
                if (MainForm != null && MainForm.TaskPanelSwitcher.CurrentPanel != null)
                    return MainForm.TaskPanelSwitcher.CurrentPanel.MainMenuBar;

                return null;
            }
        }

        void TaskPanelSwitcher_CurrentPanelChanged(object sender, EventArgs e)
        {
            // While MainForm.DuringOnShown is true the handler returns before touching the menus
            // or buttons.
            if (MainForm.DuringOnShown)
                return;

            if (!object.ReferenceEquals(CurrentPanelMenuBar, lastMergedMenuBar))
            {
                if (lastMergedMenuBar != null)
                {

                    // Only one panel bar is merged at a time, so the previous one is unmerged
                    // before the next merge.
                    BarManager.MainMenu.UnMerge();
                }

                this.lastMergedMenuBar = CurrentPanelMenuBar;

                if (CurrentPanelMenuBar != null)
                {
                    // The panel's own bar is hidden so its items show only through the merged main
                    // menu.
                    this.MainForm.TaskPanelSwitcher.CurrentPanel.MainMenuBar.Visible = false;
                    BarManager.MainMenu.Merge(this.MainForm.TaskPanelSwitcher.CurrentPanel.MainMenuBar);
                }
            }

            // Runs on every panel change, even when the bar did not change, and queues the update
            // instead of running it at once.
            UpdateButtons(false);
        }

        internal void UpdateButtons(bool immediate = false)
        {
            // Invoke and BeginInvoke need a window handle; before one exists the update runs
            // directly on the calling thread.
            if (this.MainForm.IsHandleCreated)
            {
                // With immediate set, Invoke waits until the update has run on the UI thread;
                // otherwise BeginInvoke queues it and returns.
                if (immediate)
                {
                    this.MainForm.Invoke(new MethodInvoker(DoUpdateButtons));
                }
                else
                {
                    this.MainForm.BeginInvoke(new MethodInvoker(DoUpdateButtons));
                }
            }
            else
                DoUpdateButtons();
        }

        private void ConnectMainform()
        {
            this.MainForm.TaskPanelSwitcher.CurrentPanelChanged += TaskPanelSwitcher_CurrentPanelChanged;
        }

        private void DisconnectMainForm()
        {
            this.MainForm.TaskPanelSwitcher.CurrentPanelChanged -= TaskPanelSwitcher_CurrentPanelChanged;
        }

        private void DoUpdateButtons()
        {
            // The title is rebuilt on every update, so it follows the current scenario's file
            // name.
            MainForm.Text = FormatFormTitle();

            // When the licence type from LicensingManager equals this literal, the title gets an
            // "Unlicensed " prefix.
            if (LicensingManager.Instance.GetLicenceSettings().Type == "None1111") // Checking types 
            {
                MainForm.Text = "Unlicensed " + MainForm.Text;
            }
            else
            {
                if (MainForm.Text.StartsWith("Unlicensed "))
                    MainForm.Text = MainForm.Text.Replace("Unlicensed ", "");
            }

            // The title is still updated while DuringOnShown is true; only the menu visibility
            // pass is skipped.
            if (MainForm.DuringOnShown)
                return;

            UpdateViewMenu();
        }

        private string FormatFormTitle()
        {
            // A missing scenario and a null Filename both give an empty file name.
            string filename = (CurrentScenario == null ? string.Empty : (CurrentScenario.Filename ?? string.Empty));
            var info = ProductInfo.FromCallingAssembly();

            // With version text V and no file the title is "MineSched V"; with file a.msp it is
            // "MineSched V     a.msp", with five spaces before the file name.
            return string.Format(string.IsNullOrEmpty(filename) ? "MineSched {0}" : "MineSched {0}     {1}", info.VersionWithPlatformString, filename);
        }

        public Workflow Workflow { get; set; }

        private void UpdateViewMenu()
        {
            UpdateMenuForVisibleItems(MainForm.ViewMenu);
            UpdateMenuForVisibleItems(MainForm.DevelopmentMenu);
        }

        private static void UpdateMenuForVisibleItems(BarSubItem menu)
        {
            // The menu is shown only if at least one link is visible and its item's visibility is
            // Always; an empty menu, or one whose items all have another visibility, is set to
            // Never.
            if (menu.ItemLinks.OfType<DevExpress.XtraBars.BarItemLink>().Any(l => l.Visible && l.Item.Visibility == BarItemVisibility.Always))
            {
                menu.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                menu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }
    }
}
