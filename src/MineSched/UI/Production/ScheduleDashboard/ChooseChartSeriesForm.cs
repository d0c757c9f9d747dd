using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Model;
using MineSched.Model.Charting;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Asked before a chart with many series is put on the dashboard: the user ticks the series to
    /// keep (the first five to start with). On OK the others are taken out of the chart.
    /// </summary>
    public class ChooseChartSeriesForm : XtraForm
    {
        /// <summary>
        /// As many series as are ticked at first; more make a chart hard to read.
        /// </summary>
        private const int InitiallyChosen = 5;

        private readonly ChartDefinition chartDefinition;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelPrompt;
        private CheckedListBox checkedListSeries;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public ChooseChartSeriesForm(Scenario scenario, ChartDefinition chartDefinition)
        {
            this.chartDefinition = chartDefinition;

            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            Text = chartDefinition.Title;
            for (int i = 0; i < chartDefinition.Series.Count; ++i)
            {
                checkedListSeries.Items.Add(new SeriesItem(chartDefinition.Series[i].GetFriendlyName(scenario.Configuration)), i < InitiallyChosen);
            }
            // Listened to only once the series are in, so filling the list raises nothing.
            checkedListSeries.ItemCheck += new ItemCheckEventHandler(this.checkedListSeries_ItemCheck);
            UpdateView();
        }

        /// <summary>
        /// One list entry a series; series of the same name stay separate entries.
        /// </summary>
        private class SeriesItem
        {
            private readonly string name;
            public SeriesItem(string name) { this.name = name; }
            public override string ToString() { return name; }
        }

        private void UpdateView()
        {
            butOK.Enabled = checkedListSeries.CheckedIndices.Count > 0;
        }

        private void checkedListSeries_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the item changes, so the count is corrected by the change.
            int chosen = checkedListSeries.CheckedIndices.Count
                + (e.NewValue == CheckState.Checked ? 1 : 0)
                - (e.CurrentValue == CheckState.Checked ? 1 : 0);
            butOK.Enabled = chosen > 0;
        }

        /// <summary>
        /// Removes the series left unticked, from the last so the indexes of the others stay.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            for (int i = chartDefinition.Series.Count - 1; i >= 0; --i)
            {
                if (!checkedListSeries.GetItemChecked(i))
                {
                    chartDefinition.Series.RemoveAt(i);
                }
            }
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
            this.labelPrompt = new LabelControl();
            this.checkedListSeries = new CheckedListBox();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelPrompt.Dock = DockStyle.Top;
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Padding = new System.Windows.Forms.Padding(8);
            this.labelPrompt.Size = new System.Drawing.Size(360, 32);
            this.labelPrompt.Text = "This chart has many series. Choose the series to show:";
            // 
            // checkedListSeries
            // 
            this.checkedListSeries.CheckOnClick = true;
            this.checkedListSeries.Dock = DockStyle.Fill;
            this.checkedListSeries.Name = "checkedListSeries";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(360, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(176, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(268, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // ChooseChartSeriesForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(360, 320);
            this.Controls.Add(this.checkedListSeries);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.panelButtons);
            this.Name = "ChooseChartSeriesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
