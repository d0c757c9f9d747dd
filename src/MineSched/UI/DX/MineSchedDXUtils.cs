/*
 * Extension helpers for DevExpress controls. Save and Load store and restore a
 * SplitContainerControl's splitter position as an XML attribute. Save picks the attribute by
 * orientation and fixed panel, and Load restores from the first recognised attribute it finds.
 * Positions with a fixed panel are kept in pixels. Without a fixed panel they are kept as a
 * fraction of the control's width or height, so the split keeps its proportion when the size
 * changes. Other helpers fill a radio item with a value and its localized description, and find a
 * tree column by name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Globalization;
using System.Resources;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Text;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.Utils.Serializing;
using System.Media;
using DevExpress.XtraEditors.Base;
using DevExpress.Data;
using System.Globalization;
using DevExpress.Utils.Localization.Internal;

using MineSched.UI.Core.DX.Editors;
using MineSched.Util;


namespace MineSched.UI.DX
{
    public static class MineSchedDXUtils
    {
        /// <summary>
        /// The return type is object because the result is either an XAttribute or null. Null is
        /// returned when no panel is fixed and IsTooSmall holds. For example, an unfixed horizontal
        /// split at 100 in a control 400 wide saves splitleftright = 0.25.
        /// </summary>
        public static object Save(this SplitContainerControl control)
        {

            if (control.Horizontal)
            {
                switch (control.FixedPanel)
                {
                    case SplitFixedPanel.Panel1:
                        return new XAttribute("splitleft", control.SplitterPosition);
                    case SplitFixedPanel.Panel2:
                        return new XAttribute("splitright", control.SplitterPosition);
                    default:
                        return IsTooSmall(control) ? null : new XAttribute("splitleftright", (float)control.SplitterPosition / control.Width);

                }

            }
            else
            {
                switch (control.FixedPanel)
                {
                    case SplitFixedPanel.Panel1:
                        return new XAttribute("splittop", control.SplitterPosition);
                    case SplitFixedPanel.Panel2:
                        return new XAttribute("splitbottom", control.SplitterPosition);
                    default:
                        return IsTooSmall(control) ? null : new XAttribute("splittopbottom", (float)control.SplitterPosition / control.Height);

                }
            }


        }



        public static void Load(this SplitContainerControl control, XElement x)
        {

            // A null element leaves the splitter untouched. Otherwise only the first attribute
            // found in this order is applied, and orientation is not checked, so a splittop value
            // is also applied to a horizontal control.
            if (x != null)
            {

                // "splitpos" is accepted only when Panel1 is fixed. In any other case the chain
                // moves on to the named attributes.
                if (x.Attribute("splitpos") != null && control.FixedPanel == SplitFixedPanel.Panel1)
                    control.SplitterPosition = (int)x.Attribute("splitpos");


                else if (x.Attribute("splitleft") != null)
                {
                    // The explicit int conversion of an XAttribute throws FormatException when the
                    // text is not an integer.
                    control.SplitterPosition = (int)x.Attribute("splitleft");
                }
                else if (x.Attribute("splitright") != null)
                {
                    control.SplitterPosition = (int)x.Attribute("splitright");
                }
                else if (x.Attribute("splitleftright") != null)
                {
                    // A saved fraction is scaled by the current width and truncated. For example,
                    // 0.25 on a control 810 wide gives 202.
                    control.SplitterPosition = (int)((float)control.Width * (float)(x.Attribute("splitleftright")));
                }
                else if (x.Attribute("splittop") != null)
                {
                    control.SplitterPosition = (int)x.Attribute("splittop");
                }
                else if (x.Attribute("splitbottom") != null)
                {
                    control.SplitterPosition = (int)x.Attribute("splitbottom");
                }
                else if (x.Attribute("splittopbottom") != null)
                {
                    control.SplitterPosition = (int)((float)control.Height * (float)(x.Attribute("splittopbottom")));
                }


            }
        }


        public static void SetValue<T>(
            this RadioGroupItem item,
            T value,
            CultureInfo cultureInfo,
            ResourceManager resourceManager,
            RuntimeResourceManager runtimeResourceManager)
        {
            // The description comes from EnumLocalizer, using the given culture and the compiled
            // and runtime resource managers.
            item.Value = value;
            item.Description = EnumLocalizer.GetEnumDisplayValue<T>(value, cultureInfo, resourceManager, runtimeResourceManager);
        }

        public static TreeListColumn FindColumn(this TreeList tree, string name)
        {
            // This matches on the column's Name, not its caption, and returns null when no column
            // matches.
            return tree.Columns.Cast<TreeListColumn>().FirstOrDefault(c => c.Name == name);
        }

        internal static bool IsTooSmall(this SplitContainerControl control)
        {
            // This applies only when no panel is fixed. A horizontal control counts as too small
            // at width 5 or less, and a vertical one at height 5 or less.
            return (control.FixedPanel == SplitFixedPanel.None && (control.Horizontal && control.Width <= 5 || !control.Horizontal && !(control.Height > 5)));
        }

    }
}
