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
    /// Settings for exporting end of period surfaces: one surface a period, gridded at the given
    /// spacing and written as a triangulation.
    /// </summary>
    [ToolboxItem(false)]
    public class GraphicalOutputEOP : GraphicalOutputSettingsPanel
    {
        public GraphicalOutputEOP()
        {
            Settings.DataSource = typeof(EndOfPeriodSurfaces);
            AddRow("", EditActive, "Active");
            AddRow("Filename prefix", new TextEdit(), "FilenamePrefix");
            AddRow(Localizer.Format(() => Resources.GraphicalOuputFileType_Caption), LookUpEditFileType, "FileType");
            AddRow("Grid spacing X", new MineSchedSpinEdit(), "GridSpacingX");
            AddRow("Grid spacing Y", new MineSchedSpinEdit(), "GridSpacingY");
            UpdateFileTypes();
            UpdateView();
        }

        /// <summary>
        /// The surfaces are triangulations, so only a product that writes them can take them.
        /// </summary>
        public override bool IsCompatibleWithSelectedProduct
        {
            get { return SelectedProduct.IsTriangulationDataSupported(); }
        }

        protected override IEnumerable<GeometrySourceTypeInfo> FileTypes
        {
            get { return SelectedProduct.GetTriangulationSourceTypeInfos(); }
        }

        protected override void OnConnectScenario()
        {
            Settings.DataSource = CurrentScenario.DefaultSettings.GraphicalOutputEndOfPeriodSurfaces;
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            Settings.DataSource = typeof(EndOfPeriodSurfaces);
        }
    }
}
