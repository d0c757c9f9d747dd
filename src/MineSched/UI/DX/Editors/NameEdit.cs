using System.ComponentModel;
using System.Windows.Forms;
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

        /// <summary>The manager of the editor's first binding, to cancel an uncommitted edit.</summary>
        [Browsable(false)]
        public BindingManagerBase BindingManager { get { return DataBindings.Count > 0 ? DataBindings[0].BindingManagerBase : null; } }

        public override string EditorTypeName { get { return RepositoryItemNameEdit.NameEditName; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemNameEdit Properties { get { return base.Properties as RepositoryItemNameEdit; } }
    }
}
