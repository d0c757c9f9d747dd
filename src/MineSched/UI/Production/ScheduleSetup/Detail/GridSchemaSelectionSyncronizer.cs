/*
 * Keeps a grid view's row highlights in step with a schema panel's diagram, and highlights diagram
 * elements for the hovered row. Selection and hover changes on the schema arrive through the two
 * events subscribed in the constructor. Both lead to SetRowsFromElements, which maps elements to
 * row handles through the subclass's FindGridRowsForSchemaElement and hands them to the base
 * SetRowHighlights. In the other direction, HighlightObjectsForRow clears the schema's highlights
 * and applies the hover style to the elements that GetDiagramElementsForRowHandle returns. Dispose
 * removes the event subscriptions.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.SetupSchedule.Detail;
using Diagram;
using System.Linq;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// GridSelectionSyncronizer for Grid + SchemaPanel.
    /// </summary>
    public abstract class GridSchemaSelectionSyncronizer : GridSelectionSyncronizer
    {
        protected GridSchemaSelectionSyncronizer(SchemaPanel schema, GridView grid)
            : base(grid)
        {
            Schema = schema;
            // These subscriptions hold the synchronizer on the schema's events until Dispose
            // removes them.
            Schema.SelectedObjectChanged += SchemaSelectedObjectChangedHandler;
            Schema.ObjectUnderMouseChanged += SchemaObjectUnderMouseChangedHandler;
        }

        public SchemaPanel Schema { get; set; }

        public override void Dispose()
        {
            base.Dispose();
            Schema.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
            Schema.ObjectUnderMouseChanged -= SchemaObjectUnderMouseChangedHandler;
            // Schema is cleared only after both handlers are detached.
            Schema = null;
        }

        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            UpdateSelectedRows(false);
        }

        protected void SchemaObjectUnderMouseChangedHandler(object sender, EventArgs e)
        {
            UpdateFocusedRows();
        }

        protected override void UpdateFocusedRows()
        {
            if (Grid != null)
            {
                // Selected elements and the object under the mouse are passed together, so a hover
                // change also recomputes the selected rows.
                SetRowsFromElements(Schema.Diagram.SelectedElements, Schema.ObjectUnderMouse);
            }
        }

        protected override void UpdateSelectedRows(bool updateFromSource)
        {
            if (Grid != null)
            {
                SetRowsFromElements(Schema.Diagram.SelectedElements, Schema.ObjectUnderMouse);
            }
        }

        /// <summary>
        /// Sets the rows from Diagram/Schema elements.
        /// </summary>
        /// <param name="selectedElements">The selected elements.</param>
        /// <param name="hoverElements">The hover elements.</param>
        protected void SetRowsFromElements(IEnumerable<IDiagramElement> selectedElements, IEnumerable<IDiagramElement> hoverElements)
        {
            // With row selection off, an empty array is passed, so only hover rows get a
            // highlight.
            int[] selectedRows = AllowRowSelection ? GetRowsForElements(selectedElements).ToArray() : new int[0];
            int[] hoverRows = GetRowsForElements(hoverElements).ToArray();
            SetRowHighlights(selectedRows, hoverRows);
        }

        protected override void HighlightObjectsForRow(int hoverRowHandle, int[] selectedRowHandles)
        {
            // The schema is left untouched while either control is hidden or the current scenario
            // is updating; only the hover row, not the selected rows, is reflected on the diagram.
            if (Grid != null && Schema != null && Grid.GridControl.Visible && Schema.Visible
                && Schema.CurrentScenario != null && !Schema.CurrentScenario.IsUpdating)
            {
                HighlightSchemaObjectsForRowHandle(hoverRowHandle, Diagram.Styles.Hover);
            }
        }

        private void HighlightSchemaObjectsForRowHandle(int rowHandle, Styles style)
        {
            // Clearing first keeps the previous row's highlight from lingering next to the new
            // one.
            Schema.ClearHighlights();
            var e = GetDiagramElementsForRowHandle(rowHandle);
            foreach (var elem in e)
            {
                Schema.Diagram.AddStyle(elem, style);
            }
        }

        // Gets rows for a set of diagram elements
        private IEnumerable<int> GetRowsForElements(IEnumerable<IDiagramElement> elements)
        {
            // Rows are flattened across elements and de-duplicated, e.g. A mapping to rows [1,3]
            // and B to [3] gives 1 and 3 once each.
            return elements.SelectMany(elem => FindGridRowsForSchemaElement(elem), (elem, row) => row).Distinct();
        }

        protected abstract IList<int> FindGridRowsForSchemaElement(IDiagramElement elem);
        protected abstract IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int rowHandle);
    }
}
