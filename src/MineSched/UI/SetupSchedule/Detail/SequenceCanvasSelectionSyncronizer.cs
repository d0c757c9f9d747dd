/*
 * Maps between sequence rows in a grid and objects on a development canvas, in both directions, by
 * overriding two hooks of the base synchronizer. Hovering a row highlights its primary and
 * secondary nodes, plus the sequence itself when both ends are set. In the other direction, a
 * canvas selection marks every visible row whose primary or secondary node is selected directly or
 * belongs to a selected sequence.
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
    public class SequenceCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
    {
        public SequenceCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
            : base(canvas, grid, filterController)
        {
        }

        /// <inheritdoc/>
        protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
        {
            var sequence = Grid.GetRow(hoverRowHandle) as ISequence;
            if (sequence != null)
            {
                // The sequence object is added only when both ends exist, so a half-linked
                // sequence highlights just the node it has.
                if (sequence.Primary != null && sequence.Secondary != null)
                {
                    objects[sequence] = true;
                }
                if (sequence.Primary != null)
                {
                    objects[sequence.Primary] = true;
                }
                if (sequence.Secondary != null)
                {
                    objects[sequence.Secondary] = true;
                }
            }
        }

        /// <inheritdoc/>
        protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
        {
            if (selected.Any())
            {
                // Holds the endpoints of the selected sequences, so that selecting one sequence
                // also marks other rows that share either of its nodes.
                var sequenceNodes = new List<ISequenceNode>();
                foreach (var sequence in selected.Keys.OfType<ISequence>())
                {
                    if (sequence.Primary != null)
                    {
                        sequenceNodes.Add(sequence.Primary);
                    }

                    if (sequence.Secondary != null)
                    {
                        sequenceNodes.Add(sequence.Secondary);
                    }
                }

                // Only visible rows are checked. For example, if sequence A with nodes P and Q is
                // selected and row B has primary Q, then row B is marked too.
                foreach (var y in GetVisibleRows<ISequence>())
                {
                    var seq = y.Value;
                    if ((seq.Primary != null && (selected.ContainsKey(seq.Primary) || sequenceNodes.Contains(seq.Primary)))
                        || (seq.Secondary != null && (selected.ContainsKey(seq.Secondary) || sequenceNodes.Contains(seq.Secondary))))
                    {
                        // The dictionary acts as a set, so a row that matches twice just stays
                        // true.
                        rows[y.Key] = true;
                    }
                }
            }
        }
    }
}
