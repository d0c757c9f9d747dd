/*
 * Modal dialog that shows a LocationGeometryEditor above a button strip whose two buttons carry OK
 * and Cancel results, and moves geometry rows in and out of that editor. Callers build it with a
 * scenario reference, set Geometry, show it, then read Geometry back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MineSched.UI.DX;
using MineSched.UI.Core.Properties;
using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Util;
using MineSched.WinForms;
using DevExpress.XtraEditors;

namespace MineSched.UI.Production.Results.Detail
{
	public class LocationGeometryForm : XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private LocationGeometryEditor locationGeometryEditor1;
		private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

		/// <summary>
		/// The scenario reference is assigned only after InitializeComponent, because the editor
		/// does not exist before that call.
		/// </summary>
		public LocationGeometryForm(IScenarioReference scenarioRef)
		{
			InitializeComponent();
			Icon = Resources.minesched_icon;
			locationGeometryEditor1.ScenarioReference = scenarioRef;
		}

		/// <summary>
		/// The form stores nothing itself, so each get returns whatever the editor holds at that
		/// moment.
		/// </summary>
		public IEnumerable<LocationGeometryItem> Geometry
		{
			get { return locationGeometryEditor1.Geometry; }
			set { locationGeometryEditor1.Geometry = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}		
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationGeometryForm));
			DX.StripButton stripButton1 = new DX.StripButton();
			DX.StripButton stripButton2 = new DX.StripButton();
			this.locationGeometryEditor1 = new MineSched.UI.Production.Results.Detail.LocationGeometryEditor();
			this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
			this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
			this.SuspendLayout();
			// 
			// locationGeometryEditor1
			// 
			resources.ApplyResources(this.locationGeometryEditor1, "locationGeometryEditor1");
			this.locationGeometryEditor1.Name = "locationGeometryEditor1";
			this.locationGeometryEditor1.Title = "";
			// 
			// dialogButtonStrip1
			// 
			resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
			stripButton1.Caption = "OK";
			stripButton1.Result = System.Windows.Forms.DialogResult.OK;
			stripButton2.Caption = "Cancel";
			stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
			this.dialogButtonStrip1.Buttons.AddRange(new DX.StripButton[] {
            stripButton1,
            stripButton2});
			this.dialogButtonStrip1.Name = "dialogButtonStrip1";
			// 
			// runtimeResourceComponent1
			// 
			this.runtimeResourceComponent1.ParentControl = this;
			this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// LocationGeometryForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.locationGeometryEditor1);
			this.Controls.Add(this.dialogButtonStrip1);
			this.Name = "LocationGeometryForm";
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}	
		#endregion
	}
}
