/*
 * Shows the current schedule's truck definitions in an editable grid and deletes the selected ones
 * on request. Connecting a scenario binds the grid's binding source to the schedule's truck list.
 * Disconnecting rebinds it to the TruckDefinition type, so the columns stay defined with no rows.
 * The grid and toolbar layouts are saved under one settings section and restored from it.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX.Grids;
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using MineSched.UI.Development;


    [ToolboxItem(true)]
    public partial class TrucksSummary : DevelopmentPanel
    {
        public TrucksSummary()
        {
            InitializeComponent();
        }

        protected override void OnConnectScenario()
        {
            bindingSourceTrucks.DataSource = CurrentSchedule.TruckDefinitions;
        }

        protected override void OnDisconnectScenario()
        {
            bindingSourceTrucks.DataSource = typeof(TruckDefinition);
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The element names written here must match the ones OnLoadSettings reads back.
            settings.Set(
                new XElement("TrucksSummary",
                    new XElement("grid", GridLayoutHelper.GetLayoutXML(gridViewTrucks)),
                    new XElement("commonListControls", commonListControls1.GetLayoutXML())
                )
            );
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement section = settings["TrucksSummary"];

            commonListControls1.SetLayoutXML(section.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(gridViewTrucks, section.Element("grid"));
        }

        private void commonListControls1_ActionRemove(object sender, EventArgs e)
        {
            // ToArray captures the whole selection before any removal, so deleting trucks in the
            // loop cannot change the set being looped over.
            TruckDefinition[] trucks = gridViewTrucks.GetSelectedListObjects<TruckDefinition>().ToArray();

            foreach (TruckDefinition tr in trucks)
            {
                // Clear this truck type from all haul routes that reference it
                foreach (HaulRoute rt in CurrentSchedule.HaulRoutes)
                {
                    if (rt.TruckDefinition == tr)
                        rt.TruckDefinition = null;
                }

                // Routes are unlinked first, so no route is left pointing at a deleted truck.
                CurrentSchedule.TruckDefinitions.Remove(tr);
            }
        }
    }
}
