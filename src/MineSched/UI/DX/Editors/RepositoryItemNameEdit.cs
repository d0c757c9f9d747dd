using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using MineSched.Model;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// Settings of a NameEdit, also used as an in-place editor for name columns. A value bringing in a
    /// character that names may not contain is refused while the editor has the focus, so a name
    /// can only be typed or pasted in its valid form (word characters and '-', and '/' for a
    /// location name); a name read from the bound object is shown as it stands, so one the
    /// validation reports (e.g. a location named after its file) can be seen, shortened and typed over.
    /// </summary>
    [UserRepositoryItem("RegisterNameEdit")]
    public class RepositoryItemNameEdit : RepositoryItemTextEdit
    {
        public const string NameEditName = "NameEdit";

        static RepositoryItemNameEdit()
        {
            RegisterNameEdit();
        }

        public RepositoryItemNameEdit()
        {
            this.EditValueChanging += new ChangingEventHandler(NameEdit_EditValueChanging);
        }

        public override string EditorTypeName { get { return NameEditName; } }

        /// <summary>
        /// Location names may also contain '/'.
        /// </summary>
        [DefaultValue(false)]
        public bool IsLocationName { get; set; }

        public static void RegisterNameEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(NameEditName, typeof(NameEdit), typeof(RepositoryItemNameEdit), typeof(BaseEditViewInfo), new TextEditPainter(), true));
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemNameEdit source = item as RepositoryItemNameEdit;
            if (source != null)
            {
                IsLocationName = source.IsLocationName;
            }
        }

        void NameEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            string text = e.NewValue as string;
            Regex invalid = IsLocationName ? ScheduleDefinition.InvalidLocationNameCharacters : ScheduleDefinition.InvalidNameCharacters;
            Control edit = sender as Control;
            if (text != null && invalid.Matches(text).Count > invalid.Matches(e.OldValue as string ?? string.Empty).Count && (edit == null || edit.ContainsFocus))
            {
                e.Cancel = true;
            }
        }
    }
}
