namespace MineSched.UI.GEMS
{
  partial class WorkspaceRecordBrowser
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceRecordBrowser));
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.butCancel = new DevExpress.XtraEditors.SimpleButton();
      this.butOK = new DevExpress.XtraEditors.SimpleButton();
      this.workspaceDetailsGridControl = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.workspaceDetailsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Controls.Add(this.butCancel);
      this.flowLayoutPanel1.Controls.Add(this.butOK);
      this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 364);
      this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(2000, 29);
      this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(200, 29);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.flowLayoutPanel1.Size = new System.Drawing.Size(1078, 29);
      this.flowLayoutPanel1.TabIndex = 2;
      // 
      // butCancel
      // 
      this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.butCancel.Location = new System.Drawing.Point(1000, 3);
      this.butCancel.Name = "butCancel";
      this.butCancel.Size = new System.Drawing.Size(75, 23);
      this.butCancel.TabIndex = 0;
      this.butCancel.Text = "Cancel";
      // 
      // butOK
      // 
      this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.butOK.Location = new System.Drawing.Point(919, 3);
      this.butOK.Name = "butOK";
      this.butOK.Size = new System.Drawing.Size(75, 23);
      this.butOK.TabIndex = 1;
      this.butOK.Text = "OK";
      // 
      // workspaceDetailsGridControl
      // 
      this.workspaceDetailsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.workspaceDetailsGridControl.Location = new System.Drawing.Point(0, 0);
      this.workspaceDetailsGridControl.MainView = this.gridView1;
      this.workspaceDetailsGridControl.Name = "workspaceDetailsGridControl";
      this.workspaceDetailsGridControl.Size = new System.Drawing.Size(1078, 364);
      this.workspaceDetailsGridControl.TabIndex = 3;
      this.workspaceDetailsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.GridControl = this.workspaceDetailsGridControl;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsCustomization.AllowGroup = false;
      this.gridView1.OptionsView.ColumnAutoWidth = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      // 
      // WorkspaceRecordBrowser
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1078, 393);
      this.Controls.Add(this.workspaceDetailsGridControl);
      this.Controls.Add(this.flowLayoutPanel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WorkspaceRecordBrowser";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Workspace Records";
      this.flowLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.workspaceDetailsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private DevExpress.XtraEditors.SimpleButton butCancel;
    private DevExpress.XtraEditors.SimpleButton butOK;
    private DevExpress.XtraGrid.GridControl workspaceDetailsGridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
  }
}
