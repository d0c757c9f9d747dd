/*
 * Lets each item of a DevExpress RadioGroup have its Description customised at run time.
 * GetTargetAt finds the item under a point through the group's non-public ViewInfo and names it
 * "group.value". GetPossibleTarget then matches that value text back against the group's items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MineSched.UI.RunTimeCustomisation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using MineSched.UI.DX.Grids;
using RadioGroupViewInfo = DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class RadioGroupItemOperator : ControlOperatorBase<RadioGroupItem>
    {
        public override Action<RadioGroupItem, string> TextSetter
        {
            get
            {
                return (item, text) => item.Description = text;
            }
        }

        public override Func<RadioGroupItem, string> TextGetter
        {
            get
            {
                return (item) => item.Description;
            }
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is RadioGroup)
            {
                var grp = (RadioGroup)child;

                // ViewInfo is not public, so reflection is used; a missing property leaves
                // infoProp null, and the result is null.
                var infoProp = grp.GetType().GetProperty("ViewInfo", BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(RadioGroupViewInfo), new Type[0], null);

                if (infoProp != null)
                {
                    var viewInfo = infoProp.GetValue(grp, null) as RadioGroupViewInfo;

                    if (viewInfo != null)
                    {
                        int index = viewInfo.GetItemIndexByPoint(location);

                        // The range check rejects a negative index, or one past the end of the
                        // item list, before Items is indexed.
                        if (index >= 0 && index < grp.Properties.Items.Count)
                        {
                            RadioGroupItem item = grp.Properties.Items[index];
                            
                            // A null Value becomes an empty string, so an item with no value in
                            // group "rgMode" is named "rgMode.". Lookup compares values by their
                            // ToString() text in the same way.
                            return String.Format("{0}.{1}", grp.Name, item.Value == null ? String.Empty : item.Value.ToString());
                        }
                    }
                }
            }

            return null;
        }

        public override RadioGroupItem GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            if (target is RadioGroup && subtargets.Any())
            {
                var grp = (RadioGroup)target;
                var value = subtargets.First();

                // The first item whose value text equals the subtarget wins, so two items whose
                // values print the same cannot be told apart.
                foreach (RadioGroupItem item in grp.Properties.Items)
                {
                    if ((item.Value == null ? String.Empty : item.Value.ToString()) == value)
                        return item;
                }
            }

            return null;
        }
    }
}
