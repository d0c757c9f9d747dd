/*
 * Turns a point inside a DevExpress bar link control into the name of the bar item under it, and
 * gives bar edit items access to their editor's null text. GetTargetAt hit-tests the link, then
 * walks up the parent chain to prefix the name with an enclosing CommonListControls.
 * BarEditItemOperator only supplies the typed null-text accessors that the base class wraps for
 * the interface.
 */
namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MineSched.UI.DX;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Controls;

    internal partial class BarItemOperatorBase<TItemType> : ControlOperatorBase<TItemType> where TItemType : BarItem
    {
        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is CustomLinksControl)
            {
                CustomLinksControl linkControl = (CustomLinksControl)child;
                // GetLinkByPoint works in screen coordinates, so the location, relative to the
                // child, is converted first.
                BarItemLink link = linkControl.GetLinkByPoint(child.PointToScreen(location));
                if (link != null && link.Item != null && link.Item is TItemType)
                {
                    Control c = child;
                    // Stops at the container or at the first CommonListControls ancestor. If it
                    // finds neither, c ends as null. For example, an item "btnAdd" under a
                    // CommonListControls named "lists" gives "lists.btnAdd", and otherwise just
                    // "btnAdd".
                    for (; c != null && !ReferenceEquals(c, containerControl) && !(c is CommonListControls); c = c.Parent) { }
                    if (c is CommonListControls)
                        return string.Format("{0}.{1}", c.Name, link.Item.Name);
                    else
                        return string.Format("{0}", link.Item.Name);
                }
            }

            // Reached when the child is not a link control, no link is hit, or the hit item is not
            // a TItemType.
            return null;
        }
    }

    internal class BarEditItemOperator: BarItemOperatorBase<BarEditItem>
    {
        public override Action<BarEditItem, string> NullTextSetter
        {
            get
            {
                // Writes the null text of the item's editor (Edit), not of the bar item. Each get
                // builds a new delegate.
                return new System.Action<BarEditItem, string>((item, text) => 
                    {
                        item.Edit.NullText = text;
                    }
                );
            }
        }

        public override Func<BarEditItem, string> NullTextGetter
        {
            get
            {
                return new Func<BarEditItem, string>((item) => 
                    {
                        return item.Edit.NullText;
                    }
                );
            }
        }
    }
}
