/*
 * Renders a DevExpress toolbar of canvas tools and tracks which tool is selected and which are
 * available. The availableTools dictionary decides button visibility, and SelectedTool decides
 * which button is checked or pressed; both feed UpdateButtonVisibilityAndIcons and
 * UpdateButtonCheckedStates. Pressing a location button hooks the leaf control under the cursor.
 * The first left-button move then sends a synthetic mouse-up and starts a drag carrying the tool's
 * name. Scenario hooks refresh glyphs from the scenario's default settings and enable or disable
 * tools when those settings are spreadsheet-driven.
 */
#region Using directives

using DevExpress.XtraEditors;
using Microsoft.CSharp;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.Util.Localization;
using MineSched.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MineSched.Logic;
using MineSched.Util;

#endregion

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [ToolboxItem(true)]
    public partial class LocationToolBox : ScenarioAwareControl
    {
        /// <summary>
        /// The four location-creating tools. Only these start a drag in barManager1_ItemPress, and
        /// SetLocationCreateToolsAvailable toggles them as a group.
        /// </summary>
        static readonly ToolEnum[] LocationTools = new[] {
            ToolEnum.SurfaceMiningLocation,
            ToolEnum.FillLocation, 
            ToolEnum.Stockpile, 
            ToolEnum.Process
        };

        /// <summary>
        /// Fallback glyphs, used by GetToolboxImage when a scenario default has no custom image.
        /// </summary>
        static readonly Bitmap IconSurfaceMiningLocation = global::MineSched.UI.Properties.Resources._05_canvas_mining_location_pit48;
        static readonly Bitmap IconFillLocation = global::MineSched.UI.Properties.Resources._22canvas_fill_location48;
        static readonly Bitmap IconStockpile = global::MineSched.UI.Properties.Resources._10canvas_stockpile48;
        static readonly Bitmap IconProcess = global::MineSched.UI.Properties.Resources._15canvas_process48;
        /// <summary>
        /// The surface movement glyph is used only when the configuration equals Surface. Every
        /// other case, including having no scenario, gets the underground glyph.
        /// </summary>
        static readonly Bitmap IconMaterialMovementSurface = global::MineSched.UI.Properties.Resources._14canvas_material_movement48;
        static readonly Bitmap IconMaterialMovementUnderground = global::MineSched.UI.Properties.Resources._58_canvas_material_movement48;

        /// <summary>
        /// Set when a drag leaves the dock control or the pointer moves more than 5 px from the
        /// press. OnSelectedToolChanged consumes it, swallowing one notification.
        /// </summary>
        bool _DragDropping;
        /// <summary>
        /// Screen position at the press, used for the distance test and for the synthetic mouse-up
        /// position.
        /// </summary>
        Point _DragStart;
        ToolEnum _DragType;
        /// <summary>
        /// The deepest control under the pointer at the press. The MouseMove and MouseUp hooks are
        /// attached here and must be removed from this same instance.
        /// </summary>
        Control _DragControl;

        #region Variables

        /// <summary>
        /// child_MouseMove sends member names as the drag data via ToString, so renaming a member
        /// changes the dropped text.
        /// </summary>
        [NonLocalisedAttribute]
        public enum ToolEnum
        {
            SelectAndMove,
            MaterialMovement,
            LocationPrecedence,
            SurfaceMiningLocation,
            FillLocation,
            Stockpile,
            Process
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each get builds a fresh array of every member, so callers cannot alter a shared list.
        /// </summary>
        public ToolEnum[] AllTools
        {
            get
            {
                return new ToolEnum[]{
                 ToolEnum.SelectAndMove, 
                 ToolEnum.MaterialMovement, 
                 ToolEnum.LocationPrecedence,
                 ToolEnum.SurfaceMiningLocation, 
                 ToolEnum.FillLocation, 
                 ToolEnum.Stockpile, 
                 ToolEnum.Process  
                };
            }
        }


        /// <summary>
        /// Defaults to SelectAndMove, the first member.
        /// </summary>
        private ToolEnum _SelectedTool;

        #endregion


        #region Public Methods

        public LocationToolBox()
        {
            InitializeComponent();
            SetOnlyTheseToolsAvailable(new ToolEnum[] { ToolEnum.SelectAndMove });
            // _SelectedTool already equals SelectAndMove here, so this raises no event; it only
            // refreshes the checked states.
            SelectedTool = ToolEnum.SelectAndMove;
            UpdateButtonCheckedStates();
        }

        protected override void OnConnectScenario()
        {
            // Runs before the refresh, because UpdateButtonVisibilityAndIcons reads
            // CurrentScenario.DefaultSettings to build the glyphs.
            ScenarioImageMaker.CheckDefaultSettings(CurrentScenario.Configuration, CurrentScenario.DefaultSettings);
            UpdateButtonVisibilityAndIcons();
        }

        protected override void OnAdvancedSettingsChanged()
        {
            // This changes Enabled, not Visibility. Spreadsheet-driven locations disable only the
            // surface and fill buttons; stockpile and process stay enabled.
            bool setupToolsActive = !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.Locations);
            itemSurfaceMiningLocation.Enabled = setupToolsActive;
            itemFillLocation.Enabled = setupToolsActive;

            bool movementToolActive = !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.MaterialMovement);
            barCheckItemMovementTool.Enabled = movementToolActive;
        }

        protected override void OnConfigurationChanged()
        {
            UpdateButtonVisibilityAndIcons();
        }

        /// <summary>
        /// A custom image is used only when UseCustomImage is set and the image is non-null. Any
        /// result that is not exactly 48x48, for example a 32x32 custom image, is scaled to 48x48.
        /// </summary>
        private Image GetToolboxImage(SchemaItemDefault s, Image def)
        {
            Image result = def;

            if (s.UseCustomImage && s.Image != null)
            {
                result = s.Image;
            }

            if (result.Width != 48 || result.Height != 48)
            {
                Image scaled = GraphicsHelper.CreateScaledImage(result, 48, 48, false);
                result = scaled;
            }
            return result;
        }

        /// <summary>
        /// Hidden from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolEnum SelectedTool
        {
            get { return _SelectedTool; }
            // The event is raised only on a real change, but the checked states are always
            // refreshed. Assigning the current value therefore resyncs buttons that a click
            // toggled.
            set
            {
                if (value != _SelectedTool)
                {
                    _SelectedTool = value;

                    OnSelectedToolChanged();
                }
                UpdateButtonCheckedStates();
            }
        }

        public bool IsToolAvailable(ToolEnum tool)
        {
            // A tool missing from the dictionary counts as unavailable.
            return availableTools.ContainsKey(tool) && availableTools[tool];
        }

        public void SetToolsAvailable(ToolEnum[] tools, bool available)
        {
            foreach (ToolEnum tool in tools)
            {
                availableTools[tool] = available;
            }
            // Applied after the loop, so SelectAndMove stays available even when passed with
            // false.
            availableTools[ToolEnum.SelectAndMove] = true;

            // Falling back here goes through the setter and can raise SelectedToolChanged.
            if (!IsToolAvailable(SelectedTool))
                SelectedTool = ToolEnum.SelectAndMove;

            UpdateButtonVisibilityAndIcons();
        }

        /// <summary>
        /// null disables every tool except the forced SelectAndMove. Otherwise the complement is
        /// disabled first and the listed tools are then enabled. For example, {Stockpile} leaves
        /// Stockpile and SelectAndMove available. A selected tool that is in the list survives,
        /// because the first pass never touches it.
        /// </summary>
        public void SetOnlyTheseToolsAvailable(params ToolEnum[] tools)
        {
            if (tools == null)
            {
                SetToolsAvailable(AllTools, false);
                return;
            }

            SetToolsAvailable(AllTools.Where(tool => !tools.Contains(tool)).ToArray(), false);
            SetToolsAvailable(tools, true);
        }

        public void SetLocationCreateToolsAvailable(bool available)
        {
            SetToolsAvailable(LocationTools, available);
            UpdateButtonVisibilityAndIcons();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Starts empty. The constructor fills an entry for every tool through
        /// SetOnlyTheseToolsAvailable.
        /// </summary>
        private readonly Dictionary<ToolEnum, bool> availableTools = new Dictionary<ToolEnum, bool>();

        private void UpdateButtonCheckedStates()
        {
            barCheckItemSelectTool.Checked = SelectedTool == ToolEnum.SelectAndMove;
            barCheckItemMovementTool.Checked = SelectedTool == ToolEnum.MaterialMovement;
            itemAddPrecedenceTool.Checked = SelectedTool == ToolEnum.LocationPrecedence;
            // Check items use Checked and large buttons use Down. Only the surface button also
            // requires visibility, so a selected surface tool on a configuration without surface
            // shows no pressed button.
            itemSurfaceMiningLocation.Down = (SelectedTool == ToolEnum.SurfaceMiningLocation && itemSurfaceMiningLocation.Visibility == BarItemVisibility.Always);
            itemFillLocation.Down = (SelectedTool == ToolEnum.FillLocation);
            itemStockpile.Down = (SelectedTool == ToolEnum.Stockpile);
            itemProcess.Down = (SelectedTool == ToolEnum.Process);
        }

        private void UpdateButtonVisibilityAndIcons()
        {
            // Glyphs are only replaced while a scenario is connected. Without one, the buttons
            // keep their current glyphs.
            if (CurrentScenario != null)
            {
                itemSurfaceMiningLocation.LargeGlyph = GetToolboxImage(CurrentScenario.DefaultSettings.SurfaceMiningLocation,IconSurfaceMiningLocation);
                itemFillLocation.LargeGlyph = GetToolboxImage(CurrentScenario.DefaultSettings.FillLocation, IconFillLocation);
                itemStockpile.LargeGlyph = GetToolboxImage(CurrentScenario.DefaultSettings.Stockpile, IconStockpile);
                itemProcess.LargeGlyph = GetToolboxImage(CurrentScenario.DefaultSettings.Process, IconProcess);
            }

            itemFillLocation.Visibility = IsToolAvailable(ToolEnum.FillLocation)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            itemStockpile.Visibility = IsToolAvailable(ToolEnum.Stockpile)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            itemProcess.Visibility = IsToolAvailable(ToolEnum.Process)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // The surface button needs a scenario whose configuration HasSurface in addition to
            // availability.
            bool surface = CurrentScenario != null
                           && CurrentScenario.Configuration.HasSurface()
                           && IsToolAvailable(ToolEnum.SurfaceMiningLocation);
            itemSurfaceMiningLocation.Visibility = surface
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            itemAddPrecedenceTool.Visibility = IsToolAvailable(ToolEnum.LocationPrecedence)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            barCheckItemMovementTool.Visibility = IsToolAvailable(ToolEnum.MaterialMovement)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            barCheckItemMovementTool.Glyph = (CurrentScenario != null && CurrentScenario.Configuration == ScenarioConfigurations.Surface
                    ? IconMaterialMovementSurface
                    : IconMaterialMovementUnderground);

            // The options button appears when at least one of the four location buttons is
            // visible, since the dialog deals with those.
            bool optionsAvailable =
                itemSurfaceMiningLocation.Visibility == BarItemVisibility.Always
                || itemFillLocation.Visibility == BarItemVisibility.Always
                || itemStockpile.Visibility == BarItemVisibility.Always
                || itemProcess.Visibility == BarItemVisibility.Always;
            butOptions.Visible = optionsAvailable;

            // Must follow the visibility updates, because the surface button's Down state depends
            // on the visibility just set.
            UpdateButtonCheckedStates();
        }
        #endregion

        #region Events

        #region SelectedTool EventHandler

        public event EventHandler SelectedToolChanged;

        /// <summary>
        /// A set drag flag suppresses exactly one notification and resets itself. This is also
        /// reached from Tool_CheckedChanged, so check-state changes on the select and movement
        /// items raise the event too.
        /// </summary>
        private void OnSelectedToolChanged()
        {
            if (_DragDropping)
            {
                _DragDropping = false;
                return;
            }

            if (SelectedToolChanged != null)
                SelectedToolChanged(this, EventArgs.Empty);
        }

        #endregion


        private void standaloneBarDockControl1_DragLeave(object sender, EventArgs e)
        {
            // Marks the drag so that the resulting selection change is not reported.
            _DragDropping = true;
        }

        private void standaloneBarDockControl1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            Point p = Control.MousePosition;
            // Uses the Manhattan distance from the press. For example, a start of (100,100) and a
            // pointer at (104,103) give 4+3=7, which exceeds 5 and sets the flag.
            if (Math.Abs(p.X - _DragStart.X) + Math.Abs(Control.MousePosition.Y - _DragStart.Y) > 5)
            {
                // Dragged (probably accidentally) off the toolbar.
                // In this situation, we don't want to leave the tool selected.
                _DragDropping = true;
            }
        }

        private void barManager1_ItemPress(object sender, ItemClickEventArgs e)
        {
            // Items that are not location buttons keep SelectAndMove, which is not in
            // LocationTools, so they start no drag.
            ToolEnum toolToDragInto = ToolEnum.SelectAndMove;
            if (e.Item != null)
            {
                if (e.Item == itemSurfaceMiningLocation)
                    toolToDragInto = ToolEnum.SurfaceMiningLocation;
                else if (e.Item == itemFillLocation)
                    toolToDragInto = ToolEnum.FillLocation;
                else if (e.Item == itemStockpile)
                    toolToDragInto = ToolEnum.Stockpile;
                else if (e.Item == itemProcess)
                    toolToDragInto = ToolEnum.Process;
            }

            if (LocationTools.Contains(toolToDragInto))
            {
                StartDragDrop(toolToDragInto);
            }
        }

        /// <summary>
        /// Walks down from this control using GetChildAtPoint in each level's client coordinates
        /// until no child remains. It never returns null, because the walk starts at this.
        /// </summary>
        private Control GetLeafChild(Point screenPos)
        {
            Control parent = null;
            Control child = this;
            do
            {
                parent = child;
                child = parent.GetChildAtPoint(parent.PointToClient(screenPos));
            } while (child != null);

            return parent;
        }

        /// <summary>
        /// Starts nothing yet: it records the press and waits. A later left-button move begins the
        /// drag, and a mouse-up without moving removes the hooks.
        /// </summary>
        private void StartDragDrop(ToolEnum pendingLocation)
        {
            _DragStart = Control.MousePosition;
            _DragType = pendingLocation;
            // Cleared so that a flag left by an earlier drag cannot swallow a later notification.
            _DragDropping = false;

            _DragControl = GetLeafChild(Control.MousePosition);
            _DragControl.MouseMove += new MouseEventHandler(child_MouseMove);
            _DragControl.MouseUp += new MouseEventHandler(_DragControl_MouseUp);
        }

        private void _DragControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A plain click ends here, leaving normal ItemClick selection with no drag.
            _DragControl.MouseMove -= new MouseEventHandler(child_MouseMove);
            _DragControl.MouseUp -= new MouseEventHandler(_DragControl_MouseUp);
        }

        private void child_MouseMove(object sender, MouseEventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // Unhooked first, so that the moves during the drag do not start it again.
                _DragControl.MouseMove -= new MouseEventHandler(child_MouseMove);

                DataObject objToDrop = new DataObject();
                objToDrop.SetData(_DragType.ToString());
                // Builds a left-button mouse-up at the original press point and passes it to the
                // non-public OnMouseUp via reflection. The pressed control handles a release
                // before the modal DoDragDrop call.
                MouseEventArgs mUpArgs = new MouseEventArgs(MouseButtons.Left, 1, _DragControl.PointToClient(_DragStart).X, _DragControl.PointToClient(_DragStart).Y, 0);
                MethodInfo m = _DragControl.GetType().GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                m.Invoke(_DragControl, new object[] { mUpArgs });
                // The payload is the tool name as a string, for example "Stockpile", offered as
                // copy or move.
                this.DoDragDrop(objToDrop, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        private void butOptions_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog. The toolbar is refreshed only when the dialog
            // returns OK.
            using (LocationToolBoxOptionsForm dlg = new LocationToolBoxOptionsForm(ScenarioReference))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateButtonVisibilityAndIcons();
                }
            }
        }

        #region Menu Buttons

        /// <summary>
        /// Wired only to the select and movement check items.
        /// </summary>
        private void Tool_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            OnSelectedToolChanged();
        }

        /// <summary>
        /// Each click handler goes through the SelectedTool setter, so availability checks aside,
        /// the selection and button states stay in one path.
        /// </summary>
        private void barCheckItemSelectTool_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.SelectAndMove;
        }

        private void barCheckItemAddLinkTool_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.LocationPrecedence;
        }

        private void barCheckItemMovementTool_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.MaterialMovement;
        }

        private void itemSurfaceMiningLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.SurfaceMiningLocation;
        }

        private void itemFillLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.FillLocation;
        }

        private void itemStockpile_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.Stockpile;
        }

        private void itemProcess_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedTool = ToolEnum.Process;
        }
        #endregion

        #endregion
    }
}
