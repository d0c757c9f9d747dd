/*
 * Shows a modal choice between preparing the model or not. Clicking any control in either option
 * sets DoPrepareModel and closes the dialog with OK. Any other close leaves DoPrepareModel at its
 * default of false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MineSched.UI.Properties;

namespace MineSched.UI
{
    public partial class PrepareModelConfirmationForm : DevExpress.XtraEditors.XtraForm
    {
        public PrepareModelConfirmationForm()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
        }

        public bool DoPrepareModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Mirrors DoPrepareModel, so it is true only after a click on a "prepare" control.
        /// </summary>
        public bool WriteTimeStamp
        {
            get
            {
                return DoPrepareModel;
            }
        }

        /// <summary>
        /// Read straight from the checkbox, so it holds whatever state the box had when the dialog
        /// closed.
        /// </summary>
        public bool RememberChoice
        {
            get
            {
                return checkEditRememberChoice.Checked;
            }
        }

        private void DoPrepareModel_Click(object sender, EventArgs e)
        {
            DoPrepareModel = true;
            // On a modal form, setting DialogResult closes it, so the flag is set first and is
            // ready when ShowDialog returns.
            DialogResult = DialogResult.OK;
        }

        private void DontPrepareModel_Click(object sender, EventArgs e)
        {
            DoPrepareModel = false;
            DialogResult = DialogResult.OK;
        }
    }
}
