#region Imports

using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Util;
using MineSched.WinForms;
using MineSched.WinForms.RunTimeCustomisation;

#endregion

namespace MineSched.UI.DX.Editors
{
	/// <summary>
	/// The contents of an AttributeLookupEdit's drop-down: a grid of the attributes in the repository
	/// item's data source. The list is refreshed through UpdateDataSource each time the popup opens, the
	/// edit value's row focused; picking a row (click, or Enter) makes its name the edit value and closes the popup.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class AttributeLookupEditPopup : XtraUserControl
	{
		#region Fields

		private readonly AttributeLookupEditPopupContainer _Container;
		private object _DataSource;
		private GridControl gridControl;
		private GridView gridView;
		private RuntimeResourceComponent runtimeResourceComponent;

		#endregion

		#region .ctor

		public AttributeLookupEditPopup(AttributeLookupEditPopupContainer container)
		{
			_Container = container;

			gridView = new GridView();
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.Click += gridView_Click;
			gridView.KeyDown += gridView_KeyDown;

			gridControl = new GridControl();
			gridControl.MainView = gridView;
			gridControl.Dock = DockStyle.Fill;
			Controls.Add(gridControl);

			runtimeResourceComponent = new RuntimeResourceComponent();
			runtimeResourceComponent.ParentControl = this;

			_Container.RepositoryItem.Popup += RepositoryItem_Popup;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The attributes listed; with SortedNatural set, named items are shown in natural order
		/// of their names.
		/// </summary>
		public object DataSource
		{
			get { return _DataSource; }
			set
			{
				_DataSource = value;
				var items = value is Type ? null : value.GetCollectionFromSource();
				if (items != null && _Container.RepositoryItem.SortedNatural)
					gridControl.DataSource = items.OfType<INamedObject>().OrderBy(i => i.Name, new NaturalComparer()).ToList();
				else
					gridControl.DataSource = items;
			}
		}

		public GridView GridView
		{
			get { return gridView; }
		}

		/// <summary>
		/// True while the popup's texts are being customised at run time, so the popup must stay open.
		/// </summary>
		public bool IsRuntimeCustomisingEditing
		{
			get { return runtimeResourceComponent.IsEditingResource; }
		}

		#endregion

		#region Methods

		private void RepositoryItem_Popup(object sender, EventArgs e)
		{
			// A grid's in-place editor gets a copy of the column's item, this handler with it, and opens
			// this popup: the list is refreshed through the settings of the editor that opened it, which
			// raise UpdateDataSource with that editor as sender. The refreshed list focuses its first row: the
			// row of the editor's attribute is focused instead.
			if (sender != _Container.OwnerEdit)
				return;
			((AttributeLookupEdit)sender).Properties.DoUpdateDataSource();
			for (int i = 0; i < gridView.RowCount; i++)
			{
				var attribute = gridView.GetRow(gridView.GetVisibleRowHandle(i)) as INamedObject;
				if (attribute != null && Equals(attribute.Name, _Container.OwnerEdit.EditValue))
					gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(i);
			}
		}

		private void AcceptFocusedRow()
		{
			var attribute = gridView.GetFocusedRow() as INamedObject;
			PopupContainerEdit edit = _Container.OwnerEdit;
			if (attribute == null || edit == null)
				return;
			edit.EditValue = attribute.Name;
			edit.ClosePopup(PopupCloseMode.Normal);
		}

		private void gridView_Click(object sender, EventArgs e)
		{
			AcceptFocusedRow();
		}

		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				AcceptFocusedRow();
		}

		#endregion
	}
}
