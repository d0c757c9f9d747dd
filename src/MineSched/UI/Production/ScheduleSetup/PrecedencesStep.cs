/*
 * Backs the precedences step of schedule setup: it hands the scenario reference to the summary
 * controls, binds the manual precedence grid to the current schedule's ManualBlockPrecedences, and
 * answers the two property summaries' list-building events with parameter and material holder
 * choices. Connecting attaches those event handlers and disconnecting detaches them and clears the
 * lists. The manual grid's layout and the main splitter are saved and restored through application
 * settings. Rows whose string file is empty, not a ".str" name or an unusable path are deleted
 * whenever the tab control's visibility changes or the grid loses focus.
 */
#region Using Directives

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.Parameters;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using system = System;
using systemDrawing = System.Drawing;
using systemWindowsForms = System.Windows.Forms;

using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;

#endregion

namespace MineSched.UI.Production.ScheduleSetup
{
    [ToolboxItem( false )]
    public partial class PrecedencesStep : TaskPanel
    {
        /// <summary>
        /// Both summaries are ProductionPropertiesSummary controls, so each one's run-time
        /// customisation component gets its own parent name.
        /// </summary>
        public PrecedencesStep()
        {
            InitializeComponent();

            lagsPropertiesSummary.runTimeCustomisationComponent1.UseCustomParentName = true;
            lagsPropertiesSummary.runTimeCustomisationComponent1.ParentControlName = "MineSched.UI.PrecedenceParameters";

            parametersSummary.runTimeCustomisationComponent1.UseCustomParentName = true;
            parametersSummary.runTimeCustomisationComponent1.ParentControlName = "MineSched.UI.SchedulingParameters";
        }

        #region TaskPanel

        /// <summary>
        /// The precedences category is set on parametersSummary before its scenario reference is
        /// assigned.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            lagsPropertiesSummary.ScenarioReference = ScenarioReference;
            spatialRelationshipsSummary1.ScenarioReference = ScenarioReference;
            polygonPrecedencesSummary1.ScenarioReference = ScenarioReference;
            parametersSummary.SetAdvancedSettingsCategory( Category.Precedences );
            parametersSummary.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// The handlers attached here are removed in OnDisconnectScenario. A connect without a
        /// matching disconnect would attach them twice, and each event would then run them twice.
        /// </summary>
        protected override void OnConnectScenario()
        {
            manualPrecedenceDefinitionBindingSource.DataSource = CurrentSchedule.ManualBlockPrecedences;

            lagsPropertiesSummary.BuildingParametersList += LagsPropertiesSummary_BuildingPropertiesList;
            lagsPropertiesSummary.BuildingMaterialHoldersList += LagsPropertiesSummary_BuildingMaterialHoldersList;
            lagsPropertiesSummary.SetPropertiesList( CurrentSchedule.PrecedenceProperties );

            parametersSummary.BuildingParametersList += ParametersSummary_BuildingPropertiesList;
            parametersSummary.BuildingMaterialHoldersList += ParametersSummary_BuildingMaterialHoldersList;
            parametersSummary.SetPropertiesList( CurrentSchedule.ProductionProperties );
        }

        /// <summary>
        /// Pointing the binding source back at the type leaves the grid with its columns and no
        /// rows. Empty BindingLists replace the schedule's property lists.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            manualPrecedenceDefinitionBindingSource.DataSource = typeof ( ManualBlockPrecedenceDefinition );
            lagsPropertiesSummary.SetPropertiesList( new BindingList<ProductionPropertyRule>() );
            lagsPropertiesSummary.BuildingParametersList -= LagsPropertiesSummary_BuildingPropertiesList;
            lagsPropertiesSummary.BuildingMaterialHoldersList -= LagsPropertiesSummary_BuildingMaterialHoldersList;

            parametersSummary.BuildingParametersList -= ParametersSummary_BuildingPropertiesList;
            parametersSummary.BuildingMaterialHoldersList -= ParametersSummary_BuildingMaterialHoldersList;
            parametersSummary.SetPropertiesList( new BindingList<ProductionPropertyRule>() );
        }

        /// <summary>
        /// OnLoadSettings reads back the same element names, ManualPrecedencesGrid/grid and
        /// PrecedencesStep/mainsplit, so both methods must change together.
        /// </summary>
        protected override void OnSaveSettings( ApplicationSettings settings )
        {
            settings.Set( new XElement( "ManualPrecedencesGrid",
                 new XElement( "grid", GridLayoutHelper.GetLayoutXML( gridViewManualPrecedences ) ) )
                 );

            settings.Set( new XElement( "PrecedencesStep",
                new XElement( "mainsplit", MineSchedDXUtils.Save( splitContainerControl1 ) )
                ) );
        }

