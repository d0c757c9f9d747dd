// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors, .Popup): the combo box (a list of items
// in a drop-down), the image combo box (items with values and descriptions) and the most-recently-used edit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The list inside a combo box's drop-down.</summary>
    public class PopupListBox : ListBoxControl
    {
        public PopupListBox(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            BorderStyle = BorderStyles.NoBorder;
        }

        public PopupBaseEdit OwnerEdit { get; private set; }
    }

    /// <summary>The drop-down form of a combo box: a list of its item descriptions; a click picks one.</summary>
    public class PopupListBoxForm : PopupBaseForm
    {
        private readonly PopupListBox listBox;
        private object picked;
        private bool hasPick;

        public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            listBox = new PopupListBox(ownerEdit) { Dock = DockStyle.Fill };
            listBox.ListBox.MouseClick += (s, e) =>
            {
                int index = listBox.ListBox.IndexFromPoint(e.Location);
                if (index >= 0)
                    Pick(index);
            };
            // The form sees keys first (KeyPreview) and closes on Enter: the highlighted item is picked before that.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && listBox.SelectedIndex >= 0)
                {
                    Pick(listBox.SelectedIndex);
                    e.Handled = true;
                }
            };
            Controls.Add(listBox);
        }

        private ComboBoxEdit Combo { get { return (ComboBoxEdit)OwnerEdit; } }

        public override object ResultValue { get { return hasPick ? picked : OwnerEdit.EditValue; } }

        /// <summary>Fills the list from the items and selects the current one.</summary>
        public void Fill()
        {
            hasPick = false;
            RepositoryItemComboBox props = Combo.Properties;
            listBox.BeginUpdate();
            listBox.Items.Clear();
            foreach (object item in props.GetListItems())
                listBox.Items.Add(new ListEntry(item, props.GetItemDescriptionCore(item)));
            listBox.EndUpdate();
            listBox.SelectedIndex = props.IndexOfValue(OwnerEdit.EditValue);
        }

        private void Pick(int index)
        {
            picked = ((ListEntry)listBox.Items[index]).Item;
            hasPick = true;
            ClosePopup(PopupCloseMode.Normal);
        }

        protected override Size CalcFormSizeCore()
        {
            int rows = Math.Max(1, Math.Min(Combo.Properties.DropDownRows, Math.Max(1, listBox.Items.Count)));
            int itemHeight = listBox.ListBox.ItemHeight;
            return new Size(Math.Max(OwnerEdit.Width, 60), rows * itemHeight + 4);
        }

        private sealed class ListEntry
        {
            public ListEntry(object item, string text)
            {
                Item = item;
                Text = text;
            }

            public object Item { get; private set; }

            public string Text { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseAutoSearchEdit
    {
        private int selectedIndex = -1;

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }

        public event SpinEventHandler Spin { add { Properties.Spin += value; } remove { Properties.Spin -= value; } }

        public int SelectedIndex
        {
            get { return Properties.IndexOfValue(EditValue); }
            set
            {
                IList items = Properties.GetListItems();
                EditValue = value >= 0 && value < items.Count ? items[value] : null;
            }
        }

        public object SelectedItem
        {
            get { int index = SelectedIndex; return index >= 0 ? Properties.GetListItems()[index] : EditValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != selectedIndex)
            {
                selectedIndex = index;
                Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
            }
            Properties.RaiseSelectedValueChanged(EventArgs.Empty);
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupListBoxForm(this);
        }

        /// <summary>No drop-down opens while there are no items to list (after QueryPopUp, which may add them).</summary>
        protected override void DoShowPopup()
        {
            if (Properties.GetListItems().Count > 0)
                base.DoShowPopup();
        }

        protected override void UpdatePopupForm()
        {
            ((PopupListBoxForm)PopupForm).Fill();
        }

        /// <summary>Typed text that is an item's description becomes that item.</summary>
        protected override void ParseEditorValue()
        {
            if (EditValue is string)
            {
                string text = (string)EditValue;
                foreach (object item in Properties.GetListItems())
                {
                    if (!(item is string) && string.Equals(Properties.GetItemDescriptionCore(item), text, Properties.CaseSensitiveSearch ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
                    {
                        EditValue = item;
                        return;
                    }
                }
            }
            base.ParseEditorValue();
        }

        /// <summary>Up and down keys or the wheel step through the items.</summary>
        protected void DoSpin(bool up)
        {
            var e = new SpinEventArgs(up);
            Properties.RaiseSpin(e);
            if (e.Handled || Properties.ReadOnly)
                return;
            IList items = Properties.GetListItems();
            if (items.Count == 0)
                return;
            int index = SelectedIndex;
            index = up ? Math.Max(0, index - 1) : Math.Min(items.Count - 1, index + 1);
            EditValue = items[index];
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!IsPopupOpen && e.Modifiers == Keys.None && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                DoSpin(e.KeyCode == Keys.Up);
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ContainsFocus && !IsPopupOpen && Properties.AllowMouseWheel)
                DoSpin(e.Delta > 0);
        }

        public void ResetSuperTip()
        {
            SuperTip = null;
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
    }

    /// <summary>A combo box that remembers what was entered.</summary>
    public class MRUEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }

        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }

        public override bool DoValidate()
        {
            bool valid = base.DoValidate();
            if (valid)
                Properties.AddToList(EditValue);
            return valid;
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            Properties.AddToList(EditValue);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private static readonly object SelectedValueChangedKey = new object();
        private static readonly object SpinKey = new object();
        private static readonly object BeforeShowMenuKey = new object();
        internal ComboBoxItemCollection items;

        public RepositoryItemComboBox()
        {
            DropDownRows = 7;
            AllowMouseWheel = true;
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(SelectedIndexChangedKey, value); } remove { Events.RemoveHandler(SelectedIndexChangedKey, value); } }

        public event EventHandler SelectedValueChanged { add { Events.AddHandler(SelectedValueChangedKey, value); } remove { Events.RemoveHandler(SelectedValueChangedKey, value); } }

        public event SpinEventHandler Spin { add { Events.AddHandler(SpinKey, value); } remove { Events.RemoveHandler(SpinKey, value); } }

        public event BeforeShowMenuEventHandler BeforeShowMenu { add { Events.AddHandler(BeforeShowMenuKey, value); } remove { Events.RemoveHandler(BeforeShowMenuKey, value); } }

        public ComboBoxItemCollection Items
        {
            get
            {
                if (items == null)
                {
                    items = CreateItemCollection();
                    items.CollectionChanged += (s, e) => OnPropertiesChanged();
                }
                return items;
            }
        }

        protected virtual ComboBoxItemCollection CreateItemCollection()
        {
            return new ComboBoxItemCollection(this);
        }

        public int DropDownRows { get; set; }

        public bool Sorted { get; set; }

        public bool CaseSensitiveSearch { get; set; }

        public bool AutoComplete { get; set; }

        public bool HighlightedItemStyle { get; set; }

        /// <summary>The items as the drop-down lists them (sorted by description when Sorted).</summary>
        protected internal virtual IList GetListItems()
        {
            var list = new ArrayList(Items);
            if (Sorted)
                list.Sort(Comparer<object>.Create((a, b) => string.Compare(GetItemDescriptionCore(a), GetItemDescriptionCore(b), StringComparison.CurrentCulture)));
            return list;
        }

        protected internal virtual string GetItemDescriptionCore(object item)
        {
            return Items.GetItemDescription(item);
        }

        protected internal virtual int IndexOfValue(object value)
        {
            IList list = GetListItems();
            for (int i = 0; i < list.Count; i++)
                if (Equals(list[i], value))
                    return i;
            return -1;
        }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            if (IndexOfValue(editValue) >= 0)
                return GetItemDescriptionCore(editValue);
            return base.GetValueText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemComboBox;
                if (source == null)
                    return;
                Items.Assign(source.Items);
                DropDownRows = source.DropDownRows;
                Sorted = source.Sorted;
                CaseSensitiveSearch = source.CaseSensitiveSearch;
                AutoComplete = source.AutoComplete;
                HighlightedItemStyle = source.HighlightedItemStyle;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseSelectedIndexChanged(EventArgs e) { ((EventHandler)Events[SelectedIndexChangedKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseSelectedValueChanged(EventArgs e) { ((EventHandler)Events[SelectedValueChangedKey])?.Invoke(GetEventSender(), e); }

        protected internal void RaiseSpin(SpinEventArgs e) { ((SpinEventHandler)Events[SpinKey])?.Invoke(GetEventSender(), e); }
    }

    /// <summary>Combo items with a value and a description; EditValue is the value.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private readonly ImageComboBoxItemCollection imageItems = new ImageComboBoxItemCollection();

        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        public new ImageComboBoxItemCollection Items { get { return imageItems; } }

        public object SmallImages { get; set; }

        public object LargeImages { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        protected internal override IList GetListItems()
        {
            var values = new ArrayList();
            foreach (ImageComboBoxItem item in imageItems)
                values.Add(item.Value);
            return values;
        }

        protected internal override string GetItemDescriptionCore(object value)
        {
            ImageComboBoxItem item = imageItems.GetItem(value);
            return item != null ? item.Description : (value == null ? string.Empty : value.ToString());
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemImageComboBox;
                if (source == null)
                    return;
                imageItems.Clear();
                foreach (ImageComboBoxItem i in source.imageItems)
                    imageItems.Add(new ImageComboBoxItem(i.Description, i.Value, i.ImageIndex));
                SmallImages = source.SmallImages;
                LargeImages = source.LargeImages;
                GlyphAlignment = source.GlyphAlignment;
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public RepositoryItemMRUEdit()
        {
            MaxItemCount = 10;
        }

        public override string EditorTypeName { get { return "MRUEdit"; } }

        public int MaxItemCount { get; set; }

        /// <summary>An editor made from this item (a bar's edit box is made anew whenever its bar is) keeps its list
        /// in this item, so the values entered in it are still listed by the next one.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMRUEdit;
            if (source != null)
                items = source.Items;
        }

        /// <summary>Puts an entered value first in the list.</summary>
        internal void AddToList(object value)
        {
            if (value == null || (value is string && ((string)value).Length == 0))
                return;
            if (((IList)Items).Contains(value))
                Items.Remove(value);
            Items.Insert(0, value);
            while (MaxItemCount > 0 && Items.Count > MaxItemCount)
                Items.RemoveAt(Items.Count - 1);
        }
    }

    /// <summary>A combo box listing the installed font names.</summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            foreach (FontFamily family in FontFamily.Families)
                Items.Add(family.Name);
        }

        public override string EditorTypeName { get { return "FontEdit"; } }
    }
}
