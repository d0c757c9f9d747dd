using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MineSched.Model;
using MineSched.UI.Core.Properties;

namespace MineSched.UI.Production.DataSetup
{
    /// <summary>
    /// Form used to capture the partial attributes options.
    /// </summary>
    public partial class PartialAttributeOptions : DevExpress.XtraEditors.XtraForm
    {
        private ScheduleDefinition currentSchedule;

        /// <summary>
        /// Default constructor - required for designer.
        /// </summary>
        public PartialAttributeOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor that accepts additional parameters.
        /// </summary>
        /// <param name="currentSchedule">The schedule whose partial attribute options are edited.</param>
        public PartialAttributeOptions(ScheduleDefinition currentSchedule)
        {
            InitializeComponent();

            this.currentSchedule = currentSchedule;
            // Index 0 of each radio group means the flag is true and index 1 means false; the item
            // order in the designer must match this mapping.
            this.radioGroupMaterialScale.SelectedIndex = this.currentSchedule.IsMaterialClassScalePartial ? 0 : 1;
            this.radioGroupMaterialNaming.SelectedIndex = this.currentSchedule.IsMaterialClassNamingPartialPrefix ? 0 : 1;
            this.radioGroupQualityNaming.SelectedIndex = this.currentSchedule.IsAttributeNamingQualityPrefix ? 0 : 1;

            this.Icon = Resources.minesched_icon;
        }

        #region Disposal
        /// <summary>
        /// Override to capture any alterations.
        /// </summary>
        /// <param name="e">The closing event arguments.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Edits are written back to the schedule only when the dialog closes with OK; Cancel
            // or closing the window leaves the schedule unchanged.
            if( this.DialogResult == DialogResult.OK )
            {
                // Any index other than 0, including -1 for no selection, stores false.
                this.currentSchedule.IsMaterialClassScalePartial = this.radioGroupMaterialScale.SelectedIndex == 0;
                this.currentSchedule.IsMaterialClassNamingPartialPrefix = this.radioGroupMaterialNaming.SelectedIndex == 0;
                this.currentSchedule.IsAttributeNamingQualityPrefix = this.radioGroupQualityNaming.SelectedIndex == 0;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Overridden as per documentation.
        /// </summary>
        /// <param name="disposing">True when disposing managed resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
