/*
 * Edits which grouping fields a code group uses, their order and their sort order, in a vertical
 * grid where each grouping field is one record with an actions row, an include row and a
 * sort-order row. UpdateGroupInfo is the central path: it commits any open edit, moves included
 * fields ahead of excluded ones, writes that order back to CodeGroup.GroupingInfo and rebinds the
 * grid to fresh wrappers. Connecting a code group, showing the grid or toggling an include box
 * leads back to it, and the arrow buttons call it with a reordered list. Mouse movement sets the
 * focused record, and that focus decides which record shows arrow buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MineSched.UI.Production.Results
{
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraVerticalGrid.Events;
	using DevExpress.XtraVerticalGrid.Rows;
	using MineSched.Util.Localization;
	using MineSched.Model;
	using MineSched.Util;

	/// <summary>
	/// Grid records are GroupingFieldInfoWrapper objects built from CodeGroup, which comes from the
	/// base editor together with ActionQueue and the connect and disconnect hooks.
	/// </summary>
	[System.ComponentModel.ToolboxItem( true )]
	public class CodeGroupGroupingFieldsControl : BaseCodeGroupEditor
	{
		/// <summary>
		/// InitRepositoryItems must run after InitializeComponent, because it registers editors
		/// with vGridControl1, which InitializeComponent creates. The sort-order lookup is filled
		/// with the FieldSortOrder values, named through the model and runtime resources.
		/// </summary>
		public CodeGroupGroupingFieldsControl()
		{
			InitializeComponent();
			MineSched.UI.DX.LookupControlUtils.SetEnumBindingSource( this.repositoryItemLookUpEditSortOrder, typeof( FieldSortOrder ), MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, MineSched.Util.RuntimeResources.RuntimeResourceManager.Default );
			InitRepositoryItems();
		}

		#region Event Handlers

		/// <summary>
		/// Records are rebuilt from the current CodeGroup.GroupingInfo each time the grid is shown.
		/// </summary>
		private void VGridControl1_VisibleChanged( object sender, EventArgs e )
		{
			if ( Visible )
			{
				UpdateGroupInfo();
			}
		}

		/// <summary>
		/// Shared by every per-field check edit. The refresh is handed to ActionQueue rather than
		/// run directly inside the editor's own event; UpdateGroupInfo then posts the new value and
		/// moves an unticked field behind the included ones.
		/// </summary>
		private void RepositoryItemCheckEdit1_CheckedChanged( object sender, EventArgs e )
		{
			ActionQueue.Add( () => UpdateGroupInfo() );
		}

		/// <summary>
		/// Moves the focused field one place within the full list and lets UpdateGroupInfo re-split
		/// and rebind it. Order is the wrapper's position from the last rebind, so it indexes the
		/// same list. Example: list A, B, C with B focused (Order 1) and Left pressed gives
		/// modifier -1; B is removed and reinserted at 0, giving B, A, C. Left at Order 0, or Right
		/// at the last index, leaves modifier at 0 and nothing changes.
		/// </summary>
		private void ButtonEditColumnActions_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
		{
			var info = this.ActiveGroupingFieldInfo;
			if (info != null)
			{
				var orderedList = this.CodeGroup.GroupingInfo.ToList();
				int modifier = 0;
				if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Left && info.Order > 0)
				{
					modifier = -1;
				} else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right && info.Order < orderedList.Count - 1)
				{
					modifier = 1;
				}

				if (modifier != 0)
				{
					int currentIndex = info.Order;

					GroupingFieldInfo item = orderedList.ElementAt(currentIndex);
					orderedList.Remove(item);
					orderedList.Insert(info.Order + modifier, item);
					UpdateGroupInfo(orderedList);
				}
			}
		}

		/// <summary>
		/// Chooses a per-record editor for the actions and include rows; the sort-order row keeps
		/// its fixed lookup editor. Nothing is replaced while no code group is connected.
		/// </summary>
		private void VGridControl1_CustomRecordCellEdit( object sender, GetCustomRowCellEditEventArgs e )
		{
			if ( CodeGroup != null )
			{
				if ( e.Row == this.actionsRow)
				{
					e.RepositoryItem = GetButtonEditForRecord( e.RecordIndex );
				}
				else if ( e.Row == this.rowInclude )
				{
					e.RepositoryItem = GetCheckEditForRecord( e.RecordIndex );
				}
			}
		}

		/// <summary>
		/// Focus follows the pointer, which is how the arrow buttons appear on the hovered field.
		/// </summary>
		private void VGridControl1_MouseMove( object sender, MouseEventArgs e )
		{
			UpdateFocusedRecord( e.Location );
		}

		private void VGridControl1_MouseLeave( object sender, EventArgs e )
		{
			// The cursor is mapped into this control's client coordinates. Focus is cleared only
			// when that point lies outside one of the grid's four edges; any other hit type leaves
			// the focused record as it was.
			var hitInfo = this.vGridControl1.CalcHitInfo( this.PointToClient( Control.MousePosition ) );
			if ( hitInfo.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.OutLeftSide ||
					hitInfo.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.OutRightSide ||
					hitInfo.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.OutBottomSide ||
					hitInfo.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.OutTopSide )
			{
				ClearFocusedRecord();
			}
		}

		private void ToolTipController_GetActiveObjectInfo( object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e )
		{
			// Supplies a super-tip for value cells of the include, actions and sort-order rows;
			// any other hit leaves e.Info unset, so no tip is shown. The cell info built from
			// record index and row ties the tip to that one cell.
			var info = this.vGridControl1.CalcHitInfo( e.ControlMousePosition );
			if ( info != null && info.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.ValueCell )
			{
				if ( info.Row == this.rowInclude )
				{
					e.Info = new DevExpress.Utils.ToolTipControlInfo( new DevExpress.XtraVerticalGrid.ViewInfo.VGridCellToolTipInfo( info.RecordIndex, info.Row, null ), Localizer.Format( () => Properties.Resources.ReportGroupingField_IncludeField_Tooltip_Body ), Localizer.Format( () => Properties.Resources.ReportGroupingField_IncludeField_Tooltip_Title ) );
				} else if ( info.Row == this.actionsRow )
				{
					e.Info = new DevExpress.Utils.ToolTipControlInfo( new DevExpress.XtraVerticalGrid.ViewInfo.VGridCellToolTipInfo( info.RecordIndex, info.Row, null ), Localizer.Format( () => Properties.Resources.ReportGroupingField_FieldOrder_Tooltip_Body ), Localizer.Format( () => Properties.Resources.ReportGroupingField_FieldOrder_Tooltip_Title ) );
				} else if ( info.Row == this.rowSortOrder )
				{
					e.Info = new DevExpress.Utils.ToolTipControlInfo( new DevExpress.XtraVerticalGrid.ViewInfo.VGridCellToolTipInfo( info.RecordIndex, info.Row, null ), Localizer.Format( () => Properties.Resources.ReportGroupingField_SortOrder_Tooltip_Body ), Localizer.Format( () => Properties.Resources.ReportGroupingField_SortOrder_Tooltip_Title ) );
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Wrapper of the focused record, or null when the focused record's object is not a
		/// wrapper.
		/// </summary>
		private GroupingFieldInfoWrapper ActiveGroupingFieldInfo
		{
			get
			{
				return this.vGridControl1.GetRecordObject( this.vGridControl1.FocusedRecord ) as GroupingFieldInfoWrapper;
			}
		}

		#endregion

		#region Protected Methods
		protected override void OnConnectCodeGroup()
		{
			// Deferred through ActionQueue like the include toggle, then builds the records from
			// the newly connected group.
			this.ActionQueue.Add( () => UpdateGroupInfo() );
		}

		protected override void OnDisconnectCodeGroup()
		{
			// Binding to the wrapper type instead of a list keeps the grid's row layout but leaves
			// it with no records.
			this.groupingInfoBindingSource.DataSource = typeof( GroupingFieldInfoWrapper );
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// groupingInfo, when given, is a reordered list from the arrow buttons; otherwise the
		/// group's current list is used. Returns at once when no code group is connected.
		/// </summary>
		private void UpdateGroupInfo(IEnumerable<GroupingFieldInfo> groupingInfo = null)
		{
			if (this.CodeGroup == null)
			{
				return;
			}

			// Commits the open cell editor so a just-changed value reaches the wrapper before the
			// records are replaced.
			this.vGridControl1.PostEditor();
			this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForFocusedRow;

			// Ensure that all items filtered out are at the end of the collection.
			IEnumerable<GroupingFieldInfo> originalGroupingInfo = groupingInfo ?? this.CodeGroup.GroupingInfo;
			IList<GroupingFieldInfo> included;
			IList<GroupingFieldInfo> excluded;
			originalGroupingInfo.SplitByCondition( info => info.Include, out included, out excluded ); 
			// Example: A included, B excluded, C included gives A and C ahead of B, and that array
			// replaces CodeGroup.GroupingInfo.
			this.CodeGroup.GroupingInfo = included.Concat( excluded ).ToArray();

			// Each wrapper receives its index in the new array and LocaliseFieldName; the move and
			// button logic read the wrapper's Order as that index.
			IEnumerable<GroupingFieldInfoWrapper> query = this.CodeGroup.GroupingInfo
														  .Select( ( info, i ) => new GroupingFieldInfoWrapper( info, i, this.LocaliseFieldName ) );
			this.groupingInfoBindingSource.DataSource = query.ToList();
		}

		private string LocaliseFieldName( GroupingFields field )
		{
			// Looks the enum value up in the model resources for the model culture, also passing
			// the runtime customisation component's resource manager.
			return EnumLocalizer.GetEnumDisplayValue( field, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager );
		}


		/// <summary>
		/// Returns the check edit created for this record's field, relabelled with its display name
		/// and disabled for mandatory groups so they cannot be unticked. Because each field has its
		/// own check edit, setting Caption and Enabled here changes only that record. Returns null
		/// when the record is not a wrapper.
		/// </summary>
		private RepositoryItem GetCheckEditForRecord( int recordIndex )
		{
			var info = this.vGridControl1.GetRecordObject( recordIndex ) as GroupingFieldInfoWrapper;
			if ( info != null )
			{
				var checkEdit = this.checkEditsByGroupingField[ info.Info.Field ];
				checkEdit.Caption = info.DisplayFieldName;
				checkEdit.Enabled = !info.Info.IsMandatoryGroup;
				return checkEdit;
			}
			return null;
		}

		/// <summary>
		/// The buttons depend on the focused record, not on recordIndex, so only the focused record
		/// gets arrows; every other record, an excluded field, or a group with one included field
		/// gets the read-only empty editor. Example: with three included fields, Order 0 shows
		/// Right only, Order 2 shows Left only and Order 1 shows both.
		/// </summary>
		private RepositoryItem GetButtonEditForRecord( int recordIndex )
		{
			var info = this.ActiveGroupingFieldInfo;
			var groupCount = this.CodeGroup.GroupingInfo.Count( i => i.Include );
			if ( info != null && info.Include && groupCount > 1 && this.vGridControl1.FocusedRecord == recordIndex ) // Ensure the left and right buttons are only displayed when the mouse is pointing at the record.
			{
				if ( info.Order == 0 )
				{
					return this.repositoryItemArrowRight;
				} else if ( info.Order == groupCount - 1 )
				{
					return this.repositoryItemArrowLeft;
				} else
				{
					return this.repositoryItemArrowBoth;
				}
			}
			return this.emptyEditor;
		}

		private void ClearFocusedRecord()
		{
			this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForFocusedRow;
			// With focus at -1, GetButtonEditForRecord returns the empty editor for every record.
			this.vGridControl1.FocusedRecord = -1;
		}

		private void UpdateFocusedRecord(Point mousePosition)
		{
			// Commits any open edit before focus moves to another record. ShowForFocusedRecord
			// shows the buttons in every row of the focused record; pointing anywhere but a value
			// cell sets focus to -1.
			this.vGridControl1.PostEditor();
			var hitTest = this.vGridControl1.CalcHitInfo( mousePosition );
			this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForFocusedRecord;
			this.vGridControl1.FocusedRecord = hitTest != null && hitTest.HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.ValueCell ? hitTest.RecordIndex : -1;
		}

		#endregion

		#region Designer-Generated Methods

		private void InitRepositoryItems()
		{
			// One check edit per GroupingFields value, keyed by field, so each record can carry
			// its own caption and enabled state; all of them share one CheckedChanged handler.
			this.checkEditsByGroupingField = new Dictionary<GroupingFields, RepositoryItemCheckEdit>();
			var supportedFields = ((GroupingFields[]) Enum.GetValues( typeof( GroupingFields ) )).OfType<GroupingFields>().ToArray();
			foreach ( var field in supportedFields )
			{
				var repositoryItemCheckEdit = new RepositoryItemCheckEdit();
				repositoryItemCheckEdit.AutoHeight = false;
				repositoryItemCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
				// Names are numbered from 1 in creation order.
				repositoryItemCheckEdit.Name = "repositoryItemCheckEdit" + ( this.checkEditsByGroupingField.Count + 1 );
				repositoryItemCheckEdit.CheckedChanged += RepositoryItemCheckEdit1_CheckedChanged;
				this.checkEditsByGroupingField[ field ] = repositoryItemCheckEdit;
			}

			// These two tips are shared by the left and right buttons of all three arrow editors.
			SuperToolTip superTipLeft = MineSched.UI.DX.SuperTipHelper.CreateSuperTip(
				Localizer.Format( () => Properties.Resources.ReportGroupingField_MoveLeft_Tooltip_Body ),
				Localizer.Format( () => Properties.Resources.ReportGroupingField_MoveLeft_Tooltip_Title ), 
				null );

			SuperToolTip superTipRight = MineSched.UI.DX.SuperTipHelper.CreateSuperTip(
				Localizer.Format( () => Properties.Resources.ReportGroupingField_MoveRight_Tooltip_Body ),
				Localizer.Format( () => Properties.Resources.ReportGroupingField_MoveRight_Tooltip_Title ),
				null );
			// RepositoryItemButtonEdit to display the two buttons (for use when the field is not the first or last field).
			this.repositoryItemArrowBoth = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemArrowBoth.AutoHeight = false;
			this.repositoryItemArrowBoth.Buttons.Clear( );
			this.repositoryItemArrowBoth.Buttons.Add( new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Left, string.Empty, -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), string.Empty, null, superTipLeft, true ) );
			this.repositoryItemArrowBoth.Buttons.Add( new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Right, string.Empty, -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), string.Empty, null, superTipRight , true ) );
			this.repositoryItemArrowBoth.Name = "repositoryItemArrowBoth";
			this.repositoryItemArrowBoth.ReadOnly = true;
			this.repositoryItemArrowBoth.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemArrowBoth.AllowFocused = false;
			this.repositoryItemArrowBoth.ButtonClick += ButtonEditColumnActions_ButtonClick;

			// RepositoryItemButtonEdit to display the left button (for use when the field is the last field).
			this.repositoryItemArrowLeft = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemArrowLeft.AutoHeight = false;
			this.repositoryItemArrowLeft.Buttons.Clear();
			this.repositoryItemArrowLeft.Buttons.Add( new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Left, string.Empty, -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), string.Empty, null, superTipLeft, true ) );
			this.repositoryItemArrowLeft.Name = "repositoryItemArrowLeft";
			this.repositoryItemArrowLeft.ReadOnly = true;
			this.repositoryItemArrowLeft.AllowFocused = false;
			this.repositoryItemArrowLeft.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemArrowLeft.ButtonClick += ButtonEditColumnActions_ButtonClick;

			// RepositoryItemButtonEdit to display the right button (for use when the field is the first field).
			this.repositoryItemArrowRight = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemArrowRight.AutoHeight = false;
			this.repositoryItemArrowRight.Buttons.Clear();
			this.repositoryItemArrowRight.Buttons.Add( new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Right, string.Empty, -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), string.Empty, null, superTipRight, true ) );
			this.repositoryItemArrowRight.Name = "repositoryItemArrowRight";
			this.repositoryItemArrowRight.ReadOnly = true;
			this.repositoryItemArrowRight.AllowFocused = false;
			this.repositoryItemArrowRight.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemArrowRight.ButtonClick += ButtonEditColumnActions_ButtonClick;

			// Registering the editors in the grid's repository lets CustomRecordCellEdit hand them
			// out per record.
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemArrowBoth,
			this.repositoryItemArrowLeft,
			this.repositoryItemArrowRight});
			this.vGridControl1.RepositoryItems.AddRange( this.checkEditsByGroupingField.Values.OfType<RepositoryItem>().ToArray() );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGroupGroupingFieldsControl));
			this.groupingInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.vGridControl1 = new MineSched.UI.DX.Grids.MultiSelectVGridControl();
			this.repositoryItemLookUpEditSortOrder = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.actionsRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.rowInclude = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.rowSortOrder = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupingInfoBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSortOrder)).BeginInit();
			this.SuspendLayout();
			// 
			// groupingInfoBindingSource
			// 
			this.groupingInfoBindingSource.DataSource = typeof(MineSched.UI.Production.Results.GroupingFieldInfoWrapper);
			// 
			// vGridControl1
			// 
			this.vGridControl1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.Empty.BackColor")));
			this.vGridControl1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("vGridControl1.Appearance.Empty.GradientMode")));
			this.vGridControl1.Appearance.Empty.Options.UseBackColor = true;
			this.vGridControl1.Appearance.FocusedRecord.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.FocusedRecord.BackColor")));
			this.vGridControl1.Appearance.FocusedRecord.BackColor2 = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.FocusedRecord.BackColor2")));
			this.vGridControl1.Appearance.FocusedRecord.Options.UseBackColor = true;
			this.vGridControl1.Appearance.RecordValue.Options.UseTextOptions = true;
			this.vGridControl1.Appearance.RecordValue.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.vGridControl1.Appearance.RowHeaderPanel.Options.UseTextOptions = true;
			this.vGridControl1.Appearance.RowHeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.vGridControl1, "vGridControl1");
			this.vGridControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.vGridControl1.DataSource = this.groupingInfoBindingSource;
			this.vGridControl1.HeadingRow = null;
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.OptionsBehavior.AutoFocusNewRecord = true;
			this.vGridControl1.OptionsBehavior.ResizeHeaderPanel = false;
			this.vGridControl1.OptionsBehavior.ResizeRowHeaders = false;
			this.vGridControl1.OptionsBehavior.ResizeRowValues = false;
			this.vGridControl1.OptionsView.FixedLineWidth = 1;
			this.vGridControl1.OptionsView.ShowButtons = false;
			this.vGridControl1.OptionsView.ShowFocusedFrame = false;
			this.vGridControl1.OptionsView.ShowHorzLines = false;
			this.vGridControl1.OptionsView.ShowRootCategories = false;
			this.vGridControl1.OptionsView.ShowRows = false;
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditSortOrder});
			this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.actionsRow,
            this.rowInclude,
            this.rowSortOrder});
			this.helpProviderComponent.SetShowHelp(this.vGridControl1, ((bool)(resources.GetObject("vGridControl1.ShowHelp"))));
			this.vGridControl1.ToolTipController = this.toolTipController;
			this.vGridControl1.UseDisabledStatePainter = false;
			this.vGridControl1.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.VGridControl1_CustomRecordCellEdit);
			this.vGridControl1.VisibleChanged += new System.EventHandler(this.VGridControl1_VisibleChanged);
			this.vGridControl1.MouseLeave += new System.EventHandler(this.VGridControl1_MouseLeave);
			this.vGridControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VGridControl1_MouseMove);
			// 
			// repositoryItemLookUpEditSortOrder
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditSortOrder, "repositoryItemLookUpEditSortOrder");
			this.repositoryItemLookUpEditSortOrder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSortOrder.Buttons"))))});
			this.repositoryItemLookUpEditSortOrder.Name = "repositoryItemLookUpEditSortOrder";
			// 
			// actionsRow
			// 
			resources.ApplyResources(this.actionsRow, "actionsRow");
			this.actionsRow.OptionsRow.AllowMove = false;
			this.actionsRow.OptionsRow.AllowSize = false;
			this.actionsRow.Properties.Caption = resources.GetString("actionsRow.Properties.Caption");
			this.actionsRow.Properties.FieldName = "Caption";
			this.actionsRow.Properties.ReadOnly = ((bool)(resources.GetObject("actionsRow.Properties.ReadOnly")));
			// 
			// rowInclude
			// 
			resources.ApplyResources(this.rowInclude, "rowInclude");
			this.rowInclude.OptionsRow.AllowMove = false;
			this.rowInclude.OptionsRow.AllowMoveToCustomizationForm = false;
			this.rowInclude.OptionsRow.AllowSize = false;
			this.rowInclude.Properties.Caption = resources.GetString("rowInclude.Properties.Caption");
			this.rowInclude.Properties.FieldName = "Include";
			this.rowInclude.Properties.RowEdit = this.repositoryItemLookUpEditSortOrder;
			// 
			// rowSortOrder
			// 
			resources.ApplyResources(this.rowSortOrder, "rowSortOrder");
			this.rowSortOrder.Properties.Caption = resources.GetString("rowSortOrder.Properties.Caption");
			this.rowSortOrder.Properties.FieldName = "SortOrder";
			this.rowSortOrder.Properties.RowEdit = this.repositoryItemLookUpEditSortOrder;
			// 
			// toolTipController
			// 
			this.toolTipController.ShowShadow = false;
			this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
			// 
			// CodeGroupGroupingFieldsControl
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CodeGroupGroupingFieldsControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vGridControl1);
			this.Name = "CodeGroupGroupingFieldsControl";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupingInfoBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSortOrder)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Filled in InitRepositoryItems with a key for every GroupingFields value, which the
		/// indexer in GetCheckEditForRecord depends on.
		/// </summary>
		private Dictionary<GroupingFields, RepositoryItemCheckEdit> checkEditsByGroupingField;
		/// <summary>
		/// Read-only text editor shown in the actions row of any record that gets no arrow buttons.
		/// </summary>
		private readonly RepositoryItem emptyEditor = new RepositoryItemTextEdit() { ReadOnly = true };
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemArrowLeft;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemArrowRight;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemArrowBoth;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource groupingInfoBindingSource;
		/// <summary>
		/// Each record of this grid is one grouping field, shown through the actions, include and
		/// sort-order rows.
		/// </summary>
		private MineSched.UI.DX.Grids.MultiSelectVGridControl vGridControl1;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow actionsRow;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowInclude;
		private DevExpress.Utils.ToolTipController toolTipController;

		/// <summary>
		/// Set as RowEdit of both the include and sort-order rows; while a code group is connected,
		/// CustomRecordCellEdit replaces it per record on the include row.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSortOrder;
		private EditorRow rowSortOrder;

		#endregion

	}
}
