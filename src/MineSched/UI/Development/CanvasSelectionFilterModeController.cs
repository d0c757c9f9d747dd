/*
 * Filters a grid by what is selected on a development canvas, starting in Auto mode. Canvas
 * selection changes feed FilteredObjects, which rebuilds the base class lookup and refreshes the
 * grid. Schedule-setup filter changes go to an empty hook that subclasses can override. Both hooks
 * are called once in the constructor, so the grid starts in step with the canvas.
 */
using System.Linq;
using DevExpress.XtraBars;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX;
using System;

namespace MineSched.UI.Development
{
    public abstract class CanvasSelectionFilterModeController<TRow> : GridFilterModeController<TRow> where TRow : class
    {
        private readonly DevelopmentCanvas canvas;

        protected CanvasSelectionFilterModeController(
            DevelopmentCanvas canvas,
            GridView gridView,
            CommonListControls listControls,
            GridFilteringGroupingBehaviour filteringGroupingBehaviour, GridFilteringButtonStyle newGroup = GridFilteringButtonStyle.DontShowInNewGroup)
            : base(gridView, listControls, filteringGroupingBehaviour, FilterType.Auto, newGroup)
        {
            this.canvas = canvas;

            canvas.Selection.SelectionChanged += Selection_SelectionChanged;
            canvas.FilteredScheduleSetup.FilterChanged += FilteredScheduleSetup_FilterChanged;

            OnCanvasSelectionChanged();
            OnCanvasFilteredScheduleSetupChanged();
        }

        public override void Dispose()
        {
            // Unsubscribes from the canvas before the base class detaches its grid handlers.
            canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
            canvas.FilteredScheduleSetup.FilterChanged -= FilteredScheduleSetup_FilterChanged;

            base.Dispose();
        }

        public DevelopmentCanvas Canvas
        {
            get { return canvas; }
        }

        /// <summary>
        /// Only INamedObject selections are kept, and setting FilteredObjects triggers
        /// ApplyGridFilter.
        /// </summary>
        protected virtual void OnCanvasSelectionChanged()
        {
            FilteredObjects = canvas.Selection.SelectedObjects.OfType<INamedObject>()
                .ToArray();
        }

        protected virtual void OnCanvasFilteredScheduleSetupChanged()
        {
        }

        /// <summary>
        /// When the lookup is empty, or in Default mode, rows pass this check only while the canvas
        /// filter is ScheduleItemFilterHelper.All.
        /// </summary>
        protected override bool CanObjectBeVisible(TRow rowData)
        {
            return Canvas.FilteredScheduleSetup.CurrentFilter == ScheduleItemFilterHelper.All;
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            OnCanvasSelectionChanged();
        }

        private void FilteredScheduleSetup_FilterChanged(object sender, EventArgs eventArgs)
        {
            OnCanvasFilteredScheduleSetupChanged();
        }
    }
}
