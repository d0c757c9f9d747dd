/*
 * Lets run-time customisation read and set the null text of a GridLookUpEdit and recognise such
 * editors as targets. Matching depends on the control's type alone. The container, the subtargets
 * and the point never change the result.
 */
namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using MineSched.UI.DX;
    using DevExpress.XtraEditors;

    internal class GridLookupEditOperator : ControlOperatorBase<GridLookUpEdit>
    {
        public override Action<GridLookUpEdit, string> NullTextSetter
        {
            get
            {
                return new System.Action<GridLookUpEdit, string>((item, text) => 
                    {
                        // Null text lives on the editor's Properties, so it is written there
                        // rather than on the control.
                        item.Properties.NullText = text;
                    }
                );
            }
        }

        public override Func<GridLookUpEdit, string> NullTextGetter
        {
            get
            {
                return new Func<GridLookUpEdit, string>((item) => 
                    {
                        return item.Properties.NullText;
                    }
                );
            }
        }

        public override GridLookUpEdit GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // Any GridLookUpEdit qualifies. Anything else, including null, yields null.
            if (target is GridLookUpEdit)
                return (GridLookUpEdit)target;

            return null;
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            // Uses only the control's own Name, with no container prefix, unlike bar items inside
            // CommonListControls.
            if (child is GridLookUpEdit)
                return string.Format("{0}", child.Name);

            return null;
        }
    }
}
