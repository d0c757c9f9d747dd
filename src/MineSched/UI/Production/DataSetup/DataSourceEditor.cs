using System;
using System.Windows.Forms;
using MineSched.Model;

namespace MineSched.UI.Production.DataSetup
{
    /// <summary>
    /// The data sources of the scenario with the editor of the selected one: the list of
    /// geological models above, and below it the detail editor made for the selected model's type
    /// (a block model, grid model or string model editor), chosen by the control switcher.
    /// </summary>
    public class DataSourceEditor : ScenarioAwareControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DataSourceListEditor dataSourceListEditor;
        private DynamicControlSwitcher switcherSourceEditors;

        public DataSourceEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when another detail editor (or none) is shown for the selected data source.
        /// </summary>
        public event EventHandler SelectedEditorChanged;

        /// <summary>
        /// The detail editor shown for the selected data source, or null when nothing is selected.
        /// </summary>
        public object SelectedEditor
        {
            get { return switcherSourceEditors.CurrentObject != null ? switcherSourceEditors.CurrentControl : null; }
        }

        protected override void OnConnectScenarioReference()
        {
            // The switcher first: the list's connection selects a source, whose editor the switcher makes.
            switcherSourceEditors.ScenarioReference = ScenarioReference;
            dataSourceListEditor.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            ShowSelectedSource();
        }

        protected override void OnDisconnectScenario()
        {
            switcherSourceEditors.CurrentObject = null;
            OnSelectedEditorChanged();
        }

        private void dataSourceListEditor_SelectedItemChanged(object sender, EventArgs e)
        {
            ShowSelectedSource();
        }

        private void ShowSelectedSource()
        {
            var before = SelectedEditor;
            switcherSourceEditors.CurrentObject = dataSourceListEditor.SelectedItem;
            if (!ReferenceEquals(before, SelectedEditor))
            {
                OnSelectedEditorChanged();
            }
        }

        private void OnSelectedEditorChanged()
        {
            if (SelectedEditorChanged != null)
            {
                SelectedEditorChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.dataSourceListEditor = new DataSourceListEditor();
            this.switcherSourceEditors = new DynamicControlSwitcher(this.components);
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.dataSourceListEditor);
            this.splitContainer.SplitterPosition = 200;
            // 
            // dataSourceListEditor
            // 
            this.dataSourceListEditor.Dock = DockStyle.Fill;
            this.dataSourceListEditor.Name = "dataSourceListEditor";
            this.dataSourceListEditor.SelectedItemChanged += new System.EventHandler(this.dataSourceListEditor_SelectedItemChanged);
            // 
            // switcherSourceEditors
            // 
            this.switcherSourceEditors.ContainerControl = this.splitContainer.Panel2;
            this.switcherSourceEditors.Dock = DockStyle.Fill;
            // 
            // DataSourceEditor
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "DataSourceEditor";
            this.Size = new System.Drawing.Size(400, 600);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
