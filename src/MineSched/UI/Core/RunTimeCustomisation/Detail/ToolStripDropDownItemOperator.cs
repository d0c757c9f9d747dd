/*
 * Gives the runtime customisation layer text access to tool strip drop-down items. It also finds
 * the item under a point in a context menu, so a menu entry can be picked as a customisation
 * target.
 */
using System;
using System.Windows.Forms;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class ToolStripDropDownItemOperator : ControlOperatorBase<ToolStripDropDownItem>
    {
        /// <summary>
        /// 文本设置器。
        /// </summary>
        public override Action<ToolStripDropDownItem, string> TextSetter
        {
            get { return (item, text) => item.Text = text; }
        }

        /// <summary>
        /// 文本获取器。
        /// </summary>
        public override Func<ToolStripDropDownItem, string> TextGetter
        {
            get { return item => item.Text; }
        }

        /// <summary>
        /// 获得容器指定位置的目标选项。
        /// </summary>
        public override string GetTargetAt(Control containerControl, Control child, System.Drawing.Point location)
        {
            // Only a ContextMenuStrip child is searched; any other control, or a point with no
            // item under it, yields null. An item with an empty Name gives an empty string, which
            // GetPossibleTargetsAt ignores.
            var ctx = child as ContextMenuStrip;
            if (ctx != null)
            {
                var item = ctx.GetItemAt(location);
                if (item != null)
                {
                    return string.Format("{0}", item.Name);
                }
            }
            return null;
        }

        /// <summary>
        /// 容器上可能作为目标的目标选项。
        /// </summary>
        public override ToolStripDropDownItem GetPossibleTarget(Control container, object target, System.Collections.Generic.IEnumerable<string> subtargets)
        {
            // Matches by type alone, leaving container and subtargets unused.
            if (target is ToolStripDropDownItem)
            {
                return (ToolStripDropDownItem)target;
            }
            return null;
        }
    }
}
