namespace MineSched.UI.Production.Results.Detail
{
    using MineSched.UI.Properties;

    partial class GraphicalOutputGemsBlocks
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MineSched.UI.Production.Results.Detail.GraphicalOutputGemsBlocks));
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new global::DevExpress.Utils.SerializableAppearanceObject();
            this.ScenarioAwareControlConvertedLayout = new global::MineSched.UI.DX.MineSchedLayoutControl();
            this.gemsFieldMappingEdit = new global::MineSched.UI.Production.Results.Detail.GemsFieldMappingEdit();
            this.mineSchedSpinEditShrinkage = new global::MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.bindingSourceGemsBlocks = new global::System.Windows.Forms.BindingSource(this.components);
            this.buttonEditTargetWorkspace = new global::DevExpress.XtraEditors.ButtonEdit();
            this.checkEditActive = new global::MineSched.UI.DX.MineSchedCheckEdit();
            this.lookupEditSolidsName1 = new global::DevExpress.XtraEditors.LookUpEdit();
            this.lookupEditSolidsName2 = new global::DevExpress.XtraEditors.LookUpEdit();
            this.lookupEditSolidsName3 = new global::DevExpress.XtraEditors.LookUpEdit();
            this.Root = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemActive = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTargetWorkspace = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSolidsName2 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSolidsName1 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSolidsName3 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemShrinkage = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
            ((global::System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ScenarioAwareControlConvertedLayout)).BeginInit();
            this.ScenarioAwareControlConvertedLayout.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditShrinkage.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSourceGemsBlocks)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEditTargetWorkspace.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName1.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName2.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName3.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemActive)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemTargetWorkspace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName3)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemShrinkage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ScenarioAwareControlConvertedLayout
            // 
            this.ScenarioAwareControlConvertedLayout.AllowCustomizationMenu = false;
            resources.ApplyResources(this.ScenarioAwareControlConvertedLayout, "ScenarioAwareControlConvertedLayout");
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.gemsFieldMappingEdit);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.mineSchedSpinEditShrinkage);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.buttonEditTargetWorkspace);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.checkEditActive);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.lookupEditSolidsName1);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.lookupEditSolidsName2);
            this.ScenarioAwareControlConvertedLayout.Controls.Add(this.lookupEditSolidsName3);
            this.ScenarioAwareControlConvertedLayout.Name = "ScenarioAwareControlConvertedLayout";
            this.ScenarioAwareControlConvertedLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.ScenarioAwareControlConvertedLayout.Root = this.Root;
            this.helpProviderComponent.SetShowHelp(this.ScenarioAwareControlConvertedLayout, ((bool)(resources.GetObject("ScenarioAwareControlConvertedLayout.ShowHelp"))));
            // 
            // gemsFieldMappingEdit
            // 
            resources.ApplyResources(this.gemsFieldMappingEdit, "gemsFieldMappingEdit");
            this.gemsFieldMappingEdit.Name = "gemsFieldMappingEdit";
            this.gemsFieldMappingEdit.FieldMappingsChanged += new global::System.EventHandler(this.gemsFieldMappingEdit2_FieldMappingsChanged);
            // 
            // mineSchedSpinEditShrinkage
            // 
            resources.ApplyResources(this.mineSchedSpinEditShrinkage, "mineSchedSpinEditShrinkage");
            this.mineSchedSpinEditShrinkage.Name = "mineSchedSpinEditShrinkage";
            this.mineSchedSpinEditShrinkage.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons"))), resources.GetString("mineSchedSpinEditShrinkage.Properties.Buttons1"), ((int)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons2"))), ((bool)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons3"))), ((bool)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons4"))), ((bool)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons5"))), ((global::DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons6"))), ((global::System.Drawing.Image)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons7"))), new global::DevExpress.Utils.KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("mineSchedSpinEditShrinkage.Properties.Buttons8"), resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons9"), ((global::DevExpress.Utils.SuperToolTip)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons10"))), ((bool)(resources.GetObject("mineSchedSpinEditShrinkage.Properties.Buttons11"))))});
            this.mineSchedSpinEditShrinkage.Properties.Mask.EditMask = resources.GetString("mineSchedSpinEditShrinkage.Properties.Mask.EditMask");
            this.mineSchedSpinEditShrinkage.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.mineSchedSpinEditShrinkage.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // buttonEditTargetWorkspace
            // 
            resources.ApplyResources(this.buttonEditTargetWorkspace, "buttonEditTargetWorkspace");
            this.buttonEditTargetWorkspace.Name = "buttonEditTargetWorkspace";
            this.buttonEditTargetWorkspace.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditTargetWorkspace.Properties.ReadOnly = true;
            this.buttonEditTargetWorkspace.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.buttonEditTargetWorkspace.ButtonClick += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditTargetWorkspace_ButtonClick);
            // 
            // checkEditActive
            // 
            resources.ApplyResources(this.checkEditActive, "checkEditActive");
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
            this.checkEditActive.StyleController = this.ScenarioAwareControlConvertedLayout;
            this.checkEditActive.CheckedChanged += new global::System.EventHandler(this.checkEditActive_CheckedChanged);
            // 
            // lookupEditSolidsName1
            // 
            resources.ApplyResources(this.lookupEditSolidsName1, "lookupEditSolidsName1");
            this.lookupEditSolidsName1.Name = "lookupEditSolidsName1";
            this.lookupEditSolidsName1.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupEditSolidsName1.Properties.Buttons"))))});
            this.lookupEditSolidsName1.Properties.NullText = resources.GetString("lookupEditSolidsName1.Properties.NullText");
            this.lookupEditSolidsName1.Properties.PopupSizeable = false;
            this.lookupEditSolidsName1.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // lookupEditSolidsName2
            // 
            resources.ApplyResources(this.lookupEditSolidsName2, "lookupEditSolidsName2");
            this.lookupEditSolidsName2.Name = "lookupEditSolidsName2";
            this.lookupEditSolidsName2.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupEditSolidsName2.Properties.Buttons"))))});
            this.lookupEditSolidsName2.Properties.NullText = resources.GetString("lookupEditSolidsName2.Properties.NullText");
            this.lookupEditSolidsName2.Properties.PopupSizeable = false;
            this.lookupEditSolidsName2.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // lookupEditSolidsName3
            // 
            resources.ApplyResources(this.lookupEditSolidsName3, "lookupEditSolidsName3");
            this.lookupEditSolidsName3.Name = "lookupEditSolidsName3";
            this.lookupEditSolidsName3.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupEditSolidsName3.Properties.Buttons"))))});
            this.lookupEditSolidsName3.Properties.NullText = resources.GetString("lookupEditSolidsName3.Properties.NullText");
            this.lookupEditSolidsName3.Properties.PopupSizeable = false;
            this.lookupEditSolidsName3.StyleController = this.ScenarioAwareControlConvertedLayout;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemActive,
            this.layoutControlItemTargetWorkspace,
            this.layoutControlItemSolidsName2,
            this.layoutControlItemSolidsName1,
            this.layoutControlItemSolidsName3,
            this.layoutControlItemShrinkage,
            this.layoutControlItem1});
            this.Root.Location = new global::System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new global::System.Drawing.Size(599, 149);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemActive
            // 
            this.layoutControlItemActive.Control = this.checkEditActive;
            resources.ApplyResources(this.layoutControlItemActive, "layoutControlItemActive");
            this.layoutControlItemActive.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItemActive.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlItemActive.Name = "layoutControlItemActive";
            this.layoutControlItemActive.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemActive.Size = new global::System.Drawing.Size(599, 29);
            this.layoutControlItemActive.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItemTargetWorkspace
            // 
            this.layoutControlItemTargetWorkspace.Control = this.buttonEditTargetWorkspace;
            resources.ApplyResources(this.layoutControlItemTargetWorkspace, "layoutControlItemTargetWorkspace");
            this.layoutControlItemTargetWorkspace.Location = new global::System.Drawing.Point(0, 29);
            this.layoutControlItemTargetWorkspace.Name = "layoutControlItemTargetWorkspace";
            this.layoutControlItemTargetWorkspace.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemTargetWorkspace.Size = new global::System.Drawing.Size(599, 30);
            this.layoutControlItemTargetWorkspace.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItemSolidsName2
            // 
            this.layoutControlItemSolidsName2.Control = this.lookupEditSolidsName2;
            resources.ApplyResources(this.layoutControlItemSolidsName2, "layoutControlItemSolidsName2");
            this.layoutControlItemSolidsName2.Location = new global::System.Drawing.Point(199, 59);
            this.layoutControlItemSolidsName2.Name = "layoutControlItemSolidsName2";
            this.layoutControlItemSolidsName2.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemSolidsName2.Size = new global::System.Drawing.Size(199, 30);
            this.layoutControlItemSolidsName2.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItemSolidsName1
            // 
            this.layoutControlItemSolidsName1.Control = this.lookupEditSolidsName1;
            resources.ApplyResources(this.layoutControlItemSolidsName1, "layoutControlItemSolidsName1");
            this.layoutControlItemSolidsName1.Location = new global::System.Drawing.Point(0, 59);
            this.layoutControlItemSolidsName1.Name = "layoutControlItemSolidsName1";
            this.layoutControlItemSolidsName1.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemSolidsName1.Size = new global::System.Drawing.Size(199, 30);
            this.layoutControlItemSolidsName1.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItemSolidsName3
            // 
            this.layoutControlItemSolidsName3.Control = this.lookupEditSolidsName3;
            resources.ApplyResources(this.layoutControlItemSolidsName3, "layoutControlItemSolidsName3");
            this.layoutControlItemSolidsName3.Location = new global::System.Drawing.Point(398, 59);
            this.layoutControlItemSolidsName3.Name = "layoutControlItemSolidsName3";
            this.layoutControlItemSolidsName3.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemSolidsName3.Size = new global::System.Drawing.Size(201, 30);
            this.layoutControlItemSolidsName3.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItemShrinkage
            // 
            this.layoutControlItemShrinkage.Control = this.mineSchedSpinEditShrinkage;
            resources.ApplyResources(this.layoutControlItemShrinkage, "layoutControlItemShrinkage");
            this.layoutControlItemShrinkage.Location = new global::System.Drawing.Point(0, 89);
            this.layoutControlItemShrinkage.Name = "layoutControlItemShrinkage";
            this.layoutControlItemShrinkage.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemShrinkage.Size = new global::System.Drawing.Size(599, 30);
            this.layoutControlItemShrinkage.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gemsFieldMappingEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new global::System.Drawing.Point(0, 119);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new global::DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem1.Size = new global::System.Drawing.Size(599, 30);
            this.layoutControlItem1.TextSize = new global::System.Drawing.Size(86, 13);
            // 
            // GraphicalOutputGemsBlocks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ScenarioAwareControlConvertedLayout);
            this.Name = "GraphicalOutputGemsBlocks";
            ((global::System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ScenarioAwareControlConvertedLayout)).EndInit();
            this.ScenarioAwareControlConvertedLayout.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.mineSchedSpinEditShrinkage.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSourceGemsBlocks)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEditTargetWorkspace.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName1.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName2.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lookupEditSolidsName3.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemActive)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemTargetWorkspace)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolidsName3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItemShrinkage)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DX.MineSchedLayoutControl ScenarioAwareControlConvertedLayout;
        private global::DevExpress.XtraLayout.LayoutControlGroup Root;
        private global::DevExpress.XtraEditors.ButtonEdit buttonEditTargetWorkspace;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemTargetWorkspace;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemActive;
        private DX.MineSchedCheckEdit checkEditActive;
        private global::DevExpress.XtraEditors.LookUpEdit lookupEditSolidsName1;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolidsName2;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolidsName1;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolidsName3;
        private global::System.Windows.Forms.BindingSource bindingSourceGemsBlocks;
        private global::DevExpress.XtraEditors.LookUpEdit lookupEditSolidsName2;
        private global::DevExpress.XtraEditors.LookUpEdit lookupEditSolidsName3;
        private global::MineSched.UI.DX.Editors.MineSchedSpinEdit mineSchedSpinEditShrinkage;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItemShrinkage;
        private GemsFieldMappingEdit gemsFieldMappingEdit;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

    }
}
