/*
 * Shows the details of the current haul route in three tabs, full, empty and bench, each stacking
 * a segment view above a velocity view, plus a message tab used when there is no current haul
 * route. The provider, canvas and scenario reference are passed on to the child views. The two
 * bench views share one view model built at initialization from the provider connected earlier, so
 * ConnectHaulageProvider must run before OnInitialized. Each route change recomputes which tabs
 * are enabled and which one is selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.UI.Development;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Haulage
{
    [ToolboxItem(true)]
    public partial class HaulRouteDetailsView : DevelopmentPanel
    {
        private IHaulageProvider haulageProvider;
        /// <summary>
        /// The tab to reselect whenever a current haul route exists; it starts on the full tab.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage lastActivatedPage;

        public HaulRouteDetailsView()
        {
            InitializeComponent();

            lastActivatedPage = tabPageFull;

            // No provider is connected yet, so this selects the message tab and hides the tab
            // header.
            UpdateVisibleControls();
        }

        public void ConnectHaulageProvider(IHaulageProvider provider)
        {
            haulageProvider = provider;

            velocityViewFull.ConnectHaulageProvider(provider);
            segmentViewFull.ConnectHaulageProvider(provider);
            velocityViewEmpty.ConnectHaulageProvider(provider);
            segmentViewEmpty.ConnectHaulageProvider(provider);

            // The handler reads haulageProvider, so the subscription is made only after the field
            // is set.
            haulageProvider.HaulRouteProvider.HaulRouteChanged += HaulRouteProvider_HaulRouteChanged;
        }

        protected override void OnConnectCanvas()
        {
            velocityViewFull.Canvas = Canvas;
            segmentViewFull.Canvas = Canvas;
            velocityViewEmpty.Canvas = Canvas;
            segmentViewEmpty.Canvas = Canvas;
            benchSegmentView.Canvas = Canvas;
            benchVelocityView.Canvas = Canvas;
        }

        protected override void OnDisconnectCanvas()
        {
            velocityViewFull.Canvas = null;
            segmentViewFull.Canvas = null;
            velocityViewEmpty.Canvas = null;
            segmentViewEmpty.Canvas = null;
            benchSegmentView.Canvas = null;
            benchVelocityView.Canvas = null;
        }

        protected override void OnConnectScenarioReference()
        {
            segmentViewFull.ScenarioReference = ScenarioReference;
            velocityViewFull.ScenarioReference = ScenarioReference;
            segmentViewEmpty.ScenarioReference = ScenarioReference;
            velocityViewEmpty.ScenarioReference = ScenarioReference;
            benchSegmentView.ScenarioReference = ScenarioReference;
            benchVelocityView.ScenarioReference = ScenarioReference;
        }

        protected override void OnInitialized()
        {
            // Both bench views get the same instance, so they work on shared state.
            var benchViewModel = new BenchViewModel(haulageProvider);
            benchSegmentView.ViewModel = benchViewModel;
            benchVelocityView.ViewModel = benchViewModel;

            velocityViewFull.SetInitialized();
            segmentViewFull.SetInitialized();
            velocityViewEmpty.SetInitialized();
            segmentViewEmpty.SetInitialized();
            benchSegmentView.SetInitialized();
            benchVelocityView.SetInitialized();
        }

        protected override void OnDeferredAfterInitialized()
        {
            UpdateVisibleControls();
        }

        private void HaulRouteProvider_HaulRouteChanged(object sender, EventArgs e)
        {
            // The user's tab is kept only when a previous route exists and a current one remains.
            // For example, the first route selected after none has no previous route, so the full
            // tab is shown.
            var hasPreviousHaulRoute = haulageProvider.HaulRouteProvider.PreviousHaulRoute != null &&
                                       haulageProvider.HaulRouteProvider.HasCurrentHaulRoute;

            lastActivatedPage = hasPreviousHaulRoute ? tabControl.SelectedTabPage : tabPageFull;

            UpdateVisibleControls();
        }

        private void UpdateVisibleControls()
        {
            // Update data views
            var hasCurrentHaulRoute = IsInitialized && haulageProvider != null && haulageProvider.HaulRouteProvider.HasCurrentHaulRoute;

            tabPageFull.PageEnabled = hasCurrentHaulRoute;
            tabPageEmpty.PageEnabled = hasCurrentHaulRoute;
            tabPageBench.PageEnabled = hasCurrentHaulRoute;

            tabPageNoData.PageEnabled = !hasCurrentHaulRoute;
            tabPageNoData.PageVisible = !hasCurrentHaulRoute;
            // lastActivatedPage applies only when a current route exists; otherwise the message
            // tab is forced.
            tabControl.SelectedTabPage = hasCurrentHaulRoute ? lastActivatedPage : tabPageNoData;

            if (haulageProvider != null)
            {
                // With routes present and exactly one selected, the label keeps its earlier text.
                if (!haulageProvider.HaulRouteProvider.HasHaulRoute)
                {
                    labelNoResources.Text = Localizer.Format(() => Resources.Haulage_CreateHaulRoute_Label_Text);
                }
                else if (haulageProvider.HaulRouteProvider.SelectedHaulRoutes.Count() != 1)
                {
                    labelNoResources.Text = Localizer.Format(() => Resources.Haulage_MultipleHaulRouteSelected_Label_Text);
                }
            }

            // With no current route, hiding the header makes the message tab look like a plain
            // panel.
            tabControl.ShowTabHeader = hasCurrentHaulRoute ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }
    }
}
