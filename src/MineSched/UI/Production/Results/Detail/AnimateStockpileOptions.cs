/*
 * Shows each stockpile of the connected scenario's schedule as one row of an editable grid, where
 * each row is a StockpileAnimationItem that reads and writes that stockpile's animation options
 * directly. Connecting a scenario creates a fresh item list, binds it, fills it and refills it
 * whenever the visible stockpile list changes; disconnecting rebinds the grid to the bare item
 * type. Editor event handlers post the new value to the focused item and then redraw its row.
 * RowColumnEnabled locks the file name and volume cells unless the row's display type is UserDTM.
 * The grid layout is saved to and loaded from the application settings as XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.Results;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using System.Windows.Forms;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// The base class calls the connect and disconnect overrides, so CurrentSchedule and
    /// CurrentScenario are only used by handlers that run while a scenario is connected.
    /// </summary>
    public class AnimateStockpileOptions : ScenarioAwareControl
    {
        public AnimateStockpileOptions()
        {
            InitializeComponent();
            // This has to run after InitializeComponent, which creates the lookup editor.
            // LookupControlUtils fills that editor from the StockpileDisplayType enum and is given
            // the culture and the resource managers to use for the entries.
            LookupControlUtils.SetEnumBindingSource(repositoryItemLookUpEditStockpileType, typeof(StockpileAnimationOptions.StockpileDisplayType), Properties.Resources.Culture, Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
        }

        protected override void OnConnectScenario()
        {
            // The refresh is tied to the Stockpiles list of the schedule that is current at
            // connect time.
            AddVisibleScenarioListChanged(CurrentSchedule.Stockpiles, UpdateList);
            // A new list is built on each connect, so items bound for an earlier scenario are
            // never reused.
            _StockpileItems = new List<StockpileAnimationItem>();
            this.bindingSourceStockpiles.DataSource = _StockpileItems;
            // The list is filled once on connect and then again every time the visible stockpile
            // list of the schedule changes.
            UpdateList();
        }

        protected override void OnDisconnectScenario()
        {
            // Binding to the item type instead of a list leaves the grid with its columns but no
            // rows once no scenario is connected.
            this.bindingSourceStockpiles.DataSource = typeof(StockpileAnimationItem);
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {

            // The element name and its inner "grid" element have to match what OnSaveSettings
            // writes, or the saved layout will not be restored.
            var layout = settings["AnimateStockpileGrid"];
            this.mineSchedGridView1.SetLayoutXML(layout.Element("grid"));
        }

        /// <summary>
        /// The grid's layout is stored inside a "grid" element within "AnimateStockpileGrid", which
        /// is the same nesting that OnLoadSettings reads back.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new System.Xml.Linq.XElement("AnimateStockpileGrid", new System.Xml.Linq.XElement("grid", this.mineSchedGridView1.GetLayoutXML())));
        }
        /// <summary>
        /// _StockpileItems must already exist, so this can only run after OnConnectScenario has
        /// created the list; before that the field is null.
        /// </summary>
        private void UpdateList()
        {
            // The items are rebuilt from the current stockpiles rather than updated in place,
            // which handles stockpiles that were added, removed or reordered; each item wraps the
            // live StockpileDefinition, so nothing needs copying back afterwards.
            _StockpileItems.Clear();

            foreach (var stockpile in CurrentSchedule.Stockpiles)
            {
                _StockpileItems.Add(new StockpileAnimationItem(stockpile));
            }
            // Passing false tells the grid that the list contents changed while the set of
            // properties stayed the same.
            this.bindingSourceStockpiles.ResetBindings(false);
        }
        /// <summary>
        /// The binding source holds this list while a scenario is connected, and UpdateList clears
        /// and refills this same instance.
        /// </summary>
        private List<StockpileAnimationItem> _StockpileItems;

        /// <summary>
        /// Every row of the file name column shares one editor, so the sender is the active in-cell
        /// editor. A sender that is not a BaseEdit is ignored.
        /// </summary>
        private void repositoryItemEditFilename_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var r = sender as DevExpress.XtraEditors.BaseEdit;
            if (r != null)
            {
                var name = r.Text;
                // The current cell text is handed in as the starting file and gets replaced only
                // if the dialog returns true, so cancelling leaves the cell unchanged.
                if (FileDialogHelper.OpenRelativeFile(this.CurrentScenario, ref name, Localizer.Format(() => Properties.Resources.ChooseDTM_Title), FileTypes.DigitalTerrainModelVisualisation))
                {
                    // Only the editor's value changes here; the grid posts it to the row's
                    // DTMFileName later, as it does for any cell edit.
                    r.EditValue = name;
                }
            }
        }

        /// <summary>
        /// The colour editor is shared by all rows, so the affected item is taken from the focused
        /// row instead of from the sender.
        /// </summary>
        private void repositoryItemColorEdit1_EditValueChanged(object sender, EventArgs e)
        {
            var sl = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as StockpileAnimationItem;
            if (sl != null)
            {
                // The editor is posted first so that sl.Color holds the newly picked colour before
                // it is passed on to SetLocationColour.
                mineSchedGridView1.PostEditor();
                // The stockpile's colour is also passed to LocationEditorHelper together with the
                // scenario's default stockpile settings, so the change does not stop at the grid
                // cell.
                LocationEditorHelper.SetLocationColour(sl.Stockpile, CurrentScenario.DefaultSettings.Stockpile, sl.Color, false);
                // The row is redrawn because the colour change can alter other values shown in the
                // same row.
                mineSchedGridView1.RefreshRow(mineSchedGridView1.FocusedRowHandle);
            }
        }

        /// <summary>
        /// This handler runs after any posted cell edit, including changes to Active, which decides
        /// whether the greyed row style applies.
        /// </summary>
        private void mineSchedGridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The whole row is redrawn so that any change in enabled cells or row styling, such as
            // greyed inactive rows, shows up at once.
            this.mineSchedGridView1.InvalidateRow(e.RowHandle);
        }

        /// <summary>
        /// The grid raises this for each cell it checks. This handler only decides for two columns;
        /// every other column keeps whatever e.ColumnEnabled already held.
        /// </summary>
        private void mineSchedGridView1_RowColumnEnabled(object sender, RowColumnEnabledEventArgs e)
        {
            // Row and column enabling is checked only when the grid is ungrouped, because in a
            // grouped view a row handle can point at a group row rather than a
            // StockpileAnimationItem.
            if (mineSchedGridView1.GroupCount == 0)
            {
                StockpileAnimationItem item = mineSchedGridView1.GetRow(e.RowHandle) as StockpileAnimationItem;
                if (item != null)
                {
                    if (e.Column == colDTMFileName || e.Column == colObjectVolume)
                    {
                        // The terrain model file and object volume apply only to the custom object
                        // display type, so these two cells stay locked for every other type.
                        e.ColumnEnabled = (item.Type == StockpileAnimationOptions.StockpileDisplayType.UserDTM);
                    }
                }
            } 
        }

        /// <summary>
        /// This is wired to the lookup's EditValueChanged, so it runs as soon as a new type is
        /// picked, before the cell loses focus.
        /// </summary>
        private void repositoryItemLookUpEditStockpileType_EditValueChanged(object sender, EventArgs e)
        {
            var sl = mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as StockpileAnimationItem;
            if (sl != null)
            {
                // The lookup's value is posted to the item straight away so that Type already
                // holds the new choice when the row is refreshed and RowColumnEnabled decides
                // whether the file name and volume cells can be edited.
                mineSchedGridView1.PostEditor();
                mineSchedGridView1.RefreshRow(mineSchedGridView1.FocusedRowHandle);
            }
        }


        /// <summary>
        /// The components container owns the binding source and the colour edit modifier, which
        /// were created with it, so disposing it also disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimateStockpileOptions));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceStockpiles = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStockpileType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDTMFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemEditFilename = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colObjectVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditDecimal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colObjectOffsetY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectOffsetX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectOffsetZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectRescaleFactor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit1 = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockpiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStockpileType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemEditFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.FixedWidth = true;
            // 
            // mineSchedGridControl1
            // 
            this.mineSchedGridControl1.DataSource = this.bindingSourceStockpiles;
            resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
            this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
            this.mineSchedGridControl1.Name = "mineSchedGridControl1";
            this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditStockpileType,
            this.repositoryItemTextEditDecimal,
            this.repositoryItemEditFilename,
            this.repositoryItemPictureEdit1,
            this.repositoryItemColorEdit1});
            this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
            this.bindingSourceStockpiles.DataSource = typeof(MineSched.UI.Production.Results.Detail.StockpileAnimationItem);
            // 
            // mineSchedGridView1
            // 
            this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.mineSchedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.mineSchedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            DevExpress.Utils.AppearanceObjectEx appearanceObject1 = new DevExpress.Utils.AppearanceObjectEx();
            appearanceObject1.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObject1.Options.UseForeColor = true;
            this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObject1;
            this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colImage,
            this.colActive,
            this.colType,
            this.colDTMFileName,
            this.colObjectVolume,
            this.colObjectOffsetY,
            this.colObjectOffsetX,
            this.colObjectOffsetZ,
            this.colObjectRescaleFactor,
            this.colColor});
            this.mineSchedGridView1.CommonControls = null;
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.mineSchedGridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.mineSchedGridView1.GridControl = this.mineSchedGridControl1;
            DevExpress.Utils.AppearanceObjectEx appearanceObject2 = new DevExpress.Utils.AppearanceObjectEx();
            appearanceObject2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObject2.ForeColor = System.Drawing.Color.Gray;
            appearanceObject2.Options.UseBackColor = true;
            appearanceObject2.Options.UseForeColor = true;
            this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObject2;
            this.mineSchedGridView1.IndicatorWidth = 32;
            this.mineSchedGridView1.Name = "mineSchedGridView1";
            this.mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mineSchedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.mineSchedGridView1.OptionsCustomization.AllowFilter = false;
            this.mineSchedGridView1.OptionsCustomization.AllowGroup = false;
            this.mineSchedGridView1.OptionsCustomization.AllowSort = false;
            this.mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedGridView1.OptionsSelection.MultiSelect = true;
            this.mineSchedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedGridView1.OptionsView.ShowGroupPanel = false;
            this.mineSchedGridView1.RowHeight = 48;
            this.mineSchedGridView1.RowColumnEnabled += new System.EventHandler<MineSched.UI.DX.Grids.RowColumnEnabledEventArgs>(this.mineSchedGridView1_RowColumnEnabled);
            this.mineSchedGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mineSchedGridView1_CellValueChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.ColumnEdit = this.repositoryItemLookUpEditStockpileType;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // repositoryItemLookUpEditStockpileType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditStockpileType, "repositoryItemLookUpEditStockpileType");
            this.repositoryItemLookUpEditStockpileType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditStockpileType.Buttons"))))});
            this.repositoryItemLookUpEditStockpileType.Name = "repositoryItemLookUpEditStockpileType";
            this.repositoryItemLookUpEditStockpileType.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditStockpileType_EditValueChanged);
            // 
            // colDTMFileName
            // 
            resources.ApplyResources(this.colDTMFileName, "colDTMFileName");
            this.colDTMFileName.ColumnEdit = this.repositoryItemEditFilename;
            this.colDTMFileName.FieldName = "DTMFileName";
            this.colDTMFileName.Name = "colDTMFileName";
            // 
            // repositoryItemEditFilename
            // 
            resources.ApplyResources(this.repositoryItemEditFilename, "repositoryItemEditFilename");
            this.repositoryItemEditFilename.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemEditFilename.Name = "repositoryItemEditFilename";
            this.repositoryItemEditFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemEditFilename_ButtonClick);
            // 
            // colObjectVolume
            // 
            resources.ApplyResources(this.colObjectVolume, "colObjectVolume");
            this.colObjectVolume.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colObjectVolume.FieldName = "ObjectVolume";
            this.colObjectVolume.Name = "colObjectVolume";
            // 
            // repositoryItemTextEditDecimal
            // 
            resources.ApplyResources(this.repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
            this.repositoryItemTextEditDecimal.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
            this.repositoryItemTextEditDecimal.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditDecimal.Mask.MaskType")));
            this.repositoryItemTextEditDecimal.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditDecimal.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
            // 
            // colObjectOffsetY
            // 
            resources.ApplyResources(this.colObjectOffsetY, "colObjectOffsetY");
            this.colObjectOffsetY.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colObjectOffsetY.FieldName = "ObjectOffsetY";
            this.colObjectOffsetY.Name = "colObjectOffsetY";
            // 
            // colObjectOffsetX
            // 
            resources.ApplyResources(this.colObjectOffsetX, "colObjectOffsetX");
            this.colObjectOffsetX.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colObjectOffsetX.FieldName = "ObjectOffsetX";
            this.colObjectOffsetX.Name = "colObjectOffsetX";
            // 
            // colObjectOffsetZ
            // 
            resources.ApplyResources(this.colObjectOffsetZ, "colObjectOffsetZ");
            this.colObjectOffsetZ.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colObjectOffsetZ.FieldName = "ObjectOffsetZ";
            this.colObjectOffsetZ.Name = "colObjectOffsetZ";
            // 
            // colObjectRescaleFactor
            // 
            resources.ApplyResources(this.colObjectRescaleFactor, "colObjectRescaleFactor");
            this.colObjectRescaleFactor.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colObjectRescaleFactor.FieldName = "ObjectRescaleFactor";
            this.colObjectRescaleFactor.Name = "colObjectRescaleFactor";
            // 
            // colColor
            // 
            resources.ApplyResources(this.colColor, "colColor");
            this.colColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colColor.FieldName = "Color";
            this.colColor.Name = "colColor";
            this.colColor.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemColorEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons"))))});
            this.colorEditModifier1.SetEnableClipboard(this.repositoryItemColorEdit1, true);
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemColorEdit1_EditValueChanged);
            // 
            // AnimateStockpileOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mineSchedGridControl1);
            this.Name = "AnimateStockpileOptions";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockpiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStockpileType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemEditFilename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private MineSchedGridControl mineSchedGridControl1;
        private MineSchedGridView mineSchedGridView1;
        /// <summary>
        /// The grid control is bound to this source, which switches between the live item list and
        /// the item type as scenarios connect and disconnect.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceStockpiles;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        /// <summary>
        /// This column drives both format conditions, and rows whose Active value is false are
        /// shown with a grey background and grey text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        /// <summary>
        /// This field and colObjectVolume are compared by reference in RowColumnEnabled, so
        /// replacing either column object would remove the lock on its cells.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDTMFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectVolume;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectOffsetY;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectOffsetX;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectOffsetZ;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectRescaleFactor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStockpileType;
        /// <summary>
        /// One editor with a numeric mask is shared by the volume, the three offset columns and the
        /// rescale factor column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDecimal;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemEditFilename;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colColor;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit1;
        private MineSched.UI.DX.ColorEditModifier colorEditModifier1;
    }

    /// <summary>
    /// This item wraps a single stockpile for the grid. Every editable property reads and writes
    /// straight through to the stockpile's animation options, so an edit in the grid changes the
    /// model immediately with no separate save step.
    /// </summary>
    public class StockpileAnimationItem
    {
        /// <summary>
        /// This is assigned only in the constructor, so each item stays tied to one stockpile for
        /// its whole life.
        /// </summary>
        private StockpileDefinition _Stockpile;
        public StockpileAnimationItem(StockpileDefinition s)
        {
            _Stockpile = s;
        }
        /// <summary>
        /// The colour handler uses this to pass the underlying definition to LocationEditorHelper.
        /// </summary>
        public StockpileDefinition Stockpile
        {
            get
            {
                return _Stockpile;
            }
        }
        /// <summary>
        /// Changing this re-evaluates the format conditions on colActive, which switch the row
        /// between the normal and the greyed style.
        /// </summary>
        public bool Active
        {
            get
            {
                return _Stockpile.AnimationOptions.Active;
            }
            set
            {
                _Stockpile.AnimationOptions.Active = value;
            }
        }
        /// <summary>
        /// This has no setter, and the grid also marks the column read-only and unfocusable.
        /// </summary>
        public string Name
        {
            get
            {
                return _Stockpile.Name;
            }
        }
        /// <summary>
        /// This is shown through a picture editor in zoom mode, and the column cannot be edited.
        /// </summary>
        public Image Image
        {
            get
            {
                return _Stockpile.Image;
            }
        }

        public Color Color
        {
            get
            {
                // A stockpile with no image colour shows as white, but the setter always stores a
                // value, so editing this cell replaces the null with a concrete colour.
                return _Stockpile.ImageColor ?? Color.White;
            }
            set
            {
                _Stockpile.ImageColor = value;
            }
        }

        /// <summary>
        /// Setting this changes which cells RowColumnEnabled leaves editable in this item's row.
        /// </summary>
        public StockpileAnimationOptions.StockpileDisplayType Type
        {
            get
            {
                return _Stockpile.AnimationOptions.Type;
            }
            set
            {
                _Stockpile.AnimationOptions.Type = value;
            }
        }

        /// <summary>
        /// This is edited with the button editor, whose file dialog starts from the cell's current
        /// text.
        /// </summary>
        public FileReference DTMFileName
        {
            get
            {
                return _Stockpile.AnimationOptions.DTMFileName;
            }
            set
            {
                _Stockpile.AnimationOptions.DTMFileName = value;
            }
        }

        /// <summary>
        /// The DefaultValue attributes record the expected defaults for the grid; they do not set
        /// the model values.
        /// </summary>
        [DefaultValue(1)]
        public decimal ObjectVolume
        {
            get
            {
                return _Stockpile.AnimationOptions.ObjectVolume;
            }
            set
            {
                _Stockpile.AnimationOptions.ObjectVolume = value;
            }
        }

        [DefaultValue(0)]
        public decimal ObjectOffsetY
        {
            get
            {
                return _Stockpile.AnimationOptions.ObjectOffsetY;
            }
            set
            {
                _Stockpile.AnimationOptions.ObjectOffsetY = value;
            }
        }

        [DefaultValue(0)]
        public decimal ObjectOffsetX
        {
            get
            {
                return _Stockpile.AnimationOptions.ObjectOffsetX;
            }
            set
            {
                _Stockpile.AnimationOptions.ObjectOffsetX = value;
            }
        }

        [DefaultValue(0)]
        public decimal ObjectOffsetZ
        {
            get
            {
                return _Stockpile.AnimationOptions.ObjectOffsetZ;
            }
            set
            {
                _Stockpile.AnimationOptions.ObjectOffsetZ = value;
            }
        }

        [DefaultValue(1)]
        public decimal ObjectRescaleFactor
        {
            get
            {
                return _Stockpile.AnimationOptions.ObjectRescaleFactor;
            }
            set
            {
                _Stockpile.AnimationOptions.ObjectRescaleFactor = value;
            }
        }
    }
}
