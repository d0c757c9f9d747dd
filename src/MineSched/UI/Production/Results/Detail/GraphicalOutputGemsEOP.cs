/*
 * Edits the GEMS end-of-period surface settings of the connected scenario through one
 * BindingSource. The constructor builds the controls and binds the workspace summary, both grid
 * spacings and the active flag. It then sets the enabled state and the tooltips. Connecting a
 * scenario points the BindingSource at that scenario's settings object and pushes the period name
 * field into the radio group by hand, because that editor talks to the model through
 * EditValueChanged and a property instead of a binding. The workspace button and the location
 * geometry button write to the scenario directly, the latter through a modal dialog that other
 * code can also open through the static method.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.DX;
using MineSched.UI.GEMS;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.UI.Properties;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// Settings panel for the GEMS end-of-period surface export of the connected scenario: the
    /// active flag, target workspace, period name field, grid spacing and per-location DTM files.
    /// </summary>
    [ToolboxItem(true)]
    public class GraphicalOutputGemsEOP : ScenarioAwareControl
    {
        #region Private Fields

        
        /// <summary>
        /// Set only in the constructor and never changed, so it records the usage mode at the time
        /// the control was created.
        /// </summary>
        readonly bool _designMode;

        private IContainer components;
        private MineSched.UI.DX.MineSchedLayoutControl mineSchedLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.ButtonEdit buttonEditTargetWorkspace;
        private DevExpress.XtraEditors.CheckEdit checkEditActive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTargetWorkspace;
        private BindingSource bindingSourceGemsEOP;
        private MineSched.UI.DX.Editors.MineSchedSpinEdit mineSchedSpinEditGridSpacingX;
        private MineSched.UI.DX.Editors.MineSchedSpinEdit mineSchedSpinEditGridSpacingY;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGridSpacingY;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGridSpacingX;
        private DevExpress.XtraEditors.RadioGroup radioGroupPeriodNameField;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPeriodNameField;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLocationGeometry;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLocationGeometry;

        #endregion

        #region Constructors

        /// <summary>
        /// Control for showing the graphical ouput GEMS EOP section of a scenario
        /// </summary>
        public GraphicalOutputGemsEOP()
        {
            // Read this before InitializeComponent so that the binding setup below can be skipped
            // inside the designer, where no model is available.
            _designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            // This order matters: InitializeComponent creates the editors and the BindingSource
            // that the bindings need. UpdateView then reads the check box, which starts unchecked,
            // so every option begins disabled.
            InitializeComponent();
            InitializeComponentBindings();
            UpdateView();
            CreateSuperTip();
        }

        private void InitializeComponentBindings()
        {
            if (_designMode)
                return;

            // Binding to the type gives the bindings a schema, so they can be added before any
            // scenario is connected.
            bindingSourceGemsEOP.DataSource = typeof(GemsEndOfPeriodSurfaces);

            // OnPropertyChanged writes each edit to the settings object at once, without waiting
            // for the editor to lose focus.
            buttonEditTargetWorkspace.DataBindings.Add("EditValue", bindingSourceGemsEOP, "GeometrySourceSummary", true, DataSourceUpdateMode.OnPropertyChanged);
            mineSchedSpinEditGridSpacingX.DataBindings.Add("EditValue", bindingSourceGemsEOP, "GridSpacingX", true, DataSourceUpdateMode.OnPropertyChanged);
            mineSchedSpinEditGridSpacingY.DataBindings.Add("EditValue", bindingSourceGemsEOP, "GridSpacingY", true, DataSourceUpdateMode.OnPropertyChanged);
            // A change to the bound Active value flips Checked, and CheckedChanged then runs
            // UpdateView, so the enabled state follows edits as they happen.
            checkEditActive.DataBindings.Add("EditValue", bindingSourceGemsEOP, "Active", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        protected override void OnConnectScenario()
        {
            // Swapping the DataSource rebinds every editor to this scenario's settings object.
            bindingSourceGemsEOP.DataSource = CurrentScenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces;
          
            // The radio group has no data binding, so its value is pushed from the model by hand.
            // Setting EditValue raises EditValueChanged, which writes the same enum value straight
            // back.
            switch (PeriodNameField)
            {
                // For example, a model value of Name2 selects the item whose key is "Name2", which
                // shows the caption "Name 2".
                case GemsEndOfPeriodSurfacesNameFieldEnum.Name1:
                    radioGroupPeriodNameField.EditValue = "Name1";
                    break;
                case GemsEndOfPeriodSurfacesNameFieldEnum.Name2:
                    radioGroupPeriodNameField.EditValue = "Name2";
                    break;
                case GemsEndOfPeriodSurfacesNameFieldEnum.Name3:
                    radioGroupPeriodNameField.EditValue = "Name3";
                    break;
                default:
                    // Any enum value outside the three handled names makes connecting fail rather
                    // than leaving the radio group showing a stale choice.
                    throw new ArgumentException("Unknown period name mapping");
            }

            // Reapplies the enabled state from the Active value the bindings just loaded.
            UpdateView();
        }

        /// <summary>
        /// With the Type restored, PeriodNameField reads Name1 and ignores writes until the next
        /// connect.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // Reverting to the type detaches the editors, so a disconnected scenario's settings
            // are no longer edited.
            bindingSourceGemsEOP.DataSource = typeof(GemsEndOfPeriodSurfaces);
        }

        /// <summary>
        /// Bridges the radio group and the model. The value lives on whatever settings object the
        /// BindingSource holds at the moment, not in a field of this control.
        /// </summary>
        private GemsEndOfPeriodSurfacesNameFieldEnum PeriodNameField
        {
            get
            {
                // DataSource is still a Type while disconnected or in the designer. In that case
                // the getter reports Name1 and the setter does nothing.
                var gemsGeometrySource = bindingSourceGemsEOP.DataSource as GemsEndOfPeriodSurfaces;
                return gemsGeometrySource != null
                           ? gemsGeometrySource.PeriodNameField
                           : GemsEndOfPeriodSurfacesNameFieldEnum.Name1;
            }
            set
            {
                var gemsGeometrySource = bindingSourceGemsEOP.DataSource as GemsEndOfPeriodSurfaces;
                if (gemsGeometrySource != null)
                {
                    gemsGeometrySource.PeriodNameField = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes the geometry source on the scenario's settings directly, bypassing the
        /// BindingSource. The setter dereferences CurrentScenario, so it needs a connected
        /// scenario.
        /// </summary>
        private Util.Shared.Geometry.GemsGeometrySource TargetWorkSpace
        {
            // Yields null when no scenario is connected.
            get { return CurrentScenario?.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.GeometrySource; }
            set { CurrentScenario.DefaultSettings.GraphicalOutputGemsEndOfPeriodSurfaces.GeometrySource = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs from the constructor, at the end of OnConnectScenario, and on every change of the
        /// Active check box.
        /// </summary>
        private void UpdateView()
        {
            // Every option follows the Active check box. The check box itself always stays enabled
            // so the export can be switched back on.
            buttonEditTargetWorkspace.Enabled = checkEditActive.Checked;
            radioGroupPeriodNameField.Enabled = checkEditActive.Checked;
            mineSchedSpinEditGridSpacingX.Enabled = checkEditActive.Checked;
            mineSchedSpinEditGridSpacingY.Enabled = checkEditActive.Checked;
            simpleButtonLocationGeometry.Enabled = checkEditActive.Checked;
        }

        /// <summary>
        /// Opens in the scenario's working directory. It passes the current workspace and limits
        /// the choice to GEMS project files.
        /// </summary>
        private void buttonEditTargetWorkspace_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            //prompt open of the workspace file
            var selectedSource = FileDialogHelper.OpenGeometrySource(ScenarioReference.CurrentScenario.WorkingDirectory,
                                         TargetWorkSpace,
                                         Resources.GraphicalOutputGemsSelectProjectTitle, WorkspaceTypes.Tin,
                                         false, false, FileTypes.GemsProject) as Util.Shared.Geometry.GemsGeometrySource;
            // A null result means the dialog was cancelled or returned a source that is not a GEMS
            // source, and the current workspace is kept.
            if (selectedSource != null)
            {
                // The text field cannot be typed into because it is read-only. This assignment is
                // the only way the workspace changes from this panel.
                TargetWorkSpace = selectedSource;
            }
        }

        private void radioGroupPeriodNameField_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds the item keys "Name1" to "Name3" set in InitializeComponent, not the
            // captions. The cast therefore yields one of those keys or null.
            var value = radioGroupPeriodNameField.EditValue as string;

            // Values other than the three item keys leave the model unchanged.
            switch (value)
            {
                case "Name1":
                    PeriodNameField = GemsEndOfPeriodSurfacesNameFieldEnum.Name1;
                    break;
                case "Name2":
                    PeriodNameField = GemsEndOfPeriodSurfacesNameFieldEnum.Name2;
                    break;
                case "Name3":
                    PeriodNameField = GemsEndOfPeriodSurfacesNameFieldEnum.Name3;
                    break;
            }
        }

        /// <summary>
        /// Keeps the option editors in step with the check box whether the user clicks it or a
        /// bound value changes it.
        /// </summary>
        private void checkEditActive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Static so the same location geometry editor can be opened from outside this panel with
        /// any scenario reference.
        /// </summary>
        public static void EditLocationGeometry(IScenarioReference scenarioRef)
        {
            // The using block disposes the form whether the user confirms or cancels.
            using (var dialog = new LocationGeometryForm(scenarioRef))
            {
                // Each item wraps one location of the schedule definition.
                dialog.Geometry = scenarioRef.CurrentScenario.ScheduleDefinition.Locations.Select(
                    l => new LocationGeometryItem(l));

                // The DTM file names are written back to the locations only when the user
                // confirms. Cancel leaves the locations as they were.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Each item carries the location it wraps, so each upper and lower DTM name
                    // goes back to the location it came from.
                    foreach (var item in dialog.Geometry)
                    {
                        item.WrapperLocation.UpperDTMFilename = item.UpperDTM;
                        item.WrapperLocation.LowerDTMFilename = item.LowerDTM;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the shared editor on this panel's own scenario reference.
        /// </summary>
        private void simpleButtonLocationGeometry_Click(object sender, EventArgs e)
        {
            EditLocationGeometry(ScenarioReference);
        }

        /// <summary>
        /// Within this panel, tooltips are set for three editors: the active check box, the target
        /// workspace and the period name radio group. The grid spacing editors and the location
        /// button get none here. Each tooltip takes localized description and caption text.
        /// </summary>
        private void CreateSuperTip()
        {
            checkEditActive.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsEOPActive_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsEOPActive_Caption));

            buttonEditTargetWorkspace.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsTargetworkspace_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsTargetworkspace_Caption));

            radioGroupPeriodNameField.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Description),
                Localizer.Format(() => Resources.GraphicalOutputGemsName_Caption));
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The BindingSource was created with the components container, so disposing the container
        /// releases it along with the other components.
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
        /// Creates the editors and lays them out in the layout control. It gives the radio group
        /// the item keys Name1, Name2 and Name3 and makes the workspace edit read-only. It also
        /// wires the radio group, workspace button, active check box and location button to their
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mineSchedLayoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.radioGroupPeriodNameField = new DevExpress.XtraEditors.RadioGroup();
            this.mineSchedSpinEditGridSpacingX = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.bindingSourceGemsEOP = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedSpinEditGridSpacingY = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.buttonEditTargetWorkspace = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTargetWorkspace = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGridSpacingY = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGridSpacingX = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPeriodNameField = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButtonLocationGeometry = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItemLocationGeometry = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedLayoutControl1)).BeginInit();
            this.mineSchedLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPeriodNameField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditGridSpacingX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGemsEOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditGridSpacingY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditTargetWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTargetWorkspace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridSpacingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridSpacingX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodNameField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLocationGeometry)).BeginInit();
            this.SuspendLayout();
            // 
            // mineSchedLayoutControl1
            // 
            this.mineSchedLayoutControl1.AllowCustomizationMenu = false;
            this.mineSchedLayoutControl1.AutoSize = true;
            this.mineSchedLayoutControl1.Controls.Add(this.simpleButtonLocationGeometry);
            this.mineSchedLayoutControl1.Controls.Add(this.radioGroupPeriodNameField);
            this.mineSchedLayoutControl1.Controls.Add(this.mineSchedSpinEditGridSpacingX);
            this.mineSchedLayoutControl1.Controls.Add(this.mineSchedSpinEditGridSpacingY);
            this.mineSchedLayoutControl1.Controls.Add(this.buttonEditTargetWorkspace);
            this.mineSchedLayoutControl1.Controls.Add(this.checkEditActive);
            this.mineSchedLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.mineSchedLayoutControl1.Name = "mineSchedLayoutControl1";
            this.mineSchedLayoutControl1.Root = this.Root;
            this.mineSchedLayoutControl1.Size = new System.Drawing.Size(599, 156);
            this.mineSchedLayoutControl1.TabIndex = 0;
            this.mineSchedLayoutControl1.Text = "mineSchedLayoutControl1";
            // 
            // radioGroupPeriodNameField
            // 
            this.radioGroupPeriodNameField.Location = new System.Drawing.Point(94, 64);
            this.radioGroupPeriodNameField.MaximumSize = new System.Drawing.Size(250, 0);
            this.radioGroupPeriodNameField.Name = "radioGroupPeriodNameField";
            this.radioGroupPeriodNameField.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Name1", "Name 1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Name2", "Name 2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Name3", "Name 3")});
            this.radioGroupPeriodNameField.Size = new System.Drawing.Size(250, 25);
            this.radioGroupPeriodNameField.StyleController = this.mineSchedLayoutControl1;
            this.radioGroupPeriodNameField.TabIndex = 11;
            this.radioGroupPeriodNameField.EditValueChanged += new System.EventHandler(this.radioGroupPeriodNameField_EditValueChanged);
            // 
            // mineSchedSpinEditGridSpacingX
            // 
            this.mineSchedSpinEditGridSpacingX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mineSchedSpinEditGridSpacingX.Location = new System.Drawing.Point(190, 99);
            this.mineSchedSpinEditGridSpacingX.MaximumSize = new System.Drawing.Size(75, 0);
            this.mineSchedSpinEditGridSpacingX.MinimumSize = new System.Drawing.Size(75, 0);
            this.mineSchedSpinEditGridSpacingX.Name = "mineSchedSpinEditGridSpacingX";
            this.mineSchedSpinEditGridSpacingX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(unchecked((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)), "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.mineSchedSpinEditGridSpacingX.Size = new System.Drawing.Size(75, 20);
            this.mineSchedSpinEditGridSpacingX.StyleController = this.mineSchedLayoutControl1;
            this.mineSchedSpinEditGridSpacingX.TabIndex = 10;
            // 
            // mineSchedSpinEditGridSpacingY
            // 
            this.mineSchedSpinEditGridSpacingY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mineSchedSpinEditGridSpacingY.Location = new System.Drawing.Point(94, 99);
            this.mineSchedSpinEditGridSpacingY.MaximumSize = new System.Drawing.Size(75, 0);
            this.mineSchedSpinEditGridSpacingY.MinimumSize = new System.Drawing.Size(75, 0);
            this.mineSchedSpinEditGridSpacingY.Name = "mineSchedSpinEditGridSpacingY";
            this.mineSchedSpinEditGridSpacingY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(unchecked((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)), "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.mineSchedSpinEditGridSpacingY.Size = new System.Drawing.Size(75, 20);
            this.mineSchedSpinEditGridSpacingY.StyleController = this.mineSchedLayoutControl1;
            this.mineSchedSpinEditGridSpacingY.TabIndex = 9;
            // 
            // buttonEditTargetWorkspace
            // 
            this.buttonEditTargetWorkspace.Location = new System.Drawing.Point(94, 34);
            this.buttonEditTargetWorkspace.MaximumSize = new System.Drawing.Size(500, 0);
            this.buttonEditTargetWorkspace.MinimumSize = new System.Drawing.Size(500, 0);
            this.buttonEditTargetWorkspace.Name = "buttonEditTargetWorkspace";
            this.buttonEditTargetWorkspace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditTargetWorkspace.Properties.ReadOnly = true;
            this.buttonEditTargetWorkspace.Size = new System.Drawing.Size(500, 20);
            this.buttonEditTargetWorkspace.StyleController = this.mineSchedLayoutControl1;
            this.buttonEditTargetWorkspace.TabIndex = 5;
            this.buttonEditTargetWorkspace.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditTargetWorkspace_ButtonClick);
            // 
            // checkEditActive
            // 
            this.checkEditActive.Location = new System.Drawing.Point(94, 5);
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.Caption = "";
            this.checkEditActive.Size = new System.Drawing.Size(500, 19);
            this.checkEditActive.StyleController = this.mineSchedLayoutControl1;
            this.checkEditActive.TabIndex = 4;
            this.checkEditActive.CheckedChanged += new System.EventHandler(this.checkEditActive_CheckedChanged);
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemActive,
            this.layoutControlItemTargetWorkspace,
            this.layoutControlItemGridSpacingY,
            this.layoutControlItemGridSpacingX,
            this.layoutControlItemPeriodNameField,
            this.layoutControlItemLocationGeometry});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(599, 156);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // layoutControlItemActive
            // 
            this.layoutControlItemActive.Control = this.checkEditActive;
            this.layoutControlItemActive.CustomizationFormText = "Active";
            this.layoutControlItemActive.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemActive.Name = "layoutControlItemActive";
            this.layoutControlItemActive.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemActive.Size = new System.Drawing.Size(599, 29);
            this.layoutControlItemActive.Text = "Active";
            this.layoutControlItemActive.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItemTargetWorkspace
            // 
            this.layoutControlItemTargetWorkspace.Control = this.buttonEditTargetWorkspace;
            this.layoutControlItemTargetWorkspace.CustomizationFormText = "Target workspace";
            this.layoutControlItemTargetWorkspace.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItemTargetWorkspace.Name = "layoutControlItemTargetWorkspace";
            this.layoutControlItemTargetWorkspace.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemTargetWorkspace.Size = new System.Drawing.Size(599, 30);
            this.layoutControlItemTargetWorkspace.Text = "Target workspace";
            this.layoutControlItemTargetWorkspace.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItemGridSpacingY
            // 
            this.layoutControlItemGridSpacingY.Control = this.mineSchedSpinEditGridSpacingY;
            this.layoutControlItemGridSpacingY.CustomizationFormText = "Grid Spacing Y";
            this.layoutControlItemGridSpacingY.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemGridSpacingY.Name = "layoutControlItemGridSpacingY";
            this.layoutControlItemGridSpacingY.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemGridSpacingY.Size = new System.Drawing.Size(174, 30);
            this.layoutControlItemGridSpacingY.Text = "Grid spacing Y";
            this.layoutControlItemGridSpacingY.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItemGridSpacingX
            // 
            this.layoutControlItemGridSpacingX.Control = this.mineSchedSpinEditGridSpacingX;
            this.layoutControlItemGridSpacingX.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItemGridSpacingX.CustomizationFormText = "Grid Spacing X";
            this.layoutControlItemGridSpacingX.FillControlToClientArea = false;
            this.layoutControlItemGridSpacingX.Location = new System.Drawing.Point(174, 94);
            this.layoutControlItemGridSpacingX.Name = "layoutControlItemGridSpacingX";
            this.layoutControlItemGridSpacingX.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemGridSpacingX.Size = new System.Drawing.Size(425, 30);
            this.layoutControlItemGridSpacingX.Text = "X";
            this.layoutControlItemGridSpacingX.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemGridSpacingX.TextSize = new System.Drawing.Size(6, 13);
            this.layoutControlItemGridSpacingX.TextToControlDistance = 5;
            // 
            // layoutControlItemPeriodNameField
            // 
            this.layoutControlItemPeriodNameField.Control = this.radioGroupPeriodNameField;
            this.layoutControlItemPeriodNameField.CustomizationFormText = "Period Name Field";
            this.layoutControlItemPeriodNameField.Location = new System.Drawing.Point(0, 59);
            this.layoutControlItemPeriodNameField.Name = "layoutControlItemPeriodNameField";
            this.layoutControlItemPeriodNameField.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemPeriodNameField.Size = new System.Drawing.Size(599, 35);
            this.layoutControlItemPeriodNameField.Text = "Period name field";
            this.layoutControlItemPeriodNameField.TextSize = new System.Drawing.Size(86, 13);
            // 
            // simpleButtonLocationGeometry
            // 
            this.simpleButtonLocationGeometry.Location = new System.Drawing.Point(5, 129);
            this.simpleButtonLocationGeometry.MaximumSize = new System.Drawing.Size(110, 22);
            this.simpleButtonLocationGeometry.MinimumSize = new System.Drawing.Size(110, 22);
            this.simpleButtonLocationGeometry.Name = "simpleButtonLocationGeometry";
            this.simpleButtonLocationGeometry.Size = new System.Drawing.Size(110, 22);
            this.simpleButtonLocationGeometry.StyleController = this.mineSchedLayoutControl1;
            this.simpleButtonLocationGeometry.TabIndex = 12;
            this.simpleButtonLocationGeometry.Text = "Location geometry";
            this.simpleButtonLocationGeometry.Click += new System.EventHandler(this.simpleButtonLocationGeometry_Click);
            // 
            // layoutControlItemLocationGeometry
            // 
            this.layoutControlItemLocationGeometry.Control = this.simpleButtonLocationGeometry;
            this.layoutControlItemLocationGeometry.CustomizationFormText = "layoutControlItemLocationGeometry";
            this.layoutControlItemLocationGeometry.Location = new System.Drawing.Point(0, 124);
            this.layoutControlItemLocationGeometry.Name = "layoutControlItemLocationGeometry";
            this.layoutControlItemLocationGeometry.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemLocationGeometry.Size = new System.Drawing.Size(599, 32);
            this.layoutControlItemLocationGeometry.Text = "layoutControlItemLocationGeometry";
            this.layoutControlItemLocationGeometry.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLocationGeometry.TextToControlDistance = 0;
            this.layoutControlItemLocationGeometry.TextVisible = false;
            // 
            // GraphicalOutputGemsEOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mineSchedLayoutControl1);
            this.Name = "GraphicalOutputGemsEOP";
            this.Size = new System.Drawing.Size(633, 178);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedLayoutControl1)).EndInit();
            this.mineSchedLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPeriodNameField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditGridSpacingX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGemsEOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditGridSpacingY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditTargetWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTargetWorkspace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridSpacingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridSpacingX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodNameField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLocationGeometry)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
