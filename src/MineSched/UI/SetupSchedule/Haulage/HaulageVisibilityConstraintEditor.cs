/*
 * Collects route, source, destination and material wildcards and an optional period range, and
 * turns them into visibility constraints for the haulage lines on the canvas. Each edit checks the
 * period fields and raises FieldValidityChanged when their validity flips. While the fields are
 * valid, each edit restarts the view model's timer. When the timer expires, the constraints are
 * rebuilt from all fields and given to the view model, whose Filter then reflects them.
 * FilteredScheduleSetup must be set before the scenario reference connects, because it is copied
 * into the view model only then.
 */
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
        /// <summary>
        /// Starts true because all fields start blank or as the match-all wildcard, and both of
        /// those are valid.
        /// </summary>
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
                // The change handlers were attached in InitializeComponent, but viewModel is still
                // null at this point, so these assignments are not applied as edits.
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
                // Disposing nulls the view model, after which the change handler returns early and
                // later edits do nothing.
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
            // Each fetcher reads the schedule at call time and returns null when no schedule is
            // connected. The source and destination inputs both list the material holders.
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
            // Both fields must pass. The end field is not parsed when the start field already
            // fails.
            bool valid = TryParsePeriod(this.textEditPeriodStart.Text, out start) && TryParsePeriod(this.textEditPeriodEnd.Text, out end);
            if (valid != this.isValidated)
            {
                this.isValidated = valid;
                if (this.FieldValidityChanged != null)
                {
                    this.FieldValidityChanged(this, EventArgs.Empty);
                }
            }

            // Only valid input restarts the timer, so typing an invalid period schedules no new
            // update.
            if (valid)
            {
                this.viewModel.ResetTimer();
            }
        }

        private void TimerExpired(object sender, EventArgs eventArgs)
        {
            // Reads every field again rather than only the one edited, so all edits made during
            // the pause are applied together.
            this.viewModel.VisibilityConstraints = this.GetCurrentVisibilityConstraints();
        }

        private VisibilityConstraintsData GetCurrentVisibilityConstraints()
        {
            int start, end;
            // Return values are not checked here. Blank text gives -1, text that int.TryParse
            // rejects gives 0, and a parsed number below 1 keeps its value, so -3 stays -3.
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
            // For example, 5 gives true and 5, 0 parses but gives false and 0, and x gives false
            // and 0.
            return int.TryParse(text, out period) && period >= 1;
        }

        /// <summary>
        /// Places one labelled input at the given row; every edit restarts the apply timer.
        /// </summary>
        private void AddInput(LabelControl label, string caption, BaseEdit edit, int x, int y, int width)
        {
            // Inputs in the first column at x 80 get their label at 9, and other inputs get it 67
            // pixels to their left, so To period at 260 has its label at 193. Each label sits 3
            // pixels lower than its edit.
            label.Location = new Point(x == 80 ? 9 : x - 67, y + 3);
            label.Text = caption;
            edit.Location = new Point(x, y);
            edit.Size = new Size(width, 20);
            // Each call adds one label and one edit, so halving the control count numbers the
            // edits 0 to 5 in call order.
            edit.TabIndex = this.Controls.Count / 2;
            edit.EditValueChanged += this.InputControl_EditValueChanged;
            this.Controls.Add(label);
            this.Controls.Add(edit);
        }

        /// <summary>
        /// The wildcard properties stay inside BeginInit until all six inputs are placed. Each
        /// wildcard gets a combo button and a second default button, and its nothing choice is
        /// hidden.
        /// </summary>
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
            this.SuspendLayout();

            var wildcards = new[] { this.wildcardEditRoute, this.wildcardEditSource, this.wildcardEditDestination, this.wildcardEditMaterial };
            foreach (var wildcard in wildcards)
            {
                ((ISupportInitialize)(wildcard.Properties)).BeginInit();
                wildcard.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                wildcard.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton() });
                wildcard.Properties.ShowWildcardNothing = false;
            }

            this.AddInput(this.labelControlRoute, "Haul route", this.wildcardEditRoute, 80, 9, 316);
            this.AddInput(this.labelControlSource, "Source", this.wildcardEditSource, 80, 37, 316);
            this.AddInput(this.labelControlDestination, "Destination", this.wildcardEditDestination, 80, 65, 316);
            this.AddInput(this.labelControlMaterial, "Material", this.wildcardEditMaterial, 80, 93, 316);
            this.AddInput(this.labelControlPeriodStart, "From period", this.textEditPeriodStart, 80, 121, 85);
            this.AddInput(this.labelControlPeriodEnd, "To period", this.textEditPeriodEnd, 260, 121, 85);

            foreach (var wildcard in wildcards)
            {
                ((ISupportInitialize)(wildcard.Properties)).EndInit();
            }
            // 
            // HaulageVisibilityConstraintEditor
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Margin = new Padding(0);
            this.Name = "HaulageVisibilityConstraintEditor";
            this.Size = new Size(408, 155);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
