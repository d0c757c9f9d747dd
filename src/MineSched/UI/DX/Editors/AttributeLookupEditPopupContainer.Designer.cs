#region Imports

using System.Windows.Forms;
using MineSched.UI.DX.Editors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using MineSched.Exceptions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

#endregion

namespace MineSched.UI.DX.Editors
{
	[System.ComponentModel.ToolboxItem(false)]
	public class AttributeLookupEditPopupContainer : PopupContainerControl
	{
		#region Fields

		private AttributeLookupEditPopup _Contents;
		private RepositoryItemAttributeLookupEdit _RepositoryItem;

		private System.ComponentModel.IContainer components;

		#endregion

		#region Properties

		public AttributeLookupEditPopup Contents
		{
			get{ return _Contents; }
		}

		public RepositoryItemAttributeLookupEdit RepositoryItem
		{
			get{ return _RepositoryItem; }
		}

		#endregion

		#region .ctor

		public AttributeLookupEditPopupContainer(RepositoryItemAttributeLookupEdit repositoryItem)
		{
			_RepositoryItem = repositoryItem;
			
			InitializeComponent();

			_Contents = new AttributeLookupEditPopup(this);
			_Contents.Dock = System.Windows.Forms.DockStyle.Fill;
			_Contents.Margin = new System.Windows.Forms.Padding(0, 0, 20, 30);
			_Contents.Visible = true;
			Controls.Add(Contents);
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// AttributeLookupEditPopupContainer
			this.Size = new System.Drawing.Size(300, 400);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
