/*
 * Shows a data source editor beside a material class panel and tabs for qualities, user parameters
 * and user calculations, and gives each the same scenario reference. On connecting a scenario it
 * listens for editor selection changes and geological model additions, and pushes the selected
 * editor to the material panels. Disconnecting removes both handlers. Splitter positions are saved
 * and restored under one settings element.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.DX;

#endregion

namespace MineSched.UI.Production.DataSetup
{
    [ToolboxItem(false)]
    public partial class DataSourceStep : TaskPanel
    {
        public DataSourceStep()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenarioReference()
        {
            dataSourceEditor1.ScenarioReference = ScenarioReference;
            materialQualitiesDefinitionPanel1.ScenarioReference = ScenarioReference;
            materialClassDefinitionPanel1.ScenarioReference = ScenarioReference;
            userParametersPanel1.ScenarioReference = ScenarioReference;
            userCalculationsPanel1.ScenarioReference = ScenarioReference;
        }

        protected override void OnSaveSettings(MineSched.Model.ApplicationSettings settings)
        {
            // The element names here must match those read back in OnLoadSettings.
            settings.Set(new XElement("DataSourceStep",
                new XElement("mainsplit", splitContainerMain.Save()),
                new XElement("sidesplit", splitContainerSidePanel.Save())));
        }

        protected override void OnLoadSettings(MineSched.Model.ApplicationSettings settings)
        {
            XElement x = settings["DataSourceStep"];
            splitContainerSidePanel.Load(x.Element("sidesplit"));
            splitContainerMain.Load(x.Element("mainsplit"));
        }

        #region TaskPanel Overrides

        protected override void OnConnectScenario()
        {
            dataSourceEditor1.SelectedEditorChanged += new EventHandler(dataSourceEditor1_SelectedEditorChanged);
            CurrentSchedule.GeologicalModels.ListChanged += GeologicalModels_ListChanged;

            // Runs once on connect so the material panels follow the editor already selected
            // before any change event fires.
            UpdateCurrentEditor();

            // Covers models present at connect; models added later are handled in
            // GeologicalModels_ListChanged.
            GeologicalSourceHelper.EnsureGridSeamUserParamsExist(CurrentSchedule);
        }

        protected override void OnDisconnectScenario()
        {
            // A new delegate instance still unsubscribes, because delegates compare equal by
            // target and method.
            dataSourceEditor1.SelectedEditorChanged -= new EventHandler(dataSourceEditor1_SelectedEditorChanged);
            CurrentSchedule.GeologicalModels.ListChanged -= GeologicalModels_ListChanged;
        }

        #endregion

        private void dataSourceEditor1_SelectedEditorChanged(object sender, EventArgs e)
        {
            UpdateCurrentEditor();
        }

        private void UpdateCurrentEditor()
        {
            // The as casts give null when the selected editor is not a Control or lacks the
            // interface, so the panels then receive null.
            materialClassDefinitionPanel1.CurrentEditor = dataSourceEditor1.SelectedEditor as Control;
            materialQualitiesDefinitionPanel1.MaterialDataExtractionSource = dataSourceEditor1.SelectedEditor as IMaterialDataExtractionSource;
        }

        private void GeologicalModels_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions trigger the check; removals and item changes are ignored.
            if (e.ListChangedType == ListChangedType.ItemAdded)
                GeologicalSourceHelper.EnsureGridSeamUserParamsExist(CurrentSchedule);
        }
    }
}
