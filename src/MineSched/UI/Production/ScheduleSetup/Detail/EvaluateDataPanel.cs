/*
 * Shows evaluation data for the locations picked in a linked selection source, or a message
 * explaining why that data cannot be shown. Selection changes from the source pass through a timed
 * buffer into UpdateLocationsFromSource. That assigns Locations, whose setter runs
 * UpdateVisibleComponents. UpdateVisibleComponents checks the current schedule, switches between
 * the data tab and the message tab, and raises DataDependencyChanged. Scenario connect,
 * initialisation and visibility changes also run that update. The docking layout of the inner
 * panel is saved and restored as XML under SettingsName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars.Docking;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.Development;
using MineSched.UI.SetupSchedule;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [ToolboxItem(true)]
    public class EvaluateDataPanel : DevelopmentPanel, IEvaluateDataView
    {
        #region Variable Declarations

        /// <summary>
        /// Current subscriber target; kept so the handler can be detached from the old source when
        /// a new one is set.
        /// </summary>
        private ISyncronisedSelectionSource<LocationDefinition> locationSource;
        private TimedEventBuffer<EventArgs> bufferedSelection;

        #endregion

        // Publisher

        #region Public Events

        public event EventHandler DataDependencyChanged;

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the following lines touch the tab control it
        /// creates.
        /// </summary>
        public EvaluateDataPanel()
        {
            InitializeComponent();
            // With headers hidden the user cannot switch tabs, so only UpdateVisibleComponents
            // decides which page is shown.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            // Settings are stored under this name; changing it means an earlier saved layout is no
            // longer found on load.
            SettingsName = "EvaluateDataPanel";
            // Selection changes are coalesced for 400 before the locations are reloaded, so a
            // burst of changes from the source causes one refresh rather than one per event.
            bufferedSelection = new TimedEventBuffer<EventArgs>(400);
            bufferedSelection.Fire += (s, e) => UpdateLocationsFromSource();
        }

        #region Public Properties

        public IEnumerable<LocationDefinition> Locations
        {
            get
            {
                return evaluateLocationsPanel.SelectedLocations;
            }
            set
            {
                // A null value is stored as an empty array, so the getter and the checks in
                // UpdateVisibleComponents never see null.
                evaluateLocationsPanel.SelectedLocations = value != null
                                                       ? value.ToArray()
                                                       : new LocationDefinition[0];
                // Every assignment re-evaluates the tabs and raises DataDependencyChanged, even
                // when the selection is unchanged.
                UpdateVisibleComponents();
            }
        }

        // Subscriber

        public ISyncronisedSelectionSource<LocationDefinition> LocationSource
        {
            get
            {
                return locationSource;
            }

            set
            {
                // Assigning the same source again does nothing, so the handler is never subscribed
                // twice and no extra refresh is queued.
                if (!ReferenceEquals(locationSource, value))
                {
                    if (locationSource != null)
                    {
                        locationSource.SyncronisedSelectionChanged -= locationSource_SyncronisedSelectionChanged;
                    }
                    locationSource = value;
                    if (locationSource != null)
                    {
                        locationSource.SyncronisedSelectionChanged += locationSource_SyncronisedSelectionChanged;
                        // A newly attached source is read through the buffer straight away, so the
                        // panel shows its current selection without waiting for a change event.
                        bufferedSelection.Buffer(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Must be set before OnSaveSettings or OnLoadSettings run, since it names the XML element.
        /// </summary>
        public string SettingsName { get; set; }
        public bool CanUpdateData
        {
            get
            {
                // Data can only be refreshed while the data tab is selected; when the message tab
                // is showing, callers should not push data.
                return ReferenceEquals(xtraTabControl1.SelectedTabPage, xtraTabPageData);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Passes the locations straight to the inner panel without checking CanUpdateData; callers
        /// are expected to check it first.
        /// </summary>
        public void UpdateData(params LocationDefinition[] locations)
        {
            evaluateLocationsPanel.RefreshDataFromLocations(locations);
        }

        #endregion
        #region Overridden Methods
        protected override void OnConnectScenarioReference()
        {
            // Both child panels share the scenario reference so the error check and the data view
            // work on the same scenario.
            checkParametersPanelLabelsTab.ScenarioReference = ScenarioReference;
            evaluateLocationsPanel.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            UpdateVisibleComponents();
        }

        /// <summary>
        /// Nothing is cleared here; the next connect or visibility change re-evaluates the tabs.
        /// </summary>
        protected override void OnDisconnectScenario()
        {

        }

        protected override void OnInitialized()
        {
            UpdateVisibleComponents();
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes an element shaped as SettingsName containing a dockinglayout element that
            // wraps the inner panel's layout XML.
            settings.Set(new XElement(SettingsName,
                                      new XElement("dockinglayout", evaluateLocationsPanel.SaveXml())));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var panelRoot = settings[SettingsName];
            // This assumes settings hold an element under SettingsName; the name must match the
            // one written by OnSaveSettings.
            evaluateLocationsPanel.LoadXml(panelRoot.Element("dockinglayout"));
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Charts are refreshed only when the panel becomes visible with a scenario, so hidden
            // panels do no chart work.
            if (CurrentScenario != null && Visible)
            {
                evaluateLocationsPanel.RefreshCurrentCharts();
                UpdateVisibleComponents();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Derives five checks from CurrentSchedule and the selected Locations and shows the data
        /// tab only if all pass. For example, a schedule with models, material classes and two
        /// active, named locations that both have geological sources shows data if the helper
        /// allows a refresh. If one selected location has an empty name, the Unnamed message
        /// appears instead.
        /// </summary>
        private void UpdateVisibleComponents()
        {
            // Buffered selection events can fire after the control is disposed; touching the tab
            // control then would fail.
            if (xtraTabControl1.IsDisposed)
            {
                return;
            }

            // With no schedule every check below is false or empty, so the message tab shows the
            // no-models text.
            var modelsOk = CurrentSchedule != null &&
                           CurrentSchedule.GeologicalModels.Any();
            var mcOk = CurrentSchedule != null &&
                       CurrentSchedule.MaterialClasses.Any();
            var allLocations = CurrentSchedule != null
                                   ? CurrentSchedule.Locations.Where(l=>l.Active)
                                   : new LocationDefinition[0];
            var locationsOk = allLocations.Any();

            // This checks the selected locations, while locationsOk checks every active location
            // in the schedule.
            var namesOk = Locations.All(l => !string.IsNullOrEmpty(l.Name));

            // Every active location must have a geological source; with no active locations All is
            // true, but locationsOk already fails in that case.
            var selectionIsFromCurrentScenario = CurrentSchedule != null &&
                                                 allLocations.All(l => l.GeologicalSource!=null);

            // The helper is called only when every active location has a geological source;
            // otherwise this is false without calling it.
            var detailDataCanRefresh = selectionIsFromCurrentScenario 
                                       && Logic.DataPresentation.DataPresentationHelper.CanDetailDataProviderRefresh(Locations,
                                                                                                                CurrentScenario);

            // The data tab is shown only if every check passes; otherwise the message tab is shown
            // with one reason.
            var showDataTab = modelsOk && mcOk && locationsOk
                              && detailDataCanRefresh && namesOk;
              
            // Exactly one page is enabled at a time, and the selected page always matches it.
            xtraTabPageData.PageEnabled = showDataTab;
            xtraTabPageLabels.PageEnabled = !showDataTab;
            xtraTabControl1.SelectedTabPage = showDataTab ? xtraTabPageData : xtraTabPageLabels;

            // The reasons are tried in a fixed order, so only the first failing check is reported,
            // such as missing models before missing material classes.
            if (!showDataTab)
            {
                //display why the data tab cannot be shown
                if (!modelsOk)
                {
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateLocation_NoModels);
                }
                else if (!mcOk)
                {
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateLocation_NoMaterialClasses);
                }
                else if (!locationsOk)
                {
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateLocation_NoLocations);
                }
                else if (!namesOk)
                {
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateLocation_UnnamedLocations);
                }
                else if (!detailDataCanRefresh)
                {
                    // Also reached when an active location lacks a geological source, because that
                    // failure shows up only through detailDataCanRefresh.
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateLocation_GenericError);
                }

            }


            // Runs after the page switch so the inner panel's dock tabs match the page now shown.
            evaluateLocationsPanel.UpdateDockPanelTabVisibility();
            // Listeners are notified on every update, whichever tab ends up shown.
            OnDataDependencyChanged();
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// Only queues the event; the actual reload happens when the buffer fires, so rapid changes
        /// cost one refresh.
        /// </summary>
        private void locationSource_SyncronisedSelectionChanged(object sender, EventArgs e)
        {
            bufferedSelection.Buffer(this, e);
        }


        /// <summary>
        /// Target of the buffer's Fire event.
        /// </summary>
        private void UpdateLocationsFromSource()
        {
            // Without a scenario the selection is not copied, but the visible tab is still brought
            // up to date.
            if (CurrentScenario != null && locationSource != null)
            {
                // When this runs, UpdateVisibleComponents runs twice: once through the Locations
                // setter and once below. DataDependencyChanged is then raised twice.
                Locations = locationSource.SelectedItems;
            }
            UpdateVisibleComponents();
        }
        #endregion

        #region Event Firing Methods
        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        private void OnDataDependencyChanged()
        {
            if (DataDependencyChanged != null)
            {
                DataDependencyChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds two pages: the data page with the locations panel and the labels page with the
        /// message and error-check panels.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageData;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabels;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CheckParametersPanel checkParametersPanelLabelsTab;
        private MineSched.UI.SetupSchedule.EvaluateLocationsPanel evaluateLocationsPanel;
        private MineSched.UI.Core.MessagePanel messagePanel1;

        /// <summary>
        /// Disposes the designer's component container, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The data page starts selected until the first
        /// UpdateVisibleComponents call chooses the page.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluateDataPanel));
            this.evaluateLocationsPanel = new MineSched.UI.SetupSchedule.EvaluateLocationsPanel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageData = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLabels = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.messagePanel1 = new MineSched.UI.Core.MessagePanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkParametersPanelLabelsTab = new MineSched.UI.Production.CheckParametersPanel();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageData.SuspendLayout();
            this.xtraTabPageLabels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // evaluateLocationsPanel
            // 
            resources.ApplyResources(this.evaluateLocationsPanel, "evaluateLocationsPanel");
            this.evaluateLocationsPanel.Name = "evaluateLocationsPanel";
            this.evaluateLocationsPanel.Title = "";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageData;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageData,
            this.xtraTabPageLabels});
            // 
            // xtraTabPageData
            // 
            this.xtraTabPageData.Controls.Add(this.evaluateLocationsPanel);
            this.xtraTabPageData.Name = "xtraTabPageData";
            resources.ApplyResources(this.xtraTabPageData, "xtraTabPageData");
            // 
            // xtraTabPageLabels
            // 
            this.xtraTabPageLabels.Controls.Add(this.panelControl1);
            this.xtraTabPageLabels.Name = "xtraTabPageLabels";
            resources.ApplyResources(this.xtraTabPageLabels, "xtraTabPageLabels");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.messagePanel1);
            this.panelControl1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // messagePanel1
            // 
            resources.ApplyResources(this.messagePanel1, "messagePanel1");
            this.messagePanel1.MessageType = MineSched.UI.Core.MessagePanel.MessageTypes.Information;
            this.messagePanel1.MinLabelSize = new System.Drawing.Size(100, 0);
            this.messagePanel1.Name = "messagePanel1";
            this.messagePanel1.PreferredLabelSize = new System.Drawing.Size(400, 0);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.checkParametersPanelLabelsTab, 1, 0);
            this.tableLayoutPanel2.MinimumSize = new System.Drawing.Size(0, 100);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // checkParametersPanelLabelsTab
            // 
            resources.ApplyResources(this.checkParametersPanelLabelsTab, "checkParametersPanelLabelsTab");
            this.checkParametersPanelLabelsTab.ButtonText = "Check for errors";
            this.checkParametersPanelLabelsTab.MinimumSize = new System.Drawing.Size(160, 32);
            this.checkParametersPanelLabelsTab.Name = "checkParametersPanelLabelsTab";
            this.checkParametersPanelLabelsTab.ParameterGroups = "Setup_Schedule";
            this.checkParametersPanelLabelsTab.SuperTipBody = "Check the entire scenario for input errors, such as invalid location properties a" +
                "nd invalid parameter values.";
            this.checkParametersPanelLabelsTab.SuperTipTitle = "Check for Errors";
            this.checkParametersPanelLabelsTab.Title = "";
            // 
            // EvaluateDataPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "EvaluateDataPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageData.ResumeLayout(false);
            this.xtraTabPageLabels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
