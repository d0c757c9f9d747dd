/*
 * Provides a drop-down editor whose value is a nullable Color picked from a popup form. The static
 * constructor registers the editor type before any instance exists. The EditValue setter turns any
 * value that is not a boxed Color into null. Before the popup opens, DoShowPopup copies the
 * current color into the form. When the popup closes, OnPopupClosing takes the form's color as the
 * result. While the form has its color dialog open, clicks are let through and close requests are
 * ignored, so the popup stays open behind the dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Accessibility;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace MineSched.UI.Core.DX.Editors
{
    public class MineSchedColorEdit : PopupBaseEdit
    {
        static MineSchedColorEdit()
        {
            RepositoryItemMineSchedColorEdit.RegisterMineSchedColorEdit();
        }

        public Color? SelectedColor
        {
            get { return this.EditValue as Color?; }
            set { this.EditValue = value; }
        }

        public override object EditValue
        {
            get
            {
                return base.EditValue;
            }
            set
            {
                // The "as Color?" conversion keeps only boxed Color values: assigning the string
                // "Red" or an int stores null.
                base.EditValue = value as Color?;
            }
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemMineSchedColorEdit.MineSchedColorEditName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMineSchedColorEdit Properties
        {
            get { return base.Properties as RepositoryItemMineSchedColorEdit; }
        }

        /// <summary>
        /// This is null until the base class has created the popup form, so each use below checks
        /// for null first.
        /// </summary>
        MineSchedColorEditForm PopupForm
        {
            get { return base.PopupForm as MineSchedColorEditForm; }
        }



        public override bool AllowMouseClick(Control control, Point p)
        {
            // While the modal ColorDialog from the popup form is up, clicks are reported as
            // allowed and skip the base decision.
            if (PopupForm != null && PopupForm.IsShowingColorDialog)
                return true;
            return base.AllowMouseClick(control, p);
        }

        /// <summary>
        /// The popup is moved right when its default bounds end left of the editor's right edge.
        /// For example, with the editor's right edge at screen x 500, a popup 200 wide and a
        /// default Right of 450, X becomes 500 - 200 + 1 = 301.
        /// </summary>
        protected override Rectangle CalcPopupFormBounds(Size size)
        {
            Rectangle r = base.CalcPopupFormBounds(size);
            if (this.Parent != null)
            {
                Rectangle onScreen = this.Parent.RectangleToScreen(this.Bounds);
                if (r.Right < onScreen.Right)
                {
                    r.X = onScreen.Right - r.Width + 1;
                }
            }
            return r;
        }

        protected override void OnPopupClosing(DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            base.OnPopupClosing(e);
            // This runs after the base handler, so the value written here is the one the close
            // uses: the form's current color, or null when there is no form.
            e.Value = PopupForm != null ? PopupForm.SelectedColor : null;
        }

        protected override BaseAccessible CreateAccessibleInstance()
        {
            return null;
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new MineSchedColorEditForm(this);
        }

        protected override void DoShowPopup()
        {
            // On the first show the form may not exist yet, and its constructor then copies
            // SelectedColor itself.
            if (PopupForm != null)
                PopupForm.SelectedColor = SelectedColor;
            base.DoShowPopup();
        }

        protected override void DoClosePopup(PopupCloseMode closeMode)
        {
            // A close request that arrives while the color dialog is open is dropped, so the
            // dialog's result can still reach the picker.
            if (PopupForm == null || !PopupForm.ChoosingFromDialog)
                base.DoClosePopup(closeMode);
        }
    }



}
