/*
 * Extension methods that fill a DevExpress lookup repository item with a list and show it as a
 * plain one-column drop-down. The enum overloads each ask EnumLocalizer for localized EnumValue
 * entries and pass them through InitLookup into SetBindingSource. There, the display column comes
 * from DisplayValue and the bound value from DataValue. SetBindingSource also hooks a popup
 * handler that widens the drop-down to match the editor each time it opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Globalization;
using System.Resources;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.DX
{
    /// <summary>
    /// This class contains useful extnsions to make using DevExpress more compatible with enums.
    /// </summary>
    public static class LookupControlUtils
    {
        public static void SetEnumBindingSource(this RepositoryItemLookUpEdit lookup, Type enumType, CultureInfo culture, ResourceManager manager, RuntimeResourceManager runtimeManager)
        {
            var list = EnumLocalizer.GetEnumDisplayValues(enumType, culture, manager, runtimeManager);

            InitLookup(lookup, list);
        }

        public static void SetEnumBindingSource(this RepositoryItemLookUpEdit lookup, Type enumType, string typeSuffix, CultureInfo culture, ResourceManager manager, RuntimeResourceManager runtimeManager)
        {
            var list = EnumLocalizer.GetEnumDisplayValues(enumType, typeSuffix, culture, manager, runtimeManager);

            InitLookup(lookup, list);
        }

        public static void SetEnumBindingSource<T>(this RepositoryItemLookUpEdit lookup, CultureInfo culture, ResourceManager manager, RuntimeResourceManager runtimeManager, params T[] values)
        {
            var list = EnumLocalizer.GetEnumDisplayValues(values, culture, manager, runtimeManager);

            InitLookup(lookup, list);
        }

        public static void SetEnumBindingSourceWithIgnore<T>(this RepositoryItemLookUpEdit lookup, CultureInfo culture, ResourceManager manager, RuntimeResourceManager runtimeManager, params T[] ignoredValues)
        {
            var enumType = typeof(T);

            var values = new List<T>();
            // Values are kept in Enum.GetValues order, minus any equal to an ignored value. If T
            // is not an enum type, Enum.GetValues throws ArgumentException.
            foreach (T value in Enum.GetValues(enumType))
            {
                if (!ignoredValues.Contains(value))
                {
                    values.Add(value);
                }
            }

            var list = EnumLocalizer.GetEnumDisplayValues(values.ToArray(), culture, manager, runtimeManager);
            InitLookup(lookup,list);
        }

        public static void SetBindingSource<T>(this RepositoryItemLookUpEdit lookup, string displayName, string valueName, IList<T> listMembers)
        {
            // The handler is attached on every call, so calling this more than once on the same
            // item attaches it again.
            lookup.QueryPopUp += new System.ComponentModel.CancelEventHandler(lookup_QueryPopUp);   

            lookup.DataSource = listMembers;
            lookup.DisplayMember = displayName;
            lookup.ValueMember = valueName;
            // Clearing the columns first leaves only the display member as the single visible
            // column.
            lookup.Columns.Clear();
            lookup.Columns.Add(new LookUpColumnInfo(displayName));
            lookup.ShowHeader = false;
            lookup.ShowLines = false;
            lookup.ShowFooter = false;
            // Sizing the drop-down to the item count shows the whole list without a scroll bar.
            lookup.DropDownRows = listMembers.Count;
        }

        static void lookup_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The repository item raises QueryPopUp with the live LookUpEdit as sender, so its
            // current width is known only here.
            var lookup = (LookUpEdit) sender;
            // For an editor 120 wide, the popup minimum width becomes 107 and PopupWidth 120,
            // keeping the existing minimum height.
            lookup.Properties.PopupFormMinSize = new System.Drawing.Size(lookup.Width-13, lookup.Properties.PopupFormMinSize.Height);
            lookup.Properties.PopupWidth = lookup.Width;
        }

        static void InitLookup(RepositoryItemLookUpEdit lookup, IList<EnumValue> list)
        {
            lookup.SetBindingSource("DisplayValue", "DataValue", list);
        }
    }
}
