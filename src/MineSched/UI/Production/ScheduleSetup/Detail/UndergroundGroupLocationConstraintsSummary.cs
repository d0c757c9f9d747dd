/*
 * Shows the schedule's group location constraint rules in a grid tied to the development canvas.
 * Hovering a rule highlights its underground mining locations, and selecting locations on the
 * canvas picks out the matching rule rows. Connecting the canvas builds a filter mode controller
 * and a selection synchronizer that shares it, and disconnecting disposes both. Adding, removing
 * or resetting rows re-applies the canvas selection as the filter. Grid, filter and list-control
 * layouts are saved and loaded together as one XML settings element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.Properties;
using MineSched.UI.Development;
using MineSched.UI.DX.Grids;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.UI.DX;
using DevExpress.XtraBars;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using MineSched.Logic.ScheduleSetup;
using System.Collections;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public class UndergroundGroupLocationConstraintsSummary : BaseGroupConstraintsSummary
    {
        /// <summary>
        /// Summary: An implementation of a CanvasSelectionSyncronizer which ensures that the 
        /// corresponding Locations get highlighted when a given GroupLocationConstraint is hovered 
        /// or selected in the grid.
        /// </summary>
        private class GroupLocationsCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public GroupLocationsCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
            }

            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
            {
                if (Canvas != null && Canvas.FilteredScheduleSetup != null)
                {
                    // Only the hovered row is read here, so selectedRowHandles plays no part in
                    // what gets highlighted.
                    var locationRule = Grid.GetRow(hoverRowHandle) as GroupLocationConstraintRule;
                    if (locationRule != null)
                    {
                        // Location filters only apply to 'underground' locations
                        var undergroundLocations = Canvas.FilteredScheduleSetup.Locations.Where(l => MaterialMovementHelper.IsMiningLocation(l) &&
                            l.Configuration == LocationDefinition.LocationConfiguration.Underground);
                        // Matches the rule's location wildcard against underground mining
                        // locations in the filtered setup only, so locations hidden by the canvas
                        // filter are never highlighted.
                        foreach (var loc in undergroundLocations.Filter(locationRule.Locations))
                        {
                            objects[loc] = true;
                        }
                    }
                }
            }

            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                // With nothing selected on the canvas, no rows are marked.
                if (Canvas != null && Canvas.FilteredScheduleSetup != null && selected.Any())
                {
                    // Location filters only apply to 'underground' locations
                    var undergroundLocations = Canvas.FilteredScheduleSetup.Locations.Where(l => MaterialMovementHelper.IsMiningLocation(l) &&
                        l.Configuration == LocationDefinition.LocationConfiguration.Underground);
                    // Keys the locations by name so each rule's location wildcard can be matched
                    // against the map.
                    var locationNameMap = undergroundLocations.SafeToDictionary(l => l.Name);
                    // Only rows that are currently visible are considered.
                    foreach (var kvp in GetVisibleRows<GroupLocationConstraintRule>())
                    {
                        var matchingLocations = locationNameMap.Filter(kvp.Value.Locations);
                        // A row is marked as soon as any one of its matching locations is among
                        // the selected canvas objects.
                        if (matchingLocations.Any(l => selected.ContainsKey(l)))
                        {
                            rows[kvp.Key] = true;
                        }
                    }
                }
            }
        }

        GroupLocationsFilterModeController modeController;

        GroupLocationsCanvasSelectionSyncronizer syncronizer;

        protected override bool RequireCanvas
        {
            get
            {
                // A canvas is needed only when the scenario configuration includes underground.
                return CurrentScenario.Configuration.HasUnderground();
            }
        }

        protected override void OnConnectCanvas()
        {
            modeController = new GroupLocationsFilterModeController(Canvas, GridView, CommonListControls);
            // The synchronizer receives the same mode controller, so it works from the
            // controller's filtering state.
            syncronizer = new GroupLocationsCanvasSelectionSyncronizer(Canvas, GridView, modeController);
        }

        protected override void OnDisconnectCanvas()
        {
            // Both objects exist only while a canvas is connected, and OnConnectCanvas recreates
            // them.
            modeController.Dispose();
            modeController = null;

            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void OnAfterInitialized()
        {
            base.OnAfterInitialized();

            // Track changes to the relevant Schedule lists
            AddVisibleScenarioListChanged(CurrentSchedule.GroupLocationConstraints, GroupLocationConstraints_ListChanged);
        }

        private void GroupLocationConstraints_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Edits inside an existing row are skipped. A null Canvas means no controller exists
            // yet, so there is nothing to refresh.
            if (e.ListChangedType != ListChangedType.ItemChanged && Canvas != null)
            {
                // Only named objects from the current canvas selection are passed on as the
                // filter.
                modeController.FilteredObjects = Canvas.Selection.SelectedObjects.OfType<INamedObject>().ToArray();
            }
        }

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // The element names read here must match the ones written in OnSaveSettings.
            var xml = new XElement(settings["GroupLocationConstraints3DGrid"]);

            commonListControls1.SetLayoutXML(xml.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(GridView, xml.Element("grid"));
            // Uses modeController, so the canvas must already be connected when this runs.
            modeController.LoadSettings(xml.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Stores grid, autofilter and list-control layouts under a single
            // GroupLocationConstraints3DGrid element.
            settings.Set(new XElement("GroupLocationConstraints3DGrid",
                new XElement("grid", GridLayoutHelper.GetLayoutXML(GridView)),
                new XElement("autofilter", modeController.SaveSettings()),
                new XElement("commonListControls", commonListControls1.GetLayoutXML())
            ));
        }
    }
}
