/*
 * Lists the current schedule's haul lines in a grid, imports line geometry from files, deletes
 * selected lines from the grid or the canvas, and opens a dialog for editing haul line
 * collections. Once deferred initialization runs, the two binding sources point at the schedule's
 * HaulLines and HaulLineCollections, and a view model built from the scenario and canvas view
 * handles line removal and zooming. Changes to the line list or to the collection lookup editor
 * hand a grid refresh to ActionQueue instead of refreshing directly. Connecting the canvas adds a
 * selection synchronizer and a Delete key handler, and disconnecting removes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public partial class HaulageGeometryView : DevelopmentPanel
    {
        /// <summary>
        /// Toolbar button that opens the collections dialog; built in the constructor and appended
        /// to the list controls.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem butEditCollections;
        /// <summary>
        /// Null until OnDeferredAfterInitialized runs; import zooming and both delete paths call
        /// it.
        /// </summary>
        private IHaulageGeometryViewModel haulageGeometryViewModel;
        /// <summary>
        /// Exists only between OnConnectCanvas and OnDisconnectCanvas, keeping canvas selection and
        /// grid rows linked.
        /// </summary>
        private CanvasSelectionSyncronizer syncronizer;

        public HaulageGeometryView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because commonListControls1 is created there.
            CreateCustomListControlButtons();
        }

        protected override void OnDeferredAfterInitialized()
        {
            // Needs CurrentScenario and Canvas.View, so it is built here rather than in the
            // constructor.
            haulageGeometryViewModel = new HaulageGeometryViewModel(CurrentScenario, Canvas.View);

            // Both events share one handler, so list edits and collection picks both lead to a
            // grid refresh.
            CurrentSchedule.HaulLines.ListChanged += HaulLinesOrRelatedFieldChanged;
            repositoryItemGridLookUpEdit1.EditValueChanged += HaulLinesOrRelatedFieldChanged;
            // Replaces the designer's type-only data source with the live schedule lists.
            bindingSourceLines.DataSource = CurrentSchedule.HaulLines;
            bindingSourceCollections.DataSource = CurrentSchedule.HaulLineCollections;

            // Forcing initialization first lets BestFit measure colName against the loaded rows.
            gridControlGeometry.ForceInitialize();
            colName.BestFit();
        }

        protected override void OnDisconnectScenario()
        {
            CurrentSchedule.HaulLines.ListChanged -= HaulLinesOrRelatedFieldChanged;
            repositoryItemGridLookUpEdit1.EditValueChanged -= HaulLinesOrRelatedFieldChanged;
            // Binding to the type keeps the column schema while dropping the old scenario's lists.
            bindingSourceLines.DataSource = typeof (HaulLine);
            bindingSourceCollections.DataSource = typeof (HaulLineCollection);
        }

        protected override void OnConnectCanvas()
        {
            base.OnConnectCanvas();
            syncronizer = new CanvasSelectionSyncronizer(Canvas, gridView1, null);
            Canvas.DeleteKeyPressed += Canvas_OnDeleteKeyPressed;
        }

        protected override void OnDisconnectCanvas()
        {
            // Unhooked in the reverse order of OnConnectCanvas before the synchronizer is
            // disposed.
            Canvas.DeleteKeyPressed -= Canvas_OnDeleteKeyPressed;
            base.OnDisconnectCanvas();
            syncronizer.Dispose();
            syncronizer = null;
            base.OnDisconnectCanvas();
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Grid and list-control layouts are stored as two children of one element, whose names
            // OnLoadSettings reads back.
            settings.Set(new XElement("HaulageGeometryView",
                new XElement("grid", gridView1.GetLayoutXML()),
                new XElement("commonListControls", commonListControls1.GetLayoutXML())));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement viewSettings = settings["HaulageGeometryView"];
            commonListControls1.SetLayoutXML(viewSettings.Element("commonListControls"));
            gridView1.SetLayoutXML(viewSettings.Element("grid"));
        }

        /// <summary>
        /// Picks a geometry file, lets ImportGeometryView gather details, runs the import as a
        /// queued task, then applies any lines, refreshes and zooms; the refresh and zoom also run
        /// when the dialog is cancelled.
        /// </summary>
        private void CommonListControls1_ActionAdd(object sender, EventArgs e)
        {
            string filename = string.Empty;
            IList<HaulLine> haulLines;

            if (FileDialogHelper.OpenFile(ref filename, Resources.ChooseGeometryFile_Title, FileTypes.HaulageGeometry))
            {
                using (ImportGeometryView fileDetails = new ImportGeometryView(ScenarioReference, filename))
                {
                    // Stays null when the dialog is cancelled or the import throws, so
                    // UpdateHaulLines is skipped.
                    haulLines = null;

                    if (fileDetails.ShowDialog() != DialogResult.Cancel)
                    {
                        // The task lambda assigns haulLines through the ref parameter, which the
                        // null check below reads after ProcessAll.
                        TaskQueue.Add(Localizer.Format(() => Resources.HaulageGeometry_Loading),
                                      host => ImportHaulageGeometryFromStringFile(fileDetails, host, ref haulLines));
                        TaskQueue.ProcessAll(Localizer.Format(() => Resources.HaulageGeometry_Loading));
                    }

                    if (haulLines != null)
                    {
                        fileDetails.UpdateHaulLines(haulLines);
                    }

                    RefreshGridData();

                    // Resetting collections, lines and routes makes every control bound to them
                    // re-read after the import.
                    CurrentScenario.ScheduleDefinition.HaulLineCollections.ResetBindings();
                    CurrentScenario.ScheduleDefinition.HaulLines.ResetBindings();
                    CurrentScenario.ScheduleDefinition.HaulRoutes.ResetBindings();

                    haulageGeometryViewModel.ZoomToHaulLines();
                }
            }
        }

        /// <summary>
        /// Only GeometryReaderException is caught; it is reported on the UI thread through
        /// host.RunOnUI and leaves lines unassigned, while other exceptions propagate.
        /// </summary>
        private void ImportHaulageGeometryFromStringFile(ImportGeometryView importGeometryView, ITaskHost host, ref IList<HaulLine> lines)
        {
            try
            {
                lines = importGeometryView.ImportHaulageGeometryFromStringFile();
            }
            catch (GeometryReaderException e)
            {
                host.RunOnUI(() =>
                {
                    // An empty exception message falls back to the generic unknown-error text.
                    if (string.IsNullOrEmpty(e.Message))
                    {
                        VistaDialog.ShowFromXML(() => DialogResources.HaulageGeometryFile_ImportError, e.Filename,
                                         Resources.HaulageGeometry_Import_UnknownError_Text);

                    }
                    else
                    {
                        VistaDialog.ShowFromXML(() => DialogResources.HaulageGeometryFile_ImportError, e.Filename,
                                             e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Subscribed to both HaulLines.ListChanged and the lookup editor's EditValueChanged.
        /// </summary>
        private void HaulLinesOrRelatedFieldChanged(object sender, EventArgs e)
        {
            ActionQueue.Add(RefreshGridData);
        }

        private void RefreshGridData()
        {
            // Commits any open cell edit first, so the refresh does not discard it; then the
            // collection list and grid rows are re-read.
            gridView1.PostEditor();
            bindingSourceCollections.ResetBindings(false);
            gridView1.RefreshData();
        }

        private void CreateCustomListControlButtons()
        {
            butEditCollections = new BarButtonItem
            {
                Caption = string.Empty,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Glyph = Resources.settings16,
                SuperTip = DX.SuperTipHelper.CreateSuperTip("Edit collections")
            };
            // Passing ItemCount as the position places the button after the existing items.
            commonListControls1.AddCustomItem("HaulageCollections",
                                              butEditCollections,
                                              ShowCollectionsEditingDialog,
                                              commonListControls1.ItemCount);
        }

        private void ShowCollectionsEditingDialog(object sender, EventArgs e)
        {
            using (var haulageCollectionsForm = new HaulageCollectionsForm(ScenarioReference))
            {
                // The lookup editor is detached from bindingSourceCollections while a collection
                // is removed and reattached afterwards.
                haulageCollectionsForm.PreCollectionRemovalHandler = ClearEditorDataSource;
                haulageCollectionsForm.PostCollectionRemovalHandler = SetEditorDataSource;

                haulageCollectionsForm.ShowDialog(this);
            }

            // Runs after the dialog closes so renamed or removed collections show in the grid.
            RefreshGridData();
        }


        private void ClearEditorDataSource()
        {
            repositoryItemGridLookUpEdit1.DataSource = typeof (HaulLineCollection);
        }

        private void SetEditorDataSource()
        {
            repositoryItemGridLookUpEdit1.DataSource = bindingSourceCollections;
        }

        private void Canvas_OnDeleteKeyPressed(object sender, EventArgs e)
        {
            // Acts only while the haulage select tool is active; ToArray fixes the selection
            // before deletion changes it.
            if (Canvas.CurrentTool is HaulageSelectTool)
            {
                var selectedHaulLines = Canvas.Selection.SelectedObjects.OfType<HaulLine>().ToArray();
                DeleteSelectedLines(selectedHaulLines);
            }
        }

        private void DeleteSelectedLines(IEnumerable<HaulLine> selectedHaulLines)
        {
            // An empty selection shows no confirmation and deletes nothing.
            if (selectedHaulLines.Any())
            {
                DialogResult result = VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ConfirmDeleteSelected);

                if (result != DialogResult.Cancel)
                {
                    try
                    {
                        // Throws HaulageGeometryReferenceException when a line is used by a haul
                        // route; the message names the item and the first listed route.
                        haulageGeometryViewModel.RemoveLineGeometry(selectedHaulLines);
                    }
                    catch (HaulageGeometryReferenceException exc)
                    {
                        VistaDialog.ShowFromXML(() => DialogResources.GeometryLineReferenced_CannotDeleteLine,
                                                exc.ItemName,
                                                exc.HaulRouteNameList.FirstOrDefault()
                            );
                    }
                }
            }
        }

        private void CommonListControlsActionRemove(object sender, EventArgs e)
        {
            // More than 10000 selected rows shows an error and deletes nothing; exactly 10000
            // still proceeds.
            if (gridView1.SelectedRowsCount > 10000)
            {
                VistaDialog.ShowError
                    (Localizer.Format(() => Resources.HaulRouteSegment_TooManageRecords_ToDelete_Caption),
                     Localizer.Format(() => Resources.HaulRouteSegment_TooManageRecords_ToDelete_Message));
                return;
            }

            var selectedHaulLines = gridView1.GetSelectedListObjects<HaulLine>();
            DeleteSelectedLines(selectedHaulLines);
        }

        private void RepositoryItemGridLookUpEdit1View_CustomColumnDisplayText(object sender,
                                                                               CustomColumnDisplayTextEventArgs e)
        {
            // Only the collection-type column is rewritten; a null value displays as Ramp,
            // localized through EnumLocalizer.
            if (e.Column.ColumnType == typeof (HaulLineCollection.Types))
            {
                var type = e.Value != null ? (HaulLineCollection.Types) e.Value : HaulLineCollection.Types.Ramp;
                e.DisplayText = EnumLocalizer.GetEnumDisplayValue(type, Model.Properties.Resources.Culture, Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);
            }
        }
    }
}
