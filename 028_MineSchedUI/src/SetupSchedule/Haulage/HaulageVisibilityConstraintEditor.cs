using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.UI.Development;
using MineSched.UI.DX.Editors;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// Edits which haulage result lines are visible: by haul route, source, destination and
    /// material wildcards and by a period range. Edits are applied to the canvas after a pause,
    /// through the same view model as the development visibility constraints.
    /// </summary>
    [ToolboxItem(true)]
    public class HaulageVisibilityConstraintEditor : ScenarioAwareControl
    {
        private VisibilityConstraintViewModel viewModel;
        private bool isValidated = true;

        private IContainer components;
        private WildcardEdit wildcardEditRoute;
        private WildcardEdit wildcardEditSource;
        private WildcardEdit wildcardEditDestination;
        private WildcardEdit wildcardEditMaterial;
        private TextEdit textEditPeriodStart;
        private TextEdit textEditPeriodEnd;
        private LabelControl labelControlRoute;
        private LabelControl labelControlSource;
        private LabelControl labelControlDestination;
        private LabelControl labelControlMaterial;
        private LabelControl labelControlPeriodStart;
        private LabelControl labelControlPeriodEnd;

        public HaulageVisibilityConstraintEditor()
        {
            this.InitializeComponent();

            // Every wildcard starts as case-insensitive "match everything", so an untouched editor
            // hides nothing.
            foreach (var wildcard in new[] { this.wildcardEditRoute, this.wildcardEditSource, this.wildcardEditDestination, this.wildcardEditMaterial })
            {
                wildcard.Properties.CaseSensitiveComparisons = false;
                wildcard.Properties.AllWildcardDisplayText = "*";
                wildcard.EditValue = wildcard.Properties.AllWildcardDisplayText;
            }

            this.viewModel = new VisibilityConstraintViewModel
                                 {
                                     VisibilityConstraints = this.GetCurrentVisibilityConstraints()
                                 };

            this.viewModel.TimerExpired += this.TimerExpired;
        }

        /// <summary>
        /// Raised when <see cref="IsValidated"/> may have changed.
        /// </summary>
        public event EventHandler FieldValidityChanged;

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
        /// Gets the filter representing the current visibility constraint settings.
        /// </summary>
        public IScheduleItemFilter Filter
        {
            get
            {
                return this.viewModel.Filter;
            }
        }

        /// <summary>
        /// False while a period field holds text that is not a period number (1 or more).
        /// </summary>
        public bool IsValidated
        {
            get
            {
                return this.isValidated;
            }
        }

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
            this.wildcardEditRoute.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.HaulRoutes;
            this.wildcardEditSource.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.MaterialHolders;
            this.wildcardEditDestination.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.MaterialHolders;
            this.wildcardEditMaterial.Properties.DataSourceFetcher = () => this.CurrentSchedule == null ? null : this.CurrentSchedule.MaterialClasses;

            // The snapshot is the unfiltered state that later edits are applied to.
            this.viewModel.FilteredScheduleSetup = this.FilteredScheduleSetup;
            this.viewModel.TakeSnapshot();
        }

        protected override void OnDisconnectScenario()
        {
            this.wildcardEditRoute.Properties.DataSourceFetcher = null;
            this.wildcardEditSource.Properties.DataSourceFetcher = null;
            this.wildcardEditDestination.Properties.DataSourceFetcher = null;
            this.wildcardEditMaterial.Properties.DataSourceFetcher = null;
        }

        private void InputControl_EditValueChanged(object sender, EventArgs e)
        {
            // Edits made by the designer code or after Dispose are ignored.
            if (this.viewModel == null)
            {
                return;
            }

            int start, end;
            bool valid = TryParsePeriod(this.textEditPeriodStart.Text, out start) && TryParsePeriod(this.textEditPeriodEnd.Text, out end);
            if (valid != this.isValidated)
            {
                this.isValidated = valid;
                if (this.FieldValidityChanged != null)
                {
                    this.FieldValidityChanged(this, EventArgs.Empty);
                }
            }

            if (valid)
            {
                this.viewModel.ResetTimer();
            }
        }

        private void TimerExpired(object sender, EventArgs eventArgs)
        {
            this.viewModel.VisibilityConstraints = this.GetCurrentVisibilityConstraints();
        }

        private VisibilityConstraintsData GetCurrentVisibilityConstraints()
        {
            int start, end;
            TryParsePeriod(this.textEditPeriodStart.Text, out start);
            TryParsePeriod(this.textEditPeriodEnd.Text, out end);

            return new VisibilityConstraintsData
                       {
                           HaulageRouteNameWildcard = this.wildcardEditRoute.ItemFilter,
                           HaulageSourceWildcard = this.wildcardEditSource.ItemFilter,
                           HaulageDestinationWildcard = this.wildcardEditDestination.ItemFilter,
                           HaulageMaterialWildcard = this.wildcardEditMaterial.ItemFilter,
                           PeriodStart = start,
                           PeriodEnd = end
                       };
        }

        /// <summary>
        /// Blank text is a valid field and gives -1, no period bound.
        /// </summary>
        private static bool TryParsePeriod(string text, out int period)
        {
            period = -1;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            return int.TryParse(text, out period) && period >= 1;
        }

        private void InitializeComponent()
        {
            this.wildcardEditRoute = new WildcardEdit();
            this.wildcardEditSource = new WildcardEdit();
            this.wildcardEditDestination = new WildcardEdit();
            this.wildcardEditMaterial = new WildcardEdit();
            this.textEditPeriodStart = new TextEdit();
            this.textEditPeriodEnd = new TextEdit();
            this.labelControlRoute = new LabelControl();
            this.labelControlSource = new LabelControl();
            this.labelControlDestination = new LabelControl();
            this.labelControlMaterial = new LabelControl();
            this.labelControlPeriodStart = new LabelControl();
            this.labelControlPeriodEnd = new LabelControl();
            ((ISupportInitialize)(this.wildcardEditRoute.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditSource.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditDestination.Properties)).BeginInit();
            ((ISupportInitialize)(this.wildcardEditMaterial.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditPeriodStart.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditPeriodEnd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlRoute
            // 
            this.labelControlRoute.Location = new Point(9, 12);
            this.labelControlRoute.Name = "labelControlRoute";
            this.labelControlRoute.Text = "Haul route";
            // 
            // wildcardEditRoute
            // 
            this.wildcardEditRoute.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditRoute.Location = new Point(80, 9);
            this.wildcardEditRoute.Name = "wildcardEditRoute";
            this.wildcardEditRoute.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditRoute.Properties.ShowWildcardNothing = false;
            this.wildcardEditRoute.Size = new Size(316, 20);
            this.wildcardEditRoute.TabIndex = 0;
            this.wildcardEditRoute.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlSource
            // 
            this.labelControlSource.Location = new Point(9, 40);
            this.labelControlSource.Name = "labelControlSource";
            this.labelControlSource.Text = "Source";
            // 
            // wildcardEditSource
            // 
            this.wildcardEditSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditSource.Location = new Point(80, 37);
            this.wildcardEditSource.Name = "wildcardEditSource";
            this.wildcardEditSource.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditSource.Properties.ShowWildcardNothing = false;
            this.wildcardEditSource.Size = new Size(316, 20);
            this.wildcardEditSource.TabIndex = 1;
            this.wildcardEditSource.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlDestination
            // 
            this.labelControlDestination.Location = new Point(9, 68);
            this.labelControlDestination.Name = "labelControlDestination";
            this.labelControlDestination.Text = "Destination";
            // 
            // wildcardEditDestination
            // 
            this.wildcardEditDestination.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditDestination.Location = new Point(80, 65);
            this.wildcardEditDestination.Name = "wildcardEditDestination";
            this.wildcardEditDestination.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditDestination.Properties.ShowWildcardNothing = false;
            this.wildcardEditDestination.Size = new Size(316, 20);
            this.wildcardEditDestination.TabIndex = 2;
            this.wildcardEditDestination.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlMaterial
            // 
            this.labelControlMaterial.Location = new Point(9, 96);
            this.labelControlMaterial.Name = "labelControlMaterial";
            this.labelControlMaterial.Text = "Material";
            // 
            // wildcardEditMaterial
            // 
            this.wildcardEditMaterial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wildcardEditMaterial.Location = new Point(80, 93);
            this.wildcardEditMaterial.Name = "wildcardEditMaterial";
            this.wildcardEditMaterial.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
            this.wildcardEditMaterial.Properties.ShowWildcardNothing = false;
            this.wildcardEditMaterial.Size = new Size(316, 20);
            this.wildcardEditMaterial.TabIndex = 3;
            this.wildcardEditMaterial.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlPeriodStart
            // 
            this.labelControlPeriodStart.Location = new Point(9, 124);
            this.labelControlPeriodStart.Name = "labelControlPeriodStart";
            this.labelControlPeriodStart.Text = "From period";
            // 
            // textEditPeriodStart
            // 
            this.textEditPeriodStart.Location = new Point(80, 121);
            this.textEditPeriodStart.Name = "textEditPeriodStart";
            this.textEditPeriodStart.Size = new Size(85, 20);
            this.textEditPeriodStart.TabIndex = 4;
            this.textEditPeriodStart.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // labelControlPeriodEnd
            // 
            this.labelControlPeriodEnd.Location = new Point(193, 124);
            this.labelControlPeriodEnd.Name = "labelControlPeriodEnd";
            this.labelControlPeriodEnd.Text = "To period";
            // 
            // textEditPeriodEnd
            // 
            this.textEditPeriodEnd.Location = new Point(260, 121);
            this.textEditPeriodEnd.Name = "textEditPeriodEnd";
            this.textEditPeriodEnd.Size = new Size(85, 20);
            this.textEditPeriodEnd.TabIndex = 5;
            this.textEditPeriodEnd.EditValueChanged += this.InputControl_EditValueChanged;
            // 
            // HaulageVisibilityConstraintEditor
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelControlRoute);
            this.Controls.Add(this.wildcardEditRoute);
            this.Controls.Add(this.labelControlSource);
            this.Controls.Add(this.wildcardEditSource);
            this.Controls.Add(this.labelControlDestination);
            this.Controls.Add(this.wildcardEditDestination);
            this.Controls.Add(this.labelControlMaterial);
            this.Controls.Add(this.wildcardEditMaterial);
            this.Controls.Add(this.labelControlPeriodStart);
            this.Controls.Add(this.textEditPeriodStart);
            this.Controls.Add(this.labelControlPeriodEnd);
            this.Controls.Add(this.textEditPeriodEnd);
            this.Margin = new Padding(0);
            this.Name = "HaulageVisibilityConstraintEditor";
            this.Size = new Size(408, 155);
            ((ISupportInitialize)(this.wildcardEditRoute.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditSource.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditDestination.Properties)).EndInit();
            ((ISupportInitialize)(this.wildcardEditMaterial.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditPeriodStart.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditPeriodEnd.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
