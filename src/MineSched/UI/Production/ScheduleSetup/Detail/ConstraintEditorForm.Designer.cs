namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class ConstraintEditorForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditorForm));
			MineSched.UI.DX.StripButton okStripButton = new MineSched.UI.DX.StripButton();
			MineSched.UI.DX.StripButton cancelStripButton = new MineSched.UI.DX.StripButton();
			this.constraintEditor1 = new MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor.ConstraintEditor();
			this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
			this.runTimeCustomisationComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			this.SuspendLayout();
			// 
			// constraintEditor1
			// 
			resources.ApplyResources(this.constraintEditor1, "constraintEditor1");
			this.constraintEditor1.Name = "constraintEditor1";
			this.constraintEditor1.Title = "";
			// 
			// dialogButtonStrip1
			// 
			resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
			okStripButton.Caption = "OK";
			okStripButton.Result = System.Windows.Forms.DialogResult.OK;
			cancelStripButton.Caption = "Cancel";
			cancelStripButton.Result = System.Windows.Forms.DialogResult.Cancel;
			this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            okStripButton,
            cancelStripButton});
			this.dialogButtonStrip1.Name = "dialogButtonStrip1";
			// 
			// runTimeCustomisationComponent1
			// 
			this.runTimeCustomisationComponent1.ParentControl = this;
			this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dialogButtonStrip1);
			this.Controls.Add(this.constraintEditor1);
			this.Name = "ConstraintEditorForm";
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor.ConstraintEditor constraintEditor1;
		private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runTimeCustomisationComponent1;
	}
}
