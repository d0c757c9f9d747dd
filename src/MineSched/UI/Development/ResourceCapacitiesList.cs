/*
 * Hosts one resource capacities summary control and forwards to it the scenario reference when the
 * base panel connects one, the grid layout key, capacity edits and grid refreshes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MineSched.UI.Development
{
    [ToolboxItem(true)]
    public class ResourceCapacitiesList : DevelopmentPanel
    {
        private IContainer components;
        private ResourceCapacitiesSummary resourceRatesSummary1;

        public ResourceCapacitiesList()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenarioReference()
        {
            resourceRatesSummary1.ScenarioReference = this.ScenarioReference;
        }

        /// <summary>
        /// Reads and writes pass straight to the hosted summary, which the constructor creates.
        /// </summary>
        public string GridLayoutKey
        {
            get { return resourceRatesSummary1.GridLayoutKey; }
            set { resourceRatesSummary1.GridLayoutKey = value; }
        }

        internal void EditCapacity(Model.ResourceCapacityRule res)
        {
            resourceRatesSummary1.EditCapacity(res);
        }

        internal void RefreshGrid()
        {
            resourceRatesSummary1.RefreshGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the summary and applies its resources while layout is suspended, then adds it to
        /// this panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResourceCapacitiesList));
            this.resourceRatesSummary1 = new ResourceCapacitiesSummary();
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // resourceRatesSummary1
            // 
            resources.ApplyResources(this.resourceRatesSummary1, "resourceRatesSummary1");
            this.resourceRatesSummary1.Name = "resourceRatesSummary1";
            this.resourceRatesSummary1.Title = "";
            // 
            // ResourceCapacitiesList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.resourceRatesSummary1);
            this.Name = "ResourceCapacitiesList";
            ((ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
