namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    using System.Data;

    using global::MineSched.Util.Localization;

    /// <summary>
    /// The dashboard's material movement report: the scheduled movements of material from the
    /// last run, read from the scenario's cached results.
    /// </summary>
    public class MovementReportPart : CSVReportBasePart
    {
        public MovementReportPart()
        {
            this.Name = "MovementReportPart";
            this.Caption = Localizer.Format(() => MineSched.UI.Properties.Resources.Dashboard_MaterialMovement_Report);
        }

        public override string PersistName
        {
            get
            {
                return "material_movement";
            }
        }

        protected override void OnConnectScenario()
        {
            // Subscribing before the load means a change raised by the load itself also reaches
            // this part.
            this.CurrentScenario.CachedResults.PropertyChanged += this.Results_PropertyChanged;
            if (this.CurrentScenario.CachedResults.MaterialMovement.Rows.Count == 0)
            {
                global::MineSched.Logic.Scheduling.SchedulingHelper.LoadScheduledMaterialMovement(this.CurrentScenario);
            }
            base.OnConnectScenario();
        }

        protected override void OnDisconnectScenario()
        {
            this.CurrentScenario.CachedResults.PropertyChanged -= this.Results_PropertyChanged;
            base.OnDisconnectScenario();
        }

        private void Results_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MaterialMovement")
            {
                this.UpdateReport();
            }
        }

        protected override void DoUpdateReport()
        {
            this.MaterialMovement = this.CurrentScenario.CachedResults.MaterialMovement;
        }

        /// <summary>
        /// Material movement datasource.
        /// </summary>
        public DataTable MaterialMovement
        {
            get
            {
                return this.DataSource;
            }

            set
            {
                this.DataSource = value;
            }
        }
    }
}
