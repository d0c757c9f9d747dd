/*
 * Shows a dialog that edits a chart definition for one scenario through an embedded chart editing
 * control. The dialog's size is read from user settings when it opens and written back when it
 * closes. On closing with OK, the chart's rotation matrix is captured before the form closes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Model.Charting;
using MineSched.UI.Core.Properties;
using MineSched.UI.Properties;
using DialogResult=System.Windows.Forms.DialogResult;
using Resources = MineSched.UI.Core.Properties.Resources;

namespace MineSched.UI.Production.ScheduleDashboard
{
    public partial class EditChartForm : XtraForm
    {
        public EditChartForm(IScenarioReference scenarioRef)
        {
            InitializeComponent();

            Icon = Resources.minesched_icon;
            // Uses the same setting that OnClosing saves, so the dialog reopens at its last size.
            Size = Settings.Default.CustomiseChartClientSize;

            editChartControl1.ScenarioReference = scenarioRef;
        }

        public ChartDefinition Chart
        {
            get { return editChartControl1.Chart; }
            set { editChartControl1.Chart = value; }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The rotation matrix is captured only when the dialog was accepted, but the size is
            // saved on every close.
            if (DialogResult == DialogResult.OK)
            {
                editChartControl1.CaptureChartRotationMatrix();
            }
            Settings.Default.CustomiseChartClientSize = Size;
            Settings.Default.Save();
            base.OnClosing(e);
        }
    }
}
