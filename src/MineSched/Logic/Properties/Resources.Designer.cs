namespace MineSched.Logic.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MineSched.Logic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Access32OS64Error {
            get {
                return ResourceManager.GetString("Access32OS64Error", resourceCulture);
            }
        }
        
        public static string Access64OS32Error {
            get {
                return ResourceManager.GetString("Access64OS32Error", resourceCulture);
            }
        }
        
        public static string DataSetup_CollectionsGrid {
            get {
                return ResourceManager.GetString("DataSetup_CollectionsGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_DevelopmentCollectionsGrid {
            get {
                return ResourceManager.GetString("DataSetup_DevelopmentCollectionsGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_HaulRouteDefinitionssGrid {
            get {
                return ResourceManager.GetString("DataSetup_HaulRouteDefinitionssGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_MaterialClassesGrid {
            get {
                return ResourceManager.GetString("DataSetup_MaterialClassesGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_MaterialQualityDefinitionsGrid {
            get {
                return ResourceManager.GetString("DataSetup_MaterialQualityDefinitionsGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_TruckDefinitionssGrid {
            get {
                return ResourceManager.GetString("DataSetup_TruckDefinitionssGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_UserCalculationsGrid {
            get {
                return ResourceManager.GetString("DataSetup_UserCalculationsGrid", resourceCulture);
            }
        }
        
        public static string DataSetup_UserDefinedParametersGrid {
            get {
                return ResourceManager.GetString("DataSetup_UserDefinedParametersGrid", resourceCulture);
            }
        }
        
        public static string enum_MineSched_Logic_TemporarySheetEditingHelper__TempWorksheetCategory___HeadingNames____WorksheetDisplayName {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_TemporarySheetEditingHelper__TempWorksheetCategory___HeadingN" +
                        "ames____WorksheetDisplayName", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Friday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Friday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Monday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Monday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Saturday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Saturday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Sunday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Sunday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Thursday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Thursday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Tuesday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Tuesday", resourceCulture);
            }
        }
        
        public static string enum_System_DayOfWeek___Wednesday {
            get {
                return ResourceManager.GetString("enum_System_DayOfWeek___Wednesday", resourceCulture);
            }
        }
        
        public static string Gems_InvalidWorkspace_Error {
            get {
                return ResourceManager.GetString("Gems_InvalidWorkspace_Error", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_ColumnIsTableIndex {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_ColumnIsTableIndex", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_ColumnMissing {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_ColumnMissing", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_ColumnTypeMismatch {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_ColumnTypeMismatch", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_Formatting {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_Formatting", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_NoGeometrySource {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_NoGeometrySource", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Error_TableMissing {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Error_TableMissing", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_BenchPlans {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_BenchPlans", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_Blocks {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_Blocks", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_DevelopmentCentrelines {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_DevelopmentCentrelines", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_DevelopmentSolids {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_DevelopmentSolids", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_DevelopmentTunnels {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_DevelopmentTunnels", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_DevelopmentWalls {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_DevelopmentWalls", resourceCulture);
            }
        }
        
        public static string GemsFieldMappingValidation_Title_EndOfPeriodSurfaces {
            get {
                return ResourceManager.GetString("GemsFieldMappingValidation_Title_EndOfPeriodSurfaces", resourceCulture);
            }
        }
        
        public static string get_grid_model_attribute_values {
            get {
                return ResourceManager.GetString("get_grid_model_attribute_values", resourceCulture);
            }
        }
        
        public static string get_grid_model_info {
            get {
                return ResourceManager.GetString("get_grid_model_info", resourceCulture);
            }
        }
        
        public static string Imported_Cutoff_Comment {
            get {
                return ResourceManager.GetString("Imported_Cutoff_Comment", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_FileNotFound {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_FileNotFound", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_GenericFileError {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_GenericFileError", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_GenericLineError {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_GenericLineError", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_InactiveRule {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_InactiveRule", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_InvalidLine {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_InvalidLine", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_UnknownHeading {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_UnknownHeading", resourceCulture);
            }
        }
        
        public static string ImportStopPrecedences_Error_UnknownLocation {
            get {
                return ResourceManager.GetString("ImportStopPrecedences_Error_UnknownLocation", resourceCulture);
            }
        }
        
        public static string ImportWorkbookError_InvalidWorkbook {
            get {
                return ResourceManager.GetString("ImportWorkbookError_InvalidWorkbook", resourceCulture);
            }
        }
        
        public static string ImportWorkbookError_InvalidWorksheetColumnCount_Format {
            get {
                return ResourceManager.GetString("ImportWorkbookError_InvalidWorksheetColumnCount_Format", resourceCulture);
            }
        }
        
        public static string ImportWorkbookError_MalformedVersionDecimal_Format {
            get {
                return ResourceManager.GetString("ImportWorkbookError_MalformedVersionDecimal_Format", resourceCulture);
            }
        }
        
        public static string ImportWorkbookError_MalformedVersionLength_Format {
            get {
                return ResourceManager.GetString("ImportWorkbookError_MalformedVersionLength_Format", resourceCulture);
            }
        }
        
        public static string ImportWorkbookError_MalformedVersionStart_Format {
            get {
                return ResourceManager.GetString("ImportWorkbookError_MalformedVersionStart_Format", resourceCulture);
            }
        }
        
        public static string InvalidDevelopmentPropertyArgError_Format {
            get {
                return ResourceManager.GetString("InvalidDevelopmentPropertyArgError_Format", resourceCulture);
            }
        }
        
        public static string InvalidHaulRouteSegment_LineIsBenchType {
            get {
                return ResourceManager.GetString("InvalidHaulRouteSegment_LineIsBenchType", resourceCulture);
            }
        }
        
        public static string InvalidMaterialMovementDestLocationError {
            get {
                return ResourceManager.GetString("InvalidMaterialMovementDestLocationError", resourceCulture);
            }
        }
        
        public static string InvalidMaterialMovementHaulageRouteError_Format {
            get {
                return ResourceManager.GetString("InvalidMaterialMovementHaulageRouteError_Format", resourceCulture);
            }
        }
        
        public static string InvalidMaterialMovementSourceLocationError {
            get {
                return ResourceManager.GetString("InvalidMaterialMovementSourceLocationError", resourceCulture);
            }
        }
        
        public static string InvalidMaterialRatioLocationError_Format {
            get {
                return ResourceManager.GetString("InvalidMaterialRatioLocationError_Format", resourceCulture);
            }
        }
        
        public static string InvalidProcessRateLocationError {
            get {
                return ResourceManager.GetString("InvalidProcessRateLocationError", resourceCulture);
            }
        }
        
        public static string InvalidProductionPropertyArgError_Format {
            get {
                return ResourceManager.GetString("InvalidProductionPropertyArgError_Format", resourceCulture);
            }
        }
        
        public static string InvalidProductionPropertyLocationError_Format {
            get {
                return ResourceManager.GetString("InvalidProductionPropertyLocationError_Format", resourceCulture);
            }
        }
        
        public static string InvalidQualityTargetLocationError_Format {
            get {
                return ResourceManager.GetString("InvalidQualityTargetLocationError_Format", resourceCulture);
            }
        }
        
        public static string InvalidTargetPropertyLocationError_Format {
            get {
                return ResourceManager.GetString("InvalidTargetPropertyLocationError_Format", resourceCulture);
            }
        }
        
        public static string LayerConverter_FailToConvert_Error {
            get {
                return ResourceManager.GetString("LayerConverter_FailToConvert_Error", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_HeadingNameDuplicated {
            get {
                return ResourceManager.GetString("LoadDesign_Error_HeadingNameDuplicated", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_HeadingNameEmpty {
            get {
                return ResourceManager.GetString("LoadDesign_Error_HeadingNameEmpty", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_HeadingNameInvalidChars {
            get {
                return ResourceManager.GetString("LoadDesign_Error_HeadingNameInvalidChars", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_InvalidNumericFieldValue {
            get {
                return ResourceManager.GetString("LoadDesign_Error_InvalidNumericFieldValue", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_NoHeadingsFound {
            get {
                return ResourceManager.GetString("LoadDesign_Error_NoHeadingsFound", resourceCulture);
            }
        }
        
        public static string LoadDesign_Error_ProfileNotFound {
            get {
                return ResourceManager.GetString("LoadDesign_Error_ProfileNotFound", resourceCulture);
            }
        }
        
        public static string LoadDesign_Warning_DuplicateFound {
            get {
                return ResourceManager.GetString("LoadDesign_Warning_DuplicateFound", resourceCulture);
            }
        }
        
        public static string LoadDesign_Warning_DuplicateHeadingInfo {
            get {
                return ResourceManager.GetString("LoadDesign_Warning_DuplicateHeadingInfo", resourceCulture);
            }
        }
        
        public static string LocationEditor_MultipleValues {
            get {
                return ResourceManager.GetString("LocationEditor_MultipleValues", resourceCulture);
            }
        }
        
        public static byte[] Master_MineSched_prod_params_71 {
            get {
                object obj = ResourceManager.GetObject("Master_MineSched_prod_params_71", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Master_MineSched_sched_params {
            get {
                object obj = ResourceManager.GetObject("Master_MineSched_sched_params", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string MineSchedScenarioOptions {
            get {
                return ResourceManager.GetString("MineSchedScenarioOptions", resourceCulture);
            }
        }
        
        public static string ODBC32OS64Error {
            get {
                return ResourceManager.GetString("ODBC32OS64Error", resourceCulture);
            }
        }
        
        public static string ODBC64OS32Error {
            get {
                return ResourceManager.GetString("ODBC64OS32Error", resourceCulture);
            }
        }
        
        public static string OutputsHelper_Validation_GemsDevelopmentRequiresGeneratedName {
            get {
                return ResourceManager.GetString("OutputsHelper_Validation_GemsDevelopmentRequiresGeneratedName", resourceCulture);
            }
        }
        
        public static string ScriptProgress_Animate {
            get {
                return ResourceManager.GetString("ScriptProgress_Animate", resourceCulture);
            }
        }
        
        public static string ScriptProgress_AssigningMaterialClasses {
            get {
                return ResourceManager.GetString("ScriptProgress_AssigningMaterialClasses", resourceCulture);
            }
        }
        
        public static string ScriptProgress_CancelScript {
            get {
                return ResourceManager.GetString("ScriptProgress_CancelScript", resourceCulture);
            }
        }
        
        public static string ScriptProgress_CheckParameters {
            get {
                return ResourceManager.GetString("ScriptProgress_CheckParameters", resourceCulture);
            }
        }
        
        public static string ScriptProgress_CustomReports {
            get {
                return ResourceManager.GetString("ScriptProgress_CustomReports", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ExportHaulageReports {
            get {
                return ResourceManager.GetString("ScriptProgress_ExportHaulageReports", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ExportMSAccess {
            get {
                return ResourceManager.GetString("ScriptProgress_ExportMSAccess", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ExportMSProject {
            get {
                return ResourceManager.GetString("ScriptProgress_ExportMSProject", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ExportODBCDatabase {
            get {
                return ResourceManager.GetString("ScriptProgress_ExportODBCDatabase", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ExportStandardReportsToCSV {
            get {
                return ResourceManager.GetString("ScriptProgress_ExportStandardReportsToCSV", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GenerateBenchPlans {
            get {
                return ResourceManager.GetString("ScriptProgress_GenerateBenchPlans", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GenerateBlocks {
            get {
                return ResourceManager.GetString("ScriptProgress_GenerateBlocks", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GenerateDevelopmentGraphicalResults {
            get {
                return ResourceManager.GetString("ScriptProgress_GenerateDevelopmentGraphicalResults", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GenerateEOPSurfaces {
            get {
                return ResourceManager.GetString("ScriptProgress_GenerateEOPSurfaces", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GenerateGemsDevelopmentGraphicalResults {
            get {
                return ResourceManager.GetString("ScriptProgress_GenerateGemsDevelopmentGraphicalResults", resourceCulture);
            }
        }
        
        public static string ScriptProgress_GridMaterialClasses {
            get {
                return ResourceManager.GetString("ScriptProgress_GridMaterialClasses", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ImportingWorksheet_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ImportingWorksheet_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ImportMineSched61Dev {
            get {
                return ResourceManager.GetString("ScriptProgress_ImportMineSched61Dev", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ImportScenario {
            get {
                return ResourceManager.GetString("ScriptProgress_ImportScenario", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ImportXLSWorkbook {
            get {
                return ResourceManager.GetString("ScriptProgress_ImportXLSWorkbook", resourceCulture);
            }
        }
        
        public static string ScriptProgress_PrepareModel {
            get {
                return ResourceManager.GetString("ScriptProgress_PrepareModel", resourceCulture);
            }
        }
        
        public static string ScriptProgress_PrepareModelDevelopment {
            get {
                return ResourceManager.GetString("ScriptProgress_PrepareModelDevelopment", resourceCulture);
            }
        }
        
        public static string ScriptProgress_PrepareModelSingleLocation_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_PrepareModelSingleLocation_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessBMSummaryReport_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessBMSummaryReport_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessCSVModelVolTonReport_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessCSVModelVolTonReport_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessGridModelVolTonReport_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessGridModelVolTonReport_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessingComplete {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessingComplete", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessPolygonModelVolTonReport_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessPolygonModelVolTonReport_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_ProcessStringModelVolTonReport_Format {
            get {
                return ResourceManager.GetString("ScriptProgress_ProcessStringModelVolTonReport_Format", resourceCulture);
            }
        }
        
        public static string ScriptProgress_RunSchedule {
            get {
                return ResourceManager.GetString("ScriptProgress_RunSchedule", resourceCulture);
            }
        }
        
        public static string ScriptProgress_SequenceGraphically {
            get {
                return ResourceManager.GetString("ScriptProgress_SequenceGraphically", resourceCulture);
            }
        }
        
        public static string ScriptProgress_SetupFeedback {
            get {
                return ResourceManager.GetString("ScriptProgress_SetupFeedback", resourceCulture);
            }
        }
        
        public static string ScriptProgress_UpdateHeadingsCharts {
            get {
                return ResourceManager.GetString("ScriptProgress_UpdateHeadingsCharts", resourceCulture);
            }
        }
        
        public static string ScriptProgress_UpdateHeadingsData {
            get {
                return ResourceManager.GetString("ScriptProgress_UpdateHeadingsData", resourceCulture);
            }
        }
        
        public static string ScriptProgress_UpdateLocationCharts {
            get {
                return ResourceManager.GetString("ScriptProgress_UpdateLocationCharts", resourceCulture);
            }
        }
        
        public static string ScriptProgress_UpdateLocationDetailReport {
            get {
                return ResourceManager.GetString("ScriptProgress_UpdateLocationDetailReport", resourceCulture);
            }
        }
        
        public static string ScriptProgress_UpdateMultipleLocationCharts {
            get {
                return ResourceManager.GetString("ScriptProgress_UpdateMultipleLocationCharts", resourceCulture);
            }
        }
        
        public static string ScriptProgress_WritePeriodInfoToBlockModels {
            get {
                return ResourceManager.GetString("ScriptProgress_WritePeriodInfoToBlockModels", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_AnimateSchedule {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_AnimateSchedule", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_AssignMaterialClasses {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_AssignMaterialClasses", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_BuildCHMFile {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_BuildCHMFile", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_CancelScriptProcessing {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_CancelScriptProcessing", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_CheckParameters {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_CheckParameters", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_CustomReports {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_CustomReports", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_ExportMineSchedData {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_ExportMineSchedData", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_ExtractMaterialClasses {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_ExtractMaterialClasses", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_GenerateData {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_GenerateData", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_RunSchedule {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_RunSchedule", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_UpdateChartData {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_UpdateChartData", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_UpdateLocationData {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_UpdateLocationData", resourceCulture);
            }
        }
        
        public static string ScriptProgressTitle_UpdateModelAttributes {
            get {
                return ResourceManager.GetString("ScriptProgressTitle_UpdateModelAttributes", resourceCulture);
            }
        }
        
        public static string StockpileStartBalanceDateError_Format {
            get {
                return ResourceManager.GetString("StockpileStartBalanceDateError_Format", resourceCulture);
            }
        }
        
        public static string StockpileStartBalanceLagsError_Format {
            get {
                return ResourceManager.GetString("StockpileStartBalanceLagsError_Format", resourceCulture);
            }
        }
        
        public static string StringModel_CouldNotOpenStringFile {
            get {
                return ResourceManager.GetString("StringModel_CouldNotOpenStringFile", resourceCulture);
            }
        }
        
        public static string StringModel_InvalidFormat {
            get {
                return ResourceManager.GetString("StringModel_InvalidFormat", resourceCulture);
            }
        }
        
        public static string StringModel_InvalidWrongClosure {
            get {
                return ResourceManager.GetString("StringModel_InvalidWrongClosure", resourceCulture);
            }
        }
        
        public static string StringModel_UnrecognisedFileType {
            get {
                return ResourceManager.GetString("StringModel_UnrecognisedFileType", resourceCulture);
            }
        }
        
        public static string Title_AddedToProcesses_Chart {
            get {
                return ResourceManager.GetString("Title_AddedToProcesses_Chart", resourceCulture);
            }
        }
        
        public static string Title_QualityTargets_Chart {
            get {
                return ResourceManager.GetString("Title_QualityTargets_Chart", resourceCulture);
            }
        }
        
        public static string Title_RemovedFromHeadingLocations_Chart {
            get {
                return ResourceManager.GetString("Title_RemovedFromHeadingLocations_Chart", resourceCulture);
            }
        }
        
        public static string Title_RemovedFromHeadingLocations_Report {
            get {
                return ResourceManager.GetString("Title_RemovedFromHeadingLocations_Report", resourceCulture);
            }
        }
        
        public static string Title_RemovedFromMiningLocations_Chart {
            get {
                return ResourceManager.GetString("Title_RemovedFromMiningLocations_Chart", resourceCulture);
            }
        }
        
        public static string Title_StockpileBalances_Chart {
            get {
                return ResourceManager.GetString("Title_StockpileBalances_Chart", resourceCulture);
            }
        }
        
        public static string UnrecognizedDayHolidayError_Format {
            get {
                return ResourceManager.GetString("UnrecognizedDayHolidayError_Format", resourceCulture);
            }
        }
        
        public static string UnsupportedDevelopmentRateParameterError_Format {
            get {
                return ResourceManager.GetString("UnsupportedDevelopmentRateParameterError_Format", resourceCulture);
            }
        }
        
        public static string UnsupportedProductionPropertyError_Format {
            get {
                return ResourceManager.GetString("UnsupportedProductionPropertyError_Format", resourceCulture);
            }
        }
        
        public static string UnsupportedProductionRateParameterError_Format {
            get {
                return ResourceManager.GetString("UnsupportedProductionRateParameterError_Format", resourceCulture);
            }
        }
        
        public static string Validation_LineName_ErrorText {
            get {
                return ResourceManager.GetString("Validation_LineName_ErrorText", resourceCulture);
            }
        }
    }
}
