/*
 * Shows the current schedule's resources in a grid with an active checkbox, an image and a name,
 * bound through resourceBindingSource while a scenario is connected and reset to an empty binding
 * on disconnect. Each list change re-checks default images on added items and toggles the remove
 * button, the grid and the empty-list label together. Toolbar add and remove are passed on as the
 * AddNewResource and DeleteSelectedResource events, so the host makes the actual list changes.
 * Rows can be dragged out as Link drops, and a right-click popup on the image column recolours,
 * loads or resets a resource image.
 */
#region Using Directives

using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MineSched.Model;
using MineSched.Util;
using MineSched.UI.DX;
using MineSched.WinForms;

#endregion Using Directives

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	[ToolboxItem(true)]
	public partial class ResourceList : ScenarioAwareControl
	{
		/// <summary>
		/// Backing delegates for the public AddNewResource and DeleteSelectedResource events;
		/// raised only through OnAddNewResource and OnDeleteSelectedResource.
		/// </summary>
		private event EventHandler addNewResource;
		private event EventHandler deleteSelectedResource;

		/// <summary>
		/// Location of a pending left press on a resource row; null when no press is pending,
		/// cleared on mouse up or once a drag starts.
		/// </summary>
		private Point? draggingStart;
		private Resource draggingResource;

		public ResourceList()
		{
			this.InitializeComponent();
		}

		#region Base class overrides

		protected override void OnConnectScenario()
		{
			this.resourceBindingSource.DataSource = this.ResourceBindingList;
			// Must be removed again in OnDisconnectScenario, otherwise the handler keeps running
			// against the previous schedule's list.
			this.ResourceBindingList.ListChanged += new ListChangedEventHandler(this.Resources_ListChanged);
			SchemaPanel.CheckForDefaultResourceImages(this.CurrentScenario);
			this.UpdateButtonStates();
		}

		/// <summary>
		/// Derived controls can override this, ResourceUpdateBlock and GetResourceImage together to
		/// show a different resource list.
		/// </summary>
		protected virtual IBindingList ResourceBindingList
		{
			get { return this.CurrentSchedule.MiningResources; }
		}

		protected virtual IDisposable ResourceUpdateBlock()
		{
			return this.CurrentSchedule.MiningResources.UpdateBlock( false );
		}

		protected virtual Image GetResourceImage( Resource resource )
		{
			return resource.Image;
		}

		protected override void OnDisconnectScenario()
		{
			// Binding back to the type keeps the grid's columns while dropping every row.
			this.resourceBindingSource.DataSource = typeof(Resource);
			this.ResourceBindingList.ListChanged -= new ListChangedEventHandler(this.Resources_ListChanged);
		}

		[Localizable(true)]
		public string ToolbarCaption
		{
			get { return this.commonListControls1.Caption; }
			set { this.commonListControls1.Caption = value; }
		}

		[Localizable(true)]
		public string NoResourcesLabelCaption
		{
			get { return this.labelNoResources.Text; }
			set { this.labelNoResources.Text = value; }
		}

		/// <summary>
		/// Null when the grid has no data source or the focused handle does not map to a Resource.
		/// </summary>
		public Resource SelectedItem
		{
			get
			{
				Resource result = null;

				if (this.gridView1.DataSource != null)
				{
					result = this.gridView1.GetRow( this.gridView1.FocusedRowHandle ) as Resource;
				}

				return result;
			}
		}


		/// <summary>
		/// False only when the workflow is on one of the two 2D resource sections and resource
		/// capacities are spreadsheet-driven; true in every other section.
		/// </summary>
		bool CanDragDropResources
		{
			get
			{

				if( this.ScenarioReference.Workflow.CurrentSection == Logic.WorkflowSections.ResourcesActivities2D )
				{
					return !this.CurrentScenario.AdvancedSettings.IsSpreadsheetDriven( Model.AdvancedSettings.Category.ResourceCapacities );
				}
				else if( this.ScenarioReference.Workflow.CurrentSection == Logic.WorkflowSections.ResourcesProduction2D )
				{
					return !this.CurrentScenario.AdvancedSettings.IsSpreadsheetDriven( Model.AdvancedSettings.Category.ResourceCapacities );
				}

				return true;
			}
		}

		#endregion Base class overrides


		#region Event handling

		/// <summary>
		/// Picture editor press: starts the drag at once with no movement threshold, and drags the
		/// focused row rather than the row under the mouse.
		/// </summary>
		private void dragSource_MouseDown( object sender, MouseEventArgs e )
		{
			if( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				Resource resource = this.SelectedItem;

				if( resource != null && this.CanDragDropResources )
				{
					this.DoDragDrop( resource, DragDropEffects.Link );
				}
			}
		}

		private void CommonListControls1_ActionAdd( object sender, EventArgs e )
		{
			this.OnAddNewResource();
		}

		/// <summary>
		/// Nothing is raised when no row is focused.
		/// </summary>
		private void CommonListControls1_ActionRemove( object sender, EventArgs e )
		{
			if( this.SelectedItem != null )
			{
				this.OnDeleteSelectedResource();
			}
		}

		/// <summary>
		/// For an added item, e.NewIndex locates it so a default image can be assigned inside an
		/// update block; every change type then refreshes the button states.
		/// </summary>
		private void Resources_ListChanged( object sender, ListChangedEventArgs e )
		{
			if( e.ListChangedType == ListChangedType.ItemAdded )
			{
				Resource resource = this.ResourceBindingList[ e.NewIndex ] as Resource;

				using( this.ResourceUpdateBlock() )
				{
					SchemaPanel.CheckForDefaultImage( resource );
				}
			}

			this.UpdateButtonStates();
		}

		/// <summary>
		/// With a count of 0 the remove item is disabled, the grid hidden and the empty-list label
		/// shown; with any rows the reverse. If the toolbar has no "ActionRemove" item, nothing
		/// changes.
		/// </summary>
		private void UpdateButtonStates()
		{
			DevExpress.XtraBars.BarItem itemRemove = this.commonListControls1.GetItem( "ActionRemove" );

			if( itemRemove != null )
			{
				itemRemove.Enabled = this.ResourceBindingList.Count > 0;
				this.gridControl.Visible = itemRemove.Enabled;
				this.labelNoResources.Visible = !itemRemove.Enabled;
			}
		}

		#endregion


		private void repositoryItemCheckEditActive_CheckedChanged( object sender, EventArgs e )
		{
			// must make sure the value is committed (so that it can be stored correctly).
			this.Validate(); // validities editting entry.

			// finish editing.
			this.gridView1.CloseEditor();
		}

		/// <summary>
        /// This event is raised when required to create a new <see cref="Resource"/>.
		/// </summary>
		public event EventHandler AddNewResource
		{
			add { this.addNewResource += value; }
			remove { this.addNewResource -= value; }
		}

		public event EventHandler DeleteSelectedResource
		{
			add { this.deleteSelectedResource += value; }
			remove { this.deleteSelectedResource -= value; }
		}

		private void OnAddNewResource()
		{
			if( this.addNewResource != null )
			{
				this.addNewResource( this, new EventArgs() );
			}
		}

		private void OnDeleteSelectedResource()
		{
			if( this.deleteSelectedResource != null )
			{
				this.deleteSelectedResource( this, new EventArgs() );
			}
		}

		private void itemImageResetToDefault_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			ScenarioImageMaker.EnsureDefaultColour( this.SelectedItem );

			// Passes false here, where loading an image from file passes true.
			this.SelectedItem.SetImage(ScenarioImageMaker.MakeResourceImage(this.SelectedItem), false);
		
			// false tells the binding source the item values changed but not the schema, so the
			// grid just re-reads them.
			this.resourceBindingSource.ResetBindings( false );
		}

        private void itemImageColourEdit_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // have to do this, or else the grid dies.
            this.gridView1.CloseEditor();

            DevExpress.XtraBars.BarEditItem item = (DevExpress.XtraBars.BarEditItem)sender;

            // The bar editor's EditValue was seeded with a Color in popupMenu1_BeforePopup, so the
            // cast expects a Color.
            Color newColour = (Color)item.EditValue;

            this.SelectedItem.ImageColor = newColour;

            // dont save if we are using a custom image - then the changed colour is arbitrary.
            if (!this.SelectedItem.UseCustomImage)
            {
                this.SelectedItem.SetImage(ScenarioImageMaker.MakeResourceImage(this.SelectedItem), false);
            }

			this.resourceBindingSource.ResetBindings( false );

			// Repaints only the focused row's image cell so the new picture shows without waiting
			// for a full redraw.
			this.gridView1.RefreshRowCell( this.gridView1.FocusedRowHandle, this.colImage );
        }

        private void itemImageLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string filefullpath=string.Empty;

            // A cancelled dialog skips loading, but the bindings are still reset below.
            if (FileDialogHelper.OpenFile(ref filefullpath, Properties.Resources.ChooseImageFile_Title, MineSched.Util.FileTypes.ImageFile))
            {
                try
                {
                    // Any failure reading or scaling the file is caught and reported with the path
                    // instead of changing the resource.
                    Image preprocessedImage = GraphicsHelper.CreateScaledDownImage(Image.FromFile(filefullpath));

                    SelectedItem.SetImage(preprocessedImage, true);
                }
                catch (Exception)
                {
                    VistaDialog.ShowFromXML(() => Properties.DialogResources.ScheduleSetup_ErrorReadingImage, new string[] { filefullpath });
                }
            }
			
			this.resourceBindingSource.ResetBindings( false );
		}

        /// <summary>
        /// Colour editing is offered only for generated images and reset only for custom ones; the
        /// editor starts at the stored colour or, if none, the resource's default colour.
        /// </summary>
        private void popupMenu1_BeforePopup( object sender, System.ComponentModel.CancelEventArgs e )
        {
            this.itemImageColourEdit.Visibility = SelectedItem.UseCustomImage ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
            this.itemImageColourEdit.EditValue = SelectedItem.ImageColor.HasValue ? SelectedItem.ImageColor.Value : ScenarioImageMaker.GetDefaultResourceColour(SelectedItem);
            this.itemImageResetToDefault.Visibility = SelectedItem.UseCustomImage ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Returns the resource for hits on a row cell, row or indicator; null for empty space,
        /// headers or an unbound grid.
        /// </summary>
        private Resource GetResourceUnderMouse( GridView view, Point location )
        {
            GridHitInfo hitInfo = this.gridView1.CalcHitInfo( location );

            if( hitInfo.HitTest == GridHitTest.RowCell || hitInfo.HitTest == GridHitTest.Row || hitInfo.HitTest == GridHitTest.RowIndicator )
            {
                if( this.gridView1.DataSource != null )
                {
                    return this.gridView1.GetRow( hitInfo.RowHandle ) as Resource;
                }
            }

            return null;
        }

		/// <summary>
		/// Only records where the press landed; the drag itself begins in GridView_MouseMove once
		/// the mouse has moved far enough.
		/// </summary>
		private void GridView_MouseDown( object sender, MouseEventArgs e )
		{
			if( e.Button == MouseButtons.Left )
			{
				Resource resource = this.GetResourceUnderMouse( this.gridView1, e.Location );

				if( resource != null && this.CanDragDropResources )
				{					
					draggingStart = e.Location;
					this.draggingResource = resource;
				}
			}
		}

		private void GridView_MouseMove( object sender, MouseEventArgs e )
		{
			Resource resource = this.GetResourceUnderMouse( this.gridView1, e.Location );

			if( resource != null )
			{
				// Shows a hand over any resource row, whether or not dragging is allowed.
				this.gridControl.Cursor = System.Windows.Forms.Cursors.Hand;
			}
			else
			{
				this.gridControl.Cursor = null;
			}

			if( this.CanDragDropResources && this.draggingResource != null && this.draggingStart.HasValue )
			{
				// start a drag and drop.
				if( Math.Abs( e.Location.X - this.draggingStart.Value.X ) > 3 || Math.Abs( e.Location.Y - this.draggingStart.Value.Y ) > 3 )
				{
					// DoDragDrop returns only when the drop ends; clearing draggingStart
					// afterwards stops further moves from starting a second drag.
					this.DoDragDrop( this.draggingResource, DragDropEffects.Link );
					this.gridControl.Cursor = null;
					draggingStart = null;
				}
			}
		}

		private void GridView_MouseUp( object sender, MouseEventArgs e )
		{
			draggingStart = null;

			if (e.Button == MouseButtons.Right)
			{
                GridHitInfo hitInfo = this.gridView1.CalcHitInfo(e.Location);

                // The popup appears only for right-clicks on the image column, at the click
                // converted to screen coordinates.
                if(hitInfo.Column==colImage)
				this.popupMenu1.ShowPopup( this.barManager1, this.gridControl.PointToScreen( e.Location ) );
			}
		}

        private void GridView_ShownEditor( object sender, System.EventArgs e )
        {
            GridView view = sender as GridView;

            if (view.FocusedColumn == this.colImage)
            {
                // An open picture editor would otherwise take the right-click, so the popup is
                // attached to the editor too.
                this.barManager1.SetPopupContextMenu(view.ActiveEditor, this.popupMenu1);
            }
        }

        /// <summary>
        /// Any button on the colour editor resets its value to the resource's default colour, or to
        /// the general default when no row is focused.
        /// </summary>
        private void repositoryItemColorEdit1_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
        {
            BaseEdit edit = sender as BaseEdit;

            if (edit != null)
            {
				Color originalColor = this.SelectedItem != null ? ScenarioImageMaker.GetDefaultResourceColour( this.SelectedItem ) : ScenarioImageMaker.DefaultResourceColour;

                edit.EditValue = originalColor;
            }
        }

		private void toolTipController1_BeforeShow( object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e )
		{
			// prevents tooltip from getting stuck in grid - DevEx bug where it doesnt close properly
			if( String.IsNullOrEmpty( e.ToolTip ) || e.ToolTip.Trim() == "" )
			{
				// The tooltip is hidden only when its text is empty or whitespace and there is no
				// non-empty super tip.
				if( e.SuperTip == null || e.SuperTip.IsEmpty )
				{
					e.Show = false;
				}
			}
		}

		/// <summary>
		/// colImage is an unbound Object column; its displayed image comes from GetResourceImage,
		/// and only read requests are answered.
		/// </summary>
		private void gridView1_CustomUnboundColumnData( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e )
		{
			if( e.Column == this.colImage && e.IsGetData )
			{
				Resource r = e.Row as Resource;

				if( r != null )
				{
					e.Value = this.GetResourceImage( r );
				}
			}
		}
	}
}
