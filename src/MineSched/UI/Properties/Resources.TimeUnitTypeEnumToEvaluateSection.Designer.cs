namespace MineSched.UI.Properties {
    using System;
    
    
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Years.
        /// </summary>
        internal static string enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Years {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Years", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cone.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___Cone {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___Cone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat Cone.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___FlatCone {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___FlatCone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User defined DTM.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___UserDTM {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileAnimationOptions__StockpileDisplayType___UserDTM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From a project period.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___CSV {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___None {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From a scenario table.
        /// </summary>
        internal static string enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___Table {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_StockpileDefinition__StartingBalanceEnum___Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric.
        /// </summary>
        internal static string enum_MineSched_Model_UserDefinedParameterType___Numeric {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_UserDefinedParameterType___Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string enum_MineSched_Model_UserDefinedParameterType___Text {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_UserDefinedParameterType___Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggregate.
        /// </summary>
        internal static string enum_MineSched_Model_ValueAggregation___Aggregate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueAggregation___Aggregate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        internal static string enum_MineSched_Model_ValueAggregation___Average {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueAggregation___Average", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        internal static string enum_MineSched_Model_ValueWeighting___Length {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueWeighting___Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        internal static string enum_MineSched_Model_ValueWeighting___Mass {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueWeighting___Mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_Model_ValueWeighting___None {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueWeighting___None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        internal static string enum_MineSched_Model_ValueWeighting___Volume {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ValueWeighting___Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load all geometries, but show a warning for invalid geometries.
        /// </summary>
        internal static string enum_MineSched_UI_Configuration_ValiditionOptions___LoadAllGeometries {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Configuration_ValiditionOptions___LoadAllGeometries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only load valid geometries.
        /// </summary>
        internal static string enum_MineSched_UI_Configuration_ValiditionOptions___OnlyLoadValidGeometries {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Configuration_ValiditionOptions___OnlyLoadValidGeometries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prompt user on opening the scenario.
        /// </summary>
        internal static string enum_MineSched_UI_Configuration_ValiditionOptions___PromptUser {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Configuration_ValiditionOptions___PromptUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optional.
        /// </summary>
        internal static string enum_MineSched_UI_Development_ParameterOptions__ParameterGroup___Optional {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Development_ParameterOptions__ParameterGroup___Optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        internal static string enum_MineSched_UI_Development_ParameterOptions__ParameterGroup___Standard {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Development_ParameterOptions__ParameterGroup___Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Borrowed.
        /// </summary>
        internal static string enum_MineSched_UI_Licencing_RadioButtonType___Borrowed {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Licencing_RadioButtonType___Borrowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local.
        /// </summary>
        internal static string enum_MineSched_UI_Licencing_RadioButtonType___Local {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Licencing_RadioButtonType___Local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        internal static string enum_MineSched_UI_Licencing_RadioButtonType___Network {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Licencing_RadioButtonType___Network", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_UI_Licencing_RadioButtonType___None {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Licencing_RadioButtonType___None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Directory.
        /// </summary>
        internal static string enum_MineSched_UI_OpenScenarioForm__ScenarioListSources___CurrentDirectory {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_OpenScenarioForm__ScenarioListSources___CurrentDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Files.
        /// </summary>
        internal static string enum_MineSched_UI_OpenScenarioForm__ScenarioListSources___RecentFiles {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_OpenScenarioForm__ScenarioListSources___RecentFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Bottom {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Bottom____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Bottom____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomLeft.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomLeft {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomLeft(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomLeft____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomLeft____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomRight.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomRight {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomRight(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomRight____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___BottomRight____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Left {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Left____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Left____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No legend.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___NoLegend {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___NoLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Right {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Right____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Right____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Top {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Top____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___Top____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopLeft.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopLeft {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopLeft(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopLeft____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopLeft____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopRight.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopRight {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopRight(Display section legend separate from the chart).
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopRight____Outside {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleDashboard_LegendPositionsText___TopRight____Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___All {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Block {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Block", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constraint File.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___ConstraintFile {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___ConstraintFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Grid {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Grid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___None {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plane.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Plane {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Planes.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Planes {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Planes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Solid {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Solid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___String {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Surface {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___Surface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XPlane.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___XPlane {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___XPlane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YPlane.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___YPlane {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___YPlane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZPlane.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___ZPlane {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_ConstraintEditor_ConstraintTypes___ZPlane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Development Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___DevelopmentLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___DevelopmentLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___FillLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___FillLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___Process {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___Process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stockpile Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___Stockpile {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___Stockpile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface Mining Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___SurfaceMiningLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___SurfaceMiningLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Underground Mining Location.
        /// </summary>
        internal static string enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___UndergroundMiningLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Production_ScheduleSetup_Detail_LocationToolBoxOptionsForm__LocationType___UndergroundMiningLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MineSched Sheets.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_ManagedWorksheet__WorksheetGroup___MineSchedSheets {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_ManagedWorksheet__WorksheetGroup___MineSchedSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User-defined Sheets.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_ManagedWorksheet__WorksheetGroup___UserDefinedSheets {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_ManagedWorksheet__WorksheetGroup___UserDefinedSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___General {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Long date.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___LongDate {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___LongDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Short date.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___ShortDate {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___ShortDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___Text {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Spreadsheet_SpreadsheetToolbar__PresetNumberFormat___Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colour by Location.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colour by Menu.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByMenu {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colour by Period.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByPeriod {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ColourByPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsAdd {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Individual.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsIndividual {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsIndividual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsRemove {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentAsRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Development.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentMenu {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentNone {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayDevelopmentNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsAdd {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Individual.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsIndividual {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsIndividual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsRemove {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionAsRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionMenu {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionNone {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___DisplayProductionNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layers.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___Layers {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___Layers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Activities.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ShowActivities {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ShowActivities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Stockpiles.
        /// </summary>
        internal static string enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ShowStockpiles {
            get {
                return ResourceManager.GetString("enum_MineSched_UI_Visualisation_AnimationCanvasMenuItem___ShowStockpiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ArcInfo.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___ArcInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___ArcInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AutoCAD.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___AutoCad {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___AutoCad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datamine.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Datamine {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Datamine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GEMS.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___GEMS {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___GEMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MapInfo.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___MapInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___MapInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Micromine.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Micromine {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Micromine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microstation.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Microstation {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Microstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minex.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Minex {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Minex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dratato.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Dratato {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Dratato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vulcan.
        /// </summary>
        internal static string enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Vulcan {
            get {
                return ResourceManager.GetString("enum_MineSched_Util_Shared_Geometry_GeometrySourceTypes_ProductType___Vulcan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A scheduling engine is not loaded.  Stopping the schedule.
        /// </summary>
        internal static string Error_NoSchedulingEngine {
            get {
                return ResourceManager.GetString("Error_NoSchedulingEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;headings&gt;
        ///   THANK YOU FOR USING MINESCHED PRO
        ///   &lt;/headings&gt;
        ///   &lt;overview&gt;
        ///   MineSched detected that it was unable to perform an action that you requested and as such it will shut down.
        ///   &lt;/overview&gt;
        ///   ACTION REQUIRED:
        ///   We are working hard to solve this problem, but we need your help.
        ///   &lt;diagnostic&gt;
        ///   	##ApplicationDiagnostics##
        ///    
        ///   	##LowLevelExceptionDetails##
        ///   &lt;/diagnostic&gt;
        ///   &lt;action&gt;
        ///   Please drag this email to 
        ///   ##RegionHelpDeskAddress##
        ///   or call us on our 
        ///   ##RegionHelpDeskPhoneNumber##
        ///   help line.
        ///   &lt;/action&gt;
        ///   
        ///   &lt;worksaved&gt;
        ///   We know how irritating it can be to start all over again.
        ///   ##EmailAttachmentDescription##
        ///   &lt;/worksaved&gt; 
        ///    [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string ErrorHandling_EmailTemplate_Format {
            get {
                return ResourceManager.GetString("ErrorHandling_EmailTemplate_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Africa Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_Africa {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_Africa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Australasian Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_AustralAsia {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_AustralAsia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Brazil Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_Brazil {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_Brazil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Europe Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_Europe {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_Europe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Latin America Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_LatinAmerica {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_LatinAmerica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the North Amercia Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_NorthAmerica {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_NorthAmerica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Russia Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_Russia {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_Russia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the Help Desk.
        /// </summary>
        internal static string ErrorHandling_SupportRegionHelpDeskName_Unknown {
            get {
                return ResourceManager.GetString("ErrorHandling_SupportRegionHelpDeskName_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred that stopped the scheduler from running.  Please check that you saved the most recent set of changes, close down all windows and restart MineSched Pro..
        /// </summary>
        internal static string ErrorRunningSchedule {
            get {
                return ResourceManager.GetString("ErrorRunningSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value cannot be blank.
        /// </summary>
        internal static string Errors_BlankTextFieldValue {
            get {
                return ResourceManager.GetString("Errors_BlankTextFieldValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid {0}.
        /// </summary>
        internal static string Errors_EnterValueErrorText {
            get {
                return ResourceManager.GetString("Errors_EnterValueErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must enter at least one scheduling period before animating.  Please press &apos;OK&apos; to go to the Schedule Setup screen.
        /// </summary>
        internal static string Errors_NoSchedulingPeriods {
            get {
                return ResourceManager.GetString("Errors_NoSchedulingPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Orbit the camera around the point you click, using the left mouse button with the mouse:
        ///   Click - Rotate the camera
        ///   Click - Pan the camera.&quot;.
        /// </summary>
        internal static string Evaluate_3D_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Evaluate_3D_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Orbit the camera around the point you click, using the left mouse button with the mouse:
        ///   Click - Rotate the camera
        ///   Click - Pan the camera.&quot;.
        /// </summary>
        internal static string Evaluate_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Evaluate_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to unnamed heading.
        /// </summary>
        internal static string EvaluateHeading_UnnamedHeadings {
            get {
                return ResourceManager.GetString("EvaluateHeading_UnnamedHeadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong with the location evaluation.  Please check the values of your policy parameters before trying this evaluation again..
        /// </summary>
        internal static string EvaluateLocation_GenericError {
            get {
                return ResourceManager.GetString("EvaluateLocation_GenericError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no locations defined in this schedule..
        /// </summary>
        internal static string EvaluateLocation_NoLocations {
            get {
                return ResourceManager.GetString("EvaluateLocation_NoLocations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no material classes defined in this schedule..
        /// </summary>
        internal static string EvaluateLocation_NoMaterialClasses {
            get {
                return ResourceManager.GetString("EvaluateLocation_NoMaterialClasses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no models defined in this schedule..
        /// </summary>
        internal static string EvaluateLocation_NoModels {
            get {
                return ResourceManager.GetString("EvaluateLocation_NoModels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to unnamed location.
        /// </summary>
        internal static string EvaluateLocation_UnnamedLocations {
            get {
                return ResourceManager.GetString("EvaluateLocation_UnnamedLocations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charts.
        /// </summary>
        internal static string EvaluateSection_ChartsTabLabel {
            get {
                return ResourceManager.GetString("EvaluateSection_ChartsTabLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        internal static string EvaluateSection_ReportTabLabel {
            get {
                return ResourceManager.GetString("EvaluateSection_ReportTabLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;Unable to update. &lt;/ p&gt;
        ///   &lt;p&gt;To resolve this issue, select retry. If the problem persists, contact the help desk.&lt;/ p&gt;
        ///   &lt;p&gt;Depending on the backend model&apos;s complexity, it might be useful to make sure that there was data in the backendmodel for the relevant valid to date time for the event. If you are unsure of how to achieve this, please contact customer support for further advice.&lt;/ p&gt;.
        /// </summary>
        internal static string EvaluateSection_UpdateChartsView {
            get {
                return ResourceManager.GetString("EvaluateSection_UpdateChartsView", resourceCulture);
            }
        }
    }
}
