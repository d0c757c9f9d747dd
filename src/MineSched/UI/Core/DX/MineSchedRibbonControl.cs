/*
 * Extends the ribbon so that pages with empty text are not selectable: switching to such a page is
 * cancelled and hovering over it sets no hot object. The custom view info lowers the minimum
 * height when the selected page shows no visible group. After each page change, CheckHeight is
 * called so the height is recalculated against that rule.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using System.Windows.Forms;

using MineSched.UI.Core.DX;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Ribbon.Drawing;

namespace MineSched.UI.Core.DX
{
    public class MineSchedRibbonControl : RibbonControl
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

        }

        protected override RibbonViewInfo CreateViewInfo()
        {
            return new MineSchedRibbonViewInfo(this);
        }

        protected override void OnSelectedPageChanged()
        {
            base.OnSelectedPageChanged();

            // Recalculating the height after every page change lets the ribbon shrink or grow as
            // pages with and without visible groups are selected.
            CheckHeight();
        }

        protected override void RaiseSelectedPageChanging(RibbonPageChangingEventArgs e)
        {
            base.RaiseSelectedPageChanging(e);
            // A page whose Text is exactly "" can never be selected. A page whose text is only
            // whitespace is still allowed.
            if (e.Page.Text == "")
            {
                e.Cancel = true;
            }
        }
    }

    class MineSchedRibbonViewInfo : RibbonViewInfo
    {
        internal MineSchedRibbonViewInfo(MineSchedRibbonControl ribbon)
            : base(ribbon)
        {
        }

        public override RibbonHitInfo HotObject
        {
            get
            {
                return base.HotObject;
            }
            set
            {
                // Hovering over an empty-text page leaves no hot object, so that page gets no
                // hover highlight.
                if (value != null && value.Page != null && value.Page.Text == "")
                {
                    base.HotObject = null;
                    return;
                }

                base.HotObject = value;
            }
        }

        protected override void OnHotObjectChanging(RibbonHitInfo prev, RibbonHitInfo current)
        {

            base.OnHotObjectChanging(prev, current);
        }

        /// <summary>
        /// When the selected page has no visible group, the panel's height is removed from the base
        /// minimum. Five pixels are added back if the page is visible. For example, with a base of
        /// 150 and a panel 100 high, a visible page with no visible group gives 150 - 100 + 5 = 55.
        /// With no selected page, or a hidden one, the result is 50. If the base does not exceed
        /// the panel height, it is returned unchanged.
        /// </summary>
        protected override int CalcMinHeight()
        {
            int value = base.CalcMinHeight();
            
            bool existsVisibleGroup = false;
            bool existsSelectedPage = false;
            if (Ribbon.SelectedPage != null)
            {
                if (Ribbon.SelectedPage.Visible)
                {
                    
                    foreach (RibbonPageGroup item in Ribbon.SelectedPage.Groups)
                    {
                        if (item.Visible)
                        {
                            existsVisibleGroup = true;
                            break; 
                        }

                    }
                    existsSelectedPage = true;
                }
            }
           
            if (!existsVisibleGroup)
            {
                if (value > Panel.Bounds.Height)
                {
                    value -= Panel.Bounds.Height;

                    if (existsSelectedPage)
                    {
                        value += 5;
                    }
                }
            }
            return value;
        }
    }
}
