/*
 * Keeps a text box and a track bar for the automatic tolerance in step, with the text box bound to
 * the current development setup and the track bar moving in tenths of it. Connecting a scenario
 * points the binding at its setup, subscribes to that setup's property changes and refreshes the
 * view. A change to the tolerance or to heading shortening raises AutomaticTolerancesChanged, and
 * the length-adjust check box is enabled only while headings are shortened.
 */
using System;
using MineSched.Model;

namespace MineSched.UI.Development
{
    [System.ComponentModel.ToolboxItem( true )]
    public partial class AutoToleranceControl : ScenarioAwareControl
    {
        /// <summary>
        /// Set while one control writes to the other, so the track bar's change handler does not
        /// write back into the text box.
        /// </summary>
        bool doingTrackbarSync;

        public AutoToleranceControl()
        {
            InitializeComponent();
            doingTrackbarSync = false;
        }

        public event EventHandler AutomaticTolerancesChanged;

        /// <summary>
        /// The bindings use OnPropertyChanged mode, so once this points at the setup, each edit
        /// writes straight into it.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            developmentSetupBindingSource.DataSource = CurrentDevelopment;
        }

        protected override void OnConnectScenario()
        {
            CurrentDevelopment.PropertyChanged += CurrentDevelopment_PropertyChanged;
            UpdateView();
        }

        void CurrentDevelopment_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            if(e.PropertyName == "AutomaticTolerance" || e.PropertyName == "ShortenHeadings") {
                OnAutomaticTolerancesChanged();
                UpdateView();
            }
        }

        /// <summary>
        /// Detaches the handler added in OnConnectScenario, so changes to a disconnected setup no
        /// longer refresh this control.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            CurrentDevelopment.PropertyChanged -= CurrentDevelopment_PropertyChanged;
        }

        /// <summary>
        /// Text that is not a decimal counts as 0, so empty input passes the range check.
        /// </summary>
        decimal ParseTolerance( string text )
        {
            decimal result;
            if(decimal.TryParse( text, out result )) {
                return result;
            }
            return 0.0m;
        }

        void UpdateView()
        {
            checkEditAdjustLengthValues.Enabled = CurrentDevelopment.ShortenHeadings;
        }

        private void EditAutoTolerance_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            decimal value = ParseTolerance( e.NewValue.ToString() );
            // Rejects values outside 0 to 10; times 10, that range fills the track bar's 0 to 100.
            if(value < 0m || value > 10m) {
                e.Cancel = true;
            }
        }

        private void EditAutoTolerance_EditValueChanged( object sender, EventArgs e )
        {
            doingTrackbarSync = true;
            decimal val = ParseTolerance( editAutoTolerance.Text );
            // Example: 2.35 gives (int)23.5 = 23, so the bar keeps only whole tenths.
            trackBarAutoTolerance.Value = (int)(val * 10);
            doingTrackbarSync = false;
        }

        private void TrackBarAutoTolerance_EditValueChanged( object sender, EventArgs e )
        {
            if(!doingTrackbarSync) {
                doingTrackbarSync = true;
                // Example: bar value 23 gives 2.3; the text box's change handler then sets the bar
                // back to 23.
                editAutoTolerance.EditValue = (decimal)( trackBarAutoTolerance.Value / 10.0 );
                doingTrackbarSync = false;
            }
        }

        void OnAutomaticTolerancesChanged()
        {
            if(AutomaticTolerancesChanged != null) {
                AutomaticTolerancesChanged( this, EventArgs.Empty );
            }
        }
    }
}
