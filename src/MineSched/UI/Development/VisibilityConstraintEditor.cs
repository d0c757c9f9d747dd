/*
 * A user control that gathers visibility filter settings and hands them to a view model, which
 * exposes the resulting Filter and whether anything changed. The settings are five wildcard
 * pickers, upper and lower Z bounds, a string ID range and a text-parameter grid. Each edit only
 * restarts the view model's timer; when the timer expires, every control is read again into one
 * fresh VisibilityConstraintsData, so rapid edits collapse into one update. Connecting a scenario
 * points the pickers' item lists at the current schedule and development, copies
 * FilteredScheduleSetup into the view model and takes a snapshot. Disconnecting clears those item
 * lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.UI.DX.Editors;

namespace MineSched.UI.Development
{
    [ToolboxItem(true)]
    public class VisibilityConstraintEditor : ScenarioAwareControl
    {
        /// <summary>
        /// Created in the constructor and set to null on dispose; the edit handler checks for null
        /// because it can run while this field is unset.
        /// </summary>
        private VisibilityConstraintViewModel viewModel;

        private IContainer components;
        private WildcardEdit wildcardEditDevelopment;
        private TextEdit textEditStringIDs;
        private TextEdit textEditUpperZ;
        private TextEdit textEditLowerZ;
        private LabelControl labelControlNames;
        private LabelControl labelControlStringIDs;
        private LabelControl labelControlUpperZ;
        private LabelControl labelControlLowerZ;
        private LabelControl labelControl1;
        private WildcardEdit wildcardEditResources;
        private TextParametersEditorControl textParametersGrid1;
        private LabelControl labelControl2;
        private WildcardEdit wildcardEditProduction;
        private LabelControl labelCollections;
        private WildcardEdit wildcardEditCollections;
        private LabelControl labelDevCollections;
        private WildcardEdit wildcardEditDevCollections;
        private GroupControl groupControlNames;
        private GroupControl groupControl1;

        public VisibilityConstraintEditor()
        {
            this.InitializeComponent();

            // InitializeComponent must run first so these fields exist. Setting EditValue here
            // raises EditValueChanged while viewModel is still null, so no timer restart happens
            // during construction.
            var wildcards = new [] { this.wildcardEditDevelopment, this.wildcardEditProduction, this.wildcardEditCollections, this.wildcardEditDevCollections, this.wildcardEditResources };
            foreach (var wildcard in wildcards)
            {
                wildcard.Properties.CaseSensitiveComparisons = false;
                wildcard.Properties.AllWildcardDisplayText = "*";
                wildcard.EditValue = wildcard.Properties.AllWildcardDisplayText;
            }

            this.viewModel = new VisibilityConstraintViewModel
                                 {
                                     VisibilityConstraints = this.GetCurrentVisibilityConstraints()
                                 };

            // The initial constraints are read from the controls just after they are reset to "*",
            // so the view model starts with the all-match state.
            this.viewModel.TimerExpired += this.TimerExpired;
        }

        public FilteredScheduleSetup FilteredScheduleSetup
        {
            get;
            set;
        }

        public bool ChangesMade
        {
            get
            {
                return this.viewModel.ChangesMade;
            }
        }

        /// <summary>
        /// Gets the filter, if any, representing the current visibility constraint settings.
        /// </summary>
        public IScheduleItemFilter Filter
        {
            get
            {
                return this.viewModel.Filter;
            }
        }

        /// <summary>
        /// Disposing the view model and nulling the field makes any later EditValueChanged skip the
        /// timer restart.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.viewModel != null)
                {
                    this.viewModel.Dispose();
                    this.viewModel = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnConnectScenarioReference()
        {
            this.wildcardEditDevelopment.Properties.DataSourceFetcher = () => this.CurrentDevelopment == null ? null : this.CurrentDevelopment.Design.HeadingsSortedByName;
            this.wildcardEditProduction.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.LocationsSortedByName;
            this.wildcardEditCollections.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.Collections;
            this.wildcardEditDevCollections.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.DevelopmentCollections;
            this.wildcardEditResources.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.MiningResources;

            // The value is copied only here, so FilteredScheduleSetup must be assigned before the
            // scenario connects. Setting it later does not reach the view model.
            this.viewModel.FilteredScheduleSetup = this.FilteredScheduleSetup;
            this.viewModel.TakeSnapshot();

            // The grid is not hooked to InputControl_EditValueChanged in InitializeComponent. It
            // receives the view model's timer here instead.
            this.textParametersGrid1.Setup(this.CurrentSchedule, this.viewModel.Timer);
        }

        /// <summary>
        /// Only the item-list fetchers are cleared, so their lambdas stop reading CurrentSchedule
        /// and CurrentDevelopment. The view model and its snapshot are left as they are.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            this.wildcardEditDevelopment.Properties.DataSourceFetcher = null;
            this.wildcardEditProduction.Properties.DataSourceFetcher = null;
            this.wildcardEditCollections.Properties.DataSourceFetcher = null;
            this.wildcardEditDevCollections.Properties.DataSourceFetcher = null;
            this.wildcardEditResources.Properties.DataSourceFetcher = null;
        }

        /// <summary>
        /// Shared EditValueChanged handler for the wildcard pickers and text boxes. It only
        /// restarts the timer, so the constraints are rebuilt once, after typing pauses.
        /// </summary>
        private void InputControl_EditValueChanged(object sender, EventArgs e)
        {
            if (this.viewModel != null)
            {
                this.viewModel.ResetTimer();
            }
        }

        /// <summary>
        /// Rebuilds the whole constraint set from the controls rather than applying only the field
        /// that changed.
        /// </summary>
        private void TimerExpired(object sender, EventArgs eventArgs)
        {
            this.viewModel.VisibilityConstraints = this.GetCurrentVisibilityConstraints();
        }

        private VisibilityConstraintsData GetCurrentVisibilityConstraints()
        {
            return new VisibilityConstraintsData
                       {
                           DevelopmentWildcard = this.wildcardEditDevelopment.ItemFilter,
                           ProductionWildcard = this.wildcardEditProduction.ItemFilter,
                           ProductionCollectionsWildcard = this.wildcardEditCollections.ItemFilter,
                           DevelopmentCollectionsWildcard = this.wildcardEditDevCollections.ItemFilter,
                           ResourcesWildcard = this.wildcardEditResources.ItemFilter,
                           LowerZ = ParseElevationFromString(this.textEditLowerZ.Text),
                           UpperZ = ParseElevationFromString(this.textEditUpperZ.Text),
                           StringRangeText = this.textEditStringIDs.Text,
                           TextParametersFilter = this.textParametersGrid1.TextParameters
                       };
        }

        /// <summary>
        /// Blank or unparseable text yields null, the same as an empty box: "12.5" gives 12.5,
        /// while "abc" and "  " both give null. decimal.TryParse uses the current culture's number
        /// format.
        /// </summary>
        private static decimal? ParseElevationFromString(string text)
        {
            decimal elevation;
            if (!string.IsNullOrWhiteSpace(text) && decimal.TryParse(text, out elevation))
            {
                return elevation;
            }
            return null;
        }

        /// <summary>
        /// Builds and lays out the child controls. Every picker and text box subscribes to
        /// InputControl_EditValueChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            this.wildcardEditDevelopment = new WildcardEdit();
            this.textEditStringIDs = new TextEdit();
            this.textEditUpperZ = new TextEdit();
            this.textEditLowerZ = new TextEdit();
            this.labelControlNames = new LabelControl();
            this.labelControlStringIDs = new LabelControl();
            this.labelControlUpperZ = new LabelControl();
            this.labelControlLowerZ = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.wildcardEditResources = new WildcardEdit();
            this.textParametersGrid1 = new TextParametersEditorControl();
            this.labelControl2 = new LabelControl();
            this.labelCollections = new LabelControl();
            this.labelDevCollections = new LabelControl();
            this.wildcardEditProduction = new WildcardEdit();
            this.wildcardEditCollections = new WildcardEdit();
            this.wildcardEditDevCollections = new WildcardEdit();
            this.groupControlNames = new GroupControl();
            this.groupControl1 = new GroupControl();
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditDevelopment.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditStringIDs.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditUpperZ.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditLowerZ.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditResources.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditProduction.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditCollections.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditDevCollections.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControlNames)).BeginInit();
            this.groupControlNames.SuspendLayout();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wildcardEditDevelopment
            // 
            this.wildcardEditDevelopment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditDevelopment.Location = new Point(75, 21);
            this.wildcardEditDevelopment.Name = "wildcardEditDevelopment";
            this.wildcardEditDevelopment.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditDevelopment.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditDevelopment.Properties.NothingWildcardDisplayText = "(None)";
            this.wildcardEditDevelopment.Size = new Size(317, 20);
            this.wildcardEditDevelopment.TabIndex = 0;
            this.wildcardEditDevelopment.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // textEditStringIDs
            // 
            this.textEditStringIDs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textEditStringIDs.Location = new Point(80, 189);
            this.textEditStringIDs.Name = "textEditStringIDs";
            this.textEditStringIDs.Properties.NullText = "*";
            this.textEditStringIDs.Size = new Size(316, 20);
            this.textEditStringIDs.TabIndex = 3;
            this.textEditStringIDs.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // textEditUpperZ
            // 
            this.textEditUpperZ.Location = new Point(80, 217);
            this.textEditUpperZ.Name = "textEditUpperZ";
            this.textEditUpperZ.Size = new Size(85, 20);
            this.textEditUpperZ.TabIndex = 4;
            this.textEditUpperZ.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // textEditLowerZ
            // 
            this.textEditLowerZ.Location = new Point(260, 217);
            this.textEditLowerZ.Name = "textEditLowerZ";
            this.textEditLowerZ.Size = new Size(85, 20);
            this.textEditLowerZ.TabIndex = 5;
            this.textEditLowerZ.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlNames
            // 
            this.labelControlNames.Location = new Point(4, 25);
            this.labelControlNames.Name = "labelControlNames";
            this.labelControlNames.Size = new Size(63, 13);
            this.labelControlNames.TabIndex = 0;
            this.labelControlNames.Text = "Development";
            // 
            // labelControlStringIDs
            // 
            this.labelControlStringIDs.Location = new Point(9, 194);
            this.labelControlStringIDs.Name = "labelControlStringIDs";
            this.labelControlStringIDs.Size = new Size(47, 13);
            this.labelControlStringIDs.TabIndex = 2;
            this.labelControlStringIDs.Text = "String IDs";
            // 
            // labelControlUpperZ
            // 
            this.labelControlUpperZ.Location = new Point(9, 220);
            this.labelControlUpperZ.Name = "labelControlUpperZ";
            this.labelControlUpperZ.Size = new Size(38, 13);
            this.labelControlUpperZ.TabIndex = 3;
            this.labelControlUpperZ.Text = "Upper Z";
            // 
            // labelControlLowerZ
            // 
            this.labelControlLowerZ.Location = new Point(193, 220);
            this.labelControlLowerZ.Name = "labelControlLowerZ";
            this.labelControlLowerZ.Size = new Size(38, 13);
            this.labelControlLowerZ.TabIndex = 4;
            this.labelControlLowerZ.Text = "Lower Z";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(9, 166);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(50, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Resources";
            // 
            // wildcardEditResources
            // 
            this.wildcardEditResources.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditResources.Location = new Point(80, 162);
            this.wildcardEditResources.Name = "wildcardEditResources";
            this.wildcardEditResources.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditResources.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditResources.Properties.ShowWildcardAllocated = true;
            this.wildcardEditResources.Properties.ShowWildcardNothing = false;
            this.wildcardEditResources.Properties.ShowWildcardUnallocated = true;
            this.wildcardEditResources.Size = new Size(316, 20);
            this.wildcardEditResources.TabIndex = 2;
            this.wildcardEditResources.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // textParametersGrid1
            // 
            this.textParametersGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textParametersGrid1.Appearance.BackColor = Color.Transparent;
            this.textParametersGrid1.Appearance.Options.UseBackColor = true;
            this.textParametersGrid1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.textParametersGrid1.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.textParametersGrid1.EditValue = "";
            this.textParametersGrid1.Location = new Point(9, 247);
            this.textParametersGrid1.LookAndFeel.SkinName = "Blue";
            this.textParametersGrid1.Name = "textParametersGrid1";
            this.textParametersGrid1.Size = new Size(387, 74);
            this.textParametersGrid1.TabIndex = 6;
            this.textParametersGrid1.TextParameters = null;
            this.textParametersGrid1.Title = "";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(4, 50);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(51, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Production";
            // 
            // labelCollections
            // 
            this.labelCollections.Location = new Point(4, 50);
            this.labelCollections.Name = "labelCollections";
            this.labelCollections.Size = new Size(51, 13);
            this.labelCollections.TabIndex = 7;
            this.labelCollections.Text = "Production";
            // 
            // labelDevCollections
            // 
            this.labelDevCollections.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelDevCollections.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelDevCollections.Location = new Point(4, 23);
            this.labelDevCollections.MaximumSize = new Size(63, 30);
            this.labelDevCollections.Name = "labelDevCollections";
            this.labelDevCollections.Size = new Size(63, 13);
            this.labelDevCollections.TabIndex = 7;
            this.labelDevCollections.Text = "Development";
            // 
            // wildcardEditProduction
            // 
            this.wildcardEditProduction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditProduction.Location = new Point(75, 48);
            this.wildcardEditProduction.Name = "wildcardEditProduction";
            this.wildcardEditProduction.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditProduction.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditProduction.Properties.NothingWildcardDisplayText = "(None)";
            this.wildcardEditProduction.Size = new Size(317, 20);
            this.wildcardEditProduction.TabIndex = 1;
            this.wildcardEditProduction.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // wildcardEditCollections
            // 
            this.wildcardEditCollections.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditCollections.Location = new Point(75, 48);
            this.wildcardEditCollections.Name = "wildcardEditCollections";
            this.wildcardEditCollections.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditCollections.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditCollections.Properties.ShowWildcardNothing = false;
            this.wildcardEditCollections.Properties.SortedNatural = true;
            this.wildcardEditCollections.Size = new Size(317, 20);
            this.wildcardEditCollections.TabIndex = 2;
            this.wildcardEditCollections.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // wildcardEditDevCollections
            // 
            this.wildcardEditDevCollections.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditDevCollections.Location = new Point(75, 21);
            this.wildcardEditDevCollections.Name = "wildcardEditDevCollections";
            this.wildcardEditDevCollections.Properties.AssignedWildcardDisplayText = null;
            this.wildcardEditDevCollections.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditDevCollections.Properties.ShowWildcardNothing = false;
            this.wildcardEditDevCollections.Properties.SortedNatural = true;
            this.wildcardEditDevCollections.Size = new Size(317, 20);
            this.wildcardEditDevCollections.TabIndex = 2;
            this.wildcardEditDevCollections.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // groupControlNames
            // 
            this.groupControlNames.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupControlNames.Controls.Add(this.labelControlNames);
            this.groupControlNames.Controls.Add(this.wildcardEditDevelopment);
            this.groupControlNames.Controls.Add(this.labelControl2);
            this.groupControlNames.Controls.Add(this.wildcardEditProduction);
            this.groupControlNames.Location = new Point(4, 0);
            this.groupControlNames.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlNames.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControlNames.Margin = new Padding(0);
            this.groupControlNames.Name = "groupControlNames";
            this.groupControlNames.Size = new Size(399, 76);
            this.groupControlNames.TabIndex = 10;
            this.groupControlNames.Text = "Names";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupControl1.Controls.Add(this.labelDevCollections);
            this.groupControl1.Controls.Add(this.labelCollections);
            this.groupControl1.Controls.Add(this.wildcardEditDevCollections);
            this.groupControl1.Controls.Add(this.wildcardEditCollections);
            this.groupControl1.Location = new Point(4, 79);
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControl1.Margin = new Padding(0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(399, 76);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Collections";
            // 
            // VisibilityConstraintEditor
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.textParametersGrid1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.wildcardEditResources);
            this.Controls.Add(this.labelControlLowerZ);
            this.Controls.Add(this.labelControlUpperZ);
            this.Controls.Add(this.labelControlStringIDs);
            this.Controls.Add(this.textEditLowerZ);
            this.Controls.Add(this.textEditUpperZ);
            this.Controls.Add(this.textEditStringIDs);
            this.Controls.Add(this.groupControlNames);
            this.Margin = new Padding(0);
            this.Name = "VisibilityConstraintEditor";
            this.Size = new Size(408, 330);
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((ISupportInitialize)(this.wildcardEditDevelopment.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditStringIDs.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditUpperZ.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditLowerZ.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditResources.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditProduction.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditCollections.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditDevCollections.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControlNames)).EndInit();
            this.groupControlNames.ResumeLayout(false);
            this.groupControlNames.PerformLayout();
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
