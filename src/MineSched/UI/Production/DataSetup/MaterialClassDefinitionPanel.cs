/*
 * Lets the user edit the current schedule's material class definitions in a grid, with toolbar
 * buttons that show or hide the partial-attribute columns, open the partial attribute naming
 * options and extract classes from a data source. The constructor builds the designer controls and
 * then adds the custom toolbar items. OnConnectScenario binds the grid and error provider to the
 * scenario's MaterialClasses, fills the attribute lookup from the first geological model and syncs
 * column visibility. Setting CurrentEditor hooks that editor's EnabledOperationsChanged event so
 * the extract button follows it. After an extraction, the first class with the null class name is
 * removed and its share of the mass is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MineSched.Model.Validation;
using MineSched.Util;
using MineSched.UI.Core;
using MineSched.UI.DX.Editors;
using MineSched.UI.Core.DX.Editors;
using MineSched.UI.DX;
using MineSched.Util.Localization;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

using MineSched.Model.Results.Material;
using MineSched.Model.Results;
using MineSched.Logic.Scheduling;
using MineSched.UI.DX.Grids;
using MineSched.Logic.GeoData;
using MineSched.UI.Core.DX;
using DevExpress.XtraBars.Ribbon;
using System.Xml.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Model.GeoData;

using SpreadsheetGear;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq.Expressions;


namespace MineSched.UI.Production.DataSetup
{
    public partial class MaterialClassDefinitionPanel : ScenarioAwareControl
    {
        public MaterialClassDefinitionPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because commonListControls1 and the designer fields
            // it uses are created there.
            CreateCustomListControls();
        }

        private void CreateCustomListControls()
        {
            _ShowPartialAttributes = new BarCheckItem
            {
                Name = "barButtonShowPartials",
                Caption = "",
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Visibility = BarItemVisibility.Always,
                Glyph = global::MineSched.UI.Properties.Resources.grid_show_partials_16,
                SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.MaterialClassesGrid_ShowPartials))
            };
            // Each item is inserted at the current ItemCount, so the three custom items end up
            // after the standard ones in this order: show partials, options, extract.
            this.commonListControls1.AddCustomItem("ShowPartials", _ShowPartialAttributes, _ShowPartialAttributes_ItemClick, commonListControls1.ItemCount);

            // With no schedule yet the button starts hidden; UpdateView sets its real visibility
            // once a scenario connects.
            this.butEditPartialAttributeOptions = new DevExpress.XtraBars.BarButtonItem()
                {
                    Caption = string.Empty,
                    PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph,
                    Visibility = (CurrentSchedule != null && CurrentSchedule.UsesPartialAttributes) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never,
                    Glyph = global::MineSched.UI.Properties.Resources.settings16,
                    SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.MaterialClassDefinitionPanel_CreateCustomListControls_Define_partial_attribute_naming_convention))
                };
            this.commonListControls1.AddCustomItem("PartialAttributeOptions", butEditPartialAttributeOptions, ShowPartialAttributeOptionsDialog, commonListControls1.ItemCount);

            // material classification
            _ExtractButton = new BarButtonItem
            {
                Name = "barButtonExtractFromSource",
                Glyph = global::MineSched.UI.Properties.Resources.Extract16,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Visibility = BarItemVisibility.Never,
                SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.MaterialClassesGrid_ExtractFromModel))
            };
            // The extract button starts hidden; UpdateEnabledOperations shows it only when the
            // current editor is an extraction source.
            this.commonListControls1.AddCustomItem("ExtractFromSource", _ExtractButton, barButtonExtractFromSource_ItemClick, commonListControls1.ItemCount);
        }


        private void ShowPartialAttributeOptionsDialog(object sender, EventArgs e)
        {
            // The using block disposes the dialog once the modal call returns.
            using (var dlg = new PartialAttributeOptions(CurrentSchedule))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);
            }
        }

        private void barButtonExtractFromSource_ItemClick(object sender, System.EventArgs e)
        {
            // Validating the form commits any pending cell edit before extraction changes the
            // material class list.
            FindForm().Validate();
            if (MaterialDataExtractionSource.IsExtractMaterialClassesEnabled)
            {
                SchedulingHelper.PrepareParameters(CurrentScenario);

                MaterialDataExtractionSource.ExtractMaterialClasses();
            }

            // Posting the editor and refreshing the view make the grid show the classes the
            // extraction added.
            gridView1.PostEditor();
            gridView1.RefreshData();

            // if there is a 'null' material class detected, remove it and pop up a warning
            var nullMaterialClassDefinition = CurrentSchedule.MaterialClasses.FirstOrDefault(mc => mc.Name.Equals(MaterialClassDefinition.NullMaterialClassName, StringComparison.InvariantCultureIgnoreCase));
            // Example: summaries of 900 for one class and 100 for the null class give totalMass
            // 1000 and nullMass 100, shown as 1,000, 100 and 10.0%.
            if (nullMaterialClassDefinition != null)
            {
                // we got one
                // total the mass and the amount of mass that was in it
                double totalMass = 0;
                double nullMass = 0;
                var groupedMaterialContainersSummary = MaterialDataExtractionSource.Source.GetSummaryData();
                foreach (var materialClassName in groupedMaterialContainersSummary.Keys)
                {
                    var summaryData = groupedMaterialContainersSummary[materialClassName];
                    // The total includes every group, the null group as well, so the percentage is
                    // the null share of all extracted mass.
                    if (materialClassName == MaterialClassDefinition.NullMaterialClassName)
                    {
                        nullMass = summaryData.Mass;
                    }

                    totalMass += summaryData.Mass;
                }

                // remove it
                CurrentSchedule.MaterialClasses.Remove(nullMaterialClassDefinition);


                VistaDialog.ShowFromXML(
                    () => Properties.DialogResources.Models_NullMaterialClassDetected,
                    MaterialDataExtractionSource.SourceName,
                    string.Format("{0:N0}", totalMass),
                    string.Format("{0:N0}", nullMass),
                    string.Format("{0:P1}", nullMass/totalMass));
            }
        }

        #region Custom toolbar controls (Partial attribute buttons)

        void _ShowPartialAttributes_ItemClick(object sender, EventArgs e)
        {
            // The flag lives on the schedule, so it is kept with the schedule; UpdateView then
            // brings the grid and toolbar in line with it.
            CurrentSchedule.UsesPartialAttributes = !CurrentSchedule.UsesPartialAttributes;
            UpdateView();
        }

        private void UpdateView()
        {
            // Both partial columns, the check state and the options button all follow the single
            // UsesPartialAttributes flag, so calling this after any change to it keeps them
            // consistent.
            colPartialAttribute.Visible = CurrentSchedule.UsesPartialAttributes;
            colPartialDensity.Visible = CurrentSchedule.UsesPartialAttributes; 
            _ShowPartialAttributes.Checked = CurrentSchedule.UsesPartialAttributes;
            butEditPartialAttributeOptions.Visibility = CurrentSchedule.UsesPartialAttributes ? BarItemVisibility.Always : BarItemVisibility.Never;
        }


        #endregion Custom toolbar controls (Partial attribute buttons)

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The grid and toolbar layouts are stored as child elements of one
            // MaterialClassDefinitionPanel element; OnLoadSettings reads the same names back.
            settings.Set(new XElement("MaterialClassDefinitionPanel",
                new XElement("grid", gridView1.GetLayoutXML()),
                new XElement("commonListControls", commonListControls1.GetLayoutXML())
                )
            );
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // Element names must match those written by OnSaveSettings.
            var e = settings["MaterialClassDefinitionPanel"];
            commonListControls1.SetLayoutXML(e.Element("commonListControls"));
            gridView1.SetLayoutXML(e.Element("grid"));
        }

        protected override void OnConnectScenario()
        {
            // binding sources
            this.materialClassDefinitionBindingSource.DataSource = CurrentScenario.ScheduleDefinition.MaterialClasses;
            // The error provider reads from the same binding source as the grid, so errors the
            // bound rows report appear on their cells.
            dxErrorProvider.DataSource = materialClassDefinitionBindingSource;

            UpdateLookups();
            // Re-runs UpdateLookups whenever the schedule's geological model list changes, so the
            // lookup keeps following the first model.
            AddVisibleScenarioListChanged(CurrentSchedule.GeologicalModels, UpdateLookups);
            UpdateView();

            // Refreshes the extract button for whichever editor is current when the scenario
            // connects.
            UpdateEnabledOperations();
        }

        private void UpdateLookups()
        {
            // Only the first geological model is used; with none, the lookup gets the attribute
            // type, which gives it columns but no rows.
            if (GeoSource != null)
            {
                PartialsAttributeLookupEdit.DataSource = GeoSource.Model.Attributes;
            }
            else
            {
                PartialsAttributeLookupEdit.DataSource = typeof(GeologicalModelAttribute);
            }
        }

        protected override void OnDisconnectScenario()
        {
            // Setting a type instead of a list detaches the schedule's classes while keeping the
            // grid's column layout.
            materialClassDefinitionBindingSource.DataSource = typeof(MaterialClassDefinition);
        }

        #region MaterialDataExtractionSource

        internal Control CurrentEditor
        {
            get { return _CurrentEditor; }
            set
            {
                // The handler is removed from the old source before the field changes and added to
                // the new one after, so at most one editor's event drives this panel.
                if (value != _CurrentEditor)
                {
                    if (MaterialDataExtractionSource != null)
                    {
                        MaterialDataExtractionSource.EnabledOperationsChanged -= EnabledOperationsChanged;
                    }
                    _CurrentEditor = value;
                    if (MaterialDataExtractionSource != null)
                    {
                        MaterialDataExtractionSource.EnabledOperationsChanged += EnabledOperationsChanged;
                    }
                }

                // Runs even when the same editor is assigned again, so the extract button is
                // refreshed on every set.
                UpdateEnabledOperations();
            }
        }

        private IMaterialDataExtractionSource MaterialDataExtractionSource
        {
            // Editors that do not implement the extraction interface yield null, which keeps the
            // extract button hidden.
            get { return CurrentEditor as IMaterialDataExtractionSource; }
        }

        private void EnabledOperationsChanged(object sender, EventArgs e)
        {
            UpdateEnabledOperations();
        }

        private void UpdateEnabledOperations()
        {
            // Hiding first means the button stays hidden whenever there is no extraction source.
            _ExtractButton.Visibility = BarItemVisibility.Never;
            var dataExtractionSource = MaterialDataExtractionSource;
            if (dataExtractionSource != null)
            {
                _ExtractButton.Enabled = dataExtractionSource.IsExtractMaterialClassesEnabled;
                // The caption names the source, and the tooltip repeats the same text.
                _ExtractButton.Caption = Localizer.Format(() => Properties.Resources.ExtractFromMaterialDataSource_Format, dataExtractionSource.SourceName);
                _ExtractButton.SuperTip = SuperTipHelper.CreateSuperTip(_ExtractButton.Caption);
                _ExtractButton.Visibility = BarItemVisibility.Always;

                // Repaints the panel so the changed toolbar state shows at once.
                Refresh();
            }
        }

        #endregion


        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var row = gridView1.GetRow(e.RowHandle) as MaterialClassDefinition;
            // The new row's model value is the class count as text, as the list reports it during
            // row initialisation; a count of 4 gives "4".
            row.ModelValue = CurrentScenario.ScheduleDefinition.MaterialClasses.Count.ToString();

            // Commits the new row so the grid shows the assigned model value.
            gridView1.UpdateCurrentRow();
        }

        #region Partials attribute

        private void PartialsAttributeLookupEdit_UpdateDataSource(object sender, UpdateDataSourceEventArgs args)
        {
            // The grid passes the in-place editor as sender; it is given the first model's
            // attributes before they are updated.
            AttributeLookupEdit editor = sender as AttributeLookupEdit;

            if (GeoSource != null)
            {
                editor.Properties.DataSource = GeoSource.Model.Attributes;
                // NOTE: GeologicalModelHelper.UpdateAttributes will indirectly modify CurrenSchedule.  Need to send in the TaskQueue if there is one.
                GeologicalModelHelper.UpdateAttributes(GeoSource, TaskQueue);
            }
        }

        private GeologicalModelSource GeoSource
        {
            get
            {
                // Gives the scenario's first geological model, or null when it has none;
                // UpdateLookups and the lookup's data source handler both depend on this.
                return CurrentScenario.ScheduleDefinition.GeologicalModels.FirstOrDefault();
            }
        }

        #endregion

    }
}
