/*
 * Maps a mouse location inside a form to a dotted string key that names a captioned element, and
 * maps such a key back to the element, so its caption can be read or replaced at run time. Each
 * operator pairs GetTargetAt, which builds a key such as "grid.view.band" from a hit test, with
 * GetPossibleTarget. GetPossibleTarget receives the object for the key's first segment as target
 * and the remaining segments as subtargets. Both methods return null when the control type or the
 * shape of the key does not match.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using MineSched.UI.Core;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX;
using MineSched.UI.RunTimeCustomisation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class TreeListColumnOperator : ControlOperatorBase<TreeListColumn>
    {
        public override Action<TreeListColumn, string> TextSetter => (item, text) => item.Caption = text;
        public override Func<TreeListColumn, string> TextGetter => (item) => item.Caption;

        /// <summary>
        /// The key is the tree list's name plus the column's name. The location is passed straight
        /// to CalcHitInfo, so it must be in the tree list's client coordinates.
        /// </summary>
        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is TreeList)
            {
                var grid = (TreeList)child;
                var hi = grid.CalcHitInfo(location);
                // Only a hit on a column header gives a key. Hits on cells, rows or empty space
                // give null.
                if (hi != null
                    && hi.HitInfoType == HitInfoType.Column
                    && hi.Column != null)
                {
                    // For example, column "colDepth" in tree list "treeList1" gives
                    // "treeList1.colDepth".
                    return String.Format("{0}.{1}", child.Name, hi.Column.Name);
                }
            }
            return null;
        }
        public override TreeListColumn GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // Only the first subtarget is used and any further segments are ignored. An empty
            // subtargets sequence gives null.
            if (target is TreeList && subtargets.Any())
            {
                var grid = (TreeList)target;
                var columnName = subtargets.First();
                var column = MineSchedDXUtils.FindColumn(grid, columnName);
                if (column != null)
                    return column;
            }
            return null;
        }
    }
    internal class FormOperator : ControlOperatorBase<Form>
    {
        public override Action<Form, string> TextSetter => (item, text) => item.Text = text;
        public override Func<Form, string> TextGetter => (item) => item.Text;

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            var form = child as Form;
            if (form != null)
            {
                // When the form under the pointer is the container itself, the key is "$this". A
                // nested form is keyed by its Name.
                if (ReferenceEquals(containerControl, child))
                    return "$this";
                else
                    return child.Name;
            }
            return null;
        }
        public override Form GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // The form matches only a key with no segments after the form itself.
            if (target is Form && !subtargets.Any())
            {
                return (Form)target;
            }
            return null;
        }
    }
    internal class StripButtonOperator : ControlOperatorBase<StripButton>
    {
        public override Action<StripButton, string> TextSetter => (item, text) => item.Caption = text;
        public override Func<StripButton, string> TextGetter => (item) => item.Caption;

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            // Walks up from the child itself through its parents until it reaches a
            // DialogButtonStrip or runs out of parents.
            var parent = child;
            while (!(parent is DialogButtonStrip) && parent != null)
                parent = parent.Parent;
            var strip = parent as DialogButtonStrip;
            if (strip != null)
            {
                foreach (var b in strip.Buttons)
                {
                    // The key uses the button's Result rather than the control's name. For
                    // example, strip "buttons" with an OK result gives "buttons.OK".
                    if (b.Button == child)
                    {
                        return String.Format("{0}.{1}", strip.Name, b.Result.ToString());
                    }
                }
            }
            return null;
        }
        public override StripButton GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // The subtargets are read into an array once, because both the count and the first
            // element are needed.
            var subtargetsArray = subtargets.ToArray();
            var parent = target as Control;
            while (!(parent is DialogButtonStrip) && parent != null)
                parent = parent.Parent;
            var strip = parent as DialogButtonStrip;
            // Exactly one subtarget is required. It is compared with Result.ToString(), which is
            // the same text GetTargetAt puts in the key.
            if (strip != null && subtargetsArray.Length == 1)
            {
                foreach (var b in strip.Buttons)
                {
                    if (b.Result.ToString() == subtargetsArray[0])
                        return b;
                }
            }
            return null;
        }
    }
    internal class GroupBoxOperator : ControlOperatorBase<GroupBox>
    {
        public override Action<GroupBox, string> TextSetter => (item, text) => item.Text = text;
        public override Func<GroupBox, string> TextGetter => (item) => item.Text;

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            // The key is the group box's name alone. The location is not used.
            if (child is GroupBox)
                return child.Name;
            return null;
        }
        public override GroupBox GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // Any subtargets are ignored, so a key with extra segments still resolves to the group
            // box.
            if (target is GroupBox)
                return (GroupBox)target;
            return null;
        }
    }
    internal class GridBandOperator : ControlOperatorBase<GridBand>
    {
        public override Action<GridBand, string> TextSetter => (item, text) => item.Caption = text;
        public override Func<GridBand, string> TextGetter => (item) => item.Caption;
        /// <summary>
        /// Bands have no super tooltip here: the getter always yields null and the setter discards
        /// what it is given.
        /// </summary>
        public override Func<GridBand, SuperToolTipSetupArgs> SuperTipGetter => (col => null);
        public override Action<GridBand, SuperToolTipSetupArgs> SuperTipSetter => (col, tip) => { };

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is GridControl)
            {
                var grid = (GridControl)child;
                // GetViewAt picks the view under the point, which may differ from the grid's main
                // view. That view's Name becomes the middle segment of the key.
                var view = grid.GetViewAt(location);
                if (view != null)
                {
                    var hi = view.CalcHitInfo(location);
                    var gridHi = hi as BandedGridHitInfo;
                    // Only a band header inside the band panel qualifies. A column header under
                    // the band is excluded by !InColumn.
                    if (gridHi != null && gridHi.InBandPanel && !gridHi.InColumn && gridHi.Band != null)
                        return String.Format("{0}.{1}.{2}", child.Name, view.Name, gridHi.Band.Name);
                }
            }
            return null;
        }
        public override GridBand GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            var subtargetsArray = subtargets.ToArray();
            // At least two segments are needed, the view name and then the band name. Any further
            // segments are ignored.
            if (target is GridControl && subtargetsArray.Length >= 2)
            {
                var grid = (GridControl)target;
                var viewName = subtargetsArray[0];
                var bandpath = subtargetsArray[1];
                var bandedView = grid.FindView(viewName) as BandedGridView;
                if (bandedView != null)
                {
                    return bandedView.Bands[bandpath];
                }
            }
            return null;
        }
    }
    internal class GridViewLayoutGroupOperator : ControlOperatorBase<LayoutControlGroup>
    {
        public override Action<LayoutControlGroup, string> TextSetter => (item, text) => item.Text = text;
        public override Func<LayoutControlGroup, string> TextGetter => (item) => item.Text;
        /// <summary>
        /// Layout groups have no super tooltip here: the getter always yields null and the setter
        /// discards what it is given.
        /// </summary>
        public override Func<LayoutControlGroup, SuperToolTipSetupArgs> SuperTipGetter => (col => null);
        public override Action<LayoutControlGroup, SuperToolTipSetupArgs> SuperTipSetter => (col, tip) => { };

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is GridControl)
            {
                var grid = (GridControl)child;
                var view = grid.GetViewAt(location);
                if (view != null)
                {
                    var hi = view.CalcHitInfo(location);
                    var layoutHi = hi as LayoutViewHitInfo;
                    // Only a click on a group caption in a layout view gives a key, in the form
                    // "grid.view.group".
                    if (layoutHi != null && layoutHi.HitTest == LayoutViewHitTest.GroupCaption && layoutHi.LayoutItem != null)
                        return String.Format("{0}.{1}.{2}", child.Name, view.Name, layoutHi.LayoutItem.Name);
                }
            }
            return null;
        }
        public override LayoutControlGroup GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            var subtargetsArray = subtargets.ToArray();
            if (target is GridControl && subtargetsArray.Length >= 2)
            {
                var viewName = subtargetsArray[0];
                var groupName = subtargetsArray[1];
                var grid = (GridControl)target;
                var view = grid.FindView(viewName) as LayoutView;
                if (view != null)
                {
                    // A linear search by name that stops at the first item with a matching name.
                    // If that item is not a LayoutControlGroup, the "as" cast makes the result
                    // null.
                    for (int i = 0; i < view.Items.Count; i++)
                    {
                        if (view.Items[i].Name == groupName)
                            return view.Items[i] as LayoutControlGroup;
                    }
                }
            }
            return null;
        }
    }
    internal class WorkflowItemOperator : ControlOperatorBase<WorkflowItem>
    {
        public override Action<WorkflowItem, string> TextSetter => (item, text) => item.Caption = text;
        public override Func<WorkflowItem, string> TextGetter => (item) => item.Caption;

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is WorkflowControl)
            {
                var wcontrol = (WorkflowControl)child;
                // The key is the item's name alone, with no prefix from the workflow control.
                var witem = wcontrol.FindItemAt(location);
                if (witem != null)
                    return witem.Name;
            }
            return null;
        }
        public override WorkflowItem GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // A key of the item name alone reaches here with the container as the target, so the
            // container's workflow control is looked in as well.
            var workflow = target as WorkflowControl ?? (target as Control)?.Controls.OfType<WorkflowControl>().FirstOrDefault();
            if (workflow != null && subtargets.Any())
            {
                var wname = subtargets.First();
                // Only the first subtarget is used, as the item name.
                return workflow.GetItemByName(wname);
            }
            return null;
        }
    }
}
