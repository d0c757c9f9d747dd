/*
 * Keeps a one-row editable grid lined up column for column with a centreline data preview grid, so
 * the user can pick a target field for each source column from a drop-down. Whenever the preview
 * changes its data source, a column width, its size or its horizontal scroll, the column count,
 * captions, widths, visibility and scroll offset are copied across. Cell values are not stored in
 * any data source: the unbound-column event reads and writes them against the mappings list, and
 * adds a Mapping the first time a source column is set. After edits, preview columns without a
 * complete mapping are tinted dark grey. Nothing is synchronised until DataPreview is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model.Development;
using MineSched.UI.DX.Grids;
using MineSched.Util;

namespace MineSched.UI.Development
{
	public class FieldMappingControl : XtraUserControl
	{
		/// <summary>
		/// From/To pairs edited through the grid. The Mappings setter refills this list rather than
		/// replacing it, so the instance bound in the constructor stays the same.
		/// </summary>
		private readonly BindingList<Mapping> mappings = new BindingList<Mapping>();
		/// <summary>
		/// Names of preview columns that get the lookup editor, used as a set. While it is null, no
		/// column is editable.
		/// </summary>
		private IDictionary<string, bool> fromFields;
		/// <summary>
		/// Names from fromFields that stay visible; a column in fromFields but not in this set is
		/// hidden in both grids. While it is null, nothing is hidden.
		/// </summary>
		private IDictionary<string, bool> fieldsToShow;
		/// <summary>
		/// Drop-down choices. The ToFields setter puts a blank Field at index 0, which gives the
		/// user a way to clear a mapping.
		/// </summary>
		private List<Field> toFields = new List<Field>();
		private CentrelineDataPreview dataPreview;

		private IContainer components;
		private BindingSource bindingSource1;
		private GridControl gridControl1;
		private GridView gridView1;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;

		/// <summary>
		/// Chooses which grid UpdateSizesAndScroll copies widths and scroll position from.
		/// </summary>
		private enum SourceGrid
		{
			Mappings,
			DataPreview
		}

		public FieldMappingControl()
		{
			InitializeComponent();

			bindingSource1.DataSource = mappings;

			gridView1.OptionsView.ShowColumnHeaders = false;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			GridHelper.SetColumnRemovalBehaviour(gridView1, false);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CentrelineDataPreview DataPreview
		{
			get { return dataPreview; }
			// Subscribes to the preview's events so that every later change resyncs this grid.
			// Assigning null still calls UpdateColumns, which then does nothing.
			set
			{
				dataPreview = value;
				if (PreviewGridView != null)
				{
					PreviewGridView.DataSourceChanged += PreviewGridView_DataSourceChanged;
					PreviewGridView.ColumnWidthChanged += PreviewGridView_ColumnWidthChanged;
					PreviewGridView.LeftCoordChanged += PreviewGridView_LeftCoordChanged;
					PreviewGridView.GridControl.SizeChanged += GridControl_SizeChanged;
				}

				UpdateColumns();
			}
		}

		private void GridControl_SizeChanged(object sender, EventArgs e)
		{
			UpdateColumns();
		}

		private void PreviewGridView_DataSourceChanged(object sender, EventArgs e)
		{
			UpdateColumns();
		}

		/// <summary>
		/// A scroll alone passes true, so only the columns, sizes and colours are refreshed and the
		/// editors and visibility are not rebuilt.
		/// </summary>
		private void PreviewGridView_LeftCoordChanged(object sender, EventArgs e)
		{
			UpdateColumns(true);
		}

		private void PreviewGridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
		{
			UpdateColumns();
		}

		public GridView PreviewGridView
		{
			get { return dataPreview == null ? null : dataPreview.GridView; }
		}

		/// <summary>
		/// Collects the source names whose mapping has non-empty From and To names, then tints
		/// every other preview column dark grey and clears the tint on the rest. For example, a
		/// mapping of "AU" to the blank field leaves AU grey.
		/// </summary>
		private void UpdateColumnColours()
		{
			var fieldsWithMappings = new Dictionary<string, bool>();
			foreach (var mapping in mappings)
			{
				if (mapping.From != null && !String.IsNullOrEmpty(mapping.From.Name) && mapping.To != null && !String.IsNullOrEmpty(mapping.To.Name))
				{
					fieldsWithMappings[mapping.From.Name] = true;
				}
			}

			for (int i = 0; i < PreviewGridView.Columns.Count; i++)
			{
				GridColumn previewColumn = PreviewGridView.Columns[i];
				GridColumn column = gridView1.Columns[i];

				if (!fieldsWithMappings.ContainsKey(previewColumn.FieldName))
				{
					DataPreview.SetColumnColour(previewColumn.FieldName, Color.DarkGray);
				}
				else
				{
					DataPreview.SetColumnColour(previewColumn.FieldName, null);
				}
			}
		}

		/// <summary>
		/// The order matters: columns are created first so that the index-based editor, size and
		/// colour steps find a matching column at each position.
		/// </summary>
		private void UpdateColumns(bool leftCoordChanged = false)
		{
			if (PreviewGridView != null)
			{
				gridView1.OptionsView.ColumnAutoWidth = false;
				gridView1.PaintStyleName = PreviewGridView.PaintStyleName;

				gridView1.LeftCoord = PreviewGridView.LeftCoord;

				CreateFieldMappingColumns();

				if (!leftCoordChanged)
				{
					SetColumnEditorsAndVisibility();
				}

				//we always need at least one row in the grid so that there's a place to edit
				EnsureRowIsAvailable();

				UpdateSizesAndScroll(SourceGrid.DataPreview);
				UpdateColumnColours();

				DataPreview.GridControl.Refresh();
				gridControl1.Refresh();
			}
		}

		/// <summary>
		/// The grid has no real rows, so an empty list is bound and a new row is added just to give
		/// the unbound cells somewhere to be edited.
		/// </summary>
		private void EnsureRowIsAvailable()
		{
			if (gridView1.RowCount < 1)
			{
				gridControl1.DataSource = new BindingList<object>();
				gridView1.AddNewRow();
			}
		}

		private void SetColumnEditorsAndVisibility()
		{
			//This is a custom grid which is created dynamically at runtime, so it has views for the underlying fields etc
			//We also want to base this new grid on that grid -- the same base columns, and lay them out in the same order & scroll position
			//(although there is an additional column involving the drop down edit and read-only things)

			for (int i = 0; i < gridView1.Columns.Count; i++)
			{
				GridColumn column = gridView1.Columns[i];

				column.UnboundType = UnboundColumnType.String;
				column.Visible = true;

				GridColumn untransformed;

				// The one column past the preview's count gets no editor, so it ends up read-only.
				if (i < PreviewGridView.Columns.Count)
				{
					untransformed = PreviewGridView.Columns[i];

					column.Caption = untransformed.Caption;
					column.VisibleIndex = untransformed.VisibleIndex;
					column.Width = untransformed.Width;

					column.Visible = untransformed.Visible;

					if (fromFields != null && fromFields.ContainsKey(untransformed.FieldName))
					{
						column.ColumnEdit = repositoryItemLookUpEdit1;
					}
					else
					{
						column.ColumnEdit = null;
					}

					column.FieldName = untransformed.FieldName; //this needs to come after column.ColumnEdit due to logic in the property setter

					if (fieldsToShow != null && fromFields != null && fromFields.ContainsKey(untransformed.FieldName) && !fieldsToShow.ContainsKey(untransformed.FieldName))
					{
						//hide all columns which aren't mapped in from the data file, but are editable in the mapping UI
						untransformed.Visible = false;
						column.Visible = false;
					}
				}

				// A cell is editable only when it carries the lookup editor. Read-only cells are
				// also painted over in gridView1_CustomDrawCell.
				bool editable = column.ColumnEdit != null;

				column.OptionsColumn.ReadOnly = !editable;
				column.OptionsColumn.TabStop = editable;
				column.OptionsColumn.AllowFocus = editable;
				column.OptionsColumn.AllowEdit = editable;
			}

			gridView1.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
		}

		/// <summary>
		/// Adds or trims columns at the end until there is exactly one more column than the preview
		/// has. For example, a preview with 5 columns gives 6 columns here.
		/// </summary>
		private void CreateFieldMappingColumns()
		{
			//have to have every column in the data file for UnboundDataColumnEvent to be fired

			while (gridView1.Columns.Count < PreviewGridView.Columns.Count + 1)
			{
				gridView1.Columns.Add();
			}

			while (gridView1.Columns.Count > PreviewGridView.Columns.Count + 1)
			{
				gridView1.Columns.RemoveAt(gridView1.Columns.Count - 1);
			}
		}

		/// <summary>
		/// Copies the scroll offset, then copies widths index by index, but only when the count
		/// invariant from CreateFieldMappingColumns holds. The trailing extra column is then given
		/// the control's full width.
		/// </summary>
		private void UpdateSizesAndScroll(SourceGrid source)
		{
			GridView primary = (source == SourceGrid.DataPreview) ? PreviewGridView : gridView1;
			GridView secondary = (source == SourceGrid.DataPreview) ? gridView1 : PreviewGridView;

			secondary.LeftCoord = primary.LeftCoord;

			if (PreviewGridView != null)
			{
				if (gridView1.Columns.Count - PreviewGridView.Columns.Count == 1)
				{
					for (int i = 0; i < PreviewGridView.Columns.Count; i++)
					{
						GridColumn untransformedColumn = primary.Columns[i];
						GridColumn transformedColumn = secondary.Columns[i];

						transformedColumn.Width = untransformedColumn.Width;
					}
					gridView1.Columns[gridView1.Columns.Count - 1].Width = Width;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<string> FromFields
		{
			get { return fromFields.Keys; }
			// Setting this does not resync; it takes effect on the next UpdateColumns call, such
			// as one from ToFields or DataPreview being assigned.
			set { fromFields = value.SafeToDictionary(true); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<string> FieldsToShow
		{
			get { return fieldsToShow.Keys; }
			set { fieldsToShow = value.SafeToDictionary(true); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<Field> ToFields
		{
			get { return toFields; }
			set
			{
				toFields = new List<Field>(value);

				// Add a blank field to the list of toFields
				toFields.Insert(0, new Field(String.Empty));

				repositoryItemLookUpEdit1.DataSource = toFields;
				// Caps the drop-down at 20 rows. For example, 7 fields plus the blank one gives 8
				// rows.
				repositoryItemLookUpEdit1.DropDownRows = Math.Min(20, toFields.Count);
				UpdateColumns();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldMappings Mappings
		{
			get { return new FieldMappings(mappings); }
			set
			{
				// Replaces the contents in place, so the binding keeps the same list.
				mappings.Clear();
				mappings.AddRange(value.Mappings);
			}
		}

		/// <summary>
		/// Runs for both reads and writes of each unbound cell. The cell value is a field name,
		/// because the lookup's value member is Name. It is matched to a toFields entry, and then
		/// the existing mapping is read, or its To field is updated, or a new mapping is added. For
		/// example, choosing "Grade" under an unmapped column "AU" adds a mapping from AU to the
		/// Grade field and removes AU's grey tint.
		/// </summary>
		private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// loop through columns to maintain visible column setting of preview grid after drop down is closed
			for (int i = 0; i < gridView1.Columns.Count; i++)
			{
				GridColumn column = gridView1.Columns[i];
				if (i < PreviewGridView.Columns.Count)
				{
					GridColumn untransformedColumn = PreviewGridView.Columns[i];
					column.Visible = untransformedColumn.Visible;
				}
			}

			Field toField = null;
			var stringVal = e.Value == null ? String.Empty : e.Value.ToString();

			//try to find appropriate field for new column value
			foreach (var field in toFields)
			{
				// No break here, so if several names match ignoring case, the last one wins. An
				// empty value matches the blank entry, whose empty name still counts as unmapped.
				if (stringVal.Equals(field.Name, StringComparison.CurrentCultureIgnoreCase))
				{
					toField = field;
				}
			}

			var from = new Field(e.Column.FieldName);

			if (fromFields != null && fromFields.ContainsKey((string)from)) //only display dropdowns for columns in fromFields 
			{
				var isPresent = false;
				foreach (var mapping in mappings)
				{
					if (mapping.From.Equals(from))
					{
						isPresent = true;

						//get the To field for the given From field in the list
						if (e.IsGetData)
						{
							//stop it defaulting to the (str) line in the drop-down if not null
							e.Value = mapping.To != null ? mapping.To.Name : String.Empty;
							break;
						}

						//set the To field based on the above
						mapping.To = toField;
						// On a write, a value that matches no field sets To to null, which clears
						// the mapping.
						break;
					}
				}

				//add new mappings as And when required
				if (e.IsSetData && !isPresent)
				{
					mappings.Add(new Mapping(from, toField));
				}
			}
			if (e.IsSetData)
			{
				UpdateColumnColours();
			}
		}

		/// <summary>
		/// Posting the editor on close pushes the chosen value through the unbound set path
		/// immediately, so the mapping and the colours update as soon as the user selects.
		/// </summary>
		private void repositoryItemLookUpEdit1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			gridView1.PostEditor();
			UpdateColumnColours();
		}

		/// <summary>
		/// Read-only cells are filled with the read-only background and marked handled, so no
		/// default drawing or text follows.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (!e.Handled && e.Column.ReadOnly)
			{
				using (SolidBrush brush = new SolidBrush(MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor))
				{
					e.Graphics.FillRectangle(brush, e.Bounds);
				}

				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The lookup shows and stores Field.Name, so grid cell values are plain name strings,
		/// which is what the unbound handler compares against.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			bindingSource1 = new BindingSource(components);
			gridControl1 = new GridControl();
			gridView1 = new GridView();
			repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
			((ISupportInitialize)bindingSource1).BeginInit();
			((ISupportInitialize)gridControl1).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			((ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
			SuspendLayout();
			// 
			// bindingSource1
			// 
			bindingSource1.DataSource = typeof(Mapping);
			// 
			// gridControl1
			// 
			gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gridControl1.Location = new Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemLookUpEdit1 });
			gridControl1.Size = new Size(657, 285);
			gridControl1.TabIndex = 0;
			gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
			// 
			// gridView1
			// 
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
			gridView1.CustomUnboundColumnData += gridView1_CustomUnboundColumnData;
			gridView1.CustomDrawCell += gridView1_CustomDrawCell;
			// 
			// repositoryItemLookUpEdit1
			// 
			repositoryItemLookUpEdit1.AutoHeight = false;
			repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Name") });
			repositoryItemLookUpEdit1.DataSource = typeof(Field);
			repositoryItemLookUpEdit1.DisplayMember = "Name";
			repositoryItemLookUpEdit1.DropDownRows = 30;
			repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			repositoryItemLookUpEdit1.NullText = "";
			repositoryItemLookUpEdit1.ShowFooter = false;
			repositoryItemLookUpEdit1.ShowHeader = false;
			repositoryItemLookUpEdit1.ShowLines = false;
			repositoryItemLookUpEdit1.ValueMember = "Name";
			repositoryItemLookUpEdit1.Closed += repositoryItemLookUpEdit1_Closed;
			// 
			// FieldMappingControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridControl1);
			Name = "FieldMappingControl";
			Size = new Size(657, 261);
			((ISupportInitialize)bindingSource1).EndInit();
			((ISupportInitialize)gridControl1).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			((ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
			ResumeLayout(false);
		}
	}
}
