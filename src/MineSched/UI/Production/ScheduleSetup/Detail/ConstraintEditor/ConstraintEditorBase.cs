using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Model.Constraints;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
    /// <summary>
    /// Base of the detail editors that ConstraintEditor shows for the chosen constraint type. The
    /// parent sets ScenarioReference first and DataSource last; an editor binds its controls to the
    /// constraint in ConnectDataSource and lets go of it in DisconnectDataSource. The editors
    /// built with AddRow bind through Fields, which the base connects and disconnects itself.
    /// </summary>
    [ToolboxItem(false)]
    public class ConstraintEditorBase : ScenarioAwareControl
    {
        private LocationConstraint dataSource;
        private TableLayoutPanel rows;

        protected readonly BindingSource Fields = new BindingSource();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocationConstraint DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value))
                    return;
                if (dataSource != null)
                    DisconnectDataSource();
                dataSource = value;
                if (dataSource != null)
                    ConnectDataSource();
            }
        }

        protected virtual void ConnectDataSource()
        {
            Fields.DataSource = DataSource;
        }

        /// <summary>
        /// Runs while DataSource still holds the old constraint; resetting to its type keeps the
        /// bindings' property names valid.
        /// </summary>
        protected virtual void DisconnectDataSource()
        {
            Fields.DataSource = DataSource.GetType();
        }

        /// <summary>
        /// Adds a captioned row holding the editor, its EditValue bound to the named property of
        /// the constraint (none when member is null). The binding is added once the editor stands in
        /// its row: Mono binds an editor that gets its parent later only if that parent had no
        /// binding context yet.
        /// </summary>
        protected T AddRow<T>(string caption, T editor, string member) where T : BaseEdit
        {
            if (rows == null)
            {
                rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
                rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                Controls.Add(rows);
            }
            editor.Dock = DockStyle.Fill;
            rows.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            rows.Controls.Add(new LabelControl { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, rows.RowCount);
            rows.Controls.Add(editor, 1, rows.RowCount);
            if (member != null)
                editor.DataBindings.Add("EditValue", Fields, member, true, DataSourceUpdateMode.OnPropertyChanged);
            rows.RowCount++;
            return editor;
        }

        protected CheckEdit AddCheckRow(string caption, string member)
        {
            var check = new CheckEdit();
            check.Properties.Caption = caption;
            return AddRow("", check, member);
        }

        /// <summary>
        /// A file row shows the constraint's Filename; the text can't be typed, the button runs
        /// browse, which sets the file on the constraint.
        /// </summary>
        protected ButtonEdit AddFileRow(string caption, Action browse)
        {
            var edit = new ButtonEdit();
            edit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            edit.ButtonClick += (sender, e) =>
            {
                browse();
                Fields.ResetCurrentItem();
            };
            AddRow(caption, edit, null);
            edit.DataBindings.Add("EditValue", Fields, "Filename", true, DataSourceUpdateMode.Never);
            return edit;
        }

        /// <summary>
        /// Binds the editor's Enabled to a boolean property of the constraint.
        /// </summary>
        protected void EnableBy(Control editor, string member)
        {
            editor.DataBindings.Add("Enabled", Fields, member);
        }
    }
}
