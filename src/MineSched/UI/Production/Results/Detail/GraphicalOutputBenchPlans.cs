/*
 * Builds a settings panel with one editor row per BenchPlans property and offers the output only
 * to products that write polylines. The data source starts as the BenchPlans type, switches to the
 * connected scenario's bench plan settings, and returns to the type on disconnect. The locations
 * and qualities pickers read their lists from the current schedule only while a scenario is
 * connected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// Settings for exporting bench plans: the outlines mined in each period, written as
    /// polylines, for the chosen locations and qualities.
    /// </summary>
    [ToolboxItem(false)]
    public class GraphicalOutputBenchPlans : GraphicalOutputSettingsPanel
    {
        private readonly WildcardEdit editLocations = new WildcardEdit();
        private readonly WildcardEdit editQualities = new WildcardEdit();

        public GraphicalOutputBenchPlans()
        {
            Settings.DataSource = typeof(BenchPlans);
            AddRow("", EditActive, "Active");
            AddRow("Filename prefix", new TextEdit(), "FilenamePrefix");
            AddRow(Localizer.Format(() => Resources.GraphicalOuputFileType_Caption), LookUpEditFileType, "FileType");
            AddRow("Locations", editLocations, "Locations");
            AddRow("Qualities", editQualities, "Qualities");
            AddRow("Decimal places", new MineSchedSpinEdit(), "DecimalPlaces");
            var shrinkage = new MineSchedSpinEdit();
            // Caps shrinkage at 90 before the row is added.
            shrinkage.Properties.MaxValue = 90;
            AddRow("Shrinkage", shrinkage, "Shrinkage");
            UpdateFileTypes();
            UpdateView();
        }

        /// <summary>
        /// Bench plans are polylines, so only a product that writes polylines can take them.
        /// </summary>
        public override bool IsCompatibleWithSelectedProduct
        {
            get { return SelectedProduct.IsPolylineDataSupported(); }
        }

        protected override IEnumerable<GeometrySourceTypeInfo> FileTypes
        {
            get { return SelectedProduct.GetPolylineSourceTypeInfos(); }
        }

        protected override void OnConnectScenario()
        {
            // The fetchers are lambdas, so each list is read from CurrentSchedule when the editor
            // asks for it rather than captured now.
            editLocations.Properties.DataSourceFetcher = () => CurrentSchedule.LocationsSortedByName;
            editQualities.Properties.DataSourceFetcher = () => CurrentSchedule.GenericValues;
            // The scenario's settings replace the type before UpdateView runs, so the view is
            // refreshed against real values.
            Settings.DataSource = CurrentScenario.DefaultSettings.GraphicalOutputBenchPlans;
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // Going back to the type rather than null keeps the rows' property names resolvable,
            // and clearing the fetchers stops the pickers from reaching the old schedule.
            Settings.DataSource = typeof(BenchPlans);
            editLocations.Properties.DataSourceFetcher = null;
            editQualities.Properties.DataSourceFetcher = null;
        }
    }
}
