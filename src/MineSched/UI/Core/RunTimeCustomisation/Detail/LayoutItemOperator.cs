/*
 * Edits captions of DevExpress layout items at run time. A hit inside a LayoutControl becomes
 * "layoutName.itemName", or the hosted control's plain Name when the item wraps a control, and
 * GetPossibleTarget maps either form back to a layout item, either by searching the item tree for
 * the first subtarget or by asking the hosted control's parent LayoutControl for its item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraLayout;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class LayoutItemOperator : ControlOperatorBase<BaseLayoutItem>
    {
        public override Action<BaseLayoutItem, string> TextSetter
        {
            get
            {
                return (item, text) => item.Text = text;
            }
        }

        public override Func<BaseLayoutItem, string> TextGetter
        {
            get
            {
                return item => item.Text;
            }
        }

        public override string GetTargetAt(System.Windows.Forms.Control containerControl, System.Windows.Forms.Control child, System.Drawing.Point location)
        {
            string result = null;

            if (child is LayoutControl)
            {
                LayoutControl control = (LayoutControl)child;
                DevExpress.XtraLayout.HitInfo.BaseLayoutItemHitInfo hitInfo = control.CalcHitInfo(location);
                if (hitInfo.Item != null)
                {
                    result = string.Format("{0}.{1}", control.Name, hitInfo.Item.Name);

                    // If the hit item hosts a control, the id normally becomes that control's Name
                    // alone, e.g. "editName" instead of "layout1.itemEdit"; items without a
                    // control keep the dotted form.
                    if (hitInfo.Item is LayoutControlItem && ((LayoutControlItem)hitInfo.Item).Control != null)
                    {
                        System.Windows.Forms.Control hostedControl = ((LayoutControlItem)hitInfo.Item).Control;
                        bool useControlName = true;

                        // When the helper allows translating the hosted control's label, the
                        // dotted layout item id is kept instead of the control name.
                        if (MineSchedCheckEditOperator.AllowTranslatingOfLabel(hostedControl))
                        {
                            useControlName = false; 
                        }

                        if (useControlName)
                        {
                            result = hostedControl.Name;
                        }
                    }
                }
            }

            return result;
        }

        public override BaseLayoutItem GetPossibleTarget(System.Windows.Forms.Control container, object target, IEnumerable<string> subtargets)
        {
            // The dotted form arrives as target = the LayoutControl and subtargets = [item name];
            // only the first subtarget is used.
            if (target is LayoutControl && subtargets.Any())
            {
                string itemName = subtargets.First();
                LayoutControl control = (LayoutControl)target;
                BaseLayoutItem item = FindItemByName(control.Root, itemName);
                if (item != null)
                {
                    return item;
                }
            }
            else if (target is System.Windows.Forms.Control)
            {
                System.Windows.Forms.Control targetControl = (System.Windows.Forms.Control)target;
                // The plain form arrives as the hosted control itself; its layout item is returned
                // only when the item's text is visible, otherwise the result is null.
                if (targetControl.Parent is LayoutControl)
                {
                    LayoutControl layoutControl = (LayoutControl)targetControl.Parent;
                    LayoutControlItem layoutItem = layoutControl.GetItemByControl(targetControl);
                    if (layoutItem != null && layoutItem.TextVisible)
                    {
                        return layoutItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search: the group itself, then each item in order, descending into a nested
        /// group before its next sibling. The first name match wins, so a duplicate name resolves
        /// to the earliest in this order; null if nothing matches.
        /// </summary>
        private BaseLayoutItem FindItemByName(LayoutGroup layout, string itemName)
        {
            if (layout.Name == itemName)
            {
                return layout;
            }

            foreach (BaseLayoutItem item in layout.Items)
            {
                if (item.Name == itemName)
                {
                    return item;
                }

                if (item.IsGroup)
                {
                    BaseLayoutItem found = FindItemByName((LayoutGroup)item, itemName);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
