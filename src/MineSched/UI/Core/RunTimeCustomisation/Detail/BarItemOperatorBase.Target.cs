namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MineSched.UI.DX;
    using DevExpress.XtraBars;

    internal partial class BarItemOperatorBase<TItemType>
    {
        /// <summary>
        /// Resolves the keys GetTargetAt makes: "ItemName" reaches the item as a field of the
        /// container, so the target is the item itself; "ListName.ItemName" reaches the
        /// CommonListControls, whose toolbar holds the item of that name.
        /// </summary>
        public override TItemType GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            if (!subtargets.Any())
                return target as TItemType;

            var list = target as CommonListControls;
            if (list != null)
            {
                var itemName = subtargets.First();
                foreach (var dock in list.Controls.OfType<BarDockControl>())
                {
                    if (dock.Manager != null)
                    {
                        var item = dock.Manager.Items[itemName] as TItemType;
                        if (item != null)
                            return item;
                    }
                }
            }
            return null;
        }
    }
}
