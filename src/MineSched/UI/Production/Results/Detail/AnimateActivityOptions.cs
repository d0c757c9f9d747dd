/*
 * Shows and edits one scenario's activity animation definitions, either in a DevExpress grid bound
 * to the schedule's own list or in a read-only spreadsheet tab. The grid and spreadsheet tabs are
 * handed to an advanced-mode controller as its normal and advanced pages. Connecting a scenario
 * binds the grid, fills missing activity colours and subscribes to activity list changes, and
 * disconnecting undoes those same steps. IsColumnEnabled decides which cells of a row can be used:
 * the draw handler paints the cells it rejects flat, and the showing-editor handler refuses to
 * open them. Editor handlers post values at once and invalidate the row, so greying and the colour
 * preview follow each edit. The layout of the grid and its list controls is saved to, and restored
 * from, one settings element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.Core.DX.Editors;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using MineSched.UI.DX;
using MineSched.WinForms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model;
using MineSched.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model;
using MineSched.Util;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Validation;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using System.Xml.Linq;
using MineSched.Model;

namespace MineSched.UI.Production.Results.Detail
{
	/// <summary>
	/// Displays the activity animation definitions, in a grid or (advanced mode) a spreadsheet
	/// </summary>
	public class AnimateActivityOptions : ScenarioAwareControl
	{
		/// <summary>
		/// Grid and spreadsheet views of one scenario's activity animation list; which cells are
		/// editable per row is decided by IsColumnEnabled, used for both greying and blocking
		/// editors.
		/// </summary>
		public AnimateActivityOptions()
		{
			// InitializeComponent creates the repository items used below, so it has to run first;
			// otherwise these SetEnumBindingSource calls would run on null fields.
			InitializeComponent();

			// bind enum lookups, with run-time customisable display text
			//
			repositoryItemLookUpEditStyle.SetEnumBindingSource(
				typeof (ActivityAnimationDefinition.DisplayStyle),
				Resources.Culture,
				Resources.ResourceManager,
				runTimeCustomisationComponent1.ResourceManager);
			// Each lookup is bound to its own enum type, so the mode editor only ever lists
			// DisplayMode values and the direction editor only DisplayDirection values.
			repositoryItemLookUpEditMode.SetEnumBindingSource(
				typeof (ActivityAnimationDefinition.DisplayMode),
				Resources.Culture,
				Resources.ResourceManager,
				runTimeCustomisationComponent1.ResourceManager);
			repositoryItemLookUpEditDisplayDirection.SetEnumBindingSource(
				typeof (ActivityAnimationDefinition.DisplayDirection),
				Resources.Culture,
				Resources.ResourceManager,
				runTimeCustomisationComponent1.ResourceManager);
		}

		/// <summary>
		/// The spreadsheet starts with a null Category from InitializeComponent; here it gets the
		/// same ActivityAnimation category that the advanced-mode controller uses, along with the
		/// scenario reference.
		/// </summary>
		protected override void OnConnectScenarioReference()
		{
			mineSchedSpreadsheet1.Category = Category.ActivityAnimation;
			mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
		}

		/// <summary>
		/// The scenario's activity colours are filled in before the grid binds, so colour cells
		/// have a value to show.
		/// </summary>
		protected override void OnConnectScenario()
		{
			// The binding source wraps the schedule's own list, so grid edits, inserts and
			// deletions change that list directly rather than a copy of it.
			bindingSourceActivityAnimationDefinition.DataSource = CurrentSchedule.ActivityAnimationDefinitions;
			// The lambda reads CurrentSchedule each time the fetcher is called, so the locations
			// editor gets the locations of whatever schedule is current at that moment.
			repositoryItemWildcardEditLocations.DataSourceFetcher =
				() => CurrentSchedule.MiningLocations;

			// init colors
			//
			ActivityHelper.EnsureNonNullColors(CurrentSchedule.ActivitySetup);

			// let us know when the list of activities changes (so we can update our local copy)
			//
			CurrentSchedule.ActivitySetup.Activities.ListChanged += ActivityDefinitionsListChanged;
			// grid control--keep it from changing when done with wheel
			repositoryItemTrackBar1.MouseWheel += IgnoreMouseWheel;
		}

		protected override void OnDisconnectScenario()
		{
			// Binding back to the type keeps the column schema while releasing the scenario's
			// list; handlers are detached in step with OnConnectScenario.
			bindingSourceActivityAnimationDefinition.DataSource = typeof (ActivityAnimationDefinition);
			// Clearing the fetcher stops the locations editor from reading the released schedule's
			// locations.
			repositoryItemWildcardEditLocations.DataSourceFetcher = null;
			CurrentSchedule.ActivitySetup.Activities.ListChanged -= ActivityDefinitionsListChanged;
			repositoryItemTrackBar1.MouseWheel -= IgnoreMouseWheel;
		}

		/// <summary>
		/// Fires for any change to the activity list. Deletions are handled even while the scenario
		/// is updating, so no animation is left pointing at an activity that is gone.
		/// </summary>
		private void ActivityDefinitionsListChanged(object sender, ListChangedEventArgs e)
		{
			// Only the ImageColor branch below uses this flag; the deletion branch ignores it.
			var advanced = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.ActivityAnimation);

			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				// activity deleted...work out which animations' activities are no longer in the list, and clear
				// the reference...
				//
				foreach (var a in CurrentSchedule.ActivityAnimationDefinitions)
				{
					// Animations with no activity are left alone; only references to activities
					// missing from the list are cleared.
					if (a.Activity != null && !CurrentSchedule.ActivitySetup.Activities.Contains(a.Activity))
					{
						// Example: with A1 on Drill and A2 on Blast, deleting Blast leaves
						// A2.Activity null and A1 untouched, and an animation that already had no
						// activity stays as it was.
						a.Activity = null;
					}
				}

				// The spreadsheet is rebuilt after a deletion whatever the mode, so it never shows
				// a removed activity name.
				WorkbookSync.TransferAll(CurrentScenario,
				                         WorkbookSync.Source.Model,
				                         new List<Category> {Category.ActivityAnimation});
			}
			else if (!CurrentScenario.IsUpdating)
			{
				#region change colors

				// activity colour changed--update spreadsheet
				//
				if (advanced &&
				    e.ListChangedType == ListChangedType.ItemChanged &&
				    e.PropertyDescriptor.Name.Equals("ImageColor"))
				{
					// Only an ImageColor change in spreadsheet mode triggers a rebuild; other
					// property changes are ignored here. This assumes PropertyDescriptor is set
					// for ItemChanged events.
					WorkbookSync.TransferAll(
						CurrentScenario, WorkbookSync.Source.Model,
						new List<Category> {Category.ActivityAnimation});
				}

				#endregion
			}
		}

		protected override void OnWorkflowChanged()
		{
			// Re-reads the row values, then repaints, so cells that CustomDrawCell draws reflect
			// the current data.
			mineSchedGridView1.RefreshData();
			mineSchedGridView1.Invalidate();
		}

		protected override void OnLoadSettings(ApplicationSettings settings)
		{
			// The child names "commonListControls" and "grid" must match the ones OnSaveSettings
			// writes, or the saved layout is not found.
			var xml = settings["AnimateActivityGrid"];
			// restore grid layout: this needs to happen after binding to the data source...
			commonListControls1.SetLayoutXML(xml.Element("commonListControls"));
			GridLayoutHelper.SetLayoutXML(mineSchedGridView1, xml.Element("grid"));
		}

		protected override void OnSaveSettings(ApplicationSettings settings)
		{
			// The root and child element names here are the ones OnLoadSettings reads back, so
			// renaming either side loses the saved layouts.
			var xml = new XElement("AnimateActivityGrid",
			                       new XElement("grid", GridLayoutHelper.GetLayoutXML(mineSchedGridView1)),
			                       new XElement("commonListControls", commonListControls1.GetLayoutXML()));
			settings.Set(xml);
		}

		/// <summary>
		/// Currently selected animation...
		/// </summary>
		protected ActivityAnimationDefinition CurrentAnimation
		{
			// Null when the focused row is not an animation, such as the new-item row.
			get { return mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as ActivityAnimationDefinition; }
		}

		#region event handlers from gridview

		private void repositoryItemComboBoxActivity_QueryPopUp(object sender, CancelEventArgs e)
		{
			// The sender is the in-cell editor rather than the repository item, hence the cast;
			// any other sender is ignored.
			var cb = sender as ComboBoxEdit;
			if (cb != null)
			{
				// The list is rebuilt on each popup, so activities added or renamed since the last
				// open appear.
				cb.Properties.Items.Clear();
				foreach (var a in CurrentSchedule.ActivitySetup.Activities)
				{
					// The items are Activity objects, not names, so choosing one gives the cell an
					// Activity, which is the type the Activity field holds.
					cb.Properties.Items.Add(a);
				}
			}
		}

		private void repositoryItemButtonEditStringFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var be = sender as BaseEdit;
			// current is null on a row without an animation, such as the new-item row, and such
			// rows take the string-file branch below.
			var current = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as ActivityAnimationDefinition;
			if (be != null)
			{
				// The editor's current text seeds the dialog; OpenRelativeFile updates path by
				// ref, and the cell changes only when it returns true, so cancelling keeps the old
				// value.
				var path = be.Text;
				// Solid rows pick from block model file types; every other style picks a string
				// table file. The chosen path is relative to the scenario's working directory.
				if (current != null && current.Style == ActivityAnimationDefinition.DisplayStyle.Solid)
				{
					// restricted to file types derived from block models
					if (FileDialogHelper.OpenRelativeFile(CurrentScenario.WorkingDirectory,
					                                      ref path,
					                                      Resources.Solid_FileDialog_Title,
					                                      FileTypes.BlockModelSerialisationExtensions))
					{
						be.EditValue = path;
					}
				}
				else
				{
					if (FileDialogHelper.OpenRelativeFile(CurrentScenario.WorkingDirectory,
					                                      ref path,
					                                      "Choose a string file",
					                                      FileTypes.StringTableExtensions))
					{
						be.EditValue = path;
					}
				}
			}
		}

		/// <summary>
		/// Disable fields
		/// </summary>
		private void mineSchedGridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Disabled cells get only a flat read-only fill and no text, and are marked handled so
			// the preview drawing below is skipped for them.
			if (!e.Handled && !IsColumnEnabled(e.Column, e.RowHandle))
			{
				// Only the back colour of the read-only appearance is used, and the brush is
				// disposed right after the fill.
				using (var b = new SolidBrush(MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor))
				{
					e.Graphics.FillRectangle(b, e.Bounds);
				}

				e.Handled = true;
			}

			// do custom drawing for solid preview colour...
			if (!e.Handled)
			{
				// Row handles without an animation, and every column other than the preview, fall
				// through to the grid's default drawing.
				var aa = mineSchedGridView1.GetRow(e.RowHandle) as ActivityAnimationDefinition;
				if (aa != null && e.Column == colSolidsTransparencyPreview)
				{
					// The test is on the animation's own DisplayColour, so a row that has no
					// colour of its own gets default drawing even when its activity has one.
					var displayColour = aa.DisplayColour;
					if (displayColour.HasValue)
					{
						using (var ia = new ImageAttributes())
						{
							// The cube image is tinted with the display colour at the row's
							// opacity; the three points map the image onto the whole cell bounds,
							// stretching it.
							e.Handled = true; // prevent default caption painting, but we will do here too...
							// The source rectangle below covers the whole cube bitmap, so the
							// entire image is scaled into the cell.
							var cimg = Resources.cube;
							var r = e.Bounds;
							var imgWidth = cimg.Width;
							var imgHeight = cimg.Height;

							// Alpha comes from SolidsOpacity and the RGB from the display colour;
							// Color.FromArgb throws ArgumentException when that alpha is outside 0
							// to 255.
							var cm = GraphicsHelper.CreateColorMatrix(
								Color.FromArgb(aa.SolidsOpacity, aa.DisplayColour.Value));
							ia.SetColorMatrix(cm,
							                  ColorMatrixFlag.Default,
							                  ColorAdjustType.Bitmap);
							// With three points, DrawImage maps the image's upper-left,
							// upper-right and lower-left corners, and the fourth corner is
							// inferred, so a rectangular cell yields an unrotated stretch.
							e.Graphics.DrawImage(cimg,
							                     new[]
							                     	{
							                     		new PointF(r.Left, r.Top), new PointF(r.Right, r.Top),
							                     		new PointF(r.Left, r.Bottom)
							                     	},
							                     new RectangleF(0, 0, imgWidth, imgHeight),
							                     GraphicsUnit.Pixel, ia);
						}
					}
				}
			}
		}

		private void mineSchedGridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// The preview column depends on transparency and colour, so the row is repainted when
			// either changes.
			if (e.Column == colSolidsTransparency || e.Column == colDisplayColour)
			{
				// invalidate row to repaint the preview
				mineSchedGridView1.InvalidateRow(e.RowHandle);
			}
		}

		private void repositoryItemTrackBar1_ValueChanged(object sender, EventArgs e)
		{
			// Posts each track bar move so the preview repaints while dragging, not only when the
			// editor closes.
			mineSchedGridView1.PostEditor();
		}

		private void repositoryItemTrackBar1_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e)
		{
			// percentage is %steps of 10
			var tb = sender as TrackBarControl;
			if (tb != null)
			{
				// The track bar stores tenths, so a value of 7 shows as "70 %".
				e.ShowArgs.ToolTip = string.Format("{0} %", tb.Value*10);
			}
		}

		/// <summary>
		/// Handle refreshing other cells to update colour swatches
		/// </summary>
		private void repositoryItemColorEdit_ColorChanged(object sender, EventArgs e)
		{
			// The colour belongs to the activity, not the animation, so other rows with the same
			// activity also show it; every visible row except the focused one is refreshed.
			mineSchedGridView1.PostEditor();

			// The loop runs over positions in the schedule's list, and GetRowHandle turns each
			// list index into the grid's row handle; the focused row is left out of the refresh.
			for (var i = 0; i < CurrentSchedule.ActivityAnimationDefinitions.Count; i++)
			{
				var rh = mineSchedGridView1.GetRowHandle(i);
				if (rh != mineSchedGridView1.FocusedRowHandle)
				{
					mineSchedGridView1.RefreshRowCell(rh, colDisplayColour);
				}
			}
		}


		/// <summary>
		/// Check whether a column currently in focus, in the specified row, is enabled, or is to be disabled
		/// </summary>
		private bool IsColumnEnabled(GridColumn col, int rowHandle)
		{
			var aa = mineSchedGridView1.GetRow(rowHandle) as ActivityAnimationDefinition;
			if (aa == null)
			{
				// A handle with no animation row, such as the new-item row, is treated as disabled
				// and drawn grey.
				return false;
			}

			// The production rule comes first and overrides every check below, so for production
			// rows style, file, range, colour, thickness and direction are always disabled
			// whatever the style.
			if (aa.Activity != null && aa.Activity.Type == ActivityType.Mining)
			{
				// for production activities, the activity, locations, active flag and transparency can be changed...
				return col == colActivityName || col == colMiningLocationNames || col == colActive ||
				       col == colSolidsTransparency;
			}

			// Example: a Line-style row enables thickness, while a Solid row gets it greyed and
			// its editor blocked.
			if (col == colLineThickness)
			{
				return aa.Style == ActivityAnimationDefinition.DisplayStyle.Line;
			}

			if (col == colDirection)
			{
				// Only reached for rows that are not production, so this always returns true; the
				// production case has already returned false above.
				return aa.Activity == null || aa.Activity.Type != ActivityType.Mining;
			}

			if (col == colSolidsTransparency || col == colSolidsTransparencyPreview)
			{
				// Likewise only non-production rows reach this, so transparency and its preview
				// are enabled unless the style is Line.
				return aa.Activity == null ||
				       aa.Activity.Type == ActivityType.Mining ||
				       aa.Style != ActivityAnimationDefinition.DisplayStyle.Line;
			}

			if (col == colStringFileName || col == colStringRange)
			{
				// Only non-production rows reach this, so the string file and range are always
				// enabled here.
				return aa.Activity == null ||
				       aa.Activity.Type != ActivityType.Mining ||
				       aa.Style == ActivityAnimationDefinition.DisplayStyle.Line;
			}

			// Columns not named above, such as style, mode and colour, are editable for any row
			// that is not production.
			return true;
		}

		/// <summary>
		/// Check whether enabled, and disable if not...
		/// </summary>
		private void mineSchedGridView1_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Uses the focused column and row, because ShowingEditor is raised for the cell about
			// to be edited; setting Cancel keeps that editor closed.
			e.Cancel = !IsColumnEnabled(mineSchedGridView1.FocusedColumn, mineSchedGridView1.FocusedRowHandle);
		}

		private void repositoryItemColorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Only the Delete-kind button clears; other buttons keep their default behaviour, and
			// a row without an animation is ignored.
			if (CurrentAnimation != null && e.Button.Kind == ButtonPredefines.Delete)
			{
				// close popup...
				//
				mineSchedGridView1.ActiveEditor.EditValue = null;
				mineSchedGridView1.CloseEditor();
				mineSchedGridView1.HideEditor();

				// This clears the animation's own DisplayColour, which is separate from the
				// activity colour shown in the unbound column.
				CurrentAnimation.DisplayColour = null;
				mineSchedGridView1.InvalidateRow(mineSchedGridView1.FocusedRowHandle);
			}
		}

		/// <summary>
		/// Disable some other columns, when style is changed...
		/// </summary>
		private void repositoryItemLookUpEditMode_EditValueChanged(object sender, EventArgs e)
		{
			// Shared by style, mode and direction editors: post at once and repaint so greyed
			// columns follow the new choice straight away.
			mineSchedGridView1.PostEditor();

			mineSchedGridView1.InvalidateRow(mineSchedGridView1.FocusedRowHandle);
		}

		private void repositoryItemComboBoxActivity_EditValueChanged(object sender, EventArgs e)
		{
			// set the prospective edit value...
			var cb = sender as ComboBoxEdit;
			if (cb != null && cb.EditValue != null)
			{
				// Typed text is matched to an activity by name, ignoring case; text that matches
				// nothing stays a string and is not posted.
				if (cb.EditValue is string)
				{
					// these combo boxes display a string, but really expect activity object...
					var inputValue = cb.EditValue as string;
					// The first match in the activity list wins, so when two names differ only by
					// case, the earlier activity is chosen.
					var a = CurrentSchedule.ActivitySetup.Activities.FirstOrDefault(
						a1 => a1.Name.Equals(inputValue, StringComparison.OrdinalIgnoreCase));
					if (a != null)
					{
						// After this assignment EditValue holds an Activity, so the check below
						// posts it to the row.
						cb.EditValue = a;
					}
				}
			}

			// post edit to the grid view if either not a combobox, or the focused editor is the activity object, or empty text
			//
			if (cb == null || cb.ToString() == string.Empty || cb.EditValue is Activity)
			{
				mineSchedGridView1.PostEditor();
				// The repaint matters because the activity's type drives IsColumnEnabled: picking
				// a Mining activity greys style, file, range, colour, thickness and direction at
				// once.
				mineSchedGridView1.InvalidateRow(mineSchedGridView1.FocusedRowHandle);
			}
		}

		private void AnimateActivityOptions_SizeChanged(object sender, EventArgs e)
		{
			// Forces the grid tab to lay out again when the control is resized.
			tabPageGrid.Invalidate();
			tabPageGrid.PerformLayout();
		}

		private void mineSchedGridView1_CustomUnboundColumnData(object sender,
		                                                        CustomColumnDataEventArgs e)
		{
			var aa = e.Row as ActivityAnimationDefinition;
			if (e.Column == colDisplayColour && aa != null && aa.Activity != null)
			{
				// the colour column shows and edits the activity's colour
				//
				if (e.IsGetData)
				{
					// The colour column is unbound: reads and writes go to the activity's
					// ImageColor. Rows with no activity always read null and their writes are
					// dropped.
					e.Value = aa.Activity.ImageColor;
				}
				else if (e.IsSetData)
				{
					// Writing here changes the activity, which every animation using that activity
					// shares; the cast accepts a Color or null.
					aa.Activity.ImageColor = (Color?) e.Value;
				}
			}
			else if (e.IsGetData)
			{
				// Other unbound columns, such as the transparency preview, read null here, and the
				// preview's picture comes from CustomDrawCell instead.
				e.Value = null;
			}
		}

		#endregion

		private void repositoryItemWildcardEditLocations_EditValueChanged(object sender, EventArgs e)
		{
			// Posting first writes the new location names into the row, so the lookup below sees
			// them.
			mineSchedGridView1.PostEditor();

			var cur = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as ActivityAnimationDefinition;
			if (cur != null)
			{
				// After the locations change, the string geometry source is copied from the
				// matching location if one is found; otherwise the old source is kept.
				var ld = LocationHelper.FindLocationForMiningActivityAnimation(CurrentScenario, cur);
				if (ld != null)
				{
					cur.StringGeometrySource = ld.StringGeometrySource;
				}
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Holds the components created with this container (binding source, image list, colour
		/// modifier and mode controller), so Dispose releases them together.
		/// </summary>
		private IContainer components;
		private MineSchedGridControl mineSchedGridControl1;
		private MineSchedGridView mineSchedGridView1;
		private BindingSource bindingSourceActivityAnimationDefinition;
		private CommonListControls commonListControls1;
		private GridColumn colActivityName;
		private GridColumn colMiningLocationNames;
		private GridColumn colStyle;
		private GridColumn colStringFileName;
		private GridColumn colStringRange;
		private GridColumn colMode;
		/// <summary>
		/// Unbound column: CustomUnboundColumnData supplies and stores its value through each row's
		/// activity rather than through the animation.
		/// </summary>
		private GridColumn colDisplayColour;
		private GridColumn colLineThickness;
		private GridColumn colSolidsTransparency;
		private GridColumn colDirection;
		private GridColumn colActive;
		private GridColumn colComments;
		private RepositoryItemComboBox repositoryItemComboBoxActivity;
		private RepositoryItemWildcardEdit repositoryItemWildcardEditLocations;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditStyle;
		private RepositoryItemButtonEdit repositoryItemButtonEditStringFile;
		private RepositoryItemTextEdit repositoryItemTextEditStringRange;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditMode;
		private RepositoryItemMineSchedColorEdit repositoryItemColorEdit;
		private RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit;
		private RepositoryItemTrackBar repositoryItemTrackBar1;
		/// <summary>
		/// Unbound column that cannot be edited or focused; its only content is the tinted cube
		/// that CustomDrawCell paints.
		/// </summary>
		private GridColumn colSolidsTransparencyPreview;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayDirection;
		private RepositoryItemTextEdit repositoryItemTextEditDecimal;
		private ImageList imageListHeaderIcons;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage tabPageGrid;
		private XtraTabPage tabPageSpreadsheet;
		/// <summary>
		/// Read-only spreadsheet shown on the advanced tab for the ActivityAnimation category.
		/// </summary>
		private MineSchedSpreadsheet mineSchedSpreadsheet1;
		private ColorEditModifier colorEditModifier1;
		private AdvancedModeController advancedModeController1;

		/// <summary>
		/// The container's components are disposed only when disposing is true, that is, when
		/// called through Dispose rather than from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tab pages, grid, columns and editors and wires the handlers above, bracketing
		/// the setup in BeginInit/EndInit and SuspendLayout/ResumeLayout so that properties and
		/// layout are applied together.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof (AnimateActivityOptions));
			var appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			var appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			var styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			var styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
			var appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			colActive = new GridColumn();
			mineSchedGridControl1 = new MineSchedGridControl();
			bindingSourceActivityAnimationDefinition = new BindingSource(components);
			mineSchedGridView1 = new MineSchedGridView();
			colActivityName = new GridColumn();
			repositoryItemComboBoxActivity = new RepositoryItemComboBox();
			colMiningLocationNames = new GridColumn();
			repositoryItemWildcardEditLocations = new RepositoryItemWildcardEdit();
			colStyle = new GridColumn();
			repositoryItemLookUpEditStyle = new RepositoryItemLookUpEdit();
			colStringFileName = new GridColumn();
			repositoryItemButtonEditStringFile = new RepositoryItemButtonEdit();
			colStringRange = new GridColumn();
			repositoryItemTextEditStringRange = new RepositoryItemTextEdit();
			colMode = new GridColumn();
			repositoryItemLookUpEditMode = new RepositoryItemLookUpEdit();
			colDisplayColour = new GridColumn();
			repositoryItemColorEdit = new RepositoryItemMineSchedColorEdit();
			colLineThickness = new GridColumn();
			repositoryItemTextEditDecimal = new RepositoryItemTextEdit();
			colSolidsTransparency = new GridColumn();
			repositoryItemTrackBar1 = new RepositoryItemTrackBar();
			colDirection = new GridColumn();
			repositoryItemLookUpEditDisplayDirection = new RepositoryItemLookUpEdit();
			colComments = new GridColumn();
			colSolidsTransparencyPreview = new GridColumn();
			commonListControls1 = new CommonListControls();
			imageListHeaderIcons = new ImageList(components);
			repositoryItemSpinEdit = new RepositoryItemMineSchedSpinEdit();
			xtraTabControl1 = new XtraTabControl();
			tabPageGrid = new XtraTabPage();
			tabPageSpreadsheet = new XtraTabPage();
			mineSchedSpreadsheet1 = new MineSchedSpreadsheet();
			colorEditModifier1 = new ColorEditModifier(components);
			advancedModeController1 = new AdvancedModeController(components);
			((ISupportInitialize) runTimeCustomisationComponent1).BeginInit();
			((ISupportInitialize) mineSchedGridControl1).BeginInit();
			((ISupportInitialize) bindingSourceActivityAnimationDefinition).BeginInit();
			((ISupportInitialize) mineSchedGridView1).BeginInit();
			((ISupportInitialize) repositoryItemComboBoxActivity).BeginInit();
			((ISupportInitialize) repositoryItemWildcardEditLocations).BeginInit();
			((ISupportInitialize) repositoryItemLookUpEditStyle).BeginInit();
			((ISupportInitialize) repositoryItemButtonEditStringFile).BeginInit();
			((ISupportInitialize) repositoryItemTextEditStringRange).BeginInit();
			((ISupportInitialize) repositoryItemLookUpEditMode).BeginInit();
			((ISupportInitialize) repositoryItemColorEdit).BeginInit();
			((ISupportInitialize) repositoryItemTextEditDecimal).BeginInit();
			((ISupportInitialize) repositoryItemTrackBar1).BeginInit();
			((ISupportInitialize) repositoryItemLookUpEditDisplayDirection).BeginInit();
			((ISupportInitialize) repositoryItemSpinEdit).BeginInit();
			((ISupportInitialize) xtraTabControl1).BeginInit();
			xtraTabControl1.SuspendLayout();
			tabPageGrid.SuspendLayout();
			tabPageSpreadsheet.SuspendLayout();
			((ISupportInitialize) colorEditModifier1).BeginInit();
			((ISupportInitialize) advancedModeController1).BeginInit();
			SuspendLayout();
			//
			// colActive
			//
			colActive.AppearanceHeader.Image = Resources.Active16;
			colActive.AppearanceHeader.Options.UseImage = true;
			resources.ApplyResources(colActive, "colActive");
			colActive.FieldName = "Active";
			colActive.MinWidth = 32;
			colActive.Name = "colActive";
			colActive.OptionsColumn.AllowSize = false;
			colActive.OptionsColumn.FixedWidth = true;
			colActive.OptionsColumn.ShowCaption = false;
			colActive.OptionsFilter.AllowFilter = false;
			//
			// mineSchedGridControl1
			//
			mineSchedGridControl1.DataSource = bindingSourceActivityAnimationDefinition;
			resources.ApplyResources(mineSchedGridControl1, "mineSchedGridControl1");
			mineSchedGridControl1.MainView = mineSchedGridView1;
			mineSchedGridControl1.Name = "mineSchedGridControl1";
			mineSchedGridControl1.RepositoryItems.AddRange(new RepositoryItem[]
				{
					repositoryItemComboBoxActivity,
					repositoryItemWildcardEditLocations,
					repositoryItemLookUpEditStyle,
					repositoryItemButtonEditStringFile,
					repositoryItemTextEditStringRange,
					repositoryItemLookUpEditMode,
					repositoryItemColorEdit,
					repositoryItemSpinEdit,
					repositoryItemTrackBar1,
					repositoryItemLookUpEditDisplayDirection,
					repositoryItemTextEditDecimal
				});
			mineSchedGridControl1.ViewCollection.AddRange(new BaseView[] {mineSchedGridView1});
			//
			// bindingSourceActivityAnimationDefinition
			//
			bindingSourceActivityAnimationDefinition.DataSource = typeof (ActivityAnimationDefinition);
			//
			// mineSchedGridView1
			//
			mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
			mineSchedGridView1.Appearance.Empty.BackColor = (Color) resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor");
			mineSchedGridView1.Appearance.Empty.BackColor2 = (Color) resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor2");
			mineSchedGridView1.Appearance.Empty.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("mineSchedGridView1.Appearance.Empty.GradientMode");
			mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
			mineSchedGridView1.Appearance.FocusedRow.BackColor = (Color) resources.GetObject("mineSchedGridView1.Appearance.FocusedRow.BackColor");
			mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			mineSchedGridView1.Appearance.HideSelectionRow.BackColor = (Color) resources.GetObject("mineSchedGridView1.Appearance.HideSelectionRow.BackColor");
			mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			mineSchedGridView1.Appearance.SelectedRow.BackColor = (Color) resources.GetObject("mineSchedGridView1.Appearance.SelectedRow.BackColor");
			mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
			appearanceObjectEx2.Options.UseForeColor = true;
			mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
			mineSchedGridView1.Columns.AddRange(new[]
				{
					colActivityName,
					colMiningLocationNames,
					colStyle,
					colStringFileName,
					colStringRange,
					colMode,
					colDisplayColour,
					colLineThickness,
					colSolidsTransparency,
					colDirection,
					colActive,
					colComments,
					colSolidsTransparencyPreview
				});
			mineSchedGridView1.CommonControls = commonListControls1;
			mineSchedGridView1.DisableMouseWheelInEditors = true;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Column = colActive;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			styleFormatCondition2.Appearance.BackColor = (Color) resources.GetObject("resource.BackColor");
			styleFormatCondition2.Appearance.ForeColor = (Color) resources.GetObject("resource.ForeColor");
			styleFormatCondition2.Appearance.Options.UseBackColor = true;
			styleFormatCondition2.Appearance.Options.UseForeColor = true;
			styleFormatCondition2.ApplyToRow = true;
			styleFormatCondition2.Column = colActive;
			styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition2.Value1 = false;
			mineSchedGridView1.FormatConditions.AddRange(new[] {styleFormatCondition1, styleFormatCondition2});
			mineSchedGridView1.GridControl = mineSchedGridControl1;
			mineSchedGridView1.Images = imageListHeaderIcons;
			resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
			mineSchedGridView1.IndicatorWidth = 32;
			mineSchedGridView1.Name = "mineSchedGridView1";
			mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			mineSchedGridView1.OptionsCustomization.AllowColumnMoving = false;
			mineSchedGridView1.OptionsCustomization.AllowFilter = false;
			mineSchedGridView1.OptionsCustomization.AllowGroup = false;
			mineSchedGridView1.OptionsCustomization.AllowQuickHideColumns = false;
			mineSchedGridView1.OptionsCustomization.AllowSort = false;
			mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
			mineSchedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			mineSchedGridView1.OptionsSelection.MultiSelect = true;
			mineSchedGridView1.OptionsView.ColumnAutoWidth = false;
			mineSchedGridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			mineSchedGridView1.OptionsView.ShowGroupPanel = false;
			mineSchedGridView1.RowHeight = 26;
			mineSchedGridView1.CustomDrawCell += mineSchedGridView1_CustomDrawCell;
			mineSchedGridView1.ShowingEditor += mineSchedGridView1_ShowingEditor;
			mineSchedGridView1.CellValueChanged += mineSchedGridView1_CellValueChanged;
			mineSchedGridView1.CustomUnboundColumnData += mineSchedGridView1_CustomUnboundColumnData;
			//
			// colActivityName
			//
			resources.ApplyResources(colActivityName, "colActivityName");
			colActivityName.ColumnEdit = repositoryItemComboBoxActivity;
			colActivityName.FieldName = "Activity";
			colActivityName.Name = "colActivityName";
			//
			// repositoryItemComboBoxActivity
			//
			resources.ApplyResources(repositoryItemComboBoxActivity, "repositoryItemComboBoxActivity");
			repositoryItemComboBoxActivity.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemComboBoxActivity.Buttons"))
				});
			repositoryItemComboBoxActivity.Name = "repositoryItemComboBoxActivity";
			repositoryItemComboBoxActivity.QueryPopUp += repositoryItemComboBoxActivity_QueryPopUp;
			repositoryItemComboBoxActivity.EditValueChanged += repositoryItemComboBoxActivity_EditValueChanged;
			//
			// colMiningLocationNames
			//
			resources.ApplyResources(colMiningLocationNames, "colMiningLocationNames");
			colMiningLocationNames.ColumnEdit = repositoryItemWildcardEditLocations;
			colMiningLocationNames.FieldName = "MiningLocationNames";
			colMiningLocationNames.Name = "colMiningLocationNames";
			//
			// repositoryItemWildcardEditLocations
			//
			repositoryItemWildcardEditLocations.AssignedWildcardDisplayText = null;
			resources.ApplyResources(repositoryItemWildcardEditLocations, "repositoryItemWildcardEditLocations");
			repositoryItemWildcardEditLocations.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemWildcardEditLocations.Buttons")),
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemWildcardEditLocations.Buttons1"),
					                 resources.GetString("repositoryItemWildcardEditLocations.Buttons2"),
					                 (int) resources.GetObject("repositoryItemWildcardEditLocations.Buttons3"),
					                 (bool) resources.GetObject("repositoryItemWildcardEditLocations.Buttons4"),
					                 (bool) resources.GetObject("repositoryItemWildcardEditLocations.Buttons5"),
					                 (bool) resources.GetObject("repositoryItemWildcardEditLocations.Buttons6"),
					                 (ImageLocation) resources.GetObject("repositoryItemWildcardEditLocations.Buttons7"),
					                 (Image) resources.GetObject("repositoryItemWildcardEditLocations.Buttons8"),
					                 new DevExpress.Utils.KeyShortcut(Keys.None),
					                 serializableAppearanceObject1,
					                 resources.GetString("repositoryItemWildcardEditLocations.Buttons9"),
					                 resources.GetObject("repositoryItemWildcardEditLocations.Buttons10"),
					                 (DevExpress.Utils.SuperToolTip) resources.GetObject("repositoryItemWildcardEditLocations.Buttons11"),
					                 (bool) resources.GetObject("repositoryItemWildcardEditLocations.Buttons12"))
				});
			repositoryItemWildcardEditLocations.Name = "repositoryItemWildcardEditLocations";
			repositoryItemWildcardEditLocations.ShowWildcardNothing = false;
			repositoryItemWildcardEditLocations.SortedNatural = true;
			repositoryItemWildcardEditLocations.EditValueChanged += repositoryItemWildcardEditLocations_EditValueChanged;
			//
			// colStyle
			//
			resources.ApplyResources(colStyle, "colStyle");
			colStyle.ColumnEdit = repositoryItemLookUpEditStyle;
			colStyle.FieldName = "Style";
			colStyle.Name = "colStyle";
			//
			// repositoryItemLookUpEditStyle
			//
			resources.ApplyResources(repositoryItemLookUpEditStyle, "repositoryItemLookUpEditStyle");
			repositoryItemLookUpEditStyle.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditStyle.Buttons"))
				});
			repositoryItemLookUpEditStyle.Name = "repositoryItemLookUpEditStyle";
			repositoryItemLookUpEditStyle.EditValueChanged += repositoryItemLookUpEditMode_EditValueChanged;
			//
			// colStringFileName
			//
			resources.ApplyResources(colStringFileName, "colStringFileName");
			colStringFileName.ColumnEdit = repositoryItemButtonEditStringFile;
			colStringFileName.FieldName = "StringFileName";
			colStringFileName.Name = "colStringFileName";
			//
			// repositoryItemButtonEditStringFile
			//
			resources.ApplyResources(repositoryItemButtonEditStringFile, "repositoryItemButtonEditStringFile");
			repositoryItemButtonEditStringFile.Buttons.AddRange(new[] {new EditorButton()});
			repositoryItemButtonEditStringFile.Name = "repositoryItemButtonEditStringFile";
			repositoryItemButtonEditStringFile.ButtonClick += repositoryItemButtonEditStringFile_ButtonClick;
			//
			// colStringRange
			//
			resources.ApplyResources(colStringRange, "colStringRange");
			colStringRange.ColumnEdit = repositoryItemTextEditStringRange;
			colStringRange.FieldName = "StringRange";
			colStringRange.Name = "colStringRange";
			//
			// repositoryItemTextEditStringRange
			//
			resources.ApplyResources(repositoryItemTextEditStringRange, "repositoryItemTextEditStringRange");
			repositoryItemTextEditStringRange.Mask.EditMask = resources.GetString("repositoryItemTextEditStringRange.Mask.EditMask");
			repositoryItemTextEditStringRange.Mask.MaskType = (MaskType) resources.GetObject("repositoryItemTextEditStringRange.Mask.MaskType");
			repositoryItemTextEditStringRange.Mask.ShowPlaceHolders = (bool) resources.GetObject("repositoryItemTextEditStringRange.Mask.ShowPlaceHolders");
			repositoryItemTextEditStringRange.Name = "repositoryItemTextEditStringRange";
			//
			// colMode
			//
			resources.ApplyResources(colMode, "colMode");
			colMode.ColumnEdit = repositoryItemLookUpEditMode;
			colMode.FieldName = "Mode";
			colMode.Name = "colMode";
			//
			// repositoryItemLookUpEditMode
			//
			resources.ApplyResources(repositoryItemLookUpEditMode, "repositoryItemLookUpEditMode");
			repositoryItemLookUpEditMode.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditMode.Buttons"))
				});
			repositoryItemLookUpEditMode.Name = "repositoryItemLookUpEditMode";
			repositoryItemLookUpEditMode.EditValueChanged += repositoryItemLookUpEditMode_EditValueChanged;
			//
			// colDisplayColour
			//
			resources.ApplyResources(colDisplayColour, "colDisplayColour");
			colDisplayColour.ColumnEdit = repositoryItemColorEdit;
			colDisplayColour.FieldName = "ActivityColour";
			colDisplayColour.Name = "colDisplayColour";
			colDisplayColour.OptionsColumn.FixedWidth = true;
			colDisplayColour.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			//
			// repositoryItemColorEdit
			//
			repositoryItemColorEdit.ActionButtonIndex = 1;
			resources.ApplyResources(repositoryItemColorEdit, "repositoryItemColorEdit");
			repositoryItemColorEdit.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemColorEdit.Buttons"),
					                 resources.GetString("repositoryItemColorEdit.Buttons1"),
					                 (int) resources.GetObject("repositoryItemColorEdit.Buttons2"),
					                 (bool) resources.GetObject("repositoryItemColorEdit.Buttons3"),
					                 (bool) resources.GetObject("repositoryItemColorEdit.Buttons4"),
					                 (bool) resources.GetObject("repositoryItemColorEdit.Buttons5"),
					                 (ImageLocation) resources.GetObject("repositoryItemColorEdit.Buttons6"),
					                 (Image) resources.GetObject("repositoryItemColorEdit.Buttons7"),
					                 new DevExpress.Utils.KeyShortcut(Keys.None),
					                 serializableAppearanceObject2,
					                 resources.GetString("repositoryItemColorEdit.Buttons8"),
					                 resources.GetObject("repositoryItemColorEdit.Buttons9"),
					                 (DevExpress.Utils.SuperToolTip) resources.GetObject("repositoryItemColorEdit.Buttons10"),
					                 (bool) resources.GetObject("repositoryItemColorEdit.Buttons11")),
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemColorEdit.Buttons12"))
				});
			repositoryItemColorEdit.Name = "repositoryItemColorEdit";
			repositoryItemColorEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			repositoryItemColorEdit.ColorChanged += repositoryItemColorEdit_ColorChanged;
			repositoryItemColorEdit.ButtonClick += repositoryItemColorEdit_ButtonClick;
			//
			// colLineThickness
			//
			resources.ApplyResources(colLineThickness, "colLineThickness");
			colLineThickness.ColumnEdit = repositoryItemTextEditDecimal;
			colLineThickness.FieldName = "LineThickness";
			colLineThickness.Name = "colLineThickness";
			//
			// repositoryItemTextEditDecimal
			//
			resources.ApplyResources(repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
			repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
			repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
			//
			// colSolidsTransparency
			//
			resources.ApplyResources(colSolidsTransparency, "colSolidsTransparency");
			colSolidsTransparency.ColumnEdit = repositoryItemTrackBar1;
			colSolidsTransparency.FieldName = "SolidsTransparencyPercent10Increment";
			colSolidsTransparency.Name = "colSolidsTransparency";
			//
			// repositoryItemTrackBar1
			//
			repositoryItemTrackBar1.LargeChange = 1;
			repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
			repositoryItemTrackBar1.ShowValueToolTip = true;
			repositoryItemTrackBar1.BeforeShowValueToolTip += repositoryItemTrackBar1_BeforeShowValueToolTip;
			repositoryItemTrackBar1.ValueChanged += repositoryItemTrackBar1_ValueChanged;
			//
			// colDirection
			//
			resources.ApplyResources(colDirection, "colDirection");
			colDirection.ColumnEdit = repositoryItemLookUpEditDisplayDirection;
			colDirection.FieldName = "Direction";
			colDirection.Name = "colDirection";
			//
			// repositoryItemLookUpEditDisplayDirection
			//
			resources.ApplyResources(repositoryItemLookUpEditDisplayDirection, "repositoryItemLookUpEditDisplayDirection");
			repositoryItemLookUpEditDisplayDirection.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditDisplayDirection.Buttons"))
				});
			repositoryItemLookUpEditDisplayDirection.Name = "repositoryItemLookUpEditDisplayDirection";
			repositoryItemLookUpEditDisplayDirection.EditValueChanged += repositoryItemLookUpEditMode_EditValueChanged;
			//
			// colComments
			//
			resources.ApplyResources(colComments, "colComments");
			colComments.FieldName = "Comments";
			colComments.Name = "colComments";
			colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			//
			// colSolidsTransparencyPreview
			//
			resources.ApplyResources(colSolidsTransparencyPreview, "colSolidsTransparencyPreview");
			colSolidsTransparencyPreview.FieldName = "SolidsTransparencyPreview";
			colSolidsTransparencyPreview.Name = "colSolidsTransparencyPreview";
			colSolidsTransparencyPreview.OptionsColumn.AllowEdit = false;
			colSolidsTransparencyPreview.OptionsColumn.AllowFocus = false;
			colSolidsTransparencyPreview.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			colSolidsTransparencyPreview.OptionsColumn.AllowIncrementalSearch = false;
			colSolidsTransparencyPreview.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			colSolidsTransparencyPreview.OptionsColumn.FixedWidth = true;
			colSolidsTransparencyPreview.OptionsColumn.ShowCaption = false;
			colSolidsTransparencyPreview.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			//
			// commonListControls1
			//
			commonListControls1.AddButtonCaption = "Insert";
			commonListControls1.AllowEnableAdd = true;
			commonListControls1.AllowEnableDown = true;
			commonListControls1.AllowEnableRemove = true;
			commonListControls1.AllowEnableUp = true;
			resources.ApplyResources(commonListControls1, "commonListControls1");
			commonListControls1.Caption = "Activity Animations";
			commonListControls1.Name = "commonListControls1";
			commonListControls1.RemoveButtonCaption = "Delete";
			//
			// imageListHeaderIcons
			//
			imageListHeaderIcons.ImageStream = (ImageListStreamer) resources.GetObject("imageListHeaderIcons.ImageStream");
			imageListHeaderIcons.TransparentColor = Color.Transparent;
			imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
			imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
			//
			// repositoryItemSpinEdit
			//
			resources.ApplyResources(repositoryItemSpinEdit, "repositoryItemSpinEdit");
			repositoryItemSpinEdit.Buttons.AddRange(new[]
				{
					new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemSpinEdit.Buttons"),
					                 resources.GetString("repositoryItemSpinEdit.Buttons1"),
					                 (int) resources.GetObject("repositoryItemSpinEdit.Buttons2"),
					                 (bool) resources.GetObject("repositoryItemSpinEdit.Buttons3"),
					                 (bool) resources.GetObject("repositoryItemSpinEdit.Buttons4"),
					                 (bool) resources.GetObject("repositoryItemSpinEdit.Buttons5"),
					                 (ImageLocation) resources.GetObject("repositoryItemSpinEdit.Buttons6"),
					                 (Image) resources.GetObject("repositoryItemSpinEdit.Buttons7"),
					                 new DevExpress.Utils.KeyShortcut(Keys.None),
					                 serializableAppearanceObject3,
					                 resources.GetString("repositoryItemSpinEdit.Buttons8"),
					                 resources.GetObject("repositoryItemSpinEdit.Buttons9"),
					                 (DevExpress.Utils.SuperToolTip) resources.GetObject("repositoryItemSpinEdit.Buttons10"),
					                 (bool) resources.GetObject("repositoryItemSpinEdit.Buttons11"))
				});
			repositoryItemSpinEdit.MaxValue = new decimal(new[] {10, 0, 0, 0});
			repositoryItemSpinEdit.MinValue = new decimal(new[] {1, 0, 0, 0});
			repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
			//
			// xtraTabControl1
			//
			resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
			xtraTabControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			xtraTabControl1.Name = "xtraTabControl1";
			xtraTabControl1.SelectedTabPage = tabPageGrid;
			xtraTabControl1.TabPages.AddRange(new[] {tabPageGrid, tabPageSpreadsheet});
			//
			// tabPageGrid
			//
			tabPageGrid.Controls.Add(mineSchedGridControl1);
			tabPageGrid.Controls.Add(commonListControls1);
			tabPageGrid.Name = "tabPageGrid";
			resources.ApplyResources(tabPageGrid, "tabPageGrid");
			//
			// tabPageSpreadsheet
			//
			tabPageSpreadsheet.Controls.Add(mineSchedSpreadsheet1);
			tabPageSpreadsheet.Name = "tabPageSpreadsheet";
			resources.ApplyResources(tabPageSpreadsheet, "tabPageSpreadsheet");
			//
			// mineSchedSpreadsheet1
			//
			mineSchedSpreadsheet1.Category = null;
			resources.ApplyResources(mineSchedSpreadsheet1, "mineSchedSpreadsheet1");
			mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
			mineSchedSpreadsheet1.ReadOnly = true;
			mineSchedSpreadsheet1.Title = "";
			mineSchedSpreadsheet1.ViewRange = null;
			//
			// advancedModeController1
			//
			advancedModeController1.AdvancedPage = tabPageSpreadsheet;
			advancedModeController1.Category = Category.ActivityAnimation;
			advancedModeController1.NormalPage = tabPageGrid;
			advancedModeController1.ScenarioAwareControl = this;
			//
			// AnimateActivityOptions
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(xtraTabControl1);
			Name = "AnimateActivityOptions";
			SizeChanged += AnimateActivityOptions_SizeChanged;
			((ISupportInitialize) runTimeCustomisationComponent1).EndInit();
			((ISupportInitialize) mineSchedGridControl1).EndInit();
			((ISupportInitialize) bindingSourceActivityAnimationDefinition).EndInit();
			((ISupportInitialize) mineSchedGridView1).EndInit();
			((ISupportInitialize) repositoryItemComboBoxActivity).EndInit();
			((ISupportInitialize) repositoryItemWildcardEditLocations).EndInit();
			((ISupportInitialize) repositoryItemLookUpEditStyle).EndInit();
			((ISupportInitialize) repositoryItemButtonEditStringFile).EndInit();
			((ISupportInitialize) repositoryItemTextEditStringRange).EndInit();
			((ISupportInitialize) repositoryItemLookUpEditMode).EndInit();
			((ISupportInitialize) repositoryItemColorEdit).EndInit();
			((ISupportInitialize) repositoryItemTextEditDecimal).EndInit();
			((ISupportInitialize) repositoryItemTrackBar1).EndInit();
			((ISupportInitialize) repositoryItemLookUpEditDisplayDirection).EndInit();
			((ISupportInitialize) repositoryItemSpinEdit).EndInit();
			((ISupportInitialize) xtraTabControl1).EndInit();
			xtraTabControl1.ResumeLayout(false);
			tabPageGrid.ResumeLayout(false);
			tabPageSpreadsheet.ResumeLayout(false);
			((ISupportInitialize) colorEditModifier1).EndInit();
			((ISupportInitialize) advancedModeController1).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
