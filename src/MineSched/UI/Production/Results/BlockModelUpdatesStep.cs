/*
 * While a scenario is connected, the editors are bound to its block model update settings: a
 * location wildcard whose choices come from the schedule's locations sorted by name, the attribute
 * name, and whether to clear it first. The update button checks the core licence and commits
 * pending edits. It then queues a script that OutputsHelper builds from the scenario and runs the
 * queue at once. The script reads the settings object rather than the editors, so the commit has
 * to come before the task is queued.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic.Outputs;
using MineSched.Model;
using MineSched.UI.DX.Editors;
using MineSched.Util.Shared.Licensing;
using MineSched.UI.Licencing;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// The block model updates step: writes the period each block is mined in into an attribute of
    /// the production block models of the chosen locations.
    /// </summary>
    [ToolboxItem(false)]
    public class BlockModelUpdatesStep : TaskPanel
    {
        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSourceSettings;
        private LabelControl labelLocations;
        private WildcardEdit locationsWildcardEdit;
        private LabelControl labelAttributeName;
        private TextEdit textEditAttributeName;
        private CheckEdit checkEditClearAttribute;
        private SimpleButton butUpdateBlockModels;

        public BlockModelUpdatesStep()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void OnConnectScenario()
        {
            bindingSourceSettings.DataSource = CurrentScenario.BlockModelUpdatesSettings;
            // The lambda reads CurrentSchedule each time it is called, so the list offered is that
            // of the schedule current when it is fetched.
            this.locationsWildcardEdit.Properties.DataSourceFetcher = () => this.CurrentSchedule.LocationsSortedByName;
        }

        protected override void OnDisconnectScenario()
        {
            // Resetting to the type unbinds the editors from the old scenario's settings.
            bindingSourceSettings.DataSource = typeof(BlockModelUpdatesSettings);
        }

        #endregion

        private void butUpdateBlockModels_Click(object sender, EventArgs e)
        {
            // When the prompt returns false nothing is committed or queued.
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            // Commits the values typed last before the script reads the settings.
            Validate();
            bindingSourceSettings.EndEdit();

            // Captured in a local so the queued script uses the scenario current at the click,
            // even if the panel's scenario changes before the task runs.
            var scenario = CurrentScenario;
            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_WritePeriodInfoToBlockModels, host =>
            {
                OutputsHelper.CreateScript_UpdateBlockModelWithPeriodInfo(scenario, host);
            });
            // The same resource text names the task and titles the run.
            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgress_WritePeriodInfoToBlockModels);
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
            this.bindingSourceSettings = new BindingSource(this.components);
            this.labelLocations = new LabelControl();
            this.locationsWildcardEdit = new WildcardEdit();
            this.labelAttributeName = new LabelControl();
            this.textEditAttributeName = new TextEdit();
            this.checkEditClearAttribute = new CheckEdit();
            this.butUpdateBlockModels = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceSettings
            // 
            this.bindingSourceSettings.DataSource = typeof(BlockModelUpdatesSettings);
            // 
            // labelLocations
            // 
            this.labelLocations.Location = new System.Drawing.Point(12, 15);
            this.labelLocations.Name = "labelLocations";
            this.labelLocations.Text = "Locations:";
            // 
            // locationsWildcardEdit
            // 
            this.locationsWildcardEdit.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "LocationsWildcard", true));
            this.locationsWildcardEdit.Location = new System.Drawing.Point(150, 12);
            this.locationsWildcardEdit.Name = "locationsWildcardEdit";
            this.locationsWildcardEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.locationsWildcardEdit.Properties.ShowWildcardNothing = false;
            this.locationsWildcardEdit.Size = new System.Drawing.Size(250, 20);
            // 
            // labelAttributeName
            // 
            this.labelAttributeName.Location = new System.Drawing.Point(12, 41);
            this.labelAttributeName.Name = "labelAttributeName";
            this.labelAttributeName.Text = "Block model attribute:";
            // 
            // textEditAttributeName
            // 
            this.textEditAttributeName.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "BlockModelAttributeName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditAttributeName.Location = new System.Drawing.Point(150, 38);
            this.textEditAttributeName.Name = "textEditAttributeName";
            this.textEditAttributeName.Size = new System.Drawing.Size(250, 20);
            // 
            // checkEditClearAttribute
            // 
            this.checkEditClearAttribute.DataBindings.Add(new Binding("EditValue", this.bindingSourceSettings, "ClearAttribute", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditClearAttribute.Location = new System.Drawing.Point(150, 64);
            this.checkEditClearAttribute.Name = "checkEditClearAttribute";
            this.checkEditClearAttribute.Properties.Caption = "Clear the attribute first";
            this.checkEditClearAttribute.Size = new System.Drawing.Size(250, 20);
            // 
            // butUpdateBlockModels
            // 
            this.butUpdateBlockModels.Location = new System.Drawing.Point(150, 96);
            this.butUpdateBlockModels.Name = "butUpdateBlockModels";
            this.butUpdateBlockModels.Size = new System.Drawing.Size(180, 40);
            this.butUpdateBlockModels.Text = "Update block models";
            this.butUpdateBlockModels.Click += new System.EventHandler(this.butUpdateBlockModels_Click);
            // 
            // BlockModelUpdatesStep
            // 
            this.Controls.Add(this.labelLocations);
            this.Controls.Add(this.locationsWildcardEdit);
            this.Controls.Add(this.labelAttributeName);
            this.Controls.Add(this.textEditAttributeName);
            this.Controls.Add(this.checkEditClearAttribute);
            this.Controls.Add(this.butUpdateBlockModels);
            this.Name = "BlockModelUpdatesStep";
            this.Size = new System.Drawing.Size(900, 600);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
