/*
 * Stacks the haul route list above the details of the current route and passes the scenario and
 * canvas connections through to both views. Once the panel is initialized, it creates one haulage
 * view model, gives it to both views, and only then marks them initialized. Disconnecting clears
 * the scenario or canvas reference in both views together.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.UI.Development;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// The haulage dock panel: the haul route list above the details (segments, velocities and
    /// bench settings) of the current route. Both share one haulage view model whose haul route
    /// provider is the route list.
    /// </summary>
    [ToolboxItem(true)]
    public class HaulageView : DevelopmentPanel
    {
        private HaulageViewModel viewModel;

        private IContainer components;
        private SplitContainerControl splitContainer;
        private HaulRouteView haulRouteView;
        private HaulRouteDetailsView haulRouteDetailsView;

        public HaulageView()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void OnConnectScenarioReference()
        {
            haulRouteView.ScenarioReference = ScenarioReference;
            haulRouteDetailsView.ScenarioReference = ScenarioReference;
        }

        protected override void OnDisconnectScenarioReference()
        {
            // Both views are cleared together, so neither keeps a scenario the panel no longer
            // has.
            haulRouteView.ScenarioReference = null;
            haulRouteDetailsView.ScenarioReference = null;
        }

        protected override void OnConnectCanvas()
        {
            haulRouteView.Canvas = Canvas;
            haulRouteDetailsView.Canvas = Canvas;
        }

        protected override void OnDisconnectCanvas()
        {
            // Both views are cleared together, so neither keeps drawing on a canvas the panel has
            // let go.
            haulRouteView.Canvas = null;
            haulRouteDetailsView.Canvas = null;
        }

        /// <summary>
        /// The provider is handed to both views before they are initialized, since each builds
        /// its own view model from it.
        /// </summary>
        protected override void OnInitialized()
        {
            viewModel = new HaulageViewModel(ScenarioReference, haulRouteView);

            haulRouteView.ConnectHaulageProvider(viewModel);
            haulRouteDetailsView.ConnectHaulageProvider(viewModel);

            haulRouteView.SetInitialized();
            haulRouteDetailsView.SetInitialized();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Setting Horizontal to false stacks the split panels top to bottom, with the route list
        /// in the upper panel at a splitter position of 200.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.haulRouteView = new MineSched.UI.SetupSchedule.Haulage.HaulRouteView();
            this.haulRouteDetailsView = new MineSched.UI.SetupSchedule.Haulage.HaulRouteDetailsView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.haulRouteView);
            this.splitContainer.Panel2.Controls.Add(this.haulRouteDetailsView);
            this.splitContainer.SplitterPosition = 200;
            // 
            // haulRouteView
            // 
            this.haulRouteView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.haulRouteView.Name = "haulRouteView";
            // 
            // haulRouteDetailsView
            // 
            this.haulRouteDetailsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.haulRouteDetailsView.Name = "haulRouteDetailsView";
            // 
            // HaulageView
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "HaulageView";
            this.Size = new System.Drawing.Size(400, 600);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
