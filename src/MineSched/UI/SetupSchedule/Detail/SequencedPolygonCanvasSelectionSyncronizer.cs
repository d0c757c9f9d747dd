/*
 * Narrows the sequence synchronizer to rows holding SequencedObject instances, matching grid rows
 * and canvas objects one to one instead of through primary and secondary nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.Model.Development;

namespace MineSched.UI.SetupSchedule.Detail
{
    internal class SequencedPolygonCanvasSelectionSyncronizer : SequenceCanvasSelectionSyncronizer
    {

        public SequencedPolygonCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController modeController)
            : base(canvas, grid, modeController)
        {
            // Turns on the base class option for adding rows found from canvas objects to the grid
            // selection.
            AddSelectedRowsToGridSelection = true;
        }

        /// <inheritdoc/>
        protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
        {
            // Replaces the inherited sequence highlighting: a row that is not a SequencedObject
            // highlights nothing.
            var seqObject = Grid.GetRow(hoverRowHandle) as SequencedObject;
            if (seqObject != null)
            {
                objects[seqObject] = true;
            }
        }

        /// <inheritdoc/>
        protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
        {

            // With an empty canvas selection, no row is marked.
            if (selected.Any())
            {
                foreach (var y in GetVisibleRows<SequencedObject>())
                {
                    var seq = y.Value;
                    // A row matches only when its own object is a key of the selection; the
                    // sequences' nodes are not considered.
                    if (seq != null && selected.ContainsKey(seq))
                    {
                        rows[y.Key] = true;
                    }
                }
            }
        }
    }
}
