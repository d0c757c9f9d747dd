/*
 * Shows a scenario's polygon precedences as an editable grid of Primary/Secondary pairs, alongside
 * a read-only spreadsheet page used as the advanced page. Connecting a scenario binds the grid to
 * the schedule definition's precedence list and loads a list of location holders. That list is
 * reloaded whenever the schedule's material holders change. Both columns share one combo box whose
 * items are rebuilt from location names each time it opens. The grid layout is saved to and
 * restored from the "PolygonPrecedencesGrid" settings element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Model;
using MineSched.UI.Spreadsheet;
using MineSched.UI.DX.Grids;
using System.Xml.Linq;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using System.Linq;
using MineSched.Util;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class PolygonPrecedencesSummary : ScenarioAwareControl
    {
        public PolygonPrecedencesSummary()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenarioReference()
        {
            mineSchedSpreadsheet1.Category = Category.PolygonPrecedences;
            mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            polygonPrecedenceDefinitionBindingSource.DataSource = CurrentScenario.ScheduleDefinition.PolygonPrecedences;
            iMaterialHolderBindingSource.DataSource = GetLocationMaterialHolders();
            AddVisibleScenarioListChanged(CurrentSchedule.MaterialHolders, MaterialHolders_ListChanged);
        }

        protected override void OnDisconnectScenario()
        {
            // Binding back to the type rather than to a list keeps the column schema while no
            // scenario is connected.
            polygonPrecedenceDefinitionBindingSource.DataSource = typeof(PolygonPrecedenceDefinition);
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement settingElement = settings["PolygonPrecedencesGrid"];

            GridLayoutHelper.SetLayoutXML(gridView1, settingElement.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement(
                "PolygonPrecedencesGrid",
                new XElement(
                    "grid",
                    GridLayoutHelper.GetLayoutXML(gridView1)
                    )
                ));
        }

        private List<IMaterialHolder> GetLocationMaterialHolders()
        {
            // Only LocationDefinition holders are kept, and each call builds a new list.
            return CurrentScenario.ScheduleDefinition.MaterialHolders.Where(h => h is LocationDefinition).ToList();
        }

        void MaterialHolders_ListChanged(object sender, ListChangedEventArgs e)
        {
            iMaterialHolderBindingSource.DataSource = GetLocationMaterialHolders();
        }

        private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Re-signals the whole precedence list after a row edit so bound views re-read it.
            CurrentScenario.ScheduleDefinition.PolygonPrecedences.ResetBindings();
        }

        PolygonPrecedenceDefinition CurrentPolygonPrecedenceDefinition
        {
            // Null when the focused row is not a PolygonPrecedenceDefinition, for example when no
            // row is focused.
            get { return gridView1.GetRow(gridView1.FocusedRowHandle) as PolygonPrecedenceDefinition; }
        }

        private void LocationComboBox_QueryPopUp(object sender, CancelEventArgs e)
        {
            var comboBox = (sender as DevExpress.XtraEditors.ComboBoxEdit);

            // Clearing before refilling stops duplicates building up across popups and picks up
            // locations added since the last popup.
            comboBox.Properties.Items.Clear();
            foreach (var location in GetLocationMaterialHolders().OrderBy(l=>l.Name, new NaturalComparer()))
                comboBox.Properties.Items.Add(location.Name);
        }

    }
}
