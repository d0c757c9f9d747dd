/*
 * Shows the group location constraint rules in a grid that is linked to a development canvas.
 * Connecting the canvas creates a filter-mode controller and a selection synchronizer that share
 * the canvas and the grid view. Disconnecting disposes both and clears the fields. Settings live
 * under a single "GroupHeadingsConstraintsGrid" element with "grid", "autofilter" and
 * "commonListControls" children, and loading them uses the mode controller, which exists only
 * while a canvas is connected. The nested synchronizer maps a hovered rule to the headings it
 * covers and maps selected canvas objects back to the rule rows that cover them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX.Grids;
using MineSched.UI.Printing;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;

namespace MineSched.UI.Development
{
    public class GroupHeadingConstraintsSummary : BaseGroupConstraintsSummary
    {
        private GroupLocationsFilterModeController modeController;
        private CanvasSelectionSyncronizer syncronizer;

        /// <summary>
        /// Returning true marks this summary as one that needs a canvas, which it uses for the
        /// controller and the synchronizer.
        /// </summary>
        protected override bool RequireCanvas
        {
            get { return true; }
        }

        protected override void OnConnectCanvas()
        {
            // The controller is created first because the synchronizer takes it as its filter
            // controller.
            modeController = new GroupLocationsFilterModeController(Canvas, GridView, CommonListControls);
            syncronizer = new GroupConstraintsSelectionSyncronizer(Canvas, GridView, modeController);
        }

        protected override void OnDisconnectCanvas()
        {
            // Both objects are disposed and set to null, so a later connect starts with fresh
            // instances.
            modeController.Dispose();
            modeController = null;

            syncronizer.Dispose();
            syncronizer = null;
        }

        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // The child element names read here must match the ones written in OnSaveSettings.
            XElement element = new XElement(settings["GroupHeadingsConstraintsGrid"]);
            commonListControls1.SetLayoutXML(element.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(GridView, element.Element("grid"));
            modeController.LoadSettings(element.Element("autofilter"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("GroupHeadingsConstraintsGrid",
                new XElement("grid", GridLayoutHelper.GetLayoutXML(GridView)),
                new XElement("autofilter", modeController.SaveSettings()),
                new XElement("commonListControls", commonListControls1.GetLayoutXML())));
        }

        /// <summary>
        /// Links the grid and the canvas for constraint rules. Headings are matched by name against
        /// the canvas's filtered schedule setup.
        /// </summary>
        class GroupConstraintsSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public GroupConstraintsSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
            }

            /// <summary>
            /// Only the hovered row affects highlighting; the selected row handles are not used. A
            /// hovered row that is not a GroupLocationConstraintRule highlights nothing.
            /// </summary>
            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
            {
                GroupLocationConstraintRule rule = Grid.GetRow(hoverRowHandle) as GroupLocationConstraintRule;
                if (rule != null)
                {
                    foreach (Heading h in Canvas.FilteredScheduleSetup.Headings.Filter(rule.Headings))
                    {
                        objects[h] = true;
                    }
                }
            }

            /// <summary>
            /// A row is marked when any heading matched by its rule's Headings value is among the
            /// selected objects.
            /// </summary>
            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                // With an empty selection, no rows are marked and the name lookup is not built.
                if (selected.Any())
                {
                    IDictionary<string, Heading> headingsByName = Canvas.FilteredScheduleSetup.Headings.SafeToDictionary(h => h.Name);
                    foreach (var kvp in GetVisibleRows<GroupLocationConstraintRule>())
                    {
                        var matchingHeadings = headingsByName.Filter(kvp.Value.Headings);
                        if (matchingHeadings.Any(selected.ContainsKey))
                        {
                            rows[kvp.Key] = true;
                        }
                    }
                }
            }
        }
    }
}
