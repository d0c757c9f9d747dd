namespace MineSched.UI.Production
{
	partial class CheckParametersPanel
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckParametersPanel));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			this.butCheckInput = new DevExpress.XtraEditors.SimpleButton();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageUnknown = new DevExpress.XtraTab.XtraTabPage();
			this.panelStatusUnknown = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabPageFailed = new DevExpress.XtraTab.XtraTabPage();
			this.panelIssuesFound = new DevExpress.XtraEditors.PanelControl();
			this.butErrorDetails = new DevExpress.XtraEditors.SimpleButton();
			this.labelIssuesFound = new DevExpress.XtraEditors.LabelControl();
			this.pictureEditProblems = new DevExpress.XtraEditors.PictureEdit();
			this.xtraTabPagePassed = new DevExpress.XtraTab.XtraTabPage();
			this.panelNoIssues = new DevExpress.XtraEditors.PanelControl();
			this.labelNoIssues = new DevExpress.XtraEditors.LabelControl();
			this.pictureEditSuccess = new DevExpress.XtraEditors.PictureEdit();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPageUnknown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelStatusUnknown)).BeginInit();
			this.xtraTabPageFailed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelIssuesFound)).BeginInit();
			this.panelIssuesFound.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEditProblems.Properties)).BeginInit();
			this.xtraTabPagePassed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNoIssues)).BeginInit();
			this.panelNoIssues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEditSuccess.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCheckInput
			// 
			resources.ApplyResources(this.butCheckInput, "butCheckInput");
			this.butCheckInput.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butCheckInput.Appearance.Font")));
			this.butCheckInput.Appearance.Options.UseFont = true;
			this.butCheckInput.Appearance.Options.UseTextOptions = true;
			this.butCheckInput.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.butCheckInput.Image = global::MineSched.UI.Properties.Resources.tick_all_24;
			this.butCheckInput.Name = "butCheckInput";
			resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
			toolTipItem1.LeftIndent = 6;
			resources.ApplyResources(toolTipItem1, "toolTipItem1");
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.butCheckInput.SuperTip = superToolTip1;
			this.butCheckInput.Click += new System.EventHandler(this.butCheckInput_Click);
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPageUnknown;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPageUnknown,
			this.xtraTabPageFailed,
			this.xtraTabPagePassed});
			// 
			// xtraTabPageUnknown
			// 
			this.xtraTabPageUnknown.Controls.Add(this.panelStatusUnknown);
			this.xtraTabPageUnknown.Name = "xtraTabPageUnknown";
			resources.ApplyResources(this.xtraTabPageUnknown, "xtraTabPageUnknown");
			// 
			// panelStatusUnknown
			// 
			this.panelStatusUnknown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.panelStatusUnknown, "panelStatusUnknown");
			this.panelStatusUnknown.Name = "panelStatusUnknown";
			// 
			// xtraTabPageFailed
			// 
			this.xtraTabPageFailed.Controls.Add(this.panelIssuesFound);
			this.xtraTabPageFailed.Name = "xtraTabPageFailed";
			resources.ApplyResources(this.xtraTabPageFailed, "xtraTabPageFailed");
			// 
			// panelIssuesFound
			// 
			this.panelIssuesFound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelIssuesFound.Controls.Add(this.butErrorDetails);
			this.panelIssuesFound.Controls.Add(this.labelIssuesFound);
			this.panelIssuesFound.Controls.Add(this.pictureEditProblems);
			resources.ApplyResources(this.panelIssuesFound, "panelIssuesFound");
			this.panelIssuesFound.Name = "panelIssuesFound";
			// 
			// butErrorDetails
			// 
			resources.ApplyResources(this.butErrorDetails, "butErrorDetails");
			this.butErrorDetails.Image = global::MineSched.UI.Properties.Resources.magnifying_glass16;
			this.butErrorDetails.MaximumSize = new System.Drawing.Size(0, 24);
			this.butErrorDetails.MinimumSize = new System.Drawing.Size(70, 0);
			this.butErrorDetails.Name = "butErrorDetails";
			this.butErrorDetails.Click += new System.EventHandler(this.butErrorDetails_Click);
			// 
			// labelIssuesFound
			// 
			this.labelIssuesFound.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelIssuesFound.Appearance.BackColor")));
			resources.ApplyResources(this.labelIssuesFound, "labelIssuesFound");
			this.labelIssuesFound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.labelIssuesFound.MinimumSize = new System.Drawing.Size(160, 24);
			this.labelIssuesFound.Name = "labelIssuesFound";
			// 
			// pictureEditProblems
			// 
			resources.ApplyResources(this.pictureEditProblems, "pictureEditProblems");
			this.pictureEditProblems.EditValue = global::MineSched.UI.Properties.Resources.warning;
			this.pictureEditProblems.MaximumSize = new System.Drawing.Size(24, 24);
			this.pictureEditProblems.MinimumSize = new System.Drawing.Size(24, 24);
			this.pictureEditProblems.Name = "pictureEditProblems";
			this.pictureEditProblems.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditProblems.Properties.Appearance.BackColor")));
			this.pictureEditProblems.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEditProblems.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEditProblems.Properties.ReadOnly = true;
			this.pictureEditProblems.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// xtraTabPagePassed
			// 
			this.xtraTabPagePassed.Controls.Add(this.panelNoIssues);
			this.xtraTabPagePassed.Name = "xtraTabPagePassed";
			resources.ApplyResources(this.xtraTabPagePassed, "xtraTabPagePassed");
			// 
			// panelNoIssues
			// 
			this.panelNoIssues.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNoIssues.Controls.Add(this.labelNoIssues);
			this.panelNoIssues.Controls.Add(this.pictureEditSuccess);
			resources.ApplyResources(this.panelNoIssues, "panelNoIssues");
			this.panelNoIssues.Name = "panelNoIssues";
			// 
			// labelNoIssues
			// 
			this.labelNoIssues.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNoIssues.Appearance.BackColor")));
			resources.ApplyResources(this.labelNoIssues, "labelNoIssues");
			this.labelNoIssues.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.labelNoIssues.MinimumSize = new System.Drawing.Size(0, 24);
			this.labelNoIssues.Name = "labelNoIssues";
			// 
			// pictureEditSuccess
			// 
			resources.ApplyResources(this.pictureEditSuccess, "pictureEditSuccess");
			this.pictureEditSuccess.EditValue = global::MineSched.UI.Properties.Resources.tick_24;
			this.pictureEditSuccess.MaximumSize = new System.Drawing.Size(24, 24);
			this.pictureEditSuccess.MinimumSize = new System.Drawing.Size(24, 24);
			this.pictureEditSuccess.Name = "pictureEditSuccess";
			this.pictureEditSuccess.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditSuccess.Properties.Appearance.BackColor")));
			this.pictureEditSuccess.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEditSuccess.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEditSuccess.Properties.ReadOnly = true;
			this.pictureEditSuccess.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.butCheckInput, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// CheckParametersPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(160, 32);
			this.Name = "CheckParametersPanel";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPageUnknown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelStatusUnknown)).EndInit();
			this.xtraTabPageFailed.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelIssuesFound)).EndInit();
			this.panelIssuesFound.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureEditProblems.Properties)).EndInit();
			this.xtraTabPagePassed.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelNoIssues)).EndInit();
			this.panelNoIssues.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureEditSuccess.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton butCheckInput;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageUnknown;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageFailed;
		private DevExpress.XtraTab.XtraTabPage xtraTabPagePassed;
		private DevExpress.XtraEditors.PanelControl panelStatusUnknown;
		private DevExpress.XtraEditors.PanelControl panelIssuesFound;
		private DevExpress.XtraEditors.SimpleButton butErrorDetails;
		private DevExpress.XtraEditors.LabelControl labelIssuesFound;
		private DevExpress.XtraEditors.PictureEdit pictureEditProblems;
		private DevExpress.XtraEditors.PanelControl panelNoIssues;
		private DevExpress.XtraEditors.PictureEdit pictureEditSuccess;
		private DevExpress.XtraEditors.LabelControl labelNoIssues;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
