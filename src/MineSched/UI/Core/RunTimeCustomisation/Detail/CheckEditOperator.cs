/*
 * Lets the runtime customisation layer read and write the caption of a CheckEdit and treat one as
 * a target. The resource classes pick this operator from their operator list when a control or
 * candidate object is a CheckEdit.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class CheckEditOperator : ControlOperatorBase<CheckEdit>
    {
        /// <summary>
        /// 文本设置器。
        /// </summary>
        public override Action<CheckEdit, string> TextSetter {
            get { return (item, text) => item.Text = text; }
        }

        /// <summary>
        /// 文本获取器。
        /// </summary>
        public override Func<CheckEdit, string> TextGetter {
            get { return item => item.Text; }
        }
        /// <summary>
        /// 获得容器指定位置的目标选项。
        /// </summary>
        /// <param name="containerControl"></param>
        /// <param name="child"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public override string GetTargetAt(Control containerControl, Control child, System.Drawing.Point location)
        {
            // Container and location are ignored, so any CheckEdit child is a target named by its
            // control Name. An empty Name gives an empty string, which GetPossibleTargetsAt in
            // DXRuntimeResource skips.
            if (child is CheckEdit)
            {
                return string.Format("{0}", child.Name);
            }
            return null;
        }
        /// <summary>
        /// 容器上可能作为目标的目标选项。
        /// </summary>
        /// <param name="container"></param>
        /// <param name="target"></param>
        /// <param name="subtargets"></param>
        /// <returns></returns>
        public override CheckEdit GetPossibleTarget(Control container, object target, System.Collections.Generic.IEnumerable<string> subtargets) {
            // Only the object's type is checked; container and subtargets are not used, so a
            // non-null result means this operator claims the object.
            if (target is CheckEdit) {
                return (CheckEdit)target;
            }
            return null;
        }
    }
}
