/*
 * Extends the DevExpress vertical grid with a multi-record selection that is kept apart from the
 * focused record. Pressing the left button over HeadingRow starts a selection: Ctrl toggles one
 * record, a plain click replaces the selection, and dragging extends it to a range. The selected
 * indices live as dictionary keys. MultiSelectVGridPainter reads them through IsRecordSelected to
 * colour cells. When an edit posted through PostEditor changes a value, GridHelper is asked to
 * copy it to the selected records. Moving focus to an unselected record, or pressing Escape with
 * no editor open, clears the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Drawing;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraEditors;
using DevExpress.Utils.Paint;

namespace MineSched.UI.DX.Grids
{
    public class MultiSelectVGridControl : VGridControl
    {
        // Records currently selected
        private Dictionary<int, bool> selected = new Dictionary<int, bool>();
        // Start from where SelectDragging started
        private int startRecord = -1;
        // State of record selection when the mouse was pressed.
        private List<int> selectedRecordsOnMouseDown = new List<int>();

        // Is a drag selection in progress?
        private bool selectDragging = false;
        /// <summary>
        /// Set on mouse down when Ctrl is held. While it is true, a drag keeps the records that
        /// were selected at mouse down as well as the dragged range.
        /// </summary>
        private bool addingToSelection;

        /// <summary>
        /// Returns a copy of the keys in ascending order; the bool values are never read.
        /// </summary>
        public int[] SelectedRecords
        {
            get { return selected.Keys.OrderBy(i => i).ToArray(); }
        }

        /// <summary>
        /// The attribute only informs the designer, so the constructor sets the matching true value
        /// itself.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowMultipleSelectionEditing { get; set; }

        /// <summary>
        /// Mouse selection only starts when the left button is pressed over this row.
        /// </summary>
        public EditorRow HeadingRow { get; set; }

        public MultiSelectVGridControl()
        {
            this.AllowMultipleSelectionEditing = true;
        }

        public bool IsRecordSelected(int recordIndex)
        {
            return selected.ContainsKey(recordIndex);
        }

        /// <summary>
        /// Once Dispose has begun, PostEditor returns false without posting.
        /// </summary>
        bool disposing;
        protected override void Dispose(bool disposing)
        {
            this.disposing = true;
            base.Dispose(disposing);
        }


        /// <summary>
        /// Reads the focused cell before and after the base post. It hands the focused record and
        /// row to GridHelper only when the post succeeded, multi-editing is allowed, and
        /// object.Equals reports a change. The result of the second base post is ignored.
        /// </summary>
        public override bool PostEditor()
        {
            if (disposing)
                return false;
            object cell = GetCellValue(FocusedRow, FocusedRecord);
            bool posted = base.PostEditor();
            if (posted)
            {
                object newValue = GetCellValue(FocusedRow, FocusedRecord);
                base.PostEditor();

                if (AllowMultipleSelectionEditing && !object.Equals(cell, newValue))
                {
                    GridHelper.CopyCellValueToSelectedRecords(this, FocusedRecord, FocusedRow);
                }
            }
            return posted;
        }


        /// <summary>
        /// An out-of-range index falls into the removal branch, so invalid indices never enter the
        /// set. Only a record whose state actually changed is redrawn.
        /// </summary>
        public void SelectRecord(int recordIndex, bool seleceted)
        {
            if (seleceted && (recordIndex >= 0 && recordIndex < RecordCount))
            {
                if (!selected.ContainsKey(recordIndex))
                {
                    selected.Add(recordIndex, true);
                    this.InvalidateRecord(recordIndex);
                }
            }
            else
            {
                if (selected.ContainsKey(recordIndex))
                {
                    selected.Remove(recordIndex);
                    this.InvalidateRecord(recordIndex);
                }
            }
        }

        /// <summary>
        /// Every record is set to the condition's result, so this replaces the selection rather
        /// than adding to it.
        /// </summary>
        public void SelectRecordsIf(Func<int, bool> condition)
        {
            for (int i = 0; i < RecordCount; i++)
                this.SelectRecord(i, condition(i));
        }

        public void ClearSelection()
        {
            // The keys are copied before Clear so the records that were selected can still be
            // invalidated. Update then repaints at once.
            int[] indicies = selected.Keys.ToArray();
            this.selected.Clear();
            foreach (int i in indicies)
                this.InvalidateRecord(i);

            // need to ensure that any deselction friends are updated right away
            this.Update();
        }

        protected override VGridPainter CreatePainterCore(DevExpress.XtraVerticalGrid.Painters.PaintEventHelper eventHelper)
        {
            // Installs the painter that colours cells by selection.
            return new MultiSelectVGridPainter(eventHelper);
        }

        protected override void RaiseFocusedRecordChanged(DevExpress.XtraVerticalGrid.Events.IndexChangedEventArgs e)
        {
            // Focusing a selected record keeps the selection, which lets an edit there spread to
            // the others; focusing any other record drops it.
            base.RaiseFocusedRecordChanged(e);

            if (!IsRecordSelected(e.NewIndex))
                ClearSelection();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // check for drag selection
            bool handled = false;
            // A left press on HeadingRow is marked handled, so the base handler doesn't run for
            // it. The current selection is snapshotted before any change so a Ctrl-drag can union
            // with it. A press on the heading row outside any record clears the selection, but the
            // drag flag stays set.
            VGridHitInfo hitInfo = this.CalcHitInfo(e.Location);
            // ensure we are over a recrd selector cell
            if (hitInfo.Row == HeadingRow && e.Button == MouseButtons.Left)
            {
                handled = true;
                this.selectDragging = true;
                // ensure we are over a valid record
                if (hitInfo.RecordIndex >= 0 && hitInfo.RecordIndex < RecordCount)
                {
                    handled = true;
                    this.startRecord = hitInfo.RecordIndex;
                    this.selectedRecordsOnMouseDown.Clear();
                    this.selectedRecordsOnMouseDown.AddRange(SelectedRecords);
                    if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.Right && !IsRecordSelected(hitInfo.RecordIndex)))
                    {
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            addingToSelection = true;
                            SelectRecord(hitInfo.RecordIndex, !IsRecordSelected(hitInfo.RecordIndex));
                        }
                        else
                        {
                            addingToSelection = false;
                            ClearSelection();
                            SelectRecord(hitInfo.RecordIndex, true);
                        }
                    }
                }
                else
                {
                    ClearSelection();
                }
            }

            if (!handled)
                base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // check for drag selection
            VGridHitInfo hitInfo = this.CalcHitInfo(e.Location);

            // The hand cursor shows while dragging or over the heading row, and a resize cursor
            // shows over a record image.
            if (selectDragging || hitInfo.Row == HeadingRow)
                this.Cursor = Cursors.Hand;
            else
                if (hitInfo.HitInfoType == HitInfoTypeEnum.RecordImage)
                    this.Cursor = Cursors.SizeNS;
                else
                    this.Cursor = Cursors.Default;

            if (selectDragging)
            {
                if (hitInfo.RecordIndex >= 0 && hitInfo.RecordIndex < RecordCount)
                {
                    int from, to;
                    // Orders the range so from is no greater than to. For example, a drag that
                    // starts at 5 and is now over 2 gives 2..5.
                    if (hitInfo.RecordIndex < this.startRecord)
                    {
                        from = hitInfo.RecordIndex;
                        to = this.startRecord;
                    }
                    else
                    {
                        from = this.startRecord;
                        to = hitInfo.RecordIndex;
                    }

                    // An additive drag keeps the mouse-down snapshot plus the range; otherwise
                    // only the range stays selected.
                    if (this.addingToSelection)
                        SelectRecordsIf(delegate(int i) { return ((i >= from && i <= to) || selectedRecordsOnMouseDown.Contains(i)); });
                    else
                        SelectRecordsIf(delegate(int i) { return (i >= from && i <= to); });

                    // Within 20 px of the right edge the next record is scrolled into view; within
                    // 20 px of the left edge the grid scrolls back one record.
                    if (e.X > Width - 20)
                        this.MakeRecordVisible(to + 1);
                }

                if (e.X < 20)
                    this.MakeRecordVisible(LeftVisibleRecord - 1);

                if (hitInfo.Row == HeadingRow)
                {
                    this.selectDragging = true;
                    // An invalid index here is simply ignored by SelectRecord.
                    SelectRecord(hitInfo.RecordIndex, true);
                }
            }

            base.OnMouseMove(e);
        }

        // catch the mouse up
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any mouse button release ends the drag.
            this.selectDragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Clearing only when no editor is active leaves Escape free to cancel an edit. The key
            // is always passed on to the base.
            if (e.KeyCode == Keys.Escape && ActiveEditor == null)
            {
                ClearSelection();
            }
            base.OnKeyDown(e);
        }


    }

    /// <summary>
    /// Draws cell backgounds in a VGridControl different according to each record is selected or not.
    /// </summary>
    internal class MultiSelectVGridPainter : VGridPainter
    {
        public MultiSelectVGridPainter(DevExpress.XtraVerticalGrid.Painters.PaintEventHelper helper)
            : base(helper)
        {
        }

        /// <summary>
        /// When the editor doesn't fill its own background, the cell is filled first. Selection
        /// wins over focus: a selected record gets system highlight colours, the focused record
        /// gets the grid's focused-record appearance, and any other record gets window colours. The
        /// editor is drawn over the fill, followed by the focus frame if needed. The casts rely on
        /// this painter being created only by MultiSelectVGridControl.
        /// </summary>
        protected override void DrawRowValueCellCore(CustomDrawRowValueCellEventArgs e, DevExpress.XtraEditors.Drawing.BaseEditPainter pb, DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo bvi, DevExpress.XtraVerticalGrid.ViewInfo.BaseViewInfo vi)
        {
            bvi.PaintAppearance = e.Appearance;
            bvi.SetDisplayText(e.CellText);
            if (!bvi.FillBackground)
            {
                // alter control background colour according to whether the grid record is
                // selected, focused or neither
                if (((MultiSelectVGridControl)vi.Grid).IsRecordSelected(e.RecordIndex))
                {
                    bvi.PaintAppearance.BackColor = SystemColors.Highlight;
                    bvi.PaintAppearance.BackColor2 = SystemColors.Highlight;
                    bvi.PaintAppearance.ForeColor = SystemColors.HighlightText;
                }
                else
                    if (((MultiSelectVGridControl)vi.Grid).FocusedRecord == e.RecordIndex)
                    {
                        bvi.PaintAppearance.BackColor = ((MultiSelectVGridControl)vi.Grid).Appearance.FocusedRecord.BackColor;
                        bvi.PaintAppearance.BackColor2 = ((MultiSelectVGridControl)vi.Grid).Appearance.FocusedRecord.BackColor2;
                        bvi.PaintAppearance.ForeColor = ((MultiSelectVGridControl)vi.Grid).Appearance.FocusedRecord.ForeColor;
                    }
                    else
                    {
                        bvi.PaintAppearance.BackColor = SystemColors.Window;
                        bvi.PaintAppearance.BackColor2 = SystemColors.Window;
                        bvi.PaintAppearance.ForeColor = SystemColors.ControlText;
                    }

                bvi.PaintAppearance.FillRectangle(DrawInfo.Cache, EventHelper.DrawnCell.Bounds);
            }

            pb.Draw(new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(bvi, this.DrawInfo.Cache, EventHelper.DrawnCell.EditorViewInfo.Bounds));

            if (EventHelper.DrawnCell.DrawFocusFrame)
                XPaint.Graphics.DrawFocusRectangle(base.Graphics, EventHelper.DrawnCell.Bounds, vi.PaintAppearance.FocusedRecord.GetForeColor(), vi.PaintAppearance.FocusedRecord.GetBackColor());
        }
    }
}
