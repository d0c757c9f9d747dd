namespace MineSched.UI.Development
{
    partial class DevelopmentSetupStep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevelopmentSetupStep));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.dockManager1 = new MineSchedDockManager(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.mainMenuBar = new DevExpress.XtraBars.Bar();
            this.itemDevelopment = new DevExpress.XtraBars.BarSubItem();
            this.butPrepareModel = new DevExpress.XtraBars.BarButtonItem();
            this.butResetDockingToDefaults = new DevExpress.XtraBars.BarButtonItem();
            this.butSaveDockLayoutAsDefaults = new DevExpress.XtraBars.BarButtonItem();
            this.itemShowOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barToolbox = new DevExpress.XtraBars.Bar();
            this.itemToolSelect = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barFilter = new DevExpress.XtraBars.Bar();
            this.itemFilterQuickAdd = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEditFilter = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.itemFilterDrawBoxTool = new DevExpress.XtraBars.BarButtonItem();
            this.itemFilterClear = new DevExpress.XtraBars.BarButtonItem();
            this.itemFilterUndo = new DevExpress.XtraBars.BarButtonItem();
            this.itemFilterRedo = new DevExpress.XtraBars.BarButtonItem();
            this.barSelection = new DevExpress.XtraBars.Bar();
            this.itemSelectByName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSelectByName = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.itemSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.itemSelectNone = new DevExpress.XtraBars.BarButtonItem();
            this.itemSelectionUndo = new DevExpress.XtraBars.BarButtonItem();
            this.itemSelectionRedo = new DevExpress.XtraBars.BarButtonItem();
            this.itemSelectionPrevious = new DevExpress.XtraBars.BarButtonItem();
            this.itemSelectionNext = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.butSelectSuccessors = new DevExpress.XtraBars.BarButtonItem();
            this.butSelectPredecessors = new DevExpress.XtraBars.BarButtonItem();
            this.butSelectStartingHeadings = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemMRUEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.chooseDesignFilePopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.developmentCanvas1 = new DevelopmentCanvas();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSelectByName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chooseDesignFilePopup)).BeginInit();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.SerializationOptions.RestoreDockPanelsText = false;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainMenuBar,
            this.barToolbox,
            this.barFilter,
            this.barSelection});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.butPrepareModel,
            this.itemToolSelect,
            this.butSelectSuccessors,
            this.butSelectPredecessors,
            this.butSelectStartingHeadings,
            this.butResetDockingToDefaults,
            this.butSaveDockLayoutAsDefaults,
            this.itemDevelopment,
            this.itemFilterQuickAdd,
            this.itemFilterClear,
            this.itemFilterUndo,
            this.itemFilterRedo,
            this.itemFilterDrawBoxTool,
            this.itemSelectAll,
            this.itemSelectNone,
            this.itemSelectionUndo,
            this.itemSelectionRedo,
            this.itemSelectByName,
            this.itemShowOptions,
            this.itemSelectionPrevious,
            this.itemSelectionNext});
            this.barManager1.MainMenu = this.mainMenuBar;
            this.barManager1.MaxItemId = 47;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemMRUEdit1,
            this.repositoryItemButtonEditFilter,
            this.repositoryItemSelectByName});
            // 
            // mainMenuBar
            // 
            this.mainMenuBar.BarName = "Main menu";
            this.mainMenuBar.DockCol = 0;
            this.mainMenuBar.DockRow = 0;
            this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemDevelopment, true)});
            this.mainMenuBar.OptionsBar.MultiLine = true;
            this.mainMenuBar.Text = "Main menu";
            // 
            // itemDevelopment
            // 
            this.itemDevelopment.Caption = "Development";
            this.itemDevelopment.Id = 28;
            this.itemDevelopment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.butPrepareModel),
            new DevExpress.XtraBars.LinkPersistInfo(this.butResetDockingToDefaults, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.butSaveDockLayoutAsDefaults),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemShowOptions)});
            this.itemDevelopment.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
            this.itemDevelopment.Name = "itemDevelopment";
            // 
            // butPrepareModel
            // 
            this.butPrepareModel.Caption = "Run Prepare Model";
            this.butPrepareModel.Id = 4;
            this.butPrepareModel.Name = "butPrepareModel";
            this.butPrepareModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butPrepareModel_ItemClick);
            // 
            // butResetDockingToDefaults
            // 
            this.butResetDockingToDefaults.Caption = "Reset dock layout defaults";
            this.butResetDockingToDefaults.Id = 26;
            this.butResetDockingToDefaults.Name = "butResetDockingToDefaults";
            this.butResetDockingToDefaults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butResetDockingToDefaults_ItemClick);
            // 
            // butSaveDockLayoutAsDefaults
            // 
            this.butSaveDockLayoutAsDefaults.Caption = "Save dock layout as defaults";
            this.butSaveDockLayoutAsDefaults.Id = 27;
            this.butSaveDockLayoutAsDefaults.Name = "butSaveDockLayoutAsDefaults";
            this.butSaveDockLayoutAsDefaults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butSaveDockLayoutAsDefaults_ItemClick);
            // 
            // itemShowOptions
            // 
            this.itemShowOptions.Caption = "Show Options...";
            this.itemShowOptions.Id = 42;
            this.itemShowOptions.Name = "itemShowOptions";
            this.itemShowOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemShowOptions_ItemClick);
            // 
            // barToolbox
            // 
            this.barToolbox.BarItemVertIndent = 0;
            this.barToolbox.BarName = "Development Toolbox";
            this.barToolbox.DockCol = 0;
            this.barToolbox.DockRow = 0;
            this.barToolbox.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.barToolbox.FloatLocation = new System.Drawing.Point(406, 311);
            this.barToolbox.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemToolSelect)});
            this.barToolbox.OptionsBar.AllowQuickCustomization = false;
            this.barToolbox.OptionsBar.DrawDragBorder = false;
            this.barToolbox.OptionsBar.RotateWhenVertical = false;
            this.barToolbox.OptionsBar.UseWholeRow = true;
            this.barToolbox.Text = "Development Toolbox";
            this.barToolbox.Visible = false;
            // 
            // itemToolSelect
            // 
            this.itemToolSelect.AllowAllUp = true;
            this.itemToolSelect.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.itemToolSelect.Caption = "Select Tool";
            this.itemToolSelect.Glyph = global::MineSched.UI.Properties.Resources.select_tool;
            this.itemToolSelect.Id = 8;
            this.itemToolSelect.Name = "itemToolSelect";
            this.itemToolSelect.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.itemToolSelect_DownChanged);
            this.itemToolSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemToolSelect_ItemClick);
            // 
            // barFilter
            // 
            this.barFilter.BarName = "Filter";
            this.barFilter.DockCol = 0;
            this.barFilter.DockRow = 1;
            this.barFilter.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barFilter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.itemFilterQuickAdd, "", true, true, true, 214),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFilterDrawBoxTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFilterClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFilterUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFilterRedo)});
            this.barFilter.OptionsBar.AllowQuickCustomization = false;
            this.barFilter.OptionsBar.DrawDragBorder = false;
            this.barFilter.Text = "Filtering";
            // 
            // itemFilterQuickAdd
            // 
            this.itemFilterQuickAdd.AutoHideEdit = false;
            this.itemFilterQuickAdd.Caption = "Quick Heading Filter";
            this.itemFilterQuickAdd.Edit = this.repositoryItemButtonEditFilter;
            this.itemFilterQuickAdd.Id = 29;
            this.itemFilterQuickAdd.Name = "itemFilterQuickAdd";
            // 
            // repositoryItemButtonEditFilter
            // 
            this.repositoryItemButtonEditFilter.ActionButtonIndex = 1;
            this.repositoryItemButtonEditFilter.AutoHeight = false;
            this.repositoryItemButtonEditFilter.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "Add", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditFilter.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", "add", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "Recent", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "Complex Filter", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", "custom", null, true)});
            this.repositoryItemButtonEditFilter.Name = "repositoryItemButtonEditFilter";
            this.repositoryItemButtonEditFilter.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemButtonEditFilter_CloseUp);
            this.repositoryItemButtonEditFilter.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFilter_ButtonClick);
            this.repositoryItemButtonEditFilter.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemButtonEditFilter_CustomDisplayText);
            this.repositoryItemButtonEditFilter.Enter += new System.EventHandler(this.RepositoryItem_Enter_SetDefaultFont);
            this.repositoryItemButtonEditFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemButtonEditFilter_KeyDown);
            // 
            // itemFilterDrawBoxTool
            // 
            this.itemFilterDrawBoxTool.AllowAllUp = true;
            this.itemFilterDrawBoxTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.itemFilterDrawBoxTool.Caption = "Inside a Box";
            this.itemFilterDrawBoxTool.Glyph = global::MineSched.UI.Properties.Resources.OGMP_box_selectiontool_selection_toggle_box16;
            this.itemFilterDrawBoxTool.GroupIndex = 5;
            this.itemFilterDrawBoxTool.Id = 33;
            this.itemFilterDrawBoxTool.Name = "itemFilterDrawBoxTool";
            this.itemFilterDrawBoxTool.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.item_DownChanged);
            this.itemFilterDrawBoxTool.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.item_ItemPress);
            this.itemFilterDrawBoxTool.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemDoubleClick);
            // 
            // itemFilterClear
            // 
            this.itemFilterClear.Caption = "Clear Filter";
            this.itemFilterClear.Glyph = global::MineSched.UI.Properties.Resources._38selectnone16;
            this.itemFilterClear.Id = 30;
            this.itemFilterClear.Name = "itemFilterClear";
            this.itemFilterClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemFilterClear_ItemClick);
            // 
            // itemFilterUndo
            // 
            this.itemFilterUndo.Caption = "Undo Filter";
            this.itemFilterUndo.Glyph = global::MineSched.UI.Properties.Resources._35previous16;
            this.itemFilterUndo.Id = 31;
            this.itemFilterUndo.Name = "itemFilterUndo";
            this.itemFilterUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemFilterUndo_ItemClick);
            // 
            // itemFilterRedo
            // 
            this.itemFilterRedo.Caption = "Redo Filter";
            this.itemFilterRedo.Glyph = global::MineSched.UI.Properties.Resources._36next16;
            this.itemFilterRedo.Id = 32;
            this.itemFilterRedo.Name = "itemFilterRedo";
            this.itemFilterRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemFilterRedo_ItemClick);
            // 
            // barSelection
            // 
            this.barSelection.BarName = "Selection";
            this.barSelection.DockCol = 1;
            this.barSelection.DockRow = 1;
            this.barSelection.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barSelection.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.itemSelectByName, "", false, true, true, 180),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectNone),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectionUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectionRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectionPrevious),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSelectionNext)});
            this.barSelection.Offset = 422;
            this.barSelection.OptionsBar.AllowQuickCustomization = false;
            this.barSelection.OptionsBar.DrawDragBorder = false;
            this.barSelection.Text = "Selection";
            // 
            // itemSelectByName
            // 
            this.itemSelectByName.Caption = "barEditItem1";
            this.itemSelectByName.Edit = this.repositoryItemSelectByName;
            this.itemSelectByName.Id = 41;
            this.itemSelectByName.Name = "itemSelectByName";
            // 
            // repositoryItemSelectByName
            // 
            this.repositoryItemSelectByName.ActionButtonIndex = 1;
            this.repositoryItemSelectByName.AutoHeight = false;
            this.repositoryItemSelectByName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("repositoryItemSelectByName.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Select headings matching current wildcard", "replace", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "Display previously used wildcards", null, null, true)});
            this.repositoryItemSelectByName.ImmediatePopup = false;
            this.repositoryItemSelectByName.Name = "repositoryItemSelectByName";
            this.repositoryItemSelectByName.NullText = "Enter selection names";
            this.repositoryItemSelectByName.ValidateOnEnterKey = false;
            this.repositoryItemSelectByName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemSelectByName_ButtonClick);
            this.repositoryItemSelectByName.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItem_CustomDisplayText_ItalicNullValue);
            this.repositoryItemSelectByName.Enter += new System.EventHandler(this.RepositoryItem_Enter_SetDefaultFont);
            // 
            // itemSelectAll
            // 
            this.itemSelectAll.Caption = "All";
            this.itemSelectAll.Glyph = global::MineSched.UI.Properties.Resources._37selectall16;
            this.itemSelectAll.Id = 37;
            this.itemSelectAll.Name = "itemSelectAll";
            this.itemSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectAll_ItemClick);
            // 
            // itemSelectNone
            // 
            this.itemSelectNone.Caption = "None";
            this.itemSelectNone.Glyph = global::MineSched.UI.Properties.Resources._38selectnone16;
            this.itemSelectNone.Id = 38;
            this.itemSelectNone.Name = "itemSelectNone";
            this.itemSelectNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectNone_ItemClick);
            // 
            // itemSelectionUndo
            // 
            this.itemSelectionUndo.Caption = "Undo Selection";
            this.itemSelectionUndo.Glyph = global::MineSched.UI.Properties.Resources._35previous16;
            this.itemSelectionUndo.Id = 39;
            this.itemSelectionUndo.Name = "itemSelectionUndo";
            this.itemSelectionUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectionUndo_ItemClick);
            // 
            // itemSelectionRedo
            // 
            this.itemSelectionRedo.Caption = "Redo Selection";
            this.itemSelectionRedo.Glyph = global::MineSched.UI.Properties.Resources._36next16;
            this.itemSelectionRedo.Id = 40;
            this.itemSelectionRedo.Name = "itemSelectionRedo";
            this.itemSelectionRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectionRedo_ItemClick);
            // 
            // itemSelectionPrevious
            // 
            this.itemSelectionPrevious.Caption = "Select Previous";
            this.itemSelectionPrevious.Glyph = global::MineSched.UI.Properties.Resources._54left16;
            this.itemSelectionPrevious.Id = 45;
            this.itemSelectionPrevious.Name = "itemSelectionPrevious";
            this.itemSelectionPrevious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectionPrevious_ItemClick);
            // 
            // itemSelectionNext
            // 
            this.itemSelectionNext.Caption = "Select Next";
            this.itemSelectionNext.Glyph = global::MineSched.UI.Properties.Resources._55right16;
            this.itemSelectionNext.Id = 46;
            this.itemSelectionNext.Name = "itemSelectionNext";
            this.itemSelectionNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSelectionNext_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1033, 53);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 662);
            this.barDockControlBottom.Size = new System.Drawing.Size(1033, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 53);
            this.barDockControlLeft.Size = new System.Drawing.Size(49, 609);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1033, 53);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 609);
            // 
            // butSelectSuccessors
            // 
            this.butSelectSuccessors.Caption = "Successors";
            this.butSelectSuccessors.Id = 18;
            this.butSelectSuccessors.Name = "butSelectSuccessors";
            // 
            // butSelectPredecessors
            // 
            this.butSelectPredecessors.Caption = "Predecessors";
            this.butSelectPredecessors.Id = 19;
            this.butSelectPredecessors.Name = "butSelectPredecessors";
            // 
            // butSelectStartingHeadings
            // 
            this.butSelectStartingHeadings.Caption = "Starting Headings";
            this.butSelectStartingHeadings.Id = 21;
            this.butSelectStartingHeadings.Name = "butSelectStartingHeadings";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemMRUEdit1
            // 
            this.repositoryItemMRUEdit1.AutoHeight = false;
            this.repositoryItemMRUEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.repositoryItemMRUEdit1.Name = "repositoryItemMRUEdit1";
            // 
            // chooseDesignFilePopup
            // 
            this.chooseDesignFilePopup.Manager = this.barManager1;
            this.chooseDesignFilePopup.Name = "chooseDesignFilePopup";
            // 
            // developmentCanvas1
            // 
            this.developmentCanvas1.AllowDrop = true;
            this.developmentCanvas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.developmentCanvas1.FeedbackFontSize = 9F;
            this.developmentCanvas1.FilteredScheduleSetup = null;
            this.developmentCanvas1.Location = new System.Drawing.Point(49, 53);
            this.developmentCanvas1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.developmentCanvas1.LookAndFeel.UseWindowsXPTheme = true;
            this.developmentCanvas1.Name = "developmentCanvas1";
            this.developmentCanvas1.OverlayLabelText = "";
            this.developmentCanvas1.Size = new System.Drawing.Size(984, 609);
            this.developmentCanvas1.TabIndex = 6;
            this.developmentCanvas1.Title = "";
            this.developmentCanvas1.SelectAll += new System.EventHandler(this.DevelopmentCanvas1_SelectAll);
            this.developmentCanvas1.SelectNone += new System.EventHandler(this.DevelopmentCanvas1_SelectNone);
            this.developmentCanvas1.UndoSelectionHistory += new System.EventHandler(this.DevelopmentCanvas1_UndoSelectionHistory);
            this.developmentCanvas1.RedoSelectionHistory += new System.EventHandler(this.DevelopmentCanvas1_RedoSelectionHistory);
            this.developmentCanvas1.CurrentToolChanged += new System.EventHandler(this.developmentCanvas1_CurrentToolChanged);
            this.developmentCanvas1.DragDrop += new System.Windows.Forms.DragEventHandler(this.developmentCanvas1_DragDrop);
            this.developmentCanvas1.DragOver += new System.Windows.Forms.DragEventHandler(this.developmentCanvas1_DragOver);
            // 
            // DevelopmentSetupStep
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.developmentCanvas1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MainMenuBar = this.mainMenuBar;
            this.Name = "DevelopmentSetupStep";
            this.Size = new System.Drawing.Size(1033, 662);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSelectByName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chooseDesignFilePopup)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MineSchedDockManager dockManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar mainMenuBar;
        private DevExpress.XtraBars.PopupMenu chooseDesignFilePopup;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevelopmentCanvas developmentCanvas1;
        private DevExpress.XtraBars.BarButtonItem butPrepareModel;
        private DevExpress.XtraBars.Bar barToolbox;
        private DevExpress.XtraBars.BarLargeButtonItem itemToolSelect;
        private DevExpress.XtraBars.BarButtonItem butSelectStartingHeadings;
        private DevExpress.XtraBars.BarButtonItem butSelectSuccessors;
        private DevExpress.XtraBars.BarButtonItem butSelectPredecessors;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarButtonItem butResetDockingToDefaults;
        private DevExpress.XtraBars.BarButtonItem butSaveDockLayoutAsDefaults;
        private DevExpress.XtraBars.BarSubItem itemDevelopment;
        private DevExpress.XtraBars.Bar barFilter;
        private DevExpress.XtraBars.BarEditItem itemFilterQuickAdd;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemButtonEditFilter;
        private DevExpress.XtraBars.BarButtonItem itemFilterClear;
        private DevExpress.XtraBars.BarButtonItem itemFilterUndo;
        private DevExpress.XtraBars.BarButtonItem itemFilterRedo;
        private DevExpress.XtraBars.BarButtonItem itemFilterDrawBoxTool;
        private DevExpress.XtraBars.Bar barSelection;
        private DevExpress.XtraBars.BarButtonItem itemSelectAll;
        private DevExpress.XtraBars.BarButtonItem itemSelectNone;
        private DevExpress.XtraBars.BarButtonItem itemSelectionUndo;
        private DevExpress.XtraBars.BarButtonItem itemSelectionRedo;
        private DevExpress.XtraBars.BarEditItem itemSelectByName;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemSelectByName;
        private DevExpress.XtraBars.BarButtonItem itemShowOptions;
        private DevExpress.XtraBars.BarButtonItem itemSelectionPrevious;
        private DevExpress.XtraBars.BarButtonItem itemSelectionNext;
    }
}