        protected override void OnLoadSettings( ApplicationSettings settings )
        {
            XElement element = settings[ "ManualPrecedencesGrid" ];
            GridLayoutHelper.SetLayoutXML( gridViewManualPrecedences, element.Element( "grid" ) );

            element = settings[ "PrecedencesStep" ];
            MineSchedDXUtils.Load( splitContainerControl1, element.Element( "mainsplit" ) );
        }

        #endregion

        /// <summary>
        /// Fills the parameter choices for a production property rule. A rule whose wildcard equals
        /// FilterHelper.Nothing gets every production parameter. Otherwise the pit and stockpile
        /// sources matching the wildcard decide the parameters, and user-defined parameters are
        /// offered only if every matched source is a mining location. Because All is true for an
        /// empty sequence, a wildcard that matches no source still allows the user-defined column.
        /// </summary>
        private void ParametersSummary_BuildingPropertiesList( object sender, BuildingParametersListEventArgs e )
        {
            // When an earlier handler has already marked the event handled, no columns are added.
            if ( e.Handled )
                return;
            ProductionPropertyRule rule = e.Rule;
            List<string> parametersList = new List<string>();
            bool parametersAreValid = false;
            IEnumerable<string> productionParameters = ParametersManager.ProductionParametersList;
            if ( rule.LocationsWildcard.Equals( FilterHelper.Nothing ) )
            {
                parametersList.AddRange( productionParameters );
                parametersAreValid = true;
            }
            else
            {
                IEnumerable<IMaterialHolder> locations = FilterHelper.Filter( MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.GetMaterialSourcesOfTypePitAndStockpile( CurrentSchedule ),
                                                                                rule.LocationsWildcard );
                bool allSources = locations.All( h => MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsMiningLocation( h ) );
                parametersList.AddRange( ParametersManager.GetParametersByRuleAndMaterialHolders( rule, locations ) );
                // With one pit and one stockpile matched, if the stockpile is not a mining
                // location, allSources is false and only the production column is shown.
                if ( allSources )
                {
                    parametersAreValid = true;
                }
            }
            // The production column is added even when parametersList is empty.
            e.AddColumn( Resources.ProductionParameters,
                            parametersList,
                            true );

            // Needs both a valid location set and at least one user-defined parameter. The column
            // lists the parameters' codes.
            if ( parametersAreValid && CurrentScenario.ScheduleDefinition.UserDefinedParameters.Any() )
            {
                IEnumerable<string> userParamsList = CurrentScenario.ScheduleDefinition.UserDefinedParameters.Select( u => u.Code );
                e.AddColumn( Resources.UserCalculations_UserParams,
                                userParamsList,
                                false );
            }
        }

        private void ParametersSummary_BuildingMaterialHoldersList( object sender, ProductionPropertiesSummary.BuildingMaterialHoldersListEventArgs e )
        {
            if ( e.Handled )
                return;
            e.AddMaterialHolders( GetParametersMaterialHolders() );
        }

        /// <summary>
        /// Offers every material holder except processes, development definitions and
        /// mining-location collections.
        /// </summary>
        private IEnumerable<IMaterialHolder> GetParametersMaterialHolders()
        {
            return CurrentSchedule.MaterialHolders.Where( h => !MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsProcess( h ) &&
                                                                !MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsDevelopmentDefinition( h ) &&
                                                                !MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsMiningLocationsCollection( h ) );
        }

        /// <summary>
        /// Fills the parameter choices for a precedence (lag) rule. Only LocationDefinition holders
        /// are matched against the wildcard, and the flags of their location types pick which
        /// precedence parameters apply. A wildcard equal to FilterHelper.Nothing offers the whole
        /// precedence list.
        /// </summary>
        private void LagsPropertiesSummary_BuildingPropertiesList( object sender, BuildingParametersListEventArgs e )
        {
            if ( e.Handled )
                return;
            ProductionPropertyRule rule = e.Rule;
            List<string> parametersList = new List<string>();
            IEnumerable<string> parameters = ParametersManager.PrecedenceParametersList;
            if ( rule.LocationsWildcard.Equals( FilterHelper.Nothing ) )
            {
                parametersList.AddRange( parameters );
            }
            else
            {
                var locationDefinitions = CurrentSchedule.MaterialHolders.Where( h => h is LocationDefinition );
                var locations = FilterHelper.Filter( locationDefinitions, rule.LocationsWildcard );
                var flags = MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.GetFlagsForLocationTypes( locations, ( Scenario )null );
                parametersList.AddRange( ParametersManager.GetParametersOfType( parameters, flags ) );
            }
            e.AddColumn( Resources.PrecedenceParameters,
                            parametersList,
                            true );
        }

