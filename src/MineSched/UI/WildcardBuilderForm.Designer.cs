namespace MineSched.UI {
    partial class WildcardBuilderForm {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit editWildcard;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControlWildcardBuilder;
        private DevExpress.XtraEditors.ListBoxControl listBoxAllItems;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWildcardBuilder;
        private DevExpress.XtraLayout.LayoutControlItem itemWildcardExpression;
        private DevExpress.XtraLayout.LayoutControlItem itemKnownItemsList;
        private DevExpress.XtraEditors.ListBoxControl listBoxMatchingItems;
        private DevExpress.XtraLayout.LayoutControlItem itemExpressionResults;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WildcardBuilderForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            this.editWildcard = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlWildcardBuilder = new MineSched.UI.DX.MineSchedLayoutControl();
            this.listBoxAllItems = new DevExpress.XtraEditors.ListBoxControl();
            this.listBoxMatchingItems = new DevExpress.XtraEditors.ListBoxControl();
            this.layoutControlGroupWildcardBuilder = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemWildcardExpression = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemKnownItemsList = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemExpressionResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.editWildcard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWildcardBuilder)).BeginInit();
            this.layoutControlWildcardBuilder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxAllItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMatchingItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWildcardBuilder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWildcardExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemKnownItemsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemExpressionResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // editWildcard
            // 
            resources.ApplyResources(this.editWildcard, "editWildcard");
            this.editWildcard.Name = "editWildcard";
            this.editWildcard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editWildcard.Properties.Buttons"))), resources.GetString("editWildcard.Properties.Buttons1"), ((int)(resources.GetObject("editWildcard.Properties.Buttons2"))), ((bool)(resources.GetObject("editWildcard.Properties.Buttons3"))), ((bool)(resources.GetObject("editWildcard.Properties.Buttons4"))), ((bool)(resources.GetObject("editWildcard.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("editWildcard.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("editWildcard.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("editWildcard.Properties.Buttons8"), resources.GetObject("editWildcard.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editWildcard.Properties.Buttons10"))), ((bool)(resources.GetObject("editWildcard.Properties.Buttons11"))))});
            this.editWildcard.Properties.CaseSensitiveSearch = true;
            this.editWildcard.StyleController = this.layoutControlWildcardBuilder;
            this.editWildcard.EditValueChanged += new System.EventHandler(this.editWildcard_EditValueChanged);
            this.editWildcard.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.editWildcard_ParseEditValue);
            this.editWildcard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editWildcard_KeyDown);
            this.editWildcard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editWildcard_KeyPress);
            // 
            // layoutControlWildcardBuilder
            // 
            this.layoutControlWildcardBuilder.AllowCustomizationMenu = false;
            this.layoutControlWildcardBuilder.Controls.Add(this.listBoxAllItems);
            this.layoutControlWildcardBuilder.Controls.Add(this.editWildcard);
            this.layoutControlWildcardBuilder.Controls.Add(this.listBoxMatchingItems);
            resources.ApplyResources(this.layoutControlWildcardBuilder, "layoutControlWildcardBuilder");
            this.layoutControlWildcardBuilder.Name = "layoutControlWildcardBuilder";
            this.layoutControlWildcardBuilder.Root = this.layoutControlGroupWildcardBuilder;
            // 
            // listBoxAllItems
            // 
            resources.ApplyResources(this.listBoxAllItems, "listBoxAllItems");
            this.listBoxAllItems.Name = "listBoxAllItems";
            this.listBoxAllItems.StyleController = this.layoutControlWildcardBuilder;
            this.listBoxAllItems.DoubleClick += new System.EventHandler(this.listBoxAllItems_DoubleClick);
            // 
            // listBoxMatchingItems
            // 
            this.listBoxMatchingItems.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("listBoxMatchingItems.Appearance.BackColor")));
            this.listBoxMatchingItems.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.listBoxMatchingItems, "listBoxMatchingItems");
            this.listBoxMatchingItems.Name = "listBoxMatchingItems";
            this.listBoxMatchingItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxMatchingItems.StyleController = this.layoutControlWildcardBuilder;
            // 
            // layoutControlGroupWildcardBuilder
            // 
            resources.ApplyResources(this.layoutControlGroupWildcardBuilder, "layoutControlGroupWildcardBuilder");
            this.layoutControlGroupWildcardBuilder.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemWildcardExpression,
            this.itemKnownItemsList,
            this.itemExpressionResults});
            this.layoutControlGroupWildcardBuilder.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupWildcardBuilder.Name = "layoutControlGroupWildcardBuilder";
            this.layoutControlGroupWildcardBuilder.Size = new System.Drawing.Size(525, 403);
            this.layoutControlGroupWildcardBuilder.TextVisible = false;
            // 
            // itemWildcardExpression
            // 
            this.itemWildcardExpression.Control = this.editWildcard;
            resources.ApplyResources(this.itemWildcardExpression, "itemWildcardExpression");
            this.itemWildcardExpression.Location = new System.Drawing.Point(0, 0);
            this.itemWildcardExpression.Name = "itemWildcardExpression";
            this.itemWildcardExpression.Size = new System.Drawing.Size(505, 24);
            this.itemWildcardExpression.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemWildcardExpression.TextSize = new System.Drawing.Size(96, 13);
            this.itemWildcardExpression.TextToControlDistance = 5;
            // 
            // itemKnownItemsList
            // 
            this.itemKnownItemsList.Control = this.listBoxAllItems;
            resources.ApplyResources(this.itemKnownItemsList, "itemKnownItemsList");
            this.itemKnownItemsList.Location = new System.Drawing.Point(0, 24);
            this.itemKnownItemsList.Name = "itemKnownItemsList";
            this.itemKnownItemsList.Size = new System.Drawing.Size(246, 359);
            this.itemKnownItemsList.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemKnownItemsList.TextSize = new System.Drawing.Size(157, 13);
            // 
            // itemExpressionResults
            // 
            this.itemExpressionResults.Control = this.listBoxMatchingItems;
            resources.ApplyResources(this.itemExpressionResults, "itemExpressionResults");
            this.itemExpressionResults.Location = new System.Drawing.Point(246, 24);
            this.itemExpressionResults.Name = "itemExpressionResults";
            this.itemExpressionResults.Size = new System.Drawing.Size(259, 359);
            this.itemExpressionResults.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemExpressionResults.TextSize = new System.Drawing.Size(157, 13);
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.ButtonOKClicked += new System.EventHandler(this.dialogButtonStrip1_ButtonOKClicked);
            this.dialogButtonStrip1.ButtonCancelClicked += new System.EventHandler(this.dialogButtonStrip1_ButtonCancelClicked);
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // WildcardBuilderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlWildcardBuilder);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "WildcardBuilderForm";
            this.Load += new System.EventHandler(this.WildcardBuilderForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.editWildcard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWildcardBuilder)).EndInit();
            this.layoutControlWildcardBuilder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxAllItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMatchingItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWildcardBuilder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemWildcardExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemKnownItemsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemExpressionResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
