/*
 * Shows a dialog grid of haul line collections, each with a selection checkbox and full and empty
 * velocity cells, all backed by an IncludeBenchCollectionViewModel that owns the rows and any
 * pending edits. Grid events are turned into view-model calls, and the view model's
 * BenchCollectionChanged event makes the grid reload its rows. The header of the checkbox column
 * is painted by hand as a select-all checkbox and toggles all rows when clicked. When the dialog
 * closes with OK, the view model applies pending changes, and its confirmation event lets this
 * form ask the user before it goes ahead.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Grids;
    using MineSched.UI.Properties;
    using MineSched.Util.Localization;

    public partial class IncludeBenchCollectionView : XtraForm
    {
        private readonly IncludeBenchCollectionViewModel viewModel;
        
        public IncludeBenchCollectionView(IHaulageProvider haulageDataProvider)
        {
            this.InitializeComponent();
            // InitializeComponent must run first, since the binding source set up there is rebound
            // here.
            this.viewModel = new IncludeBenchCollectionViewModel(haulageDataProvider);
            this.viewModel.BenchCollectionChanged += this.ViewModel_OnBenchCollectionChanged;
            this.viewModel.ApplyingPendingBenchCollectionChanges += this.ViewModel_ApplyingPendingBenchCollectionChanges;
            this.Icon = global::MineSched.UI.Core.Properties.Resources.minesched_icon;
            // Replaces the design-time DTO type with the view model's live list, so grid rows are
            // the view model's objects.
            this.benchHaulLineBindingSource.DataSource = viewModel.HaulLineCollections;
        }

        public int GetCountOfSelectedBenchCollection() 
        {
            // The count comes from the view model's own tracking, not from the grid.
            return this.viewModel.SelectionCount;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = this.viewModel.Title;
            // The header painting and click hooks are attached only here, once the form loads.
            this.ConnectSelectAllBehaviour();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Cancel and other close paths leave pending changes unapplied.
                this.viewModel.ApplyPendingChanges();
            }
        }

        private void ConnectSelectAllBehaviour()
        {
            this.gridView.CustomDrawColumnHeader += this.MineSchedGridView1_OnCustomDrawColumnHeader;
            this.gridView.Click += this.MineSchedGridView1_OnClick;
        }

        /// <summary>
        /// Picks one confirmation dialog for the kinds of change pending: both, velocity only or
        /// selection only.
        /// </summary>
        private void ViewModel_ApplyingPendingBenchCollectionChanges(object sender, ApplyPendingBenchCollectionChangesArgs e)
        {
            var result = DialogResult.OK;
            if (e.DefaultVelocitiesChanged && e.SelectedCollectionsChanged)
            {
                result = VistaDialog.ShowFromXML(() => DialogResources.HaulageRoute_BenchCollection_ConfirmMultipleChanges);
            }
            else if (e.DefaultVelocitiesChanged)
            {
                result = VistaDialog.ShowFromXML(() => DialogResources.HaulageRoute_BenchCollection_ConfirmVelocityChange); 
            }
            else if (e.SelectedCollectionsChanged)
            {
                result = VistaDialog.ShowFromXML(() => DialogResources.HaulageRoute_BenchCollection_ConfirmUnselect);
            }
            // When neither flag is set, no dialog is shown and Cancel stays false; otherwise any
            // answer other than OK sets Cancel.
            e.Cancel = (result != DialogResult.OK);
        }

        private void ViewModel_OnBenchCollectionChanged(object sender, EventArgs eventArgs)
        {
            this.gridView.RefreshData();
        }

        /// <summary>
        /// Chooses the editor per velocity cell, while other columns keep their designer editors.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var dto = this.gridView.GetRow(e.RowHandle) as HaulLineCollectionSelectedDto;
            if (dto != null)
            {
                if (e.Column == this.colVelocityFull || e.Column == this.colVelocityEmpty)
                {
                    var pathType = (e.Column == this.colVelocityFull)
                        ? HaulPathType.Full
                        : HaulPathType.Empty;

                    // A cell already flagged as changed always gets the plain text editor,
                    // whatever the lines hold.
                    if (this.viewModel.HasPendingVelocityChanges(dto, pathType))
                    {
                        e.RepositoryItem = this.repositoryItemVelocityEdit;
                        return;
                    }
                    
                    bool linesHaveFullVelocity;
                    bool linesHaveEmptyVelocity;
                    this.viewModel.CheckLinesHaveSameVelocity(dto, out linesHaveFullVelocity,
                        out linesHaveEmptyVelocity);

                    // Example: if a collection's lines share one full velocity but differ in empty
                    // velocity, the full cell is editable text while the empty cell shows the
                    // button editor.
                    bool haveSameVelocity = (e.Column == this.colVelocityFull) ? linesHaveFullVelocity : linesHaveEmptyVelocity;
                    if (haveSameVelocity)
                    {
                        e.RepositoryItem = this.repositoryItemVelocityEdit;
                    }
                    else
                    {
                        // The button editor hides its text box and shows the multiple-velocities
                        // label from CustomDisplayText.
                        e.RepositoryItem = this.repositoryItemClearVelocityEdit;
                    }
                }
            }
        }

        /// <summary>
        /// Works on the focused row and column, since the button sits in the focused cell's editor.
        /// </summary>
        private void RepositoryItemClearVelocityEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var haulLineCollectionSelectedDto =
                this.gridView.GetRow(this.gridView.FocusedRowHandle) as HaulLineCollectionSelectedDto;
            var focusedColumn = this.gridView.FocusedColumn;
            if (haulLineCollectionSelectedDto != null && focusedColumn != null)
            {
                // Any focused column other than colVelocityFull is treated as the empty path.
                var pathType = (focusedColumn == this.colVelocityFull)
                    ? HaulPathType.Full
                    : HaulPathType.Empty;
                this.viewModel.FlagVelocityAsChanged(haulLineCollectionSelectedDto, pathType);

                this.gridView.CloseEditor();
                // Closing the editor and refreshing makes CustomRowCellEdit run again for the cell
                // after the flag is set.
                this.gridView.RefreshData();
            }  
        }

        private void RepositoryItemClearVelocityEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = Localizer.Format(() => Resources.BenchCollectionSelectForm_MultipleVelocities);
        }

        private void MineSchedGridView1_OnClick(object sender, EventArgs eventArgs)
        {
            var ptClick = this.gridControl.PointToClient(Control.MousePosition);
            var hitInfo = this.gridView.CalcHitInfo(ptClick);
            // The check matches the designer's Name string, so renaming that column would stop the
            // toggle.
            if (hitInfo.InColumnPanel && hitInfo.Column != null && hitInfo.Column.Name == "colIsSelected")
            {
                // The click toggles: with any row unselected it selects all, otherwise it clears
                // all.
                if (!this.viewModel.IsAllSelected())
                {
                    this.viewModel.SelectAll();
                }
                else
                {
                    this.viewModel.ClearSelection();
                }
            }
        }

        private void MineSchedGridView1_OnCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == this.colIsSelected)
            {
                // Removing inner elements stops the caption and glyphs from drawing over the
                // checkbox.
                e.Info.InnerElements.Clear();

                // We need to paint the column header's border
                e.Painter.DrawObject(e.Info);
                // The header checkbox is checked only when the view model reports that every row
                // is selected.
                DrawCheckBox(e.Graphics, e.Bounds, this.viewModel.IsAllSelected());

                // Notify the View to skip painting procedure since it has already been completed within this handler
                e.Handled = true;
            }
        }

        private void DrawCheckBox(System.Drawing.Graphics g, Rectangle r, bool check)
        {
            // A new view info and painter are made from the column's check editor on each paint,
            // so the header box matches the cells.
            CheckEditViewInfo info = this.repositoryItemCheckEdit1.CreateViewInfo() as CheckEditViewInfo;
            DevExpress.XtraEditors.Drawing.CheckEditPainter painter =
                this.repositoryItemCheckEdit1.CreatePainter() as DevExpress.XtraEditors.Drawing.CheckEditPainter;
            if (info != null && painter != null)
            {
                info.EditValue = check;
                info.Bounds = r;
                // Layout must be worked out for these bounds before the painter can draw.
                info.CalcViewInfo(g);
                DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs drawArgs = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
                painter.Draw(drawArgs);
                // The GraphicsCache wraps the header's Graphics only for this one draw and is
                // disposed straight after.
                drawArgs.Cache.Dispose();
            }
        }
    }
}
