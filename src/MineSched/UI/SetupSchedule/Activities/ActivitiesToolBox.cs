/*
 * A vertical toolbar control that lets the user pick a schema-editing tool, either by clicking a
 * button or by dragging an activity-creation payload out of the toolbar. The constructor pairs
 * each ToolEnum with its bar button in allTools. The availableTools map decides which buttons are
 * visible, and SelectedTool decides which one shows as checked; both are reapplied through
 * UpdateButtonVisibilityAndIcons and UpdateButtonCheckedStates. Pressing a creation button arms a
 * drag on the control under the mouse, and the first left-button move then calls DoDragDrop with
 * that tool's ActivityCreationData. Canvas must be assigned before OnLoad for the canvas's Cancel
 * event to be handled here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using MineSched.UI.Properties;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.Util.Localization;
using System.Reflection;

namespace MineSched.UI.SetupSchedule.Activities
{
    [ToolboxItem(true)]
    public class ActivitiesToolBox : ScenarioAwareControl
    {
        [NonLocalised]
        public enum ToolEnum
        {
            SelectAndMove,
            Drilling,
            Blasting,
            Barricade,
            Backfill,
            Custom,
            Sequence
        }

        /// <summary>
        /// Pairs a tool with its button; IsCreationTool marks tools whose press arms a drag in
        /// addition to selecting the tool on click.
        /// </summary>
        private class ToolItem
        {
            public readonly BarBaseButtonItem Button;
            public readonly ToolEnum Tool;
            public bool IsCreationTool = false;

            public ActivityCreationData DragData;
            public ToolItem(ToolEnum tool, BarBaseButtonItem button)
            {
                Tool = tool;
                Button = button;
                // The payload carries only the tool type, and the same instance is reused for
                // every drag of this tool.
                DragData = new ActivityCreationData { Type = tool };
            }
        }

        private List<ToolItem> allTools;

        public ActivitiesToolBox()
        {
            InitializeComponent();
            // The order of this list is the order AllTools returns, and the order in which buttons
            // are refreshed.
            allTools = new List<ToolItem>
            {
                new ToolItem(ToolEnum.SelectAndMove, barCheckItemSelectTool),
                new ToolItem(ToolEnum.Drilling, itemDrilling) { IsCreationTool = true },
                new ToolItem(ToolEnum.Blasting, itemBlasting) { IsCreationTool = true },
                new ToolItem(ToolEnum.Barricade, itemBarricade) { IsCreationTool = true },
                new ToolItem(ToolEnum.Backfill, itemBackfill) { IsCreationTool = true },
                new ToolItem(ToolEnum.Custom, itemCustom) { IsCreationTool = true },
                new ToolItem(ToolEnum.Sequence, itemAddPrecedenceTool),
            };
            // Only the selection tool starts out available, so every other button stays hidden
            // until a caller widens availability.
            SetOnlyTheseToolsAvailable(ToolEnum.SelectAndMove);
            SelectedTool = ToolEnum.SelectAndMove;
            UpdateButtonCheckedStates();
        }

        protected override void OnConnectScenario() { UpdateButtonVisibilityAndIcons(); }

        protected override void OnConfigurationChanged() { UpdateButtonVisibilityAndIcons(); }

        public SchemaPanel Canvas { get; set; }

        public ToolEnum[] AllTools { get { return allTools.Select(t => t.Tool).ToArray(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolEnum SelectedTool
        {
            get { return _SelectedTool; }
            set
            {
                // The event is raised only on a real change, but the checked states are refreshed
                // every time, so clicking the already-selected button re-checks it.
                if (value != _SelectedTool)
                {
                    _SelectedTool = value;
                    OnSelectedToolChanged();
                }
                UpdateButtonCheckedStates();
            }
        }

        private readonly Dictionary<ToolEnum, bool> availableTools = new Dictionary<ToolEnum, bool>();

        /// <summary>
        /// Tools that have never been registered count as unavailable.
        /// </summary>
        public bool IsToolAvailable(ToolEnum tool) { return availableTools.ContainsKey(tool) && availableTools[tool]; }

        public void SetToolsAvailable(ToolEnum[] tools, bool available)
        {
            foreach (var tool in tools)
            {
                availableTools[tool] = available;
            }
            // This is set after the loop, so passing SelectAndMove with false still leaves it
            // available.
            availableTools[ToolEnum.SelectAndMove] = true; // Selection tool is always available
            if (!IsToolAvailable(SelectedTool))
            {
                SelectedTool = ToolEnum.SelectAndMove;
            }
            UpdateButtonVisibilityAndIcons();
        }

        public void SetOnlyTheseToolsAvailable(params ToolEnum[] tools)
        {
            // Everything is reset to false first, so the result is exactly the given tools plus
            // SelectAndMove. For example, (Drilling) shows Select and Drilling, and null shows
            // only Select.
            SetToolsAvailable(AllTools, false);
            if (tools != null)
            {
                SetToolsAvailable(tools, true);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ConnectCanvas();
        }

        private void ConnectCanvas()
        {
            if (Canvas != null)
            {
                Canvas.Cancel += Canvas_Cancel;
            }
        }

        /// <summary>
        /// The first cancel aborts a diagram tool that is in progress. Otherwise, with Drilling
        /// selected, a cancel reverts to SelectAndMove, and a second cancel then clears the diagram
        /// selection.
        /// </summary>
        void Canvas_Cancel(object sender, EventArgs e)
        {
            if ((Canvas.Diagram.CurrentTool != null) && Canvas.Diagram.CurrentTool.InProgress)
            {
                Canvas.Diagram.CurrentTool.Cancel(Canvas.Diagram);
            }
            else 
            {
                if (SelectedTool == ToolEnum.SelectAndMove)
                {
                    Canvas.Diagram.SelectNone();
                }
                SelectedTool = ToolEnum.SelectAndMove;
            }
        }

        #region Buttons

        private void UpdateButtonCheckedStates()
        {
            foreach (var t in allTools)
            {
                UpdateButtonCheckState(t);
            }
        }

        private void UpdateButtonCheckState(ToolItem tool)
        {
            // A hidden button is never drawn as checked, even when its tool is the selected one.
            bool on = SelectedTool == tool.Tool && tool.Button.Visibility == BarItemVisibility.Always;
            // Check items expose Checked; the large buttons use the Check button style and expose
            // Down instead.
            if (tool.Button is BarCheckItem)
            {
                ((BarCheckItem)tool.Button).Checked = on;
            }
            else
            {
                tool.Button.Down = on;
            }
        }

        private void UpdateButtonVisibilityAndIcons()
        {
            foreach (var tool in allTools)
            {
                // Never removes the button from the bar entirely, rather than disabling it.
                tool.Button.Visibility = IsToolAvailable(tool.Tool) ?
                    BarItemVisibility.Always : BarItemVisibility.Never;
            }
            UpdateButtonCheckedStates();
        }

        #endregion Buttons

        #region Button Events

        public event EventHandler SelectedToolChanged;

        private void OnSelectedToolChanged()
        {
            // The flag is consumed here, so the first selection change after a drag is swallowed
            // instead of raising SelectedToolChanged.
            if (_DragDropping) { _DragDropping = false; return; }
            if (SelectedToolChanged != null) SelectedToolChanged(this, EventArgs.Empty);
        }

        private void standaloneBarDockControl1_DragLeave(object sender, EventArgs e) { _DragDropping = true; }
        private void standaloneBarDockControl1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            Point p = MousePosition;
            // A Manhattan distance over 5 pixels from the press point counts as a drag; moving 3
            // right and 3 down gives 6, which marks it.
            if (Math.Abs(p.X - _DragStart.X) + Math.Abs(MousePosition.Y - _DragStart.Y) > 5) _DragDropping = true;
        }

        private bool _DragDropping = false;
        private Point _DragStart = new Point();
        private ToolItem _DragType = null;
        private Control _DragControl = null;
        private ToolEnum _SelectedTool;

        /// <summary>
        /// ItemPress fires on mouse down, before ItemClick, which is why the drag is armed here
        /// while selection happens in ItemClick.
        /// </summary>
        private void barManager1_ItemPress(object sender, ItemClickEventArgs e)
        {
            ToolItem tool = allTools.FirstOrDefault(t => t.Button == e.Item);
            if ((tool != null) && tool.IsCreationTool) StartDragDrop(tool);
        }

        private void barManager1_ItemClick(object sender, ItemClickEventArgs e)
        {
            ToolItem tool = allTools.FirstOrDefault(t => t.Button == e.Item);
            if (tool != null) SelectedTool = tool.Tool;
        }

        /// <summary>
        /// Descends from this control through GetChildAtPoint until there is no deeper child, and
        /// returns the innermost control under the screen point.
        /// </summary>
        private Control GetLeafChild(Point screenPos)
        {
            var parent = default(Control);
            Control child = this;
            do
            {
                parent = child;
                child = parent.GetChildAtPoint(parent.PointToClient(screenPos));
            } while (child != null);
            return parent;
        }

        private void StartDragDrop(ToolItem tool)
        {
            _DragStart = MousePosition;
            _DragType = tool;
            _DragDropping = false;
            // The handlers go on the control that is receiving the pressed mouse's events, not on
            // the toolbox itself.
            _DragControl = GetLeafChild(MousePosition);
            _DragControl.MouseMove += child_MouseMove;
            _DragControl.MouseUp += _DragControl_MouseUp;
        }

        /// <summary>
        /// Released without a qualifying move, so both handlers are removed and no drag starts.
        /// </summary>
        void _DragControl_MouseUp(object sender, MouseEventArgs e)
        {
            _DragControl.MouseMove -= child_MouseMove;
            _DragControl.MouseUp -= _DragControl_MouseUp;
        }

        private void child_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons == MouseButtons.Left)
            {
                // Unhooked first so that a single press starts at most one drag.
                _DragControl.MouseMove -= child_MouseMove;
                var data = new DataObject();
                data.SetData(_DragType.DragData);
                // A mouse-up at the original press point is delivered through the control's
                // non-public OnMouseUp by reflection, ending the button press before the modal
                // drag loop begins.
                var args = new MouseEventArgs(MouseButtons.Left, 1, _DragControl.PointToClient(_DragStart).X, _DragControl.PointToClient(_DragStart).Y, 0);
                var method = _DragControl.GetType().GetMethod("OnMouseUp", BindingFlags.Instance| BindingFlags.NonPublic);
                method.Invoke(_DragControl, new object[] { args});
                // Blocks until the drop completes or is cancelled; the drop target receives the
                // ActivityCreationData object.
                DoDragDrop(_DragType.DragData, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        private void Tool_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // This triggers if the user clicks on the already selected button.
            OnSelectedToolChanged();
        }

        #endregion Button Events

        #region vs designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivitiesToolBox));
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barStaticItemSpacer = new DevExpress.XtraBars.BarStaticItem();
            this.barCheckItemSelectTool = new DevExpress.XtraBars.BarCheckItem();
            this.itemDrilling = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemBlasting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemBarricade = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemBackfill = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemCustom = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemAddPrecedenceTool = new DevExpress.XtraBars.BarCheckItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barCheckItemSelectTool,
            this.itemDrilling,
            this.itemBackfill,
            this.itemBlasting,
            this.itemBarricade,
            this.itemAddPrecedenceTool,
            this.barStaticItemSpacer,
            this.itemCustom});
            this.barManager1.MaxItemId = 21;
            this.barManager1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager1_ItemClick);
            this.barManager1.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager1_ItemPress);
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(350, 159);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSpacer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSelectTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDrilling),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemBlasting),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemBarricade),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemBackfill),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCustom),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemAddPrecedenceTool)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barStaticItemSpacer
            // 
            this.barStaticItemSpacer.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItemSpacer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItemSpacer.Id = 19;
            this.barStaticItemSpacer.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItemSpacer.ItemAppearance.Normal.Font")));
            this.barStaticItemSpacer.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItemSpacer.Name = "barStaticItemSpacer";
            this.barStaticItemSpacer.TextAlignment = System.Drawing.StringAlignment.Center;
            resources.ApplyResources(this.barStaticItemSpacer, "barStaticItemSpacer");
            // 
            // barCheckItemSelectTool
            // 
            resources.ApplyResources(this.barCheckItemSelectTool, "barCheckItemSelectTool");
            this.barCheckItemSelectTool.Glyph = global::MineSched.UI.Properties.Resources.OGMP_tool_select48;
            this.barCheckItemSelectTool.Id = 0;
            this.barCheckItemSelectTool.Name = "barCheckItemSelectTool";
            this.barCheckItemSelectTool.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barCheckItemSelectTool.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Tool_CheckedChanged);
            // 
            // itemDrilling
            // 
            this.itemDrilling.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemDrilling, "itemDrilling");
            this.itemDrilling.Glyph = global::MineSched.UI.Properties.Resources._02task_activities48;
            this.itemDrilling.Id = 12;
            this.itemDrilling.MinSize = new System.Drawing.Size(48, 48);
            this.itemDrilling.Name = "itemDrilling";
            this.itemDrilling.ShowCaptionOnBar = false;
            // 
            // itemBlasting
            // 
            this.itemBlasting.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemBlasting, "itemBlasting");
            this.itemBlasting.Glyph = global::MineSched.UI.Properties.Resources._60blasting48;
            this.itemBlasting.Id = 14;
            this.itemBlasting.MinSize = new System.Drawing.Size(48, 48);
            this.itemBlasting.Name = "itemBlasting";
            this.itemBlasting.ShowCaptionOnBar = false;
            // 
            // itemBarricade
            // 
            this.itemBarricade.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemBarricade, "itemBarricade");
            this.itemBarricade.Glyph = global::MineSched.UI.Properties.Resources._61barricading48;
            this.itemBarricade.Id = 15;
            this.itemBarricade.MinSize = new System.Drawing.Size(48, 48);
            this.itemBarricade.Name = "itemBarricade";
            this.itemBarricade.ShowCaptionOnBar = false;
            // 
            // itemBackfill
            // 
            this.itemBackfill.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemBackfill, "itemBackfill");
            this.itemBackfill.Glyph = global::MineSched.UI.Properties.Resources._62backfill48;
            this.itemBackfill.Id = 13;
            this.itemBackfill.MinSize = new System.Drawing.Size(48, 48);
            this.itemBackfill.Name = "itemBackfill";
            this.itemBackfill.ShowCaptionOnBar = false;
            // 
            // itemCustom
            // 
            this.itemCustom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemCustom, "itemCustom");
            this.itemCustom.Glyph = global::MineSched.UI.Properties.Resources._63custom48;
            this.itemCustom.Id = 20;
            this.itemCustom.MinSize = new System.Drawing.Size(48, 48);
            this.itemCustom.Name = "itemCustom";
            this.itemCustom.ShowCaptionOnBar = false;
            // 
            // itemAddPrecedenceTool
            // 
            resources.ApplyResources(this.itemAddPrecedenceTool, "itemAddPrecedenceTool");
            this.itemAddPrecedenceTool.Glyph = global::MineSched.UI.Properties.Resources._64sequence48;
            this.itemAddPrecedenceTool.Id = 18;
            this.itemAddPrecedenceTool.Name = "itemAddPrecedenceTool";
            this.itemAddPrecedenceTool.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.IsVertical = true;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.DragLeave += new System.EventHandler(this.standaloneBarDockControl1_DragLeave);
            this.standaloneBarDockControl1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.standaloneBarDockControl1_QueryContinueDrag);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // ActivitiesToolBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ActivitiesToolBox";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Routes every button's ItemPress and ItemClick to the handlers above and hosts the single
        /// standalone bar.
        /// </summary>
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        /// <summary>
        /// The selection and sequence tools are check items; the other creation tools below are
        /// large buttons in check style.
        /// </summary>
        private BarCheckItem barCheckItemSelectTool;
        private StandaloneBarDockControl standaloneBarDockControl1;

        private BarLargeButtonItem itemDrilling;
        private BarLargeButtonItem itemBackfill;
        private BarLargeButtonItem itemBlasting;
        private BarLargeButtonItem itemBarricade;
        private BarCheckItem itemAddPrecedenceTool;
        private BarStaticItem barStaticItemSpacer;
        private BarLargeButtonItem itemCustom;
    }
}
