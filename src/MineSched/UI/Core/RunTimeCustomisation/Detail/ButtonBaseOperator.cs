/*
 * Lets run-time customisation edit the text of standard Windows Forms buttons, check boxes and
 * radio buttons (all ButtonBase): a hit on one yields its Name, and a target object is accepted
 * only if it is a ButtonBase.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class ButtonBaseOperator : ControlOperatorBase<ButtonBase>
    {
        public override Action<ButtonBase, string> TextSetter
        {
            get
            {
                return (item, text) => item.Text = text;
            }
        }

        public override Func<ButtonBase, string> TextGetter
        {
            get
            {
                return item => item.Text;
            }
        }


        /// <summary>
        /// The location is ignored; the child control itself must be the button.
        /// </summary>
        public override string GetTargetAt(Control containerControl, Control child, System.Drawing.Point location)
        {
            if (child is ButtonBase)
            {
                return child.Name;
            }
            return null;
        }

        public override ButtonBase GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is ButtonBase)
            {
                return (ButtonBase)target;
            }
            return null;
        }
    }
}
