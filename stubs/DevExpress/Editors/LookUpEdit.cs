// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors, .Popup): lookup editors. They list the
// rows of a data source in a drop-down (columns of the rows' fields); EditValue is the picked row's ValueMember
// field and the editor shows its DisplayMember field.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The drop-down of a lookup: its data source's rows in columns; a click picks a row.</summary>
    public class PopupLookUpEditForm : PopupBaseForm
    {
        private readonly ListView list;
        private object picked;
        private bool hasPick;

        public PopupLookUpEditForm(LookUpEditBase ownerEdit) : base(ownerEdit)
        {
            list = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false,
                BorderStyle = System.Windows.Forms.BorderStyle.None
            };
            list.MouseClick += (s, e) =>
            {
                ListViewItem item = list.GetItemAt(e.X, e.Y);
                if (item != null)
                    Pick(item.Index);
            };
            // The form sees keys first (KeyPreview) and closes on Enter: the highlighted row is picked before that.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && list.SelectedIndices.Count > 0)
                {
                    Pick(list.SelectedIndices[0]);
                    e.Handled = true;
                }
            };
            Controls.Add(list);
        }

        /// <summary>Shown at its size, the last column takes the width the others leave, as the real drop-down's
        /// columns fill it; then the current row is scrolled into view (Mono's list scrolls only once shown).</summary>
        public override void ShowPopupForm()
        {
            if (list.Columns.Count > 0)
                list.Columns[list.Columns.Count - 1].Width += Math.Max(0, list.ClientSize.Width - list.Columns.Cast<ColumnHeader>().Sum(c => c.Width));
            base.ShowPopupForm();
            if (list.SelectedIndices.Count > 0)
                list.EnsureVisible(list.SelectedIndices[0]);
        }

        public new LookUpEditBase OwnerEdit { get { return (LookUpEditBase)base.OwnerEdit; } }

        public RepositoryItemLookUpEdit Properties { get { return OwnerEdit.Properties as RepositoryItemLookUpEdit; } }

        /// <summary>Where the rows are on screen (read by reflection in the code).</summary>
        protected PopupLookUpEditFormViewInfo ViewInfo
        {
            get
            {
                return new PopupLookUpEditFormViewInfo(
                    p => { ListViewItem item = list.GetItemAt(p.X, p.Y); return item != null ? item.Index : -1; },
                    i => list.Items[i].Bounds);
            }
        }

        public override object ResultValue { get { return hasPick ? picked : OwnerEdit.EditValue; } }

        public void Fill()
        {
            hasPick = false;
            RepositoryItemLookUpEditBase props = OwnerEdit.Properties;
            list.BeginUpdate();
            list.Columns.Clear();
            list.Items.Clear();
            var fields = new ArrayList();
            var lookUp = props as RepositoryItemLookUpEdit;
            if (lookUp != null)
                foreach (LookUpColumnInfo column in lookUp.Columns)
                    if (column.Visible)
                    {
                        fields.Add(column);
                        list.Columns.Add(column.Caption ?? column.FieldName, column.Width > 0 ? Math.Max(column.Width, 40) : 100,
                            column.Alignment == HorzAlignment.Far ? HorizontalAlignment.Right : column.Alignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left);
                    }
            if (fields.Count == 0)
            {
                fields.Add(new LookUpColumnInfo(props.DisplayMember));
                list.Columns.Add(props.DisplayMember ?? string.Empty, Math.Max(100, OwnerEdit.Width - 24));
            }
            list.HeaderStyle = lookUp == null || lookUp.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            list.GridLines = lookUp != null && lookUp.ShowLines;
            IList rows = props.GetRows();
            foreach (object row in rows)
            {
                var item = new ListViewItem();
                for (int i = 0; i < fields.Count; i++)
                {
                    var column = (LookUpColumnInfo)fields[i];
                    object value = string.IsNullOrEmpty(column.FieldName) ? row : props.GetFieldValue(row, column.FieldName);
                    var format = new FormatInfo { FormatType = column.FormatType, FormatString = column.FormatString ?? string.Empty };
                    string text = format.GetDisplayText(value);
                    if (i == 0) item.Text = text; else item.SubItems.Add(text);
                }
                list.Items.Add(item);
            }
            int index = props.IndexOfKey(OwnerEdit.EditValue);
            if (index >= 0 && index < list.Items.Count)
            {
                list.Items[index].Selected = true;
                list.Items[index].Focused = true;
            }
            if (props.BestFitMode != BestFitMode.None && list.Items.Count > 0)
                list.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            list.EndUpdate();
        }

        private void Pick(int index)
        {
            RepositoryItemLookUpEditBase props = OwnerEdit.Properties;
            IList rows = props.GetRows();
            if (index < 0 || index >= rows.Count)
                return;
            picked = props.GetKeyValue(rows[index]);
            hasPick = true;
            ClosePopup(PopupCloseMode.Normal);
        }

        protected override Size CalcFormSizeCore()
        {
            RepositoryItemLookUpEditBase props = OwnerEdit.Properties;
            var lookUp = props as RepositoryItemLookUpEdit;
            int rows = Math.Max(1, Math.Min(lookUp != null ? lookUp.DropDownRows : 7, Math.Max(1, list.Items.Count)));
            // DropDownItemHeight (copied in Assign) plays no part in this stub: row height always
            // comes from the ListView, whereas DevExpress sizes the drop-down's rows by a positive
            // DropDownItemHeight.
            int rowHeight = list.Items.Count > 0 ? list.Items[0].Bounds.Height : Font.Height + 4;
            int header = list.HeaderStyle == ColumnHeaderStyle.None ? 0 : Font.Height + 8;
            int width = props.PopupWidth > 0 ? props.PopupWidth : OwnerEdit.Width;
            int columns = 0;
            foreach (ColumnHeader column in list.Columns)
                columns += column.Width;
            return new Size(Math.Max(width, Math.Min(columns + 4, 600)), header + rows * Math.Max(rowHeight, 16) + 6);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseAutoSearchEdit
    {
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        /// <summary>The index of the row whose key is EditValue, or -1.</summary>
        public int ItemIndex
        {
            get { return Properties.IndexOfKey(EditValue); }
            set
            {
                IList rows = Properties.GetRows();
                EditValue = value >= 0 && value < rows.Count ? Properties.GetKeyValue(rows[value]) : null;
            }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupLookUpEditForm(this);
        }

        protected override void UpdatePopupForm()
        {
            ((PopupLookUpEditForm)PopupForm).Fill();
        }

        /// <summary>Typed text is a value only as an item's display text (its key) or blank; other text leaves the value
        /// as it was, as a lookup keeps only a value of its list.</summary>
        protected override object TextToEditValue(string text)
        {
            object row = Properties.GetRowByDisplayText(text);
            return row != null ? Properties.GetKeyValue(row) : text.Trim().Length == 0 ? text : EditValue;
        }

        /// <summary>Typed text is looked up among the display texts; unknown text goes to ProcessNewValue.</summary>
        protected override void ParseEditorValue()
        {
            var text = EditValue as string;
            if (text == null || Properties.IndexOfKey(text) >= 0)
                return;
            if (text.Length == 0)
            {
                EditValue = null;
                return;
            }
            object row = Properties.GetRowByDisplayText(text);
            if (row == null)
            {
                var e = new ProcessNewValueEventArgs(text);
                Properties.RaiseProcessNewValue(e);
                if (e.Handled)
                    row = Properties.GetRowByDisplayText(text);
            }
            EditValue = row != null ? Properties.GetKeyValue(row) : OldEditValue;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
    }

    /// <summary>A lookup whose drop-down the grid stand-in shows as a grid view (the View is added there).</summary>
    public partial class GridLookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private static readonly object ProcessNewValueKey = new object();
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public RepositoryItemLookUpEditBase()
        {
            TextEditStyle = TextEditStyles.Standard;
        }

        public event ProcessNewValueEventHandler ProcessNewValue { add { Events.AddHandler(ProcessNewValueKey, value); } remove { Events.RemoveHandler(ProcessNewValueKey, value); } }

        public virtual object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public BestFitMode BestFitMode { get; set; }

        public int PopupWidth { get; set; }

        public int PopupFormWidth
        {
            get { return PopupWidth; }
            set { PopupWidth = value; }
        }

        public bool CaseSensitiveSearch { get; set; }

        /// <summary>The rows of the data source.</summary>
        public IList GetRows()
        {
            if (dataSource == null)
                return new object[0];
            try
            {
                IList list = ListBindingHelper.GetList(dataSource, string.Empty) as IList;
                if (list != null)
                    return list;
            }
            catch (ArgumentException)
            {
            }
            var rows = new ArrayList();
            var enumerable = dataSource as IEnumerable;
            if (enumerable != null)
                foreach (object row in enumerable)
                    rows.Add(row);
            return rows;
        }

        /// <summary>A field of a row (a property, or a column of a data row view); the row itself for no name.</summary>
        public object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property != null ? property.GetValue(row) : null;
        }

        public object GetKeyValue(object row)
        {
            return GetFieldValue(row, valueMember);
        }

        public int IndexOfKey(object keyValue)
        {
            if (keyValue == null)
                return -1;
            IList rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
                if (KeysEqual(GetKeyValue(rows[i]), keyValue))
                    return i;
            return -1;
        }

        private static bool KeysEqual(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
                return Equals(RepositoryItem.ConvertToType(b, a.GetType()), a);
            return false;
        }

        public object GetRowByKeyValue(object keyValue)
        {
            int index = IndexOfKey(keyValue);
            return index >= 0 ? GetRows()[index] : null;
        }

        internal object GetRowByDisplayText(string text)
        {
            foreach (object row in GetRows())
            {
                object display = string.IsNullOrEmpty(displayMember) ? row : GetFieldValue(row, displayMember);
                string displayText = display == null ? string.Empty : DisplayFormat.GetDisplayText(display);
                if (string.Equals(displayText, text, CaseSensitiveSearch ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
                    return row;
            }
            return null;
        }

        protected override string GetValueText(FormatInfo format, object editValue)
        {
            object row = GetRowByKeyValue(editValue);
            if (row == null)
                return editValue is string ? (string)editValue : NullText;
            object display = string.IsNullOrEmpty(displayMember) ? row : GetFieldValue(row, displayMember);
            return display == null ? string.Empty : format.GetDisplayText(display);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemLookUpEditBase;
                if (source == null)
                    return;
                dataSource = source.dataSource;
                displayMember = source.displayMember;
                valueMember = source.valueMember;
                BestFitMode = source.BestFitMode;
                PopupWidth = source.PopupWidth;
                CaseSensitiveSearch = source.CaseSensitiveSearch;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal void RaiseProcessNewValue(ProcessNewValueEventArgs e)
        {
            ((ProcessNewValueEventHandler)Events[ProcessNewValueKey])?.Invoke(GetEventSender(), e);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();

        public RepositoryItemLookUpEdit()
        {
            ShowHeader = true;
            ShowFooter = true;
            ShowLines = true;
            DropDownRows = 7;
            NullText = "[EditValue is null]";
        }

        public override string EditorTypeName { get { return "LookUpEdit"; } }

        public LookUpColumnInfoCollection Columns { get { return columns; } }

        public bool ShowHeader { get; set; }

        /// <summary>
        /// ShowFooter is only stored and copied by Assign: this stub's drop-down never has a
        /// footer, unlike the DevExpress lookup drop-down, which shows one when ShowFooter is true.
        /// </summary>
        public bool ShowFooter { get; set; }

        public bool ShowLines { get; set; }

        public int DropDownRows { get; set; }

        public int DropDownItemHeight { get; set; }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as RepositoryItemLookUpEdit;
                if (source == null)
                    return;
                columns.Clear();
                foreach (LookUpColumnInfo c in source.columns)
                    columns.Add(new LookUpColumnInfo(c.FieldName, c.Caption, c.Width, c.FormatType, c.FormatString, c.Visible, c.Alignment));
                ShowHeader = source.ShowHeader;
                ShowFooter = source.ShowFooter;
                ShowLines = source.ShowLines;
                DropDownRows = source.DropDownRows;
                DropDownItemHeight = source.DropDownItemHeight;
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    /// <summary>A lookup whose drop-down is a grid view; the grid stand-in adds View.</summary>
    public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();

        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }

        public bool ShowFooter { get; set; }
    }
}
