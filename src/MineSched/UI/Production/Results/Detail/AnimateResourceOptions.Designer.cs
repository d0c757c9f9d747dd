namespace MineSched.UI.Production.Results.Detail
{
    partial class AnimateResourceOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimateResourceOptions));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceResourceAnimationDefinition = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colResourceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditResources = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colMiningLocationNames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDataDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDisplaySize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditDecimal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDisplayColour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.colYPosOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXPosOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZPosOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYRotOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXRotOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZRotOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemButtonEditFilename = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBoxMarker = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceResourceAnimationDefinition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMarker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // mineSchedGridControl1
            // 
            this.mineSchedGridControl1.DataSource = this.bindingSourceResourceAnimationDefinition;
            resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
            this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
            this.mineSchedGridControl1.Name = "mineSchedGridControl1";
            this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemWildcardEditResources,
            this.repositoryItemButtonEditFilename,
            this.repositoryItemWildcardEditLocations,
            this.repositoryItemLookUpEditDisplayType,
            this.repositoryItemTextEditDecimal,
            this.repositoryItemColorEdit,
            this.repositoryItemComboBoxMarker,
            this.repositoryItemTextEdit});
            this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
            // 
            // bindingSourceResourceAnimationDefinition
            // 
            this.bindingSourceResourceAnimationDefinition.DataSource = typeof(MineSched.Model.ResourceAnimationDefinition);
            // 
            // mineSchedGridView1
            // 
            this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.mineSchedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.mineSchedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colResourceName,
            this.colMiningLocationNames,
            this.colDataType,
            this.colDataDetails,
            this.colDisplaySize,
            this.colDisplayColour,
            this.colYPosOffset,
            this.colXPosOffset,
            this.colZPosOffset,
            this.colYRotOffset,
            this.colXRotOffset,
            this.colZRotOffset,
            this.colActive,
            this.colComments});
            this.mineSchedGridView1.CommonControls = this.commonListControls1;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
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
            this.mineSchedGridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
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
            this.mineSchedGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mineSchedGridView1_CustomColumnDisplayText);
            this.mineSchedGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mineSchedGridView1_CustomRowCellEditForEditing);
            this.mineSchedGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mineSchedGridView1_ShowingEditor);
            // 
            // colResourceName
            // 
            resources.ApplyResources(this.colResourceName, "colResourceName");
            this.colResourceName.ColumnEdit = this.repositoryItemWildcardEditResources;
            this.colResourceName.FieldName = "ResourceName";
            this.colResourceName.Name = "colResourceName";
            // 
            // repositoryItemWildcardEditResources
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditResources, "repositoryItemWildcardEditResources");
            this.repositoryItemWildcardEditResources.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons1"))), resources.GetString("repositoryItemWildcardEditResources.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditResources.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditResources.Buttons7"))), ((System.Drawing.Image)(null)), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemWildcardEditResources.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons9"))))});
            this.repositoryItemWildcardEditResources.Name = "repositoryItemWildcardEditResources";
            this.repositoryItemWildcardEditResources.ShowWildcardNothing = false;
            // 
            // colMiningLocationNames
            // 
            resources.ApplyResources(this.colMiningLocationNames, "colMiningLocationNames");
            this.colMiningLocationNames.ColumnEdit = this.repositoryItemWildcardEditLocations;
            this.colMiningLocationNames.FieldName = "MiningLocationNames";
            this.colMiningLocationNames.Name = "colMiningLocationNames";
            // 
            // repositoryItemWildcardEditLocations
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditLocations, "repositoryItemWildcardEditLocations");
            this.repositoryItemWildcardEditLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons7"))), ((System.Drawing.Image)(null)), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemWildcardEditLocations.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons9"))))});
            this.repositoryItemWildcardEditLocations.Name = "repositoryItemWildcardEditLocations";
            this.repositoryItemWildcardEditLocations.ShowWildcardNothing = false;
            this.repositoryItemWildcardEditLocations.SortedNatural = true;
            // 
            // colDataType
            // 
            resources.ApplyResources(this.colDataType, "colDataType");
            this.colDataType.ColumnEdit = this.repositoryItemLookUpEditDisplayType;
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            // 
            // repositoryItemLookUpEditDisplayType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDisplayType, "repositoryItemLookUpEditDisplayType");
            this.repositoryItemLookUpEditDisplayType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDisplayType.Buttons"))))});
            this.repositoryItemLookUpEditDisplayType.Name = "repositoryItemLookUpEditDisplayType";
            // 
            // colDataDetails
            // 
            resources.ApplyResources(this.colDataDetails, "colDataDetails");
            this.colDataDetails.ColumnEdit = this.repositoryItemTextEdit;
            this.colDataDetails.FieldName = "DataDetails";
            this.colDataDetails.Name = "colDataDetails";
            // 
            // repositoryItemTextEdit
            // 
            resources.ApplyResources(this.repositoryItemTextEdit, "repositoryItemTextEdit");
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // colDisplaySize
            // 
            resources.ApplyResources(this.colDisplaySize, "colDisplaySize");
            this.colDisplaySize.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colDisplaySize.FieldName = "DisplaySize";
            this.colDisplaySize.Name = "colDisplaySize";
            // 
            // repositoryItemTextEditDecimal
            // 
            resources.ApplyResources(this.repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
            this.repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
            this.repositoryItemTextEditDecimal.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditDecimal.Mask.MaskType")));
            this.repositoryItemTextEditDecimal.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditDecimal.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
            // 
            // colDisplayColour
            // 
            resources.ApplyResources(this.colDisplayColour, "colDisplayColour");
            this.colDisplayColour.ColumnEdit = this.repositoryItemColorEdit;
            this.colDisplayColour.FieldName = "DisplayColour";
            this.colDisplayColour.Name = "colDisplayColour";
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.repositoryItemColorEdit, "repositoryItemColorEdit");
            this.repositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit.Buttons"))))});
            this.colorEditModifier1.SetEnableClipboard(this.repositoryItemColorEdit, true);
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            this.repositoryItemColorEdit.ColorChanged += new System.EventHandler(this.repositoryItemColorEdit_ColorChanged);
            // 
            // colYPosOffset
            // 
            resources.ApplyResources(this.colYPosOffset, "colYPosOffset");
            this.colYPosOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colYPosOffset.FieldName = "YPosOffset";
            this.colYPosOffset.Name = "colYPosOffset";
            // 
            // colXPosOffset
            // 
            resources.ApplyResources(this.colXPosOffset, "colXPosOffset");
            this.colXPosOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colXPosOffset.FieldName = "XPosOffset";
            this.colXPosOffset.Name = "colXPosOffset";
            // 
            // colZPosOffset
            // 
            resources.ApplyResources(this.colZPosOffset, "colZPosOffset");
            this.colZPosOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colZPosOffset.FieldName = "ZPosOffset";
            this.colZPosOffset.Name = "colZPosOffset";
            // 
            // colYRotOffset
            // 
            resources.ApplyResources(this.colYRotOffset, "colYRotOffset");
            this.colYRotOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colYRotOffset.FieldName = "YRotOffset";
            this.colYRotOffset.Name = "colYRotOffset";
            // 
            // colXRotOffset
            // 
            resources.ApplyResources(this.colXRotOffset, "colXRotOffset");
            this.colXRotOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colXRotOffset.FieldName = "XRotOffset";
            this.colXRotOffset.Name = "colXRotOffset";
            // 
            // colZRotOffset
            // 
            resources.ApplyResources(this.colZRotOffset, "colZRotOffset");
            this.colZRotOffset.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colZRotOffset.FieldName = "ZRotOffset";
            this.colZRotOffset.Name = "colZRotOffset";
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Resource Animations";
            this.commonListControls1.Name = "commonListControls1";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // repositoryItemButtonEditFilename
            // 
            resources.ApplyResources(this.repositoryItemButtonEditFilename, "repositoryItemButtonEditFilename");
            this.repositoryItemButtonEditFilename.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditFilename.Name = "repositoryItemButtonEditFilename";
            this.repositoryItemButtonEditFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFilename_ButtonClick);
            // 
            // repositoryItemComboBoxMarker
            // 
            resources.ApplyResources(this.repositoryItemComboBoxMarker, "repositoryItemComboBoxMarker");
            this.repositoryItemComboBoxMarker.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxMarker.Buttons"))))});
            this.repositoryItemComboBoxMarker.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBoxMarker.Items"),
            resources.GetString("repositoryItemComboBoxMarker.Items1"),
            resources.GetString("repositoryItemComboBoxMarker.Items2"),
            resources.GetString("repositoryItemComboBoxMarker.Items3"),
            resources.GetString("repositoryItemComboBoxMarker.Items4"),
            resources.GetString("repositoryItemComboBoxMarker.Items5"),
            resources.GetString("repositoryItemComboBoxMarker.Items6"),
            resources.GetString("repositoryItemComboBoxMarker.Items7"),
            resources.GetString("repositoryItemComboBoxMarker.Items8"),
            resources.GetString("repositoryItemComboBoxMarker.Items9"),
            resources.GetString("repositoryItemComboBoxMarker.Items10"),
            resources.GetString("repositoryItemComboBoxMarker.Items11"),
            resources.GetString("repositoryItemComboBoxMarker.Items12"),
            resources.GetString("repositoryItemComboBoxMarker.Items13"),
            resources.GetString("repositoryItemComboBoxMarker.Items14"),
            resources.GetString("repositoryItemComboBoxMarker.Items15"),
            resources.GetString("repositoryItemComboBoxMarker.Items16"),
            resources.GetString("repositoryItemComboBoxMarker.Items17"),
            resources.GetString("repositoryItemComboBoxMarker.Items18"),
            resources.GetString("repositoryItemComboBoxMarker.Items19"),
            resources.GetString("repositoryItemComboBoxMarker.Items20"),
            resources.GetString("repositoryItemComboBoxMarker.Items21"),
            resources.GetString("repositoryItemComboBoxMarker.Items22"),
            resources.GetString("repositoryItemComboBoxMarker.Items23"),
            resources.GetString("repositoryItemComboBoxMarker.Items24"),
            resources.GetString("repositoryItemComboBoxMarker.Items25"),
            resources.GetString("repositoryItemComboBoxMarker.Items26"),
            resources.GetString("repositoryItemComboBoxMarker.Items27"),
            resources.GetString("repositoryItemComboBoxMarker.Items28"),
            resources.GetString("repositoryItemComboBoxMarker.Items29"),
            resources.GetString("repositoryItemComboBoxMarker.Items30"),
            resources.GetString("repositoryItemComboBoxMarker.Items31"),
            resources.GetString("repositoryItemComboBoxMarker.Items32"),
            resources.GetString("repositoryItemComboBoxMarker.Items33"),
            resources.GetString("repositoryItemComboBoxMarker.Items34"),
            resources.GetString("repositoryItemComboBoxMarker.Items35"),
            resources.GetString("repositoryItemComboBoxMarker.Items36"),
            resources.GetString("repositoryItemComboBoxMarker.Items37"),
            resources.GetString("repositoryItemComboBoxMarker.Items38"),
            resources.GetString("repositoryItemComboBoxMarker.Items39"),
            resources.GetString("repositoryItemComboBoxMarker.Items40")});
            this.repositoryItemComboBoxMarker.Name = "repositoryItemComboBoxMarker";
            this.repositoryItemComboBoxMarker.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // AnimateResourceOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mineSchedGridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "AnimateResourceOptions";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceResourceAnimationDefinition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMarker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView mineSchedGridView1;
        private System.Windows.Forms.BindingSource bindingSourceResourceAnimationDefinition;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceName;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditResources;
        private DevExpress.XtraGrid.Columns.GridColumn colMiningLocationNames;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditLocations;
        private DevExpress.XtraGrid.Columns.GridColumn colDataType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayType;
        private DevExpress.XtraGrid.Columns.GridColumn colDataDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplaySize;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayColour;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colYPosOffset;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDecimal;
        private DevExpress.XtraGrid.Columns.GridColumn colXPosOffset;
        private DevExpress.XtraGrid.Columns.GridColumn colZPosOffset;
        private DevExpress.XtraGrid.Columns.GridColumn colYRotOffset;
        private DevExpress.XtraGrid.Columns.GridColumn colXRotOffset;
        private DevExpress.XtraGrid.Columns.GridColumn colZRotOffset;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFilename;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxMarker;
        private UI.DX.ColorEditModifier colorEditModifier1;
    }
}
