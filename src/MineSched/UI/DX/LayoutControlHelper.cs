namespace MineSched.UI.DX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    /// <summary>
    /// Extension methods for interacting with DX layout controls
    /// </summary>
    public static class LayoutControlHelper
    {
        /// <summary>
        /// Sets the padding of all items in the given control recursively.
        /// </summary>
        /// <param name="layout">The layout.</param>
        /// <param name="padding">The padding.</param>
        public static void ShrinkItemPaddingRecursively(this LayoutControl layout, Padding padding)
        {
            // BeginUpdate and EndUpdate are paired in try/finally, so even if an item throws, the
            // layout is still released.
            try
            {
                layout.BeginUpdate();
                ShrinkItemPaddingRecursively(layout.Items.Cast<BaseLayoutItem>(), padding);
            }
            finally
            {
                layout.EndUpdate();
            }
        }

        /// <summary>
        /// Sets the padding of all items in the given parent recursively.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="padding">The padding.</param>
        private static void ShrinkItemPaddingRecursively(IEnumerable<BaseLayoutItem> items, Padding padding)
        {
            foreach (var item in items)
            {
                // Each side is capped at the given value, never raised. For example, 5,5,5,5
                // capped by 2,8,2,8 gives 2,5,2,5.
                var newPadding = item.Padding;
                newPadding.Top = Math.Min(newPadding.Top, padding.Top);
                newPadding.Bottom = Math.Min(newPadding.Bottom, padding.Bottom);
                newPadding.Left = Math.Min(newPadding.Left, padding.Left);
                newPadding.Right = Math.Min(newPadding.Right, padding.Right);
                item.Padding = newPadding;

                // Groups recurse into their own children, so nested items at any depth get the
                // same cap.
                if (item.IsGroup)
                {
                    var group = (LayoutGroup)item;
                    ShrinkItemPaddingRecursively(group.Items.Cast<BaseLayoutItem>(), padding);
                }
            }            
        }
    }
}
