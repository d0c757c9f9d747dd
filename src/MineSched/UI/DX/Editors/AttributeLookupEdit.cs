/*
 * Defines a DevExpress popup container editor whose Properties are exposed as a
 * RepositoryItemAttributeLookupEdit, registered once by the static constructor. Its popup cannot
 * close while runtime editing is allowed and its contents are being customised. A positive
 * PopupWidth fixes the popup form's width.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using MineSched.Util.RuntimeResources;

namespace MineSched.UI.DX.Editors
{
    [ToolboxItem(false)]
    public class AttributeLookupEdit : PopupContainerEdit
    {
        private System.ComponentModel.IContainer components;
        private RepositoryItemPopupContainerEdit fProperties;

        public override string EditorTypeName
        {
            get { return "AttributeLookupEdit"; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemAttributeLookupEdit Properties
        {
            // The as cast yields null for any other repository item type, so DoClosePopup and
            // CalcPopupFormSize depend on registration supplying this type.
            get { return base.Properties as RepositoryItemAttributeLookupEdit; }
        }

        public override object EditValue
        {
            get
            {
                return base.EditValue;
            }
            set
            {
                base.EditValue = value;
            }
        }

        /// <summary>
        /// Runs once, before the first instance or static member use, so registration precedes any
        /// editor creation.
        /// </summary>
        static AttributeLookupEdit()
        {
            RepositoryItemAttributeLookupEdit.RegisterAttributeLookupEdit();
        }

        public AttributeLookupEdit()
        {
        }

        private void InitializeComponent()
        {
            this.fProperties = new RepositoryItemPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void DoClosePopup(PopupCloseMode closeMode)
        {   
            // While runtime editing is allowed and the popup contents are being customised,
            // closing is refused so the popup stays open.
            if (!RuntimeResourceManager.AllowEditing || !Properties.PopupControl.Contents.IsRuntimeCustomisingEditing)
                base.DoClosePopup(closeMode);
        }

        /// <summary>
        /// For example, a base size of 250x180 with PopupWidth 300 gives 300x180, while PopupWidth
        /// 0 returns 250x180 unchanged.
        /// </summary>
        protected override Size CalcPopupFormSize()
        {
            Size baseSize = base.CalcPopupFormSize();

            // A positive PopupWidth fixes the width and keeps the computed height; zero or less
            // keeps the base size.
            if (Properties.PopupWidth > 0)
                return new Size(Properties.PopupWidth, baseSize.Height);
            else
                return baseSize;
        }

        /// <summary>
        /// The components container is released only on explicit disposal and when it exists, while
        /// base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
