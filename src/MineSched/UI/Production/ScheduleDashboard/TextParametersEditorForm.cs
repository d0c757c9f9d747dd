/*
 * Shows a modal dialog for editing a text-parameter filter string, with a grid filling the form
 * above an OK/Cancel strip. The two-argument constructor first runs the designer setup through the
 * parameterless one, then prepares the grid for a schedule and loads the given filter. Callers
 * read the result back through FilterString, which reads the grid's current value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using MineSched.Logic.DataPresentation;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.Development;
using MineSched.UI.DX;

namespace MineSched.UI.Production.ScheduleDashboard
{
	/// <summary>
	/// Dialog that edits a text-parameter filter string; read FilterString after the OK button
	/// closes it with DialogResult.OK.
	/// </summary>
	public class TextParametersEditorForm : XtraForm
	{
		#region Window Designed Code

		private System.ComponentModel.IContainer components;
		private TextParametersEditorControl textParametersEditorControl1;
		private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

		public TextParametersEditorForm()
		{
			InitializeComponent();
			
			Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;
		}

		/// <summary>
		/// The grid is set up for the schedule before the filter is assigned, so the filter string
		/// is applied against that schedule's parameters.
		/// </summary>
		public TextParametersEditorForm(ScheduleDefinition schedule, string filterString) : this()
		{
			this.Grid.Setup(schedule, null);
			Grid.EditValue = filterString;
		}

		/// <summary>
		/// Exposes the designer-created editor so callers can configure it beyond the constructor's
		/// Setup call.
		/// </summary>
		public TextParametersEditorControl Grid
		{
			get { return textParametersEditorControl1; }
		}

		/// <summary>
		/// Reflects the grid's current value, so it also returns edits made before Cancel was
		/// pressed.
		/// </summary>
		public string FilterString
		{
			get { return Grid.EditValue; }
		}

		/// <summary>
		/// Disposing the container also releases the runtime resource component, which was created
		/// with it; the grid and button strip are child controls, which the base class disposes
		/// along with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            this.textParametersEditorControl1 = new MineSched.UI.Development.TextParametersEditorControl();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // textParametersEditorControl1
            // 
            this.textParametersEditorControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.textParametersEditorControl1.Appearance.Options.UseBackColor = true;
            this.textParametersEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textParametersEditorControl1.EditValue = "";
            this.textParametersEditorControl1.Location = new System.Drawing.Point(2, 2);
            this.textParametersEditorControl1.Name = "textParametersEditorControl1";
            this.textParametersEditorControl1.Size = new System.Drawing.Size(315, 172);
            this.textParametersEditorControl1.TabIndex = 0;
            this.textParametersEditorControl1.TextParameters = null;
            this.textParametersEditorControl1.UseFullTextParameterColumnLabel = false;
            // 
            // dialogButtonStrip1
            // 
            this.dialogButtonStrip1.AutoSize = true;
            this.dialogButtonStrip1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonStrip1.Location = new System.Drawing.Point(2, 144);
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.Size = new System.Drawing.Size(315, 30);
            this.dialogButtonStrip1.TabIndex = 3;
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // TextParametersEditorForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(319, 174);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Controls.Add(this.textParametersEditorControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextParametersEditorForm";
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.Text = "Text Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion
	}
}
