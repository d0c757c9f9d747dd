/*
 * Extension methods that make one page of an XtraTabControl the only enabled page and select it.
 * The work runs inside a DisposableAction given the control's BeginUpdate and EndUpdate.
 */
using System;
using DevExpress.XtraTab;
using MineSched.Util;

namespace MineSched.UI.DX
{
    public static class XtraTabControlHelper
    {
        public static void SetActivePage(this XtraTabControl tabControl, XtraTabPage page)
        {
            // Throws for a null page or one the control does not contain, before any page is
            // touched, so the tab state stays unchanged.
            if (page == null || !tabControl.Contains(page))
            {
                throw new InvalidOperationException("Cannot activate a tab page that is null, or not a child of the tabbed control.");
            }

            using (new DisposableAction(new Action(tabControl.BeginUpdate), new Action(tabControl.EndUpdate)))
            {
                foreach (XtraTabPage tabPage in tabControl.TabPages)
                {
                    if (!ReferenceEquals(tabPage, page))
                    {
                        tabPage.PageEnabled = false;
                    }
                }
                // The target page is enabled and then selected, while every other page stays
                // disabled.
                page.PageEnabled = true;
                tabControl.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Activates pageTrue when the condition holds and pageFalse otherwise, with the same
        /// checks as SetActivePage.
        /// </summary>
        public static void ChooseActivePage(this XtraTabControl tabControl, XtraTabPage pageTrue, XtraTabPage pageFalse, bool condition)
        {
            SetActivePage(tabControl, condition ? pageTrue : pageFalse);
        }
    }
}
