using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using MineSched.UI.DX;
using MineSched.UI.ImportExport;
using MineSched.UI.Properties;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI.Development
{
    partial class DesignOverviewPanel
    {
        #region Component Designer generated code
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
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignOverviewPanel));
			this.layoutDetails = new MineSched.UI.DX.MineSchedLayoutControl();
			this.butUnloadDesign = new DevExpress.XtraEditors.SimpleButton();
			this.butExportDesign = new DevExpress.XtraEditors.SimpleButton();
			this.editCurrentDesignFile = new DevExpress.XtraEditors.TextEdit();
			this.butChooseDesign = new DevExpress.XtraEditors.SimpleButton();
			this.editNumberOfSegments = new DevExpress.XtraEditors.TextEdit();
			this.editTotalLength = new DevExpress.XtraEditors.TextEdit();
			this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupDesignDetails = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.runtimeResourceComponent = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutDetails)).BeginInit();
			this.layoutDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editCurrentDesignFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editNumberOfSegments.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editTotalLength.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDesignDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// helpProviderComponent
			// 
			this.helpProviderComponent.HelpNamespace = null;
			// 
			// layoutDetails
			// 
			this.layoutDetails.AllowCustomizationMenu = false;
			this.layoutDetails.Controls.Add(this.butUnloadDesign);
			this.layoutDetails.Controls.Add(this.butExportDesign);
			this.layoutDetails.Controls.Add(this.editCurrentDesignFile);
			this.layoutDetails.Controls.Add(this.editNumberOfSegments);
			this.layoutDetails.Controls.Add(this.butChooseDesign);
			this.layoutDetails.Controls.Add(this.editTotalLength);
			resources.ApplyResources(this.layoutDetails, "layoutDetails");
			this.layoutDetails.LookAndFeel.UseDefaultLookAndFeel = false;
			this.layoutDetails.LookAndFeel.UseWindowsXPTheme = true;
			this.layoutDetails.Name = "layoutDetails";
			this.layoutDetails.OptionsView.ShareLookAndFeelWithChildren = false;
			this.layoutDetails.Root = this.Root;
			this.helpProviderComponent.SetShowHelp(this.layoutDetails, ((bool)(resources.GetObject("layoutDetails.ShowHelp"))));
			// 
			// butUnloadDesign
			// 
			this.butUnloadDesign.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.butUnloadDesign.Appearance.Options.UseFont = true;
			this.butUnloadDesign.Image = global::MineSched.UI.Properties.Resources.ClearDesign24;
			resources.ApplyResources(this.butUnloadDesign, "butUnloadDesign");
			this.butUnloadDesign.MaximumSize = new System.Drawing.Size(120, 30);
			this.butUnloadDesign.MinimumSize = new System.Drawing.Size(120, 30);
			this.butUnloadDesign.Name = "butUnloadDesign";
			this.helpProviderComponent.SetShowHelp(this.butUnloadDesign, ((bool)(resources.GetObject("butUnloadDesign.ShowHelp"))));
			this.butUnloadDesign.Click += new System.EventHandler(this.butUnloadDesign_Click);
			// 
			// butExportDesign
			// 
			this.butExportDesign.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.butExportDesign.Appearance.Options.UseFont = true;
			this.butExportDesign.Image = global::MineSched.UI.Properties.Resources._41export24;
			resources.ApplyResources(this.butExportDesign, "butExportDesign");
			this.butExportDesign.MaximumSize = new System.Drawing.Size(120, 30);
			this.butExportDesign.MinimumSize = new System.Drawing.Size(120, 30);
			this.butExportDesign.Name = "butExportDesign";
			this.helpProviderComponent.SetShowHelp(this.butExportDesign, ((bool)(resources.GetObject("butExportDesign.ShowHelp"))));
			this.butExportDesign.Click += new System.EventHandler(this.butExportDesign_Click);
			// 
			// editCurrentDesignFile
			// 
			resources.ApplyResources(this.editCurrentDesignFile, "editCurrentDesignFile");
			this.editCurrentDesignFile.Name = "editCurrentDesignFile";
			this.editCurrentDesignFile.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.editCurrentDesignFile.Properties.Appearance.Options.UseFont = true;
			this.editCurrentDesignFile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.editCurrentDesignFile.Properties.ReadOnly = true;
			this.helpProviderComponent.SetShowHelp(this.editCurrentDesignFile, ((bool)(resources.GetObject("editCurrentDesignFile.ShowHelp"))));
			this.editCurrentDesignFile.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.editCurrentDesignFile_CustomDisplayText);
			// 
			// butChooseDesign
			// 
			this.butChooseDesign.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.butChooseDesign.Appearance.Options.UseFont = true;
			this.butChooseDesign.Image = global::MineSched.UI.Properties.Resources._40import32;
			resources.ApplyResources(this.butChooseDesign, "butChooseDesign");
			this.butChooseDesign.MaximumSize = new System.Drawing.Size(160, 50);
			this.butChooseDesign.MinimumSize = new System.Drawing.Size(160, 50);
			this.butChooseDesign.Name = "butChooseDesign";
			this.helpProviderComponent.SetShowHelp(this.butChooseDesign, ((bool)(resources.GetObject("butChooseDesign.ShowHelp"))));
			this.butChooseDesign.Click += new System.EventHandler(this.butChooseDesign_Click);
			// 
			// editNumberOfSegments
			// 
			resources.ApplyResources(this.editNumberOfSegments, "editNumberOfSegments");
			this.editNumberOfSegments.Name = "editNumberOfSegments";
			this.editNumberOfSegments.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.editNumberOfSegments.Properties.DisplayFormat.FormatString = "D";
			this.editNumberOfSegments.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editNumberOfSegments.Properties.EditFormat.FormatString = "D";
			this.editNumberOfSegments.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editNumberOfSegments.Properties.ReadOnly = true;
			this.helpProviderComponent.SetShowHelp(this.editNumberOfSegments, ((bool)(resources.GetObject("editNumberOfSegments.ShowHelp"))));
			// 
			// editTotalLength
			// 
			resources.ApplyResources(this.editTotalLength, "editTotalLength");
			this.editTotalLength.Name = "editTotalLength";
			this.editTotalLength.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.editTotalLength.Properties.DisplayFormat.FormatString = "N1";
			this.editTotalLength.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editTotalLength.Properties.EditFormat.FormatString = "N1";
			this.editTotalLength.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editTotalLength.Properties.ReadOnly = true;
			this.helpProviderComponent.SetShowHelp(this.editTotalLength, ((bool)(resources.GetObject("editTotalLength.ShowHelp"))));
			// 
			// Root
			// 
			resources.ApplyResources(this.Root, "Root");
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.emptySpaceItem2,
            this.layoutControlItem5,
            this.layoutControlGroupDesignDetails});
			this.Root.Location = new System.Drawing.Point(0, 0);
			this.Root.Name = "Root";
			this.Root.OptionsItemText.TextToControlDistance = 5;
			this.Root.Size = new System.Drawing.Size(249, 302);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.butChooseDesign;
			resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(170, 60);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
			this.emptySpaceItem2.Location = new System.Drawing.Point(170, 0);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(79, 60);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.editCurrentDesignFile;
			resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 60);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(249, 32);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlGroupDesignDetails
			// 
			resources.ApplyResources(this.layoutControlGroupDesignDetails, "layoutControlGroupDesignDetails");
			this.layoutControlGroupDesignDetails.GroupBordersVisible = false;
			this.layoutControlGroupDesignDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem4,
            this.emptySpaceItem3,
            this.layoutControlItem1,
            this.layoutControlItem6});
			this.layoutControlGroupDesignDetails.Location = new System.Drawing.Point(0, 92);
			this.layoutControlGroupDesignDetails.Name = "layoutControlGroupDesignDetails";
			this.layoutControlGroupDesignDetails.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupDesignDetails.Size = new System.Drawing.Size(249, 210);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.editTotalLength;
			resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 28);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(249, 28);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(96, 13);
			this.layoutControlItem2.TextToControlDistance = 5;
			// 
			// emptySpaceItem1
			// 
			resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 56);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(249, 74);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.butExportDesign;
			resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 130);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(130, 40);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
			this.emptySpaceItem3.Location = new System.Drawing.Point(130, 130);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(119, 80);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.editNumberOfSegments;
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(249, 28);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(96, 13);
			this.layoutControlItem1.TextToControlDistance = 5;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.butUnloadDesign;
			resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 170);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(130, 40);
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// runtimeResourceComponent
			// 
			this.runtimeResourceComponent.ParentControl = this;
			this.runtimeResourceComponent.ParentControlName = "MineSched.UI.Development.DevelopmentPanel";
			// 
			// DesignOverviewPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutDetails);
			this.Name = "DesignOverviewPanel";
			this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutDetails)).EndInit();
			this.layoutDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editCurrentDesignFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editNumberOfSegments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTotalLength.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDesignDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        private SimpleButton butChooseDesign;
        private MineSchedLayoutControl layoutDetails;
        private TextEdit editNumberOfSegments;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private TextEdit editTotalLength;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private RuntimeResourceComponent runtimeResourceComponent;
        private TextEdit editCurrentDesignFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private SimpleButton butExportDesign;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDesignDetails;
        private SimpleButton butUnloadDesign;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DXValidationProvider validationProvider;
    }
}
