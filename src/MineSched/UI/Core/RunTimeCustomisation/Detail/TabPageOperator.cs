/*
 * Edits tab page captions at run time. A hit on an XtraTabControl, or on one of its pages, is
 * tested against the owning tab control and turned into "tabControlName.pageName";
 * GetPossibleTarget reverses this by matching the first subtarget against that control's pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class TabPageOperator : ControlOperatorBase<XtraTabPage>
    {
        public override Action<XtraTabPage, string> TextSetter
        {
            get
            {
                return (item, text) => item.Text = text;
            }
        }

        public override Func<XtraTabPage, string> TextGetter
        {
            get
            {
                return item => item.Text;
            }
        }


        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            XtraTabControl control = child as XtraTabControl;

            // When the child is a page rather than the tab control, its TabControl is used for the
            // hit test; if that is null the method returns null.
            if (control == null)
            {
                XtraTabPage page = child as XtraTabPage;
                if (page != null)
                {
                    control = page.TabControl;
                }
            }

            if (control != null)
            {
                XtraTabHitInfo hitInfo = control.CalcHitInfo(location);

                // An invalid hit, or one without a page, gives null.
                if (hitInfo.IsValid && hitInfo.Page != null)
                {
                    return string.Format("{0}.{1}", control.Name, hitInfo.Page.Name);
                }               
            }
            return null;
        }

        public override XtraTabPage GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is XtraTabControl && subtargets.Any())
            {
                XtraTabControl control = (XtraTabControl)target;
                string pageName = subtargets.First();

                // Pages are matched by Name in TabPages order, and the first match wins; no match
                // returns null.
                foreach (XtraTabPage page in control.TabPages)
                {
                    if (page.Name == pageName)
                    {
                        return page;
                    }
                }
            }
            return null;
        }
    }
}
