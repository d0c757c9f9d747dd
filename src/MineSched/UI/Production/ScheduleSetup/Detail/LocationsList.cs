/*
 * Lists the current schedule's locations in a grid and keeps the grid's row selection in step with
 * the canvas selection. Selection changes from either side go into one timed buffer. When the
 * buffer fires, SyncGridAndCanvasSelection copies the selection in the direction chosen by
 * selectInGrid, and doingSync stops the events that this copy raises from being buffered again. A
 * custom row filter hides rows using the canvas filter, three hide flags and the configured
 * location types. OnInitialized binds the list and subscribes to filter changes, and
 * OnDisconnectCanvas undoes that subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [ToolboxItem(true)]
    public partial class LocationsList : DevelopmentPanel
    {
        static readonly Color DisabledGrayBackColor = Color.FromArgb(0xF2, 0xF2, 0xF2);
        static readonly Color DisabledGrayForeColor = Color.FromArgb(0xC8, 0xC8, 0xC8);

        /// <summary>
        /// Receives selection events from both the grid and the canvas; its Fire event is what
        /// starts the sync.
        /// </summary>
        TimedEventBuffer<DevExpress.Data.SelectionChangedEventArgs> bufferedSelection;
        private CanvasSelectionSyncronizer focusSyncronizer;
        /// <summary>
        /// True only while SyncGridAndCanvasSelection runs, so that selection events raised by the
        /// sync itself are ignored instead of being buffered into another sync.
        /// </summary>
        bool doingSync;
        /// <summary>
        /// Chooses the sync direction: true copies the grid's selection to the canvas, false copies
        /// the canvas selection to the grid.
        /// </summary>
        bool selectInGrid;
        /// <summary>
        /// By default, inactive locations and locations without a geometry source are hidden, and
        /// fill locations are shown.
        /// </summary>
        bool shouldHideInactiveLocations = true;
        bool shouldHideLocationsMissingDtmFilePath = true;
        bool shouldHideFillLocations;

        public LocationsList()
		{
			InitializeComponent();			
            gridViewLocations.SetDefaultColours(true, true, true);
            bufferedSelection = new TimedEventBuffer<DevExpress.Data.SelectionChangedEventArgs>(400); //400ms               
            bufferedSelection.Fire += BufferedSelection_Fire;            
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScenarioConfigurations LocationTypesToShow { get; set; }

        public bool ShouldHideInactiveLocations
        {
            get { return shouldHideInactiveLocations; }
            set { shouldHideInactiveLocations = value; }
        }

        public bool ShouldHideFillLocations
        {
            get { return shouldHideFillLocations; }
            set { shouldHideFillLocations = value; }
        }

        public bool ShouldHideLocationsMissingDtmFilePath
        {
            get { return shouldHideLocationsMissingDtmFilePath; }
            set { shouldHideLocationsMissingDtmFilePath = value; }
        }        

        protected override void OnInitialized()
        {
            // OnDisconnectCanvas disposes this synchronizer, so OnDisconnectCanvas depends on this
            // method having run first.
            focusSyncronizer = new CanvasSelectionSyncronizer(Canvas, gridViewLocations, null);

            Canvas.FilteredScheduleSetup.FilterChanged += FilteredScheduleSetup_FilterChanged;
            InitLocationsList();
        }

        protected override void OnDisconnectScenario()
		{
		    // Setting the DataSource back to the type drops the old schedule's list but keeps the
		    // column schema bound.
		    locationDefinitionBindingSource.DataSource = typeof(LocationDefinition);
		}

        protected override void OnDisconnectCanvas()
        {                        
            focusSyncronizer.Dispose();
            focusSyncronizer = null;
            // Unsubscribing keeps filter changes from refreshing a grid whose canvas is no longer
            // connected.
            Canvas.FilteredScheduleSetup.FilterChanged -= FilteredScheduleSetup_FilterChanged;
        }

        protected override void OnCanvasSelectionChanged()
        {
            if (!doingSync)
            {                
                //When the selection is changed by clicking on fence lines then the selection is changed in two steps. First clearing the existing selection
                //And only afterwards selecting the new items. This results in instantaneous propagation of the selection to the location list as the location list is hidden
                //while the selection is cleared.
                Point pos = gridViewLocations.GridControl.PointToClient(Cursor.Position);
                // If the pointer is over the grid when the canvas selection changes, the change is
                // treated as coming from the grid, and the grid's selection is then pushed to the
                // canvas.
                selectInGrid = gridViewLocations.GridControl.ClientRectangle.Contains(pos);

                // These arguments carry no row information; BufferedSelection_Fire does not read
                // them.
                DevExpress.Data.SelectionChangedEventArgs args = new DevExpress.Data.SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, 0);

                bufferedSelection.Buffer(Canvas, args);                
            }
        }

        bool ShouldShowLocation(LocationDefinition location)
        {
            // The checks run in order and the first failing one hides the row; the location-type
            // test comes last.
            if (FilteredScheduleSetup != null && !FilteredScheduleSetup.CurrentFilter.AcceptItem(location)) return false;            
            if (shouldHideLocationsMissingDtmFilePath && location.GeometrySource == null) return false;
            if (shouldHideInactiveLocations && !location.Active) return false;
            if (shouldHideFillLocations && location.LocationType == LocationDefinition.LocationTypes.Fill) return false;
            ScenarioConfigurations locTypesToShow = LocationTypesToShow;
            return EvaluateLocationsList.ShouldShowLocation(location, locTypesToShow);
        }

        private void UpdateVisibleControls()
        {
            // The row indicator appears only with two or more visible rows, so a RowCount of 1
            // hides it.
            gridViewLocations.OptionsView.ShowIndicator = gridViewLocations.RowCount > 1;
        }

        private void InitLocationsList()
        {
            SchemaPanel.CheckForDefaultImages(CurrentScenario);
            locationDefinitionBindingSource.DataSource = CurrentSchedule.Locations;            
        }

        private void GridViewLocations_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (!doingSync)
            {
                // A programmatic change made while focus is elsewhere counts as coming from the
                // canvas.
                selectInGrid = gridViewLocations.GridControl.ContainsFocus;                        
                bufferedSelection.Buffer(sender, e);
            }
        }       
                                        
        void FilteredScheduleSetup_FilterChanged(object sender, EventArgs e)
        {
            // RefreshData runs CustomRowFilter again, so every row is re-evaluated against the new
            // filter.
            gridViewLocations.RefreshData();
        }

        private void BufferedSelection_Fire(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Canvas can be null when the buffer fires after a disconnect; in that case only the
            // indicator is updated.
            if (Canvas != null)
            {
                SyncGridAndCanvasSelection();
            }            
            UpdateVisibleControls();
        }

        private void SyncGridAndCanvasSelection()
        {
            doingSync = true;

            // Maps each location to its row handle and whether that row is selected. Only visible
            // rows go into the map, so locations hidden by the filter can never be matched in
            // either direction.
            Dictionary<LocationDefinition, KeyValuePair<int, bool>> rowMap = new Dictionary<LocationDefinition, KeyValuePair<int, bool>>();

            int[] selectedRows = gridViewLocations.GetSelectedRows();

            // Go through all the visible rows and check if they are in the selection
            for (int i = 0; i < gridViewLocations.RowCount; i++)
            {
                if (gridViewLocations.IsValidRowHandle(i))
                {
                    LocationDefinition location = gridViewLocations.GetRow(i) as LocationDefinition;

                    if (location != null)
                    {
                        // If a location appears in two rows, the later row's entry overwrites the
                        // earlier one.
                        rowMap[location] = new KeyValuePair<int, bool>(i, selectedRows.Contains(i));
                    }
                }
            }

            if (selectInGrid) // Sync Canvas selection with grid
            {
                var selectedLocations = rowMap.Where(pair => pair.Value.Value).Select(pair => pair.Key);
                // For example, if rows 0 and 2 are selected, only those two rows' locations are
                // passed to the canvas.
                Canvas.Selection.SetSelection(selectedLocations.ToArray(), SelectionAction.Set);
            }
            else // Sync Grid selection with selection in canvas
            {
                // BeginSelection and EndSelection batch the clear and the reselect into a single
                // SelectionChanged event. That event is raised while doingSync is still true, so
                // it is ignored.
                gridViewLocations.BeginSelection();
                gridViewLocations.ClearSelection();

                var selectedLocations = Canvas.Selection.SelectedObjects.OfType<LocationDefinition>();

                foreach (var location in selectedLocations.Where(rowMap.ContainsKey))
                {
                    gridViewLocations.SelectRow(rowMap[location].Key);
                }
                gridViewLocations.EndSelection();
            }

            doingSync = false;
        }      

        private void gridViewLocations_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {            
            if (CurrentSchedule != null)
            {
                // For an out-of-range ListSourceRow, e.Handled stays false and the grid applies
                // its own filtering.
                if (e.ListSourceRow >= 0 && e.ListSourceRow < CurrentSchedule.Locations.Count)
                {
                    LocationDefinition location = CurrentSchedule.Locations[e.ListSourceRow];

                    e.Visible = ShouldShowLocation(location);
                    // Handled tells the grid to use e.Visible instead of its own filter result.
                    e.Handled = true;
                }
            }
        }
    }
}
