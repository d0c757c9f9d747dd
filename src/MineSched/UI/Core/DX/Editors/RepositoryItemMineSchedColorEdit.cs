/*
 * Holds the shared settings for the color editor and connects its parts in the DevExpress editor
 * registry. The registry entry links the edit, this repository item, the view info and the painter
 * under one type name. Text typing is forced off, so the only way to change the value is the
 * popup. Parsed values are reduced to Color? or null. Each EditValueChanged is raised again as
 * ColorChanged.
 */
using System;
using System.Drawing;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using MineSched.UI.Core.Properties;


namespace MineSched.UI.Core.DX.Editors
{
    /// <summary>
    /// The attribute names the static method that registers the editor with DevExpress.
    /// </summary>
    [UserRepositoryItem(nameof(RegisterMineSchedColorEdit))]
    public class RepositoryItemMineSchedColorEdit : RepositoryItemPopupBase
    {
        public const string MineSchedColorEditName = "MineSchedColorEdit";

        static RepositoryItemMineSchedColorEdit()
        {
            // Registration runs from this static constructor and from the edit's, so touching
            // either type first triggers it.
            RepositoryItemMineSchedColorEdit.RegisterMineSchedColorEdit();
        }

        public RepositoryItemMineSchedColorEdit()
        {
            this.EditValueChanged += new EventHandler(RepositoryItemMineSchedColorEdit_EditValueChanged);
        }

        public event EventHandler ColorChanged;

        public override string EditorTypeName
        {
            get { return MineSchedColorEditName; }
        }

        public override DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle
        {
            get { return DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor; }
            // The setter ignores the value it is given and always keeps the text editor disabled.
            set { base.TextEditStyle = TextEditStyles.DisableTextEditor; }
        }

        public static void RegisterMineSchedColorEdit()
        {
            // This resource image is passed to the registry as the editor's icon.
            Image img = Resources.Comment16;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(MineSchedColorEditName, typeof(MineSchedColorEdit), typeof(RepositoryItemMineSchedColorEdit), typeof(MineSchedColorEditViewInfo), new MineSchedColorEditPainter(), true, img));

        }

        public override DevExpress.XtraEditors.Drawing.BaseEditPainter CreatePainter()
        {
            return new MineSchedColorEditPainter();
        }

        public override BaseEditViewInfo CreateViewInfo()
        {
            return new MineSchedColorEditViewInfo(this);
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate/EndUpdate wrap the copy so its changes are applied in one batch. There
            // are no settings of this class's own to copy after the base ones.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemMineSchedColorEdit source = item as RepositoryItemMineSchedColorEdit;
                if (source == null) return;

            }
            finally
            {
                EndUpdate();
            }
        }

        protected override DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            // Any input other than a boxed Color, such as text or null, parses to a null color.
            var correctValue = val as Color?;
            return new DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs(correctValue);
        }

        /// <summary>
        /// This is raised for every EditValueChanged on this item, including changes to or from
        /// null.
        /// </summary>
        protected virtual void OnColorChanged()
        {
            if (ColorChanged != null)
                ColorChanged(this, EventArgs.Empty);
        }

        void RepositoryItemMineSchedColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            OnColorChanged();
        }


    }
}
