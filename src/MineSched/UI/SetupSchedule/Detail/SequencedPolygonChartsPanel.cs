/*
 * Builds a DevExpress panel that decides which sequenced objects an embedded
 * EvaluateLocationsPanel should chart and report on, based on the canvas's current tool and
 * selection. Canvas tool and selection changes, visibility changes and toolbar clicks all call
 * RefreshCharts, which queues a request in a timed buffer. When the buffer fires, DoRefreshCharts
 * picks the objects and a caption, passes them to the child panel, and then switches between a
 * data page and an "update" page. Canvas handlers are attached in OnConnectCanvas and removed in
 * OnDisconnectCanvas. The filter toggle and the child's docking layout are stored under a
 * "SequencedPolygonCharts" settings element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX;
using MineSched.UI.Licencing;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Tools;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Licensing;
using MineSched.WinForms;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>Displays charts and reports for sequenced objects.</summary>
    [ToolboxItem(false)]
    public class SequencedPolygonChartsPanel : DevelopmentPanel
    {
        /// <summary>
        /// Collects refresh requests. Its Fire event runs DoRefreshCharts, so every trigger reaches
        /// the real work only through this buffer.
        /// </summary>
        TimedEventBuffer<EventArgs> chartUpdatingEventsBuffer;

        IContainer components;
        EvaluateLocationsPanel evaluateLocationsPanel;
        XtraTabControl xtraTabControl1;
        XtraTabPage xtraTabPageData;
        XtraTabPage xtraTabPageRefresh;
        Panel panel2;
        Label labelClickUpdate;
        TableLayoutPanel tableLayoutPanel1;
        SimpleButton butUpdate;
        BarManager barManager1;
        Bar bar1;
        BarButtonItem barButUpdateLocation;
        BarButtonItem barCheckButtonFilter;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;
        BarStaticItem labelControlFilter;

        public SequencedPolygonChartsPanel()
        {
            InitializeComponent();
            // The buffer is created and subscribed before anything can call RefreshCharts, because
            // RefreshCharts writes to this field.
            chartUpdatingEventsBuffer = new TimedEventBuffer<EventArgs>(400);
            chartUpdatingEventsBuffer.Fire += SelectionEventsBuffer_Fire;
            // Tab headers are hidden, so the page shown can only change through
            // DoUpdateVisibleComponents.
            xtraTabControl1.ShowTabHeader = DefaultBoolean.False;
        }

        /// <summary>Requests a buffered refresh of the charts.</summary>
        public void RefreshCharts()
        {
            // Only queues a request. The charts change later, when the buffer fires and
            // DoRefreshCharts runs.
            chartUpdatingEventsBuffer.Buffer(null, EventArgs.Empty);
        }

        protected override void OnConnectScenarioReference()
        {
            evaluateLocationsPanel.ScenarioReference = this.ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // A workflow state whose tag is not an ISequencableLocation gets an empty location
            // array, never null.
            var sequencableLocation = Workflow.CurrentState.Tag as ISequencableLocation;
            evaluateLocationsPanel.SelectedLocations = sequencableLocation != null ? new[] { sequencableLocation.Location } : new LocationDefinition[0];

            // this panel only deals with sequenced objects hence filter by that too.
            evaluateLocationsPanel.FilterBySequencedObjects = true;
        }

        protected override void OnDisconnectScenario()
        {
        }

        protected override void OnConnectCanvas()
        {
            // The same handler serves both events, and OnDisconnectCanvas must remove both with
            // the same delegate.
            Canvas.CurrentToolChanged += ChartUpdateCallback;
            Canvas.Selection.SelectionChanged += ChartUpdateCallback;
        }

        protected override void OnDisconnectCanvas()
        {
            Canvas.CurrentToolChanged -= ChartUpdateCallback;
            Canvas.Selection.SelectionChanged -= ChartUpdateCallback;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes
            // <SequencedPolygonCharts><dockinglayout>…</dockinglayout><filter>True|False</filter></SequencedPolygonCharts>,
            // which OnLoadSettings reads back.
            settings.Set(new XElement("SequencedPolygonCharts",
                new XElement("dockinglayout", evaluateLocationsPanel.SaveXml()),
                new XElement("filter", barCheckButtonFilter.Down)));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var e = settings["SequencedPolygonCharts"];
            evaluateLocationsPanel.LoadXml(e.Element("dockinglayout"));
            var ce = e.Element("filter");
            bool c;
            // If the filter element is missing or its text is not a bool (for example "True"
            // parses but "yes" does not), the button keeps its current state.
            if (ce != null && bool.TryParse(ce.Value, out c))
            {
                barCheckButtonFilter.Down = c;
            }
        }

        /// <summary>
        /// Runs the page switch on the control's own thread. Off that thread it is posted with
        /// BeginInvoke and returns at once; on it, the switch runs synchronously.
        /// </summary>
        void UpdateVisibleComponents()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DoUpdateVisibleComponents));
            }
            else
            {
                DoUpdateVisibleComponents();
            }
        }

        void DoUpdateVisibleComponents()
        {
            // BeginUpdate and EndUpdate bracket the page change so the tab control applies it
            // once.
            xtraTabControl1.BeginUpdate();
            // When the child panel can refresh neither charts nor reports, the refresh page with
            // the large update button is shown instead of the data.
            var any = evaluateLocationsPanel.CanRefreshCharts || evaluateLocationsPanel.CanRefreshReports;

            if (!any)
            {
                xtraTabControl1.SetActivePage(xtraTabPageRefresh);
                if (Visible)
                {
                    // Dock tab visibility is only adjusted while this panel is visible.
                    evaluateLocationsPanel.UpdateDockPanelTabVisibility();
                }
            }
            else
            {
                xtraTabControl1.SetActivePage(xtraTabPageData);
            }

            xtraTabControl1.EndUpdate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Refreshes only when a scenario is connected and the panel is becoming visible, so a
            // hidden panel does no chart work.
            if (CurrentScenario != null && Visible)
            {
                RefreshCharts();
            }
            base.OnVisibleChanged(e);
        }

        void ChartUpdateCallback(object sender, EventArgs e)
        {
            RefreshCharts();
        }

        void ButUpdate_Click(object sender, EventArgs e)
        {
            // If the licence prompt fails, nothing is refreshed and no chart request is queued.
            if (!LicensingManager.Instance.PromptLicencedForCore())
            {
                return;
            }

            // Reloads the child's data first, then queues the refresh so the object filter is
            // applied to the new data.
            evaluateLocationsPanel.RefreshDataForCurrentLocation();
            RefreshCharts();
        }

        void BarButUpdateLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
            {
                return;
            }

            // Does the same as the big update button; both entry points share the licence check
            // and order.
            evaluateLocationsPanel.RefreshDataForCurrentLocation();
            RefreshCharts();
        }

        void BarCheckButtonFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The filter state is not passed along; DoRefreshCharts reads
            // barCheckButtonFilter.Down itself.
            RefreshCharts();
        }

        void SelectionEventsBuffer_Fire(object sender, EventArgs e)
        {
            DoRefreshCharts();
        }

        void DoRefreshCharts()
        {
            // Without a canvas the child keeps its previous objects and the page is not switched.
            if (Canvas == null) 
                return;

            var allSequenced = this.CurrentSchedule.SequencedObjects
                .ToArray();

            // Only objects with a SequenceNumber above zero count as sequenced; zero and negative
            // numbers are left out.
            var allSequencedWithSequenceNumber = allSequenced
                .Where(p => p.SequenceNumber > 0)
                .ToArray();

            var selectedPolygons = Canvas.Selection.SelectedObjects
                .OfType<SequencedObject>()
                .ToArray();

            SequencedObject[] polygonsToFilter = new SequencedObject[0];

            // Whether captions say "object" or "polygon" depends only on the first element. An
            // empty schedule gives false, so polygon captions are used.
            var isSolid = allSequenced.Count()>0 && allSequenced[0] is SequencedSolid;

            // Orbit tool order: one selected object, then several selected, then all numbered
            // objects, then every object. For example, with no selection and 3 of 5 objects
            // numbered, those 3 are used.
            if (Canvas.CurrentTool == Canvas.View.OrbitTool)
            {
                if (selectedPolygons.Length == 1) // A polygon/object is selected, filter on it
                {
                    polygonsToFilter = selectedPolygons;
                    labelControlFilter.Caption = isSolid ?
                        Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SingleObject_Format, selectedPolygons.First().StringNumber) :
                        Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SinglePolygon_Format, selectedPolygons.First().StringNumber);
                }
                else if (selectedPolygons.Length > 1)
                {
                    polygonsToFilter = selectedPolygons;
                    labelControlFilter.Caption = Localizer
                            .Format(() => Resources.SequencedPolygonChartsPanel_Filter_Selected);
                        
                }
                else if (allSequencedWithSequenceNumber.Length > 0)
                {
                    polygonsToFilter = allSequencedWithSequenceNumber;
                    labelControlFilter.Caption = Localizer
                        .Format(() => Resources.SequencedPolygonChartsPanel_Filter_AllSequenced);
                }
                else // Filter on all including those not sequenced.
                {
                    polygonsToFilter = allSequenced;
                    labelControlFilter.Caption = isSolid ? Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_All_Object) : Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_All_Polygon);
                }
            }
            else if (Canvas.CurrentTool is SelectTool)
            {
                // Select tool uses the selection as it is, possibly empty; an empty selection
                // gives the no-selection caption and an empty filter.
                polygonsToFilter = selectedPolygons;

                // Now set the chart/report polygon filter label text
                if (selectedPolygons.Length > 0)
                {
                    if (selectedPolygons.Length > 1)
                    {
                        labelControlFilter.Caption = Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_Selected);
                    }
                    else
                    {
                        labelControlFilter.Caption = isSolid ?
                            Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SingleObject_Format, selectedPolygons.First().StringNumber) :
                            Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SinglePolygon_Format, selectedPolygons.First().StringNumber);
                    }
                }
                else
                {
                    labelControlFilter.Caption = Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_NoSelection);
                }
            }
            else if (Canvas.CurrentTool != null && Canvas.CurrentTool is PolygonSequenceTool)
            {
                // Sequence tool: with numbered objects and the filter down, only the last clicked
                // item is used. If nothing has been clicked, polygonsToFilter stays empty and the
                // caption keeps its previous text. With no numbered objects, every object is used
                // whatever the filter state.
                if (allSequencedWithSequenceNumber.Length > 0)
                {
                    if (barCheckButtonFilter.Down)
                    {
                        // Filter is set so only show results for sequence tool item.
                        var myTool = (Canvas.CurrentTool as PolygonSequenceTool);
                        if (myTool.LastClickedItem != null)
                        {
                            // Filter on last clicked item.
                            polygonsToFilter = new[] { myTool.LastClickedItem };

                            labelControlFilter.Caption = isSolid ?
                                Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SingleObject_Format, myTool.LastClickedItem.StringNumber) :
                                Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_SinglePolygon_Format, myTool.LastClickedItem.StringNumber);
                        }
                    }
                    else
                    {
                        // Filter is not set, show results for items with sequence number
                        polygonsToFilter = allSequencedWithSequenceNumber;
                        labelControlFilter.Caption = Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_AllSequenced);
                    }
                }
                else
                {
                    polygonsToFilter = allSequenced;
                    labelControlFilter.Caption = isSolid ? Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_All_Object) : Localizer.Format(() => Resources.SequencedPolygonChartsPanel_Filter_All_Polygon);
                }
            }

            // Any other tool reaches this point with the empty array from above. The page is
            // switched after the objects are assigned, because the switch reads the child's
            // CanRefreshCharts and CanRefreshReports.
            evaluateLocationsPanel.SequencedObjects = polygonsToFilter;
            UpdateVisibleComponents();
        }

        /// <summary>
        /// The components container owns barManager1, so disposing it also disposes the toolbar.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two header-less pages: the data page holding the child panel, and a refresh
        /// page that centres a fixed 180 by 60 button between two 50 percent columns. A top toolbar
        /// holds the update button, the filter check button and the caption label that
        /// DoRefreshCharts rewrites.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            var superToolTipUpdateButton = new SuperToolTip();
            var toolTipTitleItemUpdateButton = new ToolTipTitleItem();
            var toolTipItemUpdateButton = new ToolTipItem();
            var superToolTipUpdateLocation = new SuperToolTip();
            var toolTipTitleItemUpdateLocation = new ToolTipTitleItem();
            var toolTipItemUpdateLocation = new ToolTipItem();
            var superToolTipFilter = new SuperToolTip();
            var toolTipTitleItemFilter = new ToolTipTitleItem();
            var toolTipItemFilter = new ToolTipItem();
            this.evaluateLocationsPanel = new EvaluateLocationsPanel();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPageData = new XtraTabPage();
            this.xtraTabPageRefresh = new XtraTabPage();
            this.panel2 = new Panel();
            this.labelClickUpdate = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.butUpdate = new SimpleButton();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barButUpdateLocation = new BarButtonItem();
            this.barCheckButtonFilter = new BarButtonItem();
            this.labelControlFilter = new BarStaticItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageData.SuspendLayout();
            this.xtraTabPageRefresh.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // evaluateLocationsPanel
            // 
            this.evaluateLocationsPanel.Dock = DockStyle.Fill;
            this.evaluateLocationsPanel.Location = new Point(0, 0);
            this.evaluateLocationsPanel.Name = "evaluateLocationsPanel";
            this.helpProviderComponent.SetShowHelp(this.evaluateLocationsPanel, true);
            this.evaluateLocationsPanel.Size = new Size(776, 344);
            this.evaluateLocationsPanel.TabIndex = 7;
            this.evaluateLocationsPanel.Title = "";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = BorderStyles.NoBorder;
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 31);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageData;
            this.xtraTabControl1.Size = new Size(782, 370);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
                this.xtraTabPageData,
                this.xtraTabPageRefresh});
            // 
            // xtraTabPageData
            // 
            this.xtraTabPageData.Controls.Add(this.evaluateLocationsPanel);
            this.xtraTabPageData.Name = "xtraTabPageData";
            this.xtraTabPageData.Size = new Size(776, 344);
            this.xtraTabPageData.Text = "Data";
            // 
            // xtraTabPageRefresh
            // 
            this.xtraTabPageRefresh.Controls.Add(this.panel2);
            this.xtraTabPageRefresh.Name = "xtraTabPageRefresh";
            this.xtraTabPageRefresh.Size = new Size(776, 344);
            this.xtraTabPageRefresh.Text = "Refresh";
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.Controls.Add(this.labelClickUpdate);
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Location = new Point(58, 11);
            this.panel2.Name = "panel2";
            this.helpProviderComponent.SetShowHelp(this.panel2, true);
            this.panel2.Size = new Size(660, 344);
            this.panel2.TabIndex = 26;
            // 
            // labelClickUpdate
            // 
            this.labelClickUpdate.BackColor = Color.Transparent;
            this.labelClickUpdate.Dock = DockStyle.Top;
            this.labelClickUpdate.Font = new Font("Tahoma", 14.25F);
            this.labelClickUpdate.ForeColor = SystemColors.ControlDark;
            this.labelClickUpdate.ImeMode = ImeMode.NoControl;
            this.labelClickUpdate.Location = new Point(0, 66);
            this.labelClickUpdate.Name = "labelClickUpdate";
            this.helpProviderComponent.SetShowHelp(this.labelClickUpdate, true);
            this.labelClickUpdate.Size = new Size(660, 137);
            this.labelClickUpdate.TabIndex = 23;
            this.labelClickUpdate.Text = "Click update to display charts for the selected polygons\r\n";
            this.labelClickUpdate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.butUpdate, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.MinimumSize = new Size(0, 66);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.helpProviderComponent.SetShowHelp(this.tableLayoutPanel1, true);
            this.tableLayoutPanel1.Size = new Size(660, 66);
            this.tableLayoutPanel1.TabIndex = 25;
            // 
            // butUpdate
            // 
            this.butUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.butUpdate.Appearance.Font = new Font("Tahoma", 14.25F);
            this.butUpdate.Appearance.Options.UseFont = true;
            this.butUpdate.Image = Resources._26task_evaluate32;
            this.butUpdate.Location = new Point(240, 3);
            this.butUpdate.MaximumSize = new Size(180, 60);
            this.butUpdate.MinimumSize = new Size(180, 60);
            this.butUpdate.Name = "butUpdate";
            this.helpProviderComponent.SetShowHelp(this.butUpdate, true);
            this.butUpdate.Size = new Size(180, 60);
            toolTipTitleItemUpdateButton.Text = "Update charts";
            toolTipItemUpdateButton.LeftIndent = 6;
            toolTipItemUpdateButton.Text = "Update the chart and report data for the current location.";
            superToolTipUpdateButton.Items.Add(toolTipTitleItemUpdateButton);
            superToolTipUpdateButton.Items.Add(toolTipItemUpdateButton);
            this.butUpdate.SuperTip = superToolTipUpdateButton;
            this.butUpdate.TabIndex = 24;
            this.butUpdate.Text = "Update charts";
            this.butUpdate.Click += new EventHandler(this.ButUpdate_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] {
                this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barButUpdateLocation,
                this.barCheckButtonFilter,
                this.labelControlFilter});
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barButUpdateLocation),
                new LinkPersistInfo(this.barCheckButtonFilter, true),
                new LinkPersistInfo(this.labelControlFilter)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barButUpdateLocation
            // 
            this.barButUpdateLocation.Caption = "Update charts";
            this.barButUpdateLocation.Glyph = Resources._26task_evaluate16;
            this.barButUpdateLocation.Id = 1;
            this.barButUpdateLocation.Name = "barButUpdateLocation";
            this.barButUpdateLocation.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItemUpdateLocation.Text = "Update charts";
            toolTipItemUpdateLocation.LeftIndent = 6;
            toolTipItemUpdateLocation.Text = "Update the chart and report data for the current location.";
            superToolTipUpdateLocation.Items.Add(toolTipTitleItemUpdateLocation);
            superToolTipUpdateLocation.Items.Add(toolTipItemUpdateLocation);
            this.barButUpdateLocation.SuperTip = superToolTipUpdateLocation;
            this.barButUpdateLocation.ItemClick += new ItemClickEventHandler(this.BarButUpdateLocation_ItemClick);
            // 
            // barCheckButtonFilter
            // 
            this.barCheckButtonFilter.ButtonStyle = BarButtonStyle.Check;
            this.barCheckButtonFilter.Caption = "Filter";
            this.barCheckButtonFilter.Glyph = Resources.filter16;
            this.barCheckButtonFilter.Id = 2;
            this.barCheckButtonFilter.Name = "barCheckButtonFilter";
            toolTipTitleItemFilter.Text = "Filter mode";
            toolTipItemFilter.LeftIndent = 6;
            toolTipItemFilter.Text = "Click this button to toggle filtering of charts/reports by selection.";
            superToolTipFilter.Items.Add(toolTipTitleItemFilter);
            superToolTipFilter.Items.Add(toolTipItemFilter);
            this.barCheckButtonFilter.SuperTip = superToolTipFilter;
            this.barCheckButtonFilter.ItemClick += new ItemClickEventHandler(this.BarCheckButtonFilter_ItemClick);
            // 
            // labelControlFilter
            // 
            this.labelControlFilter.Caption = "(Filter)";
            this.labelControlFilter.Id = 3;
            this.labelControlFilter.Name = "labelControlFilter";
            this.labelControlFilter.TextAlignment = StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(782, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 401);
            this.barDockControlBottom.Size = new Size(782, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 31);
            this.barDockControlLeft.Size = new Size(0, 370);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(782, 31);
            this.barDockControlRight.Size = new Size(0, 370);
            // 
            // SequencedPolygonChartsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SequencedPolygonChartsPanel";
            this.Size = new Size(782, 401);
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageData.ResumeLayout(false);
            this.xtraTabPageRefresh.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
