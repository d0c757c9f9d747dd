/*
 * Shows the haul route segments of a bench view model in a grid and turns the user's grid
 * selection into a segment filter on that view model. Changes to row focus or selection, and the
 * view model's SegmentsInvalidated event, all queue OnHaulLinesChanged on the panel's ActionQueue.
 * That method collects the chosen segments, passes them to ApplySegmentFilter and rebinds the grid
 * to BenchLineSegments. ViewInvalidated queues a refresh of the custom collections button's
 * enabled state. OnDeferredAfterInitialized builds the canvas selection synchroniser from the
 * current ViewModel and queues the first refresh, and OnDisconnectCanvas disposes that
 * synchroniser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.Haulage;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Haulage
{
    [ToolboxItem(true)]
    public partial class BenchSegmentView : DevelopmentPanel
    {
        /// <summary>
        /// Key under which the bench collections button is registered with listControls.
        /// </summary>
        private const string AddBenchButtonName = "AddBenchStrings";
        private BarButtonItem addBenchCollectionButton;

        /// <summary>
        /// Backing field for ViewModel; only the setter assigns it, so the event subscriptions
        /// follow every change of view model.
        /// </summary>
        private BenchViewModel viewModel;
        public BenchSegmentView()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it adds an item to listControls, which that
            // call creates.
            this.SetupGridButtons();
        }

        public HaulageViewCanvasSelectionSyncronizer Syncronizer { get; set; }

        internal BenchViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }

            // Unhooks the old view model before hooking the new one, so a replaced view model no
            // longer queues refreshes on this panel; assigning null only detaches.
            set
            {
                if (this.viewModel != null)
                {
                    this.viewModel.SegmentsInvalidated -= this.QueueOnHaulLinesChanged;
                    this.viewModel.ViewInvalidated -= this.QueueUpdateEnabledControls;
                }

                this.viewModel = value;

                if (this.viewModel != null)
                {
                    this.viewModel.SegmentsInvalidated += this.QueueOnHaulLinesChanged;
                    this.viewModel.ViewInvalidated += this.QueueUpdateEnabledControls;
                }
            }
        }

        protected override void OnDeferredAfterInitialized()
        {
            this.Syncronizer = new HaulageViewCanvasSelectionSyncronizer(this.ViewModel, this.Canvas, this.gridView);

            this.QueueOnHaulLinesChanged();
        }

        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();

            this.Syncronizer.Dispose();
            this.Syncronizer = null;
        }

        protected override void OnDisconnectScenario()
        {
            // Rebinding to the element type clears the rows while the grid keeps its column
            // schema, matching the designer's initial binding.
            this.bindingSourceSegments.DataSource = typeof(HaulRouteSegment);
        }

        private void QueueOnHaulLinesChanged()
        {
            // Refreshes go through ActionQueue rather than running inside the event handler that
            // raised them.
            this.ActionQueue.Add(this.OnHaulLinesChanged);
        }

        private void SetupGridButtons()
        {
            this.addBenchCollectionButton = new BarButtonItem
            {
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                ButtonStyle = BarButtonStyle.Default,
                Glyph = Resources.properties_16,
                SuperTip = SuperTipHelper.CreateSuperTip(
                    Localizer.Format(() => Resources.Haulage_SelectBenchCollections_Tooltip_Body), 
                    Localizer.Format(() => Resources.Haulage_SelectBenchCollections_Tooltip_Title), 
                    null),
                Enabled = true
            };

            // Appends the button after the existing items, at position ItemCount; the designer
            // hides the standard add, copy, move and remove buttons.
            this.listControls.AddCustomItem(
                AddBenchButtonName,
                this.addBenchCollectionButton,
                this.ShowBenchCollectionsDialog,
                this.listControls.ItemCount,
                true,
                true);
        }

        private void ShowBenchCollectionsDialog(object sender, EventArgs e)
        {
            // Nothing happens without a current haul route. The refresh is queued after the modal
            // dialog closes, whatever the dialog result.
            if (this.ViewModel.HaulRouteProvider.HasCurrentHaulRoute)
            {
                using (var dialog = new IncludeBenchCollectionView(this.ViewModel))
                {
                    dialog.ShowDialog();

                    this.QueueOnHaulLinesChanged();
                }
            }
        }

        private void OnHaulLinesChanged()
        {
            if (this.ViewModel != null)
            {
                // Commits any pending cell edit before the selection is read and the data source
                // is replaced.
                this.gridView.PostEditor();

                var selected = this.GetSelectedSegments();

                this.ViewModel.ApplySegmentFilter(selected);

                // Rebinding shows the segment list as it stands after the filter has been applied.
                this.bindingSourceSegments.DataSource = this.ViewModel.BenchLineSegments;
            }
        }

        private void QueueUpdateEnabledControls()
        {
            this.ActionQueue.Add(this.UpdateEnabledControls);
        }

        private void UpdateEnabledControls()
        {
            // The button is disabled whenever there is no view model.
            this.addBenchCollectionButton.Enabled = this.ViewModel != null && this.ViewModel.CanAddCollection;
        }

        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.QueueOnHaulLinesChanged();
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.QueueOnHaulLinesChanged();
        }

        private IEnumerable<HaulRouteSegment> GetSelectedSegments()
        {
            if (this.CurrentSchedule != null && this.IsInitialized)
            {
                var result = new List<HaulRouteSegment>();
                // The focused row is added so that a focused but unselected row still counts;
                // Union drops it if it is already selected, and InvalidRowHandle is removed when
                // nothing is focused.
                var rows = this.gridView.GetSelectedRows().Union(new[] { this.gridView.FocusedRowHandle })
                               .Where(row => row != GridControl.InvalidRowHandle);
                foreach (var row in rows)
                {
                    // Negative handles are group rows (the designer groups by CollectionName), so
                    // a selected group contributes all of its segments. Example: handles {-1, 3},
                    // where row 3 lies inside group -1, yield that group's segments, and row 3
                    // appears once after Distinct.
                    if (row < 0)
                    {
                        var children = this.gridView.GetGroupChildRows(row).OfType<HaulRouteSegment>();
                        result.AddRange(children);
                    }
                    else
                    {
                        var item = this.gridView.GetRow(row) as HaulRouteSegment;
                        if (item != null)
                        {
                            result.Add(item);
                        }
                    }
                }

                // Distinct removes segments that were reached both directly and through their
                // group.
                return result.Distinct().ToArray();
            }

            // Empty when no schedule is loaded or the panel is not yet initialized, so the filter
            // receives no segments.
            return new HaulRouteSegment[0];
        }
    }
}
