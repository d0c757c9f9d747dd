/*
 * Binds a scenario's project-output settings to a grid of polygon descriptions and a task-name
 * field selector, and shows either the grid page or a label page depending on whether any
 * descriptions exist. Connecting a scenario sets Datasource, which feeds both binding sources.
 * Grid list changes and the check box toggle both rerun UpdateVisibleControls. The grid layout is
 * saved and restored under one named settings element.
 */
namespace MineSched.UI.Production.Results.Detail
{
    using global::System;
    using global::System.Collections;
    using global::System.ComponentModel;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using global::System.Xml.Linq;

    using global::MineSched.Model;
    using global::MineSched.Model.Results;
    using global::MineSched.UI.DX;
    using global::MineSched.UI.DX.Grids;

    public partial class PolygonDescriptionsSummary : ScenarioAwareControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonDescriptionsSummary" /> class.
        /// </summary>
        public PolygonDescriptionsSummary()
        {
            this.InitializeComponent();
            // Tab headers are hidden, so the user cannot switch pages; only UpdateVisibleControls
            // changes the visible page.
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        protected override void OnConnectScenario()
        {
            this.Datasource = this.CurrentScenario.MSProjectSettings;
            this.UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            this.Datasource = null;
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var element = settings["GanttChartsPolygonDescriptionsGrid"];
            // Reads the "grid" child element that OnSaveSettings writes under the same element
            // name.
            this.gridViewPolygonDescriptions.SetLayoutXML(element.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("GanttChartsPolygonDescriptionsGrid",
                new XElement("grid", this.gridViewPolygonDescriptions.GetLayoutXML())));
        }

        public MSProjectOutputSettings Datasource
        {
            get
            {
                return this.msProjectOutputSettingsbindingSource.DataSource as MSProjectOutputSettings;
            }
            set
            {
                // Commits any pending edit to the previous settings object before the source is
                // swapped.
                this.msProjectOutputSettingsbindingSource.EndEdit();

                if (value != null)
                {
                    this.msProjectOutputSettingsbindingSource.DataSource = value;
                    this.polygonDescriptionBindingSource.DataSource = value.MSProjectOutputPolygonDescriptions;
                }
                else
                {
                    // Resetting to a type rather than null keeps the item type known to the
                    // bindings while no object is attached.
                    this.msProjectOutputSettingsbindingSource.DataSource = typeof(MSProjectOutputSettings);
                    this.polygonDescriptionBindingSource.DataSource = typeof(MSProjectOutputPolygonDescription);
                }
            }
        }

        private void MSProjectOutputPolygonDescriptions_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.UpdateVisibleControls();
        }

        private void checkEditUsePolyDescInName_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateVisibleControls();
        }

        private void UpdateVisibleControls()
        {
            // False when no scenario is connected; otherwise true once at least one description
            // exists.
            var havePolyDesc = this.CurrentScenario != null &&
                this.CurrentScenario.MSProjectSettings.MSProjectOutputPolygonDescriptions.Count() > 0;
            this.xtraTabControl1.ChooseActivePage(this.xtraTabPageGrid, this.xtraTabPageLabel, havePolyDesc);
            // Enabled only when descriptions exist and the check box is checked; with zero
            // descriptions it stays disabled even if checked.
            this.comboBoxEditTaskNameDField.Enabled = havePolyDesc ? this.checkEditUsePolyDescInName.Checked : false;
        }
    }
}
