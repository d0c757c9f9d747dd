namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	using MineSched.Model;
	using MineSched.UI.Core.Properties;
	using MineSched.UI.DX.Grids;
	using MineSched.UI.DX;
	using MineSched.UI.DX.Editors;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using MineSched.Util.Localization;
	using SR = MineSched.UI.Core.Properties.Resources;
	using DR = MineSched.UI.Properties.DialogResources;

	/// <summary>
	/// This is a form for setting the which resources have been associated with activities.
	/// </summary>
	public partial class DefineActivityResourceForm : XtraForm
	{
		/// <summary>
		/// Null until the OK handler runs.
		/// </summary>
		private string _SelectedResources;

		/// <summary>
		/// Construction
		/// </summary>
		/// <param name="resources">The resources from which users can select</param>
		public DefineActivityResourceForm(BindingList<Resource> resources)
		{
			InitializeComponent();
			this.Icon = Resources.minesched_icon;
			this.bindingSourceResources.DataSource = resources;
			// Kept so ListChanged can index into the same list the binding source shows.
			this._Resources = resources;

			this.gridView.OptionsView.ShowColumnHeaders = false;
			this.commonListControls1.AddButtonCaption = Localizer.Format(() => SR.ListButtonCaptionCreate);
		}

		/// <summary>
		/// Dispose of graphics objects allocated in this instance.
		/// </summary>
		/// <param name="disposing"><c>true</c> if these objects are to be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The selected resources, seperated by a space.
		/// </summary>
		public string SelectedResources
		{
			get
			{
				return _SelectedResources;
			}
		}

		/// <summary>
		/// When 'OK' is clicked get the highlighted row names, seperated by space.
		/// </summary>
		void dialogButtonStrip1_ButtonOKClicked(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			// Names follow the grid's selection order and are joined by single spaces, e.g. "A B".
			// An empty selection gives an empty string.
			foreach (int rowHandle in this.gridView.GetSelectedRows())
			{
				Resource current = gridView.GetRow(rowHandle) as Resource;
				if (current != null)
				{
					sb.Append(current.Name);
					sb.Append(" ");
				}
			}
			_SelectedResources = sb.ToString().Trim();
		}

		private BindingList<Resource> _Resources;
		private void bindingSourceResources_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Only new items are renamed here; later edits to a name are not checked.
			if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				Resource current = _Resources[e.NewIndex];
				// The new item is left out of the comparison so its own name is not counted as a
				// clash; a null name falls back to "activity_resource".
				current.Name = ScheduleDefinition.GetUniqueName(_Resources.Where(other => !(object.ReferenceEquals(current, other))), current.Name ?? "activity_resource", "_", 1);
			}
		}
	}
}
