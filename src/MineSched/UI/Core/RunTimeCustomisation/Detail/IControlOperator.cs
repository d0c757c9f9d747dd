/*
 * Declares getter and setter delegate pairs for a control's text, super tooltip setup and null
 * text, each taking the target object first. Two lookups map a point in a container to a target
 * name and resolve a possible target from a container, target and subtarget names.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;
using MineSched.Util.RuntimeResources;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    public interface IControlOperator
    {
        Action<object, string> TextSetter { get; }
        Func<object, string> TextGetter { get; }
        Action<object, SuperToolTipSetupArgs> SuperTipSetter { get; }
        Func<object, SuperToolTipSetupArgs> SuperTipGetter { get; }
        Action<object, string> NullTextSetter { get; }
        Func<object, string> NullTextGetter { get; }

        string GetTargetAt(Control containerControl, Control child, Point location);
        object GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets);
    }
}
