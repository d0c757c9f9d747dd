/*
 * Shows the current schedule's geological models as a grid of icon-and-name cards and lets the
 * user add models by file dialog or by dropping files, and remove them after a confirmation.
 * Connecting a scenario binds the grid to the schedule's model list. Every add, removal or focus
 * change then calls UpdateVisibleControls, which shows the grid when the list has models and the
 * drag-help label when it is empty. New list items get a unique name and a default icon through
 * the binding source's ListChanged handler, and focus changes are passed on through
 * SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic.GeoData;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.Production.DataSetup
{
    public partial class DataSourceListEditor : ScenarioAwareControl
    {
        /// <summary>
        /// The flag values are OR-ed so that the open dialog accepts CSV files as well as the other
        /// data types.
        /// </summary>
        private const FileTypes SupportedGeologicalFileTypes = FileTypes.DataAnyExceptCsv | FileTypes.Csv;

        public DataSourceListEditor()
        {
            InitializeComponent();

            // Tab headers are hidden so that swapping between the grid page and the label page
            // looks like one view.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            mineSchedGridView1.OptionsView.ShowColumnHeaders = false;

            mineSchedGridView1.SetDefaultColours(true, false, false);

            commonListControls1.AddButtonCaption = Localizer.Format(() => UI.Core.Properties.Resources.ListButtonCaptionAdd);
            commonListControls1.RemoveButtonCaption = Localizer.Format(() => UI.Core.Properties.Resources.ListButtonCaptionRemove);
        }

        protected override void OnConnectScenario()
        {
            // Binding to the live model list lets additions and removals made through
            // GeologicalSourceHelper reach the grid through ListChanged.
            geologicalModelSourceBindingSource.DataSource = CurrentSchedule.GeologicalModels;

            foreach (var geo in CurrentSchedule.GeologicalModels)
            {
                // Models loaded with the schedule do not pass through ListChanged, so their icons
                // are filled in here.
                EnsureHasImage(geo);
            }

            UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            // Pointing the source back at the type keeps the grid's column layout but drops the
            // old schedule's list.
            geologicalModelSourceBindingSource.DataSource =
                    typeof (GeologicalModelSource);
        }

        #region Drag and Drop geological source

        private void GridDataSources_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other payload shows the no-drop cursor. The grid
            // and the empty-list label share these handlers, so an empty list still accepts drops.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void GridDataSources_DragDrop(object sender, DragEventArgs e)
        {
            var fileList = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            var addresses = 
                new List<IGeometrySource>(fileList.Select((f) => new FileGeometrySource(CurrentSchedule.WorkingDirectory, f)));

            // Any dropped path whose final address has a GEMS block model extension is taken out
            // of the batch and reported to the user; the rest are still added.
            var invalidGemsBlockModels = 
                addresses.Where((p) => GeologicalSourceHelper.HasValidGemsBlockModelExtension(p.FinalAddress)).ToList();

            if (invalidGemsBlockModels.Any())
            {
                // One file gets the singular message; several get the plural message with their
                // names joined by commas.
                string seqMsg = invalidGemsBlockModels.Count == 1 ? 
                    string.Format(Properties.Resources.GemsBlockModelFile, invalidGemsBlockModels.First())
                    : string.Format(Properties.Resources.GemsBlockModelFiles, string.Join(", ", invalidGemsBlockModels.Select((p) => p)));
                VistaDialog.ShowError(Properties.Resources.DragDropErrorForGemsBlockModel, seqMsg);
            }

            AddModels(addresses.Except(invalidGemsBlockModels));
        }

        private void AddModels(IEnumerable<IGeometrySource> geometrySources)
        {
            // The count is read before adding so it can be used as a row handle afterwards. If the
            // models are appended, this is the first new row: with 3 models and 2 added, row 3 is
            // focused, the fourth row.
            int oldCount = CurrentSchedule.GeologicalModels.Count();

            try
            {
                GeologicalSourceHelper.AddModels(CurrentSchedule, geometrySources);
            }
            catch (UnsupportedTypeException typeEx)
            {
                VistaDialog.ShowError("Unsupported geological model type", typeEx.Message);
            }
            catch (IncompatibleDataSourceException incompatEx)
            {
                VistaDialog.ShowFromXML(
                    () => Properties.DialogResources.GeologicalSources_Incompatible
                    , System.IO.Path.GetFileName(incompatEx.Filename)
                    , incompatEx.Message);
            }
            catch (IOException ioEx)
            {
                VistaDialog.ShowError("Unexpected file error loading model", ioEx.Message);
            }

            mineSchedGridView1.ClearSelection();
            mineSchedGridView1.FocusedRowHandle = oldCount;
            mineSchedGridView1.SelectRow(mineSchedGridView1.FocusedRowHandle);

            UpdateVisibleControls();
        }

        #endregion

        public GeologicalModelSource SelectedItem
        {
            get
            {
                // Returns null when no row is focused or the focused row is not a
                // GeologicalModelSource.
                return mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as GeologicalModelSource;
            }
        }

        public event EventHandler SelectedItemChanged;

        #region "Data Sources Page List Events"

        private void mineSchedGridView1_FocusedRowChanged(object sender,
                                                          DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            OnSelectedItemChanged();
        }

        private void OnSelectedItemChanged()
        {
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(this, null);
            }

            // The grid-or-label choice is refreshed on every selection change as well as after
            // adds and removals.
            UpdateVisibleControls();
        }

        private void UpdateVisibleControls()
        {
            XtraTabControlHelper.ChooseActivePage(xtraTabControl1, xtraTabPageGrid, xtraTabPageLabel,
                CurrentSchedule.GeologicalModels.Count > 0);
        }

        private void commonListControls1_ActionAdd(object sender, EventArgs e)
        {
            IList<IGeometrySource> fileNames = FileDialogHelper.OpenGeometrySources(CurrentSchedule.WorkingDirectory, null,
                Localizer.Format(() => Properties.Resources.ChooseDataSource_Title), WorkspaceTypes.BlockModel, false, false,
                new[] { SupportedGeologicalFileTypes });

            if (fileNames != null && fileNames.Any())
            {
                AddModels(fileNames);
            }
        }

        private void commonListControls1_ActionRemove(object sender, EventArgs e)
        {
            if (CurrentSchedule.GeologicalModels.Any())
            {
                int focusRow = 0;
                // The helper returns the selected models and also writes focusRow, which becomes
                // the row focused after the removal.
                IEnumerable<GeologicalModelSource> removed = GridHelper.GetSelectedListObjects<GeologicalModelSource>(mineSchedGridView1, ref focusRow);

                foreach (var remove in removed)
                {
                    GeologicalSourceHelper.RemoveGeologicalSource(CurrentSchedule, remove);
                }

                // Focus is restored only if models remain; once the list is empty, the label page
                // is shown instead.
                if (CurrentSchedule.GeologicalModels.Count > 0)
                {
                    mineSchedGridView1.FocusedRowHandle = focusRow;
                    // The row is refreshed because a different model may now sit at that handle.
                    mineSchedGridView1.RefreshRow(focusRow);
                    mineSchedGridView1.SelectRow(mineSchedGridView1.FocusedRowHandle);

                    OnSelectedItemChanged();
                }
            }
        }

        private void commonListControls1_ActionRemoving(object sender, CancelEventArgs e)
        {
            var item = SelectedItem;

            // With no focused model, no prompt is shown and the removal is not cancelled. Any
            // answer other than Yes cancels it.
            if (null != item)
            {
                var res = VistaDialog.ShowFromXML(() => Properties.DialogResources.GeologicalSources_ConfirmDelete, item.Name);
                if (res != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        private void geologicalModelSourceBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The cast yields null unless the data source is a BindingList, for example after
                // disconnecting, when it is a type; new items are then left unchanged.
                var list = geologicalModelSourceBindingSource.DataSource as BindingList<GeologicalModelSource>;
                if (list != null)
                {
                    // NewIndex is the position of the added item, so the uniqueness and icon rules
                    // apply to that one model alone.
                    GeologicalSourceHelper.EnsureUniqueNameInList(list[e.NewIndex]);
                    EnsureHasImage(list[e.NewIndex]);
                }
            }
        }

        private void EnsureHasImage(GeologicalModelSource geo)
        {
            // An image that is already set is kept; only a missing one gets a default.
            if (null != geo && null == geo.Image)
            {
                // The type checks run in order and the first match picks the icon. A model of any
                // other type throws, so a new model source type needs its own branch here.
                if (geo is StringPolygonModelSource)
                {
                    geo.Image = MineSched.UI.Properties.Resources._39polygonmodel48;
                }
                else if (geo is StringCentroidModelSource)
                {
                    geo.Image = MineSched.UI.Properties.Resources._18model_string64;
                }
                else if (geo is BlockModelSource)
                {
                    geo.Image = MineSched.UI.Properties.Resources._03model_block64;
                }
                else if (geo is CSVModelSource)
                {
                    geo.Image = MineSched.UI.Properties.Resources.excel_icon_48;
                }
                else if (geo is GridModelSource)
                {
                    geo.Image = MineSched.UI.Properties.Resources._09model_grid64;
                }
                else
                {
                    throw new NotImplementedException("Dont know which icon to use for geological source.");
                }
            }
        }
    }
}
