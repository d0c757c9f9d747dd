/*
 * Binds a grid to the current development's surface definitions and a tick list to a fixed set of
 * design layers, both driven by a scenario watcher. When the watcher connects a scenario, the
 * grid's binding source points at the development's definitions and the ticks are loaded from its
 * display options. When it disconnects, the source falls back to the element type, so the grid
 * keeps its columns but shows no rows. Ticking a layer writes the new state to both the user's and
 * the current display options, and disposing clears the watcher's reference.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX;

namespace MineSched.UI.Development
{
    /// <summary>
    /// The layers shown on the 3D canvases: the surfaces (DTMs) of the development with their
    /// visibility, colours and transparency, and the layers of the design. Changes apply at once;
    /// the form can stay open beside the canvas.
    /// </summary>
    public class LayerPropertiesForm : XtraForm
    {
        /// <summary>
        /// The order of this array is the order of the tick list's items, so a list index picks the
        /// matching layer here in ConnectScenario and in the ItemCheck handler.
        /// </summary>
        private static readonly DisplayOptions.Option[] DesignLayers =
        {
            DisplayOptions.Option.DesignTheoretical, DisplayOptions.Option.DesignCubes,
            DisplayOptions.Option.DesignData, DisplayOptions.Option.DesignDataLabels
        };

        /// <summary>
        /// Its ConnectScenario and DisconnectScenario events are what load and unload the form's
        /// data; the ScenarioReference property reads and writes straight through to it.
        /// </summary>
        private readonly ScenarioReferenceWatcher watcher = new ScenarioReferenceWatcher();
        private bool showDesignOptions = true;
        private bool showDTMOptions = true;

        private System.ComponentModel.IContainer components = null;
        private GroupControl groupDTMs;
        private MineSchedGridControl gridControlDTMs;
        private MineSchedGridView gridViewDTMs;
        private BindingSource dtmBindingSource;
        private GroupControl groupDesign;
        private CheckedListBox checkedListDesign;

        public LayerPropertiesForm()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            // The items are the enum values themselves, added in array order, so item i is always
            // DesignLayers[i].
            checkedListDesign.Items.AddRange(DesignLayers.Cast<object>().ToArray());
            watcher.ConnectScenario += (s, e) => ConnectScenario();
            watcher.DisconnectScenario += (s, e) => DisconnectScenario();
        }

        public IScenarioReference ScenarioReference
        {
            get { return watcher.ScenarioReference; }
            set { watcher.ScenarioReference = value; }
        }

        public bool ShowDesignOptions
        {
            get { return showDesignOptions; }
            set
            {
                showDesignOptions = value;
                groupDesign.Visible = value;
            }
        }

        public bool ShowDTMOptions
        {
            get { return showDTMOptions; }
            set
            {
                showDTMOptions = value;
                groupDTMs.Visible = value;
            }
        }

        private void ConnectScenario()
        {
            // The reads of DTMDefinitions and DisplayOptions assume the watcher has a current
            // development whenever it raises ConnectScenario.
            var development = watcher.CurrentDevelopment;
            dtmBindingSource.DataSource = development.DTMDefinitions;
            // The handler is detached while the ticks are loaded, because each SetItemChecked
            // raises ItemCheck and would otherwise write every loaded value back into the user's
            // display options.
            checkedListDesign.ItemCheck -= checkedListDesign_ItemCheck;
            for (int i = 0; i < DesignLayers.Length; ++i)
            {
                checkedListDesign.SetItemChecked(i, development.DisplayOptions.IsDisplayed(DesignLayers[i]));
            }
            checkedListDesign.ItemCheck += checkedListDesign_ItemCheck;
        }

        private void DisconnectScenario()
        {
            // Setting the type rather than null keeps the grid's column schema while leaving it
            // with no rows.
            dtmBindingSource.DataSource = typeof(DTMDefinition);
        }

        /// <summary>
        /// A design layer ticked or unticked is shown or hidden on the canvas at once, and kept as
        /// the user's choice.
        /// </summary>
        private void checkedListDesign_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var development = watcher.CurrentDevelopment;
            if (development != null)
            {
                // ItemCheck fires before the tick changes, so the new state must come from
                // e.NewValue; reading the list here would give the old state.
                bool shown = e.NewValue == CheckState.Checked;
                development.UserDisplayOptions[DesignLayers[e.Index]] = shown;
                development.DisplayOptions[DesignLayers[e.Index]] = shown;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                watcher.ScenarioReference = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupDTMs = new GroupControl();
            this.gridControlDTMs = new MineSchedGridControl();
            this.dtmBindingSource = new BindingSource(this.components);
            this.gridViewDTMs = new MineSchedGridView();
            this.groupDesign = new GroupControl();
            this.checkedListDesign = new CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDTMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDTMs)).BeginInit();
            this.groupDTMs.SuspendLayout();
            this.groupDesign.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDTMs
            // 
            this.groupDTMs.Controls.Add(this.gridControlDTMs);
            this.groupDTMs.Dock = DockStyle.Fill;
            this.groupDTMs.Name = "groupDTMs";
            this.groupDTMs.Text = "Surfaces";
            // 
            // gridControlDTMs
            // 
            this.gridControlDTMs.DataSource = this.dtmBindingSource;
            this.gridControlDTMs.Dock = DockStyle.Fill;
            this.gridControlDTMs.MainView = this.gridViewDTMs;
            this.gridControlDTMs.Name = "gridControlDTMs";
            this.gridControlDTMs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewDTMs });
            // 
            // dtmBindingSource
            // 
            this.dtmBindingSource.DataSource = typeof(DTMDefinition);
            // 
            // gridViewDTMs
            // 
            this.gridViewDTMs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            GridBindingHelper.NewColumn("Visible", "Visible", 0),
            GridBindingHelper.NewColumn("DisplayName", "Surface", 1),
            GridBindingHelper.NewColumn("ColourMode", "Colouring", 2),
            GridBindingHelper.NewColumn("Colour1", "Colour", 3),
            GridBindingHelper.NewColumn("Colour2", "Second colour", 4),
            GridBindingHelper.NewColumn("TransparencyPercent", "Transparency %", 5)});
            this.gridViewDTMs.GridControl = this.gridControlDTMs;
            this.gridViewDTMs.Name = "gridViewDTMs";
            this.gridViewDTMs.OptionsView.ShowGroupPanel = false;
            // 
            // groupDesign
            // 
            this.groupDesign.Controls.Add(this.checkedListDesign);
            this.groupDesign.Dock = DockStyle.Bottom;
            this.groupDesign.Name = "groupDesign";
            this.groupDesign.Size = new System.Drawing.Size(560, 110);
            this.groupDesign.Text = "Design";
            // 
            // checkedListDesign
            // 
            this.checkedListDesign.CheckOnClick = true;
            this.checkedListDesign.Dock = DockStyle.Fill;
            this.checkedListDesign.Name = "checkedListDesign";
            // 
            // LayerPropertiesForm
            // 
            this.ClientSize = new System.Drawing.Size(560, 380);
            this.Controls.Add(this.groupDTMs);
            this.Controls.Add(this.groupDesign);
            this.Name = "LayerPropertiesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Layers";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDTMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDTMs)).EndInit();
            this.groupDTMs.ResumeLayout(false);
            this.groupDesign.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
