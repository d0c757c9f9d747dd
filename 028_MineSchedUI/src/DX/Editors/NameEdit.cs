using System.ComponentModel;
using DevExpress.XtraEditors;

namespace MineSched.UI.DX.Editors
{
    /// <summary>
    /// A text box for the name of a scenario item; see RepositoryItemNameEdit for what it accepts.
    /// </summary>
    public class NameEdit : TextEdit
    {
        static NameEdit()
        {
            RepositoryItemNameEdit.RegisterNameEdit();
        }

        public override string EditorTypeName { get { return RepositoryItemNameEdit.NameEditName; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemNameEdit Properties { get { return base.Properties as RepositoryItemNameEdit; } }
    }
}
