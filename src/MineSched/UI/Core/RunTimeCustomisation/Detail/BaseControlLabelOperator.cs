/*
 * Lets run-time customisation rename DevExpress buttons: the hit test and the target lookup accept
 * only BaseButton instances, and the text setter widens a SimpleButton when its new caption no
 * longer fits.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class BaseControlLabelOperator : ControlOperatorBase<BaseControl>
    {
        public override Action<BaseControl, string> TextSetter
        {
            get
            {
                return (item, text) =>
                    {
                        item.Text = text;
                        // Next code makes SimpleButton to adapt to text changes.             
                        if (item is SimpleButton)
                        {
                            System.Drawing.Size bestSize = item.CalcBestSize();
                            // Resizing happens only when the best size is wider than the current
                            // width, so a shorter caption leaves the button as it is.
                            if (bestSize.Width > item.Width)
                            {
                                System.Drawing.Size maxSize = item.MaximumSize;
                                // A MaximumSize width of 0 means no limit and is left at 0;
                                // otherwise it is raised to the best width so the new width is not
                                // clamped, e.g. max 80 and best 120 give max 120.
                                if (maxSize.Width > 0)
                                {
                                    maxSize.Width = Math.Max(maxSize.Width, bestSize.Width);
                                }
                                item.MaximumSize = maxSize;
                                // The minimum width is pinned to the best width while the existing
                                // minimum height is kept, so the button cannot be shrunk below its
                                // text.
                                item.MinimumSize = new System.Drawing.Size(bestSize.Width, item.MinimumSize.Height);
                                item.Width = bestSize.Width;
                            }
                        }
                    };
            }
        }

        public override Func<BaseControl, string> TextGetter
        {
            get
            {
                return item => item.Text;
            }
        }


        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            // Only buttons are claimed; any other BaseControl, such as an editor, gives null here
            // even though the declared type is BaseControl.
            if (child is BaseButton)
            {
                return child.Name;
            }
            return null;
        }

        public override BaseControl GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is BaseButton)
            {
                return (BaseButton)target;
            }
            return null;
        }
    }
}
