/*
 * Shows per-bench haul velocities in a grid grouped by haul line, keeps that grid in step with a
 * view model, and lets the user toggle a row filter. Setting ViewModel hooks its invalidation
 * events, which queue work on ActionQueue; the queued UpdateVelocitiesBinding then rebinds the
 * grid to the model's Velocities. After deferred initialization, a synchronizer is built from the
 * view model, canvas and grid view, and it is disposed when the canvas disconnects. Custom cell
 * drawing writes each velocity value and colours it by whether it is explicitly set or a default.
 */
using System;
using System.Windows.Forms;
using System.Web;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Graphics;
using MineSched.Model.Haulage;
using MineSched.UI.Development;
using System.Reactive.Linq;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using System.Linq.Expressions;

namespace MineSched.UI.SetupSchedule.Haulage
{
    [System.ComponentModel.ToolboxItem(true)]
	public partial class BenchVelocityView : DevelopmentPanel
	{
        private const string FilterButtonName = "filterButton";
        
		public BenchVelocityView()
		{
			InitializeComponent();
            // Starts false, so the first filter click turns filtering on.
            this.removeRowsWithNoVelocity = false;
            this.SetupGridButtons();
		}
        
        public HaulageViewCanvasSelectionSyncronizer Syncronizer { get; set; }

        BenchViewModel viewModel;
        internal BenchViewModel ViewModel
        {
            get { return this.viewModel; }
            set
            {
                // The old model's events are unhooked first, so a replaced model can no longer
                // queue updates on this panel.
                if (this.viewModel != null)
                {
                    this.viewModel.VelocitiesInvalidated -= this.QueueUpdateBinding;
                    this.viewModel.ViewInvalidated -= this.QueueUpdateEnabledControls;
                }
                this.viewModel = value;
                if (this.viewModel != null)
                {
                    this.viewModel.VelocitiesInvalidated += this.QueueUpdateBinding;
                    this.viewModel.ViewInvalidated += this.QueueUpdateEnabledControls;
                }
            }
        }

        protected override void OnDeferredAfterInitialized()
        {
            // The synchronizer takes the ViewModel and Canvas current at this moment, so a
            // ViewModel assigned later is not passed to it.
            this.Syncronizer = new HaulageViewCanvasSelectionSyncronizer(this.ViewModel, this.Canvas, this.gridView);
            this.QueueUpdateBinding();
        }
        
        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();
            this.Syncronizer.Dispose();
            // Cleared after disposal so the property does not hold a disposed instance.
            this.Syncronizer = null;
        }

        #region Grid

        private void SetupGridButtons()
        {
            var filter = new BarButtonItem();
            filter.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            filter.ButtonStyle = BarButtonStyle.Default;
            filter.Glyph = Resources.filter16;
            filter.SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => Resources.Haulage_FilterBenchVelocities_Tooltip_Body),
                Localizer.Format(() => Resources.Haulage_FilterBenchVelocities_Tooltip_Title), null);
            filter.Enabled = true;
            // Inserted at index ItemCount, after all existing items; FilterRows handles its
            // clicks.
            this.listControls.AddCustomItem(FilterButtonName, filter, this.FilterRows, this.listControls.ItemCount);
        }
        
        private void QueueUpdateBinding()
        {
            // Queued rather than run at once, so rebinding happens when ActionQueue runs its
            // actions, not inside the view model's event.
            this.ActionQueue.Add(this.UpdateVelocitiesBinding);
        }

        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
            this.UpdateEnabledControls();
		}

        private void QueueUpdateEnabledControls()
        {
            this.ActionQueue.Add(this.UpdateEnabledControls);
        }
        
        private void UpdateEnabledControls()
        {
        }

        private void UpdateVelocitiesBinding()
        {
            // Without initialization or a model, the source is bound to the HaulRouteVelocity
            // type, which gives the grid that type's columns but no rows.
            if (this.IsInitialized && this.ViewModel != null)
            {
                this.haulRouteVelocityBindingSource.DataSource = this.ViewModel.Velocities;
            }
            else
            {
                this.haulRouteVelocityBindingSource.DataSource = typeof(HaulRouteVelocity);
            }

            this.UpdateEnabledControls();
        }

        private bool removeRowsWithNoVelocity;

        private void FilterRows(object sender, EventArgs e)
        {
            // Each click flips the flag and passes the new state on, e.g. first click true, second
            // click false.
            this.removeRowsWithNoVelocity = !this.removeRowsWithNoVelocity;
            this.viewModel.ApplyVelocitiesFilter(this.removeRowsWithNoVelocity);
        }

        private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Rows that are not BenchVelocity objects give null and keep the default drawing.
            var velocity = this.gridView.GetRow(e.RowHandle) as BenchVelocity;

            if (velocity != null)
            {
                if (Equals(e.Column, this.colFullVelocity) || Equals(e.Column, this.colEmptyVelocity))
                {
                    double result;
                    HaulPathType haulPathType = Equals(e.Column, this.colFullVelocity) ? HaulPathType.Full : HaulPathType.Empty;

                    // A false return marks a default value; result still receives the number to
                    // show either way.
                    bool isDefaultVelocity = !this.viewModel.IsBenchVelocitySet(velocity, haulPathType, out result);

                    // Invariant-culture text overrides the column's n2 format, so 12.5 shows as
                    // "12.5", not "12.50".
                    e.DisplayText = result.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    e.Appearance.ForeColor = isDefaultVelocity
                        ? MineSchedGridConstants.DefaultCellValueDefaultAppearance.ForeColor
                        : MineSchedGridConstants.DefaultActiveRowAppearance.ForeColor;
                }
            }
        }

        #endregion
	}
}
