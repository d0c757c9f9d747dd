using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MineSched.UI.Development
{
    /// <summary>
    /// The options of a development step's 3D canvas, in a property grid beside the step. The form
    /// is made once per step and only hidden when closed, so it can be shown again.
    /// </summary>
    public class DevelopmentOptionsForm : XtraForm
    {
        private readonly DevelopmentSetupStep step;

        private System.ComponentModel.IContainer components = null;
        private PropertyGrid propertyGridOptions;

        public DevelopmentOptionsForm(DevelopmentSetupStep step)
        {
            this.step = step;
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            propertyGridOptions.SelectedObject = step.Canvas;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Shown again after being hidden: the canvas may have changed meanwhile.
            if (Visible)
            {
                propertyGridOptions.SelectedObject = step.Canvas;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by the user only hides the form; the step shows the same form again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.propertyGridOptions = new PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGridOptions
            // 
            this.propertyGridOptions.Dock = DockStyle.Fill;
            this.propertyGridOptions.Name = "propertyGridOptions";
            // 
            // DevelopmentOptionsForm
            // 
            this.ClientSize = new System.Drawing.Size(360, 520);
            this.Controls.Add(this.propertyGridOptions);
            this.Name = "DevelopmentOptionsForm";
            this.ShowInTaskbar = false;
            this.Text = "Options";
            this.ResumeLayout(false);
        }
    }
}
