/*
 * Supplies super tip editing for any DevExpress BaseControl: the hit test names the control under
 * the cursor, and the target lookup hands that same control back so the delegates can read or
 * replace its tip through SuperTipHelper.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using MineSched.UI.DX;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class BaseControlSuperTipOperator : ControlOperatorBase<BaseControl>
    {
        public override Action<BaseControl, SuperToolTipSetupArgs> SuperTipSetter
        {
            get
            {
                return (item, tipArgs) =>
                {
                    item.SuperTip = SuperTipHelper.UpdateSuperTip(item.SuperTip, tipArgs);
                };
            }
        }

        public override Func<BaseControl, SuperToolTipSetupArgs> SuperTipGetter
        {
            get
            {
                return item => SuperTipHelper.GetArgs(item.SuperTip);
            }
        }

        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            if (child is BaseControl)
            {
                return child.Name;
            }

            // When the child is not itself a BaseControl but its parent is a BaseEdit, the
            // editor's name is reported instead, so the tip is attached to the editor.
            if (child.Parent is BaseEdit)
            {
                return child.Parent.Name;
            }

            return null;
        }

        public override BaseControl GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is BaseControl)
            {
                return (BaseControl)target;
            }

            return null;
        }
    }
}
