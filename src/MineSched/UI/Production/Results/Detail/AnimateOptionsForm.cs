/*
 * Hosts an animation options control above an OK/Cancel strip and passes its scenario reference
 * straight through to that control. The client area is sized to fit the control plus the strip
 * when the form loads and again whenever the control resizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.UI.DX;

namespace MineSched.UI.Production.Results.Detail
{
    public class AnimateOptionsForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private AnimateOptions animateOptions1;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;

        public AnimateOptionsForm()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
        }

        public IScenarioReference ScenarioReference
        {
            get
            {
                return this.animateOptions1.ScenarioReference;
            }
            set
            {
                this.animateOptions1.ScenarioReference = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PerformAutoSize();
        }

        protected override void Dispose(bool disposing)
        {
            // The reference is cleared on every Dispose call, even when disposing is false, and
            // before base disposal removes the child control.
            ScenarioReference = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void animateOptions1_SizeChanged(object sender, EventArgs e)
        {
            PerformAutoSize();
        }

        private void PerformAutoSize()
        {
            // Width follows the options control, and height stacks the strip below it: a 400 by
            // 300 control with a 40-high strip gives a 400 by 340 client area.
            this.ClientSize = new System.Drawing.Size(
                this.animateOptions1.Width,
                this.animateOptions1.Height + this.dialogButtonStrip1.Height);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimateOptionsForm));
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            this.animateOptions1 = new AnimateOptions();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // animateOptions1
            // 
            resources.ApplyResources(this.animateOptions1, "animateOptions1");
            this.animateOptions1.Name = "animateOptions1";
            this.animateOptions1.Title = "";
            this.animateOptions1.SizeChanged += new System.EventHandler(this.animateOptions1_SizeChanged);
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
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // AnimateOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.animateOptions1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.Name = "AnimateOptionsForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
