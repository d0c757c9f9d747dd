/*
 * Exposes the null text of a LookUpEdit for run-time customisation and matches such editors purely
 * by type. The container, the subtargets and the hit location are ignored when deciding whether
 * the control is a target.
 */
namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using MineSched.UI.DX;
    using DevExpress.XtraEditors;

    internal class LookupEditOperator : ControlOperatorBase<LookUpEdit>
    {
        public override Action<LookUpEdit, string> NullTextSetter
        {
            get
            {
                return new System.Action<LookUpEdit, string>((item, text) => 
                    {
                        // The prompt is stored in Properties.NullText, and both accessors go
                        // through that same property.
                        item.Properties.NullText = text;
                    }
                );
            }
        }

        public override Func<LookUpEdit, string> NullTextGetter
        {
            get
            {
                return new Func<LookUpEdit, string>((item) => 
                    {
                        return item.Properties.NullText;
                    }
                );
            }
        }

        public override LookUpEdit GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // A null or non-LookUpEdit target fails the type test and returns null.
            if (target is LookUpEdit)
                return (LookUpEdit)target;

            return null;
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            // The name is the control's Name alone, so two editors with the same Name in different
            // containers are indistinguishable.
            if (child is LookUpEdit)
                return string.Format("{0}", child.Name);

            return null;
        }
    }
}
