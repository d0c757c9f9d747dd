/*
 * Exposes the Text of DevExpress LabelControls for run-time editing; the hit test returns the
 * label's Name and the target lookup accepts only a LabelControl, giving null for anything else.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class LabelControlOperator : ControlOperatorBase<LabelControl>
    {
        public override Action<LabelControl, string> TextSetter
        {
            get
            {
                return (item, text) => item.Text = text;
            }
        }

        public override Func<LabelControl, string> TextGetter
        {
            get
            {
                return item => item.Text;
            }
        }


        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            // A null result means this operator does not claim the control under the cursor.
            if (child is LabelControl)
            {
                return child.Name;
            }
            return null;
        }

        /// <summary>
        /// The container and subtargets are unused: the object passed in must already be the label
        /// itself.
        /// </summary>
        public override LabelControl GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is LabelControl)
            {
                return (LabelControl)target;
            }
            return null;
        }
    }
}
