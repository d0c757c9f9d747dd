/*
 * Finds which enum entry sits under a point in an open dropdown popup, so that its display text
 * can be customised at run time. GetTargetAt handles two kinds of popup: a lookup edit's popup
 * form and a combo box's list box. For either one it builds the same identifier:
 * RuntimeResourcesContainer.ENUM, then NAMESPACE, then the enum type's full name, a dot and the
 * value name. The text accessors read and write an EnumValue's DisplayValue, while
 * GetPossibleTarget never resolves a control back to an item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using MineSched.WinForms;
using RadioGroupViewInfo = DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class EnumOperator : ControlOperatorBase<EnumValue>
    {
        /// <summary>
        /// Customised text is written to DisplayValue, while the identifiers below are built from
        /// StringValue instead.
        /// </summary>
        public override Action<EnumValue, string> TextSetter
        {
            get
            {
                return (item, text) => item.DisplayValue = text;
            }
        }

        public override Func<EnumValue, string> TextGetter
        {
            get
            {
                return (item) => item.DisplayValue;
            }
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is PopupLookUpEditForm)
            {
                var formChild = (PopupLookUpEditForm)child;
                RepositoryItemLookUpEdit edit = formChild.Properties;
                IList view = WinFormsHelper.GetCollectionFromSource(edit.DataSource) as IList;
                // The popup's ViewInfo is not public, so it is fetched by reflection. If no such
                // property of that type exists, infoProp is null and the method falls through to
                // the empty string.
                var infoProp = formChild.GetType().GetProperty("ViewInfo", BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(PopupLookUpEditFormViewInfo), new Type[0], null);

                if (infoProp != null)
                {
                    var viewInfo = infoProp.GetValue(formChild, null) as PopupLookUpEditFormViewInfo;

                    if (viewInfo != null)
                    {
                        // FindRow gives the row under the point, and its RowIndex is then used to
                        // index the data source list, so rows and list entries must be in the same
                        // order.
                        LookUpRowInfo rowInfo = viewInfo.FindRow(location);

                        if (rowInfo != null)
                        {
                            object item = view[rowInfo.RowIndex];

                            if (item is EnumValue)
                            {
                                EnumValue enumValue = (EnumValue)item;

                                // For example, an entry of enum type A.B.Kind with StringValue
                                // "Open" yields ENUM + NAMESPACE + "A.B.Kind.Open".
                                return string.Format("{0}{1}{2}.{3}",
                                    RuntimeResourcesContainer.ENUM,
                                    RuntimeResourcesContainer.NAMESPACE,
                                    enumValue.EnumType.FullName,
                                    enumValue.StringValue);
                            }
                        }
                    }
                }
            }
            else if (child is PopupListBox)
            {
                var listBox = (PopupListBox)child;

                // Items are scanned in order. An item whose rectangle holds the point but whose
                // value is neither an EnumValue nor a plain enum does not stop the loop.
                for (int i = 0; i < listBox.ItemCount; i++)
                {
                    if (listBox.GetItemRectangle(i).Contains(location) && listBox.GetItemValue(i) is ComboBoxItem)
                    {
                        var boxItem = (ComboBoxItem)listBox.GetItemValue(i);

                        if (boxItem.Value is EnumValue)
                        {
                            var enumValue = (EnumValue)boxItem.Value;

                            return string.Format("{0}{1}{2}.{3}",
                                RuntimeResourcesContainer.ENUM,
                                RuntimeResourcesContainer.NAMESPACE,
                                enumValue.EnumType.FullName,
                                enumValue.StringValue);
                        }
                        else if (boxItem.Value.GetType().IsEnum)
                        {
                            // A plain enum value stored directly in the combo item uses its type's
                            // full name and ToString(), which gives the same shape as the
                            // EnumValue case.
                            return string.Format("{0}{1}{2}.{3}",
                                RuntimeResourcesContainer.ENUM,
                                RuntimeResourcesContainer.NAMESPACE,
                                boxItem.Value.GetType().FullName,
                                boxItem.Value.ToString());
                        }
                    }
                }
            }

            // When nothing matched, this returns an empty string, whereas the grid, label and
            // radio group operators return null.
            return string.Empty;
        }

        public override EnumValue GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // Returns the default regardless of container, target or subtargets, so no stored name
            // leads back to an enum entry through this operator.
            return default(EnumValue);
        }
    }
}
