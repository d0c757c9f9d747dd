/*
 * Edits vertical grid row captions at run time, working on Properties.Caption rather than a Text
 * property. A hit on a row of a VGridControl becomes "gridName.rowName", and GetPossibleTarget
 * finds that row again by name anywhere in the grid's row tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class VGridRowOperator : ControlOperatorBase<BaseRow>
    {
        public override Action<BaseRow, string> TextSetter
        {
            get
            {
                return (item, text) => item.Properties.Caption = text;
            }
        }

        public override Func<BaseRow, string> TextGetter
        {
            get
            {
                return item => item.Properties.Caption;
            }
        }

        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            if (child is VGridControl)
            {
                VGridControl control = (VGridControl)child;
                VGridHitInfo hitInfo = control.CalcHitInfo(location);
                if (hitInfo.Row != null)
                {
                    // child is the grid itself here, so its Name prefixes the row name; hits
                    // outside any row return null.
                    return string.Format("{0}.{1}", child.Name, hitInfo.Row.Name);
                }
            }

            return null;

        }

        public override BaseRow GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is VGridControl && subtargets.Any())
            {
                VGridControl control = (VGridControl)target;
                // Only the first subtarget is used as the row name; further entries are ignored.
                string rowName = subtargets.First();
                BaseRow result = FindRow(control.Rows, rowName);
                if (result != null)
                {
                    return result; 
                }
            }

            return null;
        }

        /// <summary>
        /// Looks the name up with this collection's indexer first and only on a miss recurses into
        /// each row's ChildRows in order, returning the first match. Example: a row nested under
        /// category A is found by the recursive call on A.ChildRows after the top-level lookup
        /// gives no row.
        /// </summary>
        private BaseRow FindRow(VGridRows rows, string name)
        {
            BaseRow result = rows[name];
            if (result == null)
            {
                foreach (BaseRow row in rows)
                {
                    result = FindRow(row.ChildRows, name);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
    }
}