        private void LagsPropertiesSummary_BuildingMaterialHoldersList( object sender, ProductionPropertiesSummary.BuildingMaterialHoldersListEventArgs e )
        {
            if ( e.Handled )
                return;
            // Uses the same LocationDefinition set that
            // LagsPropertiesSummary_BuildingPropertiesList filters, so the locations offered here
            // match that method's parameter choices.
            e.AddMaterialHolders( CurrentSchedule.MaterialHolders.Where( h => h is LocationDefinition ) );
        }

        /// <summary>
        /// Opens a file chooser for the focused row's string file, starting from its current value.
        /// Nothing happens when no ManualBlockPrecedenceDefinition row is focused.
        /// </summary>
        private void StringFileBrowserButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
        {

            var currentRow = gridViewManualPrecedences.GetRow( gridViewManualPrecedences.FocusedRowHandle ) as ManualBlockPrecedenceDefinition;
            if ( currentRow != null )
            {
                string file = ( String )currentRow.StringFile;
                // While the dialog is open the grid loses focus. This flag stops
                // GridViewManualPrecedencesLostFocus from deleting the row being edited, whose
                // file may still be empty.
                openingFileChooser = true;
                if ( FileDialogHelper.OpenRelativeFile( CurrentScenario, ref file,
                    Localizer.Format( () => Resources.ChoosePolygonFileTitle ), FileTypes.StringFile ) )
                {
                    // Only an accepted dialog writes the chosen file into the focused cell.
                    // Validate then commits it.
                    gridViewManualPrecedences.SetFocusedValue( file );
                    this.Validate();
                }
                openingFileChooser = false;
            }
        }

        private void XtraTabControl1VisibleChanged( object sender, EventArgs e )
        {
            DeleteInvalidRows();
        }

        private void GridViewManualPrecedencesLostFocus( object sender, EventArgs e )
        {
            // Focus moving to the grid's insert/delete controls does not prune, so using them does
            // not delete a row before its file is filled in.
            if ( !openingFileChooser && !commonListControlsManual.Focused )
            {
                DeleteInvalidRows();
            }
        }

        /// <summary>
        /// Deletes every manual precedence row that HasInvalidStringFile rejects.
        /// </summary>
        private void DeleteInvalidRows()
        {
            // Commits any cell still in its editor so the check sees the typed value.
            gridViewManualPrecedences.PostEditor();

            // Walks backwards so a deletion does not shift rows not yet visited. With rows 0–2 and
            // rows 1 and 2 invalid, i=2 then i=1 are deleted and row 0 stays; a forward walk would
            // skip the row after each deletion.
            for ( int i = gridViewManualPrecedences.RowCount - 1; i >= 0; i-- )
            {
                int rowHandle = gridViewManualPrecedences.GetRowHandle( i );
                var row = gridViewManualPrecedences.GetRow( rowHandle ) as ManualBlockPrecedenceDefinition;
                if ( HasInvalidStringFile( row ) )
                {
                    gridViewManualPrecedences.DeleteRow( rowHandle );
                }
            }
        }

        private bool HasInvalidStringFile( ManualBlockPrecedenceDefinition manual )
        {
            // A null row is never counted as invalid. A row is invalid when its file is empty,
            // does not end in ".str", or fails FileNameIsValid. EndsWith here is case-sensitive,
            // so "pit1.STR" is rejected.
            return manual != null &&
                (
                string.IsNullOrEmpty( ( string )manual.StringFile ) ||
                ! manual.StringFile.ToString().EndsWith( ".str" ) ||
                ! FileNameIsValid( ( string )manual.StringFile )
                );
        }

        /// <summary>
        /// The name is resolved against the schedule's working directory and wrapped in a FileInfo.
        /// Any ArgumentException, PathTooLongException or NotSupportedException from those steps
        /// leaves the result false.
        /// </summary>
        private bool FileNameIsValid(string fileName)
        {
            bool isValid = false;
            try
            {
                var stringFile = FileTools.GetAbsolutePath( ( string )CurrentSchedule.Scenario.WorkingDirectory, fileName );
                var info = new FileInfo( stringFile );
                // Any of these characters makes the name invalid. Because ':' is among them, a
                // drive-qualified path such as "C:\pits\a.str" is rejected, and only names without
                // a drive part pass.
                isValid = fileName.IndexOfAny( ":?\"*<>|".ToCharArray() ) == -1;
            }
            catch ( ArgumentException ) { }
            catch ( System.IO.PathTooLongException ) { }
            catch ( NotSupportedException ) { }
            return isValid;
        }
    }
}
