/*
 * Shows and edits the scenario's list of output elements, each pairing a quality name with a
 * material-class wildcard, in a grid bound through a binding source. Connecting a scenario points
 * the binding source and the wildcard editor at that scenario and subscribes to list changes;
 * disconnecting undoes all three, so the two calls must stay paired. After a connect and on every
 * list change, the control picks between the grid page and the "no qualities" label page. A
 * toolbar button fills the list from the current schedule, and the grid layout is saved to and
 * loaded from application settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Model.Results;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using DevExpress.XtraTab;
using MineSched.UI.Core;

namespace MineSched.UI.Production.Results.Detail
{
    public partial class QualityOutputSummary : ScenarioAwareControl
    {
        public QualityOutputSummary()
        {
            InitializeComponent();
            CreateCustomListControls();
            // With the tab headers hidden, the user cannot switch pages; UpdateVisibleControls
            // chooses the page in code.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        BarButtonItem _butAutoFillOptions;
        void CreateCustomListControls()
        {
            _butAutoFillOptions = new BarButtonItem
                {
                    Name = "butAutoFillOptions",
                    Glyph = Resources.arrow_refresh,
                    PaintStyle = BarItemPaintStyle.CaptionGlyph,
                    Visibility = BarItemVisibility.Always,
                    SuperTip = SuperTipHelper.CreateSuperTip("Add all qualities"),
                };

            commonListControls1.AddCustomItem("AutoFillOptions", _butAutoFillOptions, butAutoFillOptions_ItemClick, commonListControls1.ItemCount);
        }

        #region ScenarioAwareControl members

        protected override void OnConnectScenario()
        {
            // The grid is bound to the scenario's own list, so edits made in the grid change the
            // scenario's data.
            projectOutputElementBindingSource.DataSource = CurrentScenario.MSProjectSettings.MSProjectOutputElements;

            // A lambda is used so the material classes are read from whichever scenario is current
            // when the editor asks for them.
            WildcardEditMaterials.DataSourceFetcher = () => CurrentScenario.ScheduleDefinition.MaterialClasses;

            // This handler must be removed in OnDisconnectScenario, or the old scenario's list
            // keeps calling into this control.
            CurrentScenario.MSProjectSettings.MSProjectOutputElements.ListChanged += MSProjectOutputElements_ListChanged;

            // Sets the starting page here, because ListChanged only covers changes made after this
            // point.
            UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            CurrentScenario.MSProjectSettings.MSProjectOutputElements.ListChanged -= MSProjectOutputElements_ListChanged;

            // Resetting to the element type drops the scenario's list while keeping the grid's
            // column schema.
            projectOutputElementBindingSource.DataSource = typeof (MSProjectOutputElement);
            WildcardEditMaterials.DataSourceFetcher = null;
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // This key must match the one written in OnSaveSettings.
            XElement element = settings["GanttChartsQualityOutputGrid"];
            gridViewMaterialClasses.SetLayoutXML(element.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("GanttChartsQualityOutputGrid", new XElement("grid", gridViewMaterialClasses.GetLayoutXML())));
        }

        #endregion



        void MSProjectOutputElements_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateVisibleControls();
        }

        void UpdateVisibleControls()
        {
            // An empty list, with Count 0, gives false and selects the label page instead of the
            // grid.
            bool qualitiesExist = CurrentScenario.MSProjectSettings.MSProjectOutputElements.Count > 0;

            xtraTabControl1.ChooseActivePage(xtraTabPageGrid, xtraTabPageLabel, qualitiesExist);
        }

        void ButtonEditQuality_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs ev)
        {
            var ctx = new ContextMenuGrid();

            var edit = sender as DevExpress.XtraEditors.ButtonEdit;

            if (edit != null)
            {
                // The text of the chosen menu entry replaces the editor's selected text.
                Action<string> action = t => edit.SelectedText = string.Format("{0}", t);
                
                ctx.AddMaterialQualities(CurrentSchedule, action);
                ctx.AddUserCalculations(CurrentSchedule, action, null);
                ctx.AddAllUserParameters(CurrentScenario.ScheduleDefinition, action);
                ctx.AddQualityReportingTypes(CurrentSchedule, action);

                // Opens the menu at the editor's bottom-right corner, aligned to the left.
                ctx.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
            }
        }

        private void butAutoFillOptions_ItemClick(object sender, EventArgs e)
        {
            AutoFillGrid();
        }

        void AutoFillGrid()
        {
            // One OR filter over every grade-calculating material class becomes the wildcard
            // shared by all rows added below.
            OrFilter materialFilter = new OrFilter();

            foreach (var m in CurrentSchedule.MaterialClasses.Where(m=>m.CalculateGrades))
            {
                materialFilter.Add(new SpecificItemFilter(m));
            }

            // If no material class calculates grades, nothing is added.
            if (materialFilter.SubFilters.Count > 0)
            {
                foreach (var quality in CurrentSchedule.MaterialQualityDefinitions)
                {
                    // A row is skipped only when both the name and the wildcard match. For
                    // example, a quality named Fe that is already listed with a different wildcard
                    // still gets a new row with this filter.
                    if (!(from e in CurrentScenario.MSProjectSettings.MSProjectOutputElements where e.Quality == quality.Name && e.MaterialClassesWildcard.Equals(materialFilter) select e).Any())
                    {
                        MSProjectOutputElement e = new MSProjectOutputElement();

                        e.Quality = quality.Name;
                        e.MaterialClassesWildcard = materialFilter;

                        CurrentScenario.MSProjectSettings.MSProjectOutputElements.Add(e);
                    }
                }

                // User parameters get the same duplicate check and the same shared filter as the
                // qualities above.
                foreach (var userParameter in CurrentSchedule.UserDefinedParameters)
                {
                    if (!(from e in CurrentScenario.MSProjectSettings.MSProjectOutputElements where e.Quality == userParameter.Name && e.MaterialClassesWildcard.Equals(materialFilter) select e).Any())
                    {
                        MSProjectOutputElement e = new MSProjectOutputElement();

                        e.Quality = userParameter.Name;
                        e.MaterialClassesWildcard = materialFilter;

                        CurrentScenario.MSProjectSettings.MSProjectOutputElements.Add(e);
                    }
                }

                // User calculations are added last, under the same rule, so pressing the button
                // twice adds no duplicates.
                foreach (var userCalc in CurrentSchedule.UserCalculations)
                {
                    if (!(from e in CurrentScenario.MSProjectSettings.MSProjectOutputElements where e.Quality == userCalc.Name && e.MaterialClassesWildcard.Equals(materialFilter) select e).Any())
                    {
                        MSProjectOutputElement e = new MSProjectOutputElement();

                        e.Quality = userCalc.Name;
                        e.MaterialClassesWildcard = materialFilter;

                        CurrentScenario.MSProjectSettings.MSProjectOutputElements.Add(e);
                    }
                }
            }
        }
    }
}
