namespace MineSched.UI.Properties {
    internal partial class Resources {
        
        internal static string HaulRouteSegment_TooManageRecords_ToDelete_Caption {
            get {
                return ResourceManager.GetString("HaulRouteSegment_TooManageRecords_ToDelete_Caption", resourceCulture);
            }
        }
        
        internal static string HaulRouteSegment_TooManageRecords_ToDelete_Message {
            get {
                return ResourceManager.GetString("HaulRouteSegment_TooManageRecords_ToDelete_Message", resourceCulture);
            }
        }
        
        internal static string Heading_Column_Caption {
            get {
                return ResourceManager.GetString("Heading_Column_Caption", resourceCulture);
            }
        }
        
        internal static string Headings_Column_Caption {
            get {
                return ResourceManager.GetString("Headings_Column_Caption", resourceCulture);
            }
        }
        
        internal static string Headings_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Headings_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap image16 {
            get {
                object obj = ResourceManager.GetObject("image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Import_Geometry_Error_Dialog_Summary_Text {
            get {
                return ResourceManager.GetString("Import_Geometry_Error_Dialog_Summary_Text", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_FormTitle_51 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_FormTitle_51", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_FormTitle_61 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_FormTitle_61", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_FormTitle_Centrelines {
            get {
                return ResourceManager.GetString("ImportErrorDialog_FormTitle_Centrelines", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical1_51 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical1_51", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical1_61 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical1_61", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical1_Centrelines {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical1_Centrelines", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical2_51 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical2_51", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical2_61 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical2_61", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptCritical2_Centrelines {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptCritical2_Centrelines", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical1_51 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical1_51", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical1_61 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical1_61", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical1_Centrelines {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical1_Centrelines", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical2_51 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical2_51", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical2_61 {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical2_61", resourceCulture);
            }
        }
        
        internal static string ImportErrorDialog_PromptNoCritical2_Centrelines {
            get {
                return ResourceManager.GetString("ImportErrorDialog_PromptNoCritical2_Centrelines", resourceCulture);
            }
        }
        
        internal static string ImportScenarioForm_OpenCentrelinesFile {
            get {
                return ResourceManager.GetString("ImportScenarioForm_OpenCentrelinesFile", resourceCulture);
            }
        }
        
        internal static string ImportScenarioForm_OpenDevelopmentScenario {
            get {
                return ResourceManager.GetString("ImportScenarioForm_OpenDevelopmentScenario", resourceCulture);
            }
        }
        
        internal static string ImportScenarioForm_OpenProductionScenario {
            get {
                return ResourceManager.GetString("ImportScenarioForm_OpenProductionScenario", resourceCulture);
            }
        }
        
        internal static string IncludeBenchCollectionView_Title {
            get {
                return ResourceManager.GetString("IncludeBenchCollectionView_Title", resourceCulture);
            }
        }
        
        internal static string IncompatibleDataSources {
            get {
                return ResourceManager.GetString("IncompatibleDataSources", resourceCulture);
            }
        }
        
        internal static string IncompatibleDataSources_BlockModel {
            get {
                return ResourceManager.GetString("IncompatibleDataSources_BlockModel", resourceCulture);
            }
        }
        
        internal static string IncompatibleDataSources_GridModel {
            get {
                return ResourceManager.GetString("IncompatibleDataSources_GridModel", resourceCulture);
            }
        }
        
        internal static string IncompatibleDataSources_StringModel {
            get {
                return ResourceManager.GetString("IncompatibleDataSources_StringModel", resourceCulture);
            }
        }
        
        internal static string IndividualHeadingConstraintsList_QuantityUnits {
            get {
                return ResourceManager.GetString("IndividualHeadingConstraintsList_QuantityUnits", resourceCulture);
            }
        }
        
        internal static string Info_General_Max_Rate {
            get {
                return ResourceManager.GetString("Info_General_Max_Rate", resourceCulture);
            }
        }
        
        internal static string Info_General_Max_Rate_Initial {
            get {
                return ResourceManager.GetString("Info_General_Max_Rate_Initial", resourceCulture);
            }
        }
        
        internal static string Info_General_Quality_Target {
            get {
                return ResourceManager.GetString("Info_General_Quality_Target", resourceCulture);
            }
        }
        
        internal static string Info_General_Quality_Target_Initial {
            get {
                return ResourceManager.GetString("Info_General_Quality_Target_Initial", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_All_Materials {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_All_Materials", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_All_Materials_Initial {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_All_Materials_Initial", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_Generic {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_Generic", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_Generic_Initial {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_Generic_Initial", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_Same_Location {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_Same_Location", resourceCulture);
            }
        }
        
        internal static string Info_General_Ratio_Target_Same_Location_Initial {
            get {
                return ResourceManager.GetString("Info_General_Ratio_Target_Same_Location_Initial", resourceCulture);
            }
        }
        
        internal static string Info_General_Resource_Capacity {
            get {
                return ResourceManager.GetString("Info_General_Resource_Capacity", resourceCulture);
            }
        }
        
        internal static string Info_Heading_Elevation {
            get {
                return ResourceManager.GetString("Info_Heading_Elevation", resourceCulture);
            }
        }
        
        internal static string Info_Heading_Length {
            get {
                return ResourceManager.GetString("Info_Heading_Length", resourceCulture);
            }
        }
        
        internal static string Info_Heading_ParameterChange_Density {
            get {
                return ResourceManager.GetString("Info_Heading_ParameterChange_Density", resourceCulture);
            }
        }
        
        internal static string Info_Heading_ParameterChange_LengthAlong {
            get {
                return ResourceManager.GetString("Info_Heading_ParameterChange_LengthAlong", resourceCulture);
            }
        }
        
        internal static string Info_Heading_ParameterChange_Model {
            get {
                return ResourceManager.GetString("Info_Heading_ParameterChange_Model", resourceCulture);
            }
        }
        
        internal static string Info_Heading_ParameterChange_Profile {
            get {
                return ResourceManager.GetString("Info_Heading_ParameterChange_Profile", resourceCulture);
            }
        }
        
        internal static string Info_Heading_ParameterChange_UserParameter {
            get {
                return ResourceManager.GetString("Info_Heading_ParameterChange_UserParameter", resourceCulture);
            }
        }
        
        internal static string Info_Heading_SegmentID {
            get {
                return ResourceManager.GetString("Info_Heading_SegmentID", resourceCulture);
            }
        }
        
        internal static string Info_Heading_StringID {
            get {
                return ResourceManager.GetString("Info_Heading_StringID", resourceCulture);
            }
        }
        
        internal static string Info_Heading_TrackedActual_Date_And_Time {
            get {
                return ResourceManager.GetString("Info_Heading_TrackedActual_Date_And_Time", resourceCulture);
            }
        }
        
        internal static string Info_Heading_TrackedActual_Date_Only {
            get {
                return ResourceManager.GetString("Info_Heading_TrackedActual_Date_Only", resourceCulture);
            }
        }
        
        internal static string Info_Heading_TrackedActual_Date_Undefined {
            get {
                return ResourceManager.GetString("Info_Heading_TrackedActual_Date_Undefined", resourceCulture);
            }
        }
        
        internal static string Info_Heading_TrackedActual_LengthAlong {
            get {
                return ResourceManager.GetString("Info_Heading_TrackedActual_LengthAlong", resourceCulture);
            }
        }
        
        internal static string Info_Location_ConsolidateBlocks {
            get {
                return ResourceManager.GetString("Info_Location_ConsolidateBlocks", resourceCulture);
            }
        }
        
        internal static string Info_Location_FillBy {
            get {
                return ResourceManager.GetString("Info_Location_FillBy", resourceCulture);
            }
        }
        
        internal static string Info_Location_MineBy {
            get {
                return ResourceManager.GetString("Info_Location_MineBy", resourceCulture);
            }
        }
        
        internal static string Info_Location_MineDirection_Azimuth {
            get {
                return ResourceManager.GetString("Info_Location_MineDirection_Azimuth", resourceCulture);
            }
        }
        
        internal static string Info_Location_MineDirection_DField {
            get {
                return ResourceManager.GetString("Info_Location_MineDirection_DField", resourceCulture);
            }
        }
        
        internal static string Info_Location_TotalMass {
            get {
                return ResourceManager.GetString("Info_Location_TotalMass", resourceCulture);
            }
        }
        
        internal static string Info_Location_TotalVolume {
            get {
                return ResourceManager.GetString("Info_Location_TotalVolume", resourceCulture);
            }
        }
        
        internal static string Info_Process_Rate {
            get {
                return ResourceManager.GetString("Info_Process_Rate", resourceCulture);
            }
        }
        
        internal static string Info_SequencedObject_Elevation {
            get {
                return ResourceManager.GetString("Info_SequencedObject_Elevation", resourceCulture);
            }
        }
        
        internal static string Info_SequencedObject_Sequence {
            get {
                return ResourceManager.GetString("Info_SequencedObject_Sequence", resourceCulture);
            }
        }
        
        internal static string Info_SequencedPolygon_String {
            get {
                return ResourceManager.GetString("Info_SequencedPolygon_String", resourceCulture);
            }
        }
        
        internal static string Info_SequencedSolid_Object {
            get {
                return ResourceManager.GetString("Info_SequencedSolid_Object", resourceCulture);
            }
        }
        
        internal static string Info_Stockpile_Starting_Balances_From_File {
            get {
                return ResourceManager.GetString("Info_Stockpile_Starting_Balances_From_File", resourceCulture);
            }
        }
        
        internal static string Info_Stockpile_Starting_Mass {
            get {
                return ResourceManager.GetString("Info_Stockpile_Starting_Mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Info16 {
            get {
                object obj = ResourceManager.GetObject("Info16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Info48 {
            get {
                object obj = ResourceManager.GetObject("Info48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InitialDevelopmentPrioritiesEditList_ControlTitle_Initial_Development_Priorities {
            get {
                return ResourceManager.GetString("InitialDevelopmentPrioritiesEditList_ControlTitle_Initial_Development_Priorities", resourceCulture);
            }
        }
        
        internal static string InitialProductionPrioritiesEditList_ControlTitle_Initial_Production_Priorities {
            get {
                return ResourceManager.GetString("InitialProductionPrioritiesEditList_ControlTitle_Initial_Production_Priorities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap insite_upload_32 {
            get {
                object obj = ResourceManager.GetObject("insite_upload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InSiteIntegration_BudgetForecastUploadSuccess {
            get {
                return ResourceManager.GetString("InSiteIntegration_BudgetForecastUploadSuccess", resourceCulture);
            }
        }
        
        internal static string InSiteIntegration_GetDatabasesPrompt {
            get {
                return ResourceManager.GetString("InSiteIntegration_GetDatabasesPrompt", resourceCulture);
            }
        }
        
        internal static string InSiteIntegration_GetDatabasesSuccess {
            get {
                return ResourceManager.GetString("InSiteIntegration_GetDatabasesSuccess", resourceCulture);
            }
        }
        
        internal static string InSiteIntegration_NoDatabasesPrompt {
            get {
                return ResourceManager.GetString("InSiteIntegration_NoDatabasesPrompt", resourceCulture);
            }
        }
        
        internal static string InSiteIntegration_NoMappingsPrompt {
            get {
                return ResourceManager.GetString("InSiteIntegration_NoMappingsPrompt", resourceCulture);
            }
        }
        
        internal static string InvalidCharactersForLocationName_Text {
            get {
                return ResourceManager.GetString("InvalidCharactersForLocationName_Text", resourceCulture);
            }
        }
        
        internal static string InvalidCharactersForName_Text {
            get {
                return ResourceManager.GetString("InvalidCharactersForName_Text", resourceCulture);
            }
        }
        
        internal static string InvalidDateFormat_Error {
            get {
                return ResourceManager.GetString("InvalidDateFormat_Error", resourceCulture);
            }
        }
        
        internal static string InvalidDateYearFormat_Error {
            get {
                return ResourceManager.GetString("InvalidDateYearFormat_Error", resourceCulture);
            }
        }
        
        internal static string InvalidFolder_Error {
            get {
                return ResourceManager.GetString("InvalidFolder_Error", resourceCulture);
            }
        }
        
        internal static string InvalidPolygonConstraint {
            get {
                return ResourceManager.GetString("InvalidPolygonConstraint", resourceCulture);
            }
        }
        
        internal static string InvalidPolygonConstraintSummary {
            get {
                return ResourceManager.GetString("InvalidPolygonConstraintSummary", resourceCulture);
            }
        }
        
        internal static string InvalidScenarioFileOpen_Format {
            get {
                return ResourceManager.GetString("InvalidScenarioFileOpen_Format", resourceCulture);
            }
        }
        
        internal static string InvalidScenarioFileOpen_WrongVersion_Format {
            get {
                return ResourceManager.GetString("InvalidScenarioFileOpen_WrongVersion_Format", resourceCulture);
            }
        }
        
        internal static string InvalidScenarioFileSave_Format {
            get {
                return ResourceManager.GetString("InvalidScenarioFileSave_Format", resourceCulture);
            }
        }
        
        internal static string Licencing_Validation_Error_Title {
            get {
                return ResourceManager.GetString("Licencing_Validation_Error_Title", resourceCulture);
            }
        }
        
        internal static string LicencingClassesUnvavailable {
            get {
                return ResourceManager.GetString("LicencingClassesUnvavailable", resourceCulture);
            }
        }
        
        internal static string LicencingClassesUnvavailable_Caption {
            get {
                return ResourceManager.GetString("LicencingClassesUnvavailable_Caption", resourceCulture);
            }
        }
        
        internal static string LicencingDetailCountBorrowed {
            get {
                return ResourceManager.GetString("LicencingDetailCountBorrowed", resourceCulture);
            }
        }
        
        internal static string LicencingDetailCountLocal {
            get {
                return ResourceManager.GetString("LicencingDetailCountLocal", resourceCulture);
            }
        }
        
        internal static string LicencingDetailCountLocalUnlimited {
            get {
                return ResourceManager.GetString("LicencingDetailCountLocalUnlimited", resourceCulture);
            }
        }
        
        internal static string LicencingDetailCountNetwork {
            get {
                return ResourceManager.GetString("LicencingDetailCountNetwork", resourceCulture);
            }
        }
        
        internal static string LicencingLocalEmailNotFound {
            get {
                return ResourceManager.GetString("LicencingLocalEmailNotFound", resourceCulture);
            }
        }
        
        internal static string LicencingLocalEmailRequest {
            get {
                return ResourceManager.GetString("LicencingLocalEmailRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap linkcursor {
            get {
                object obj = ResourceManager.GetObject("linkcursor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap linkcursor_underground {
            get {
                object obj = ResourceManager.GetObject("linkcursor_underground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Location_Column_Caption {
            get {
                return ResourceManager.GetString("Location_Column_Caption", resourceCulture);
            }
        }
        
        internal static string LocationDetailReport_Elevation {
            get {
                return ResourceManager.GetString("LocationDetailReport_Elevation", resourceCulture);
            }
        }
        
        internal static string LocationDetailReport_Group {
            get {
                return ResourceManager.GetString("LocationDetailReport_Group", resourceCulture);
            }
        }
        
        internal static string LocationDetailReport_Location {
            get {
                return ResourceManager.GetString("LocationDetailReport_Location", resourceCulture);
            }
        }
        
        internal static string LocationEditor_ConstraintNullText {
            get {
                return ResourceManager.GetString("LocationEditor_ConstraintNullText", resourceCulture);
            }
        }
        
        internal static string LocationEditor_GroupBoxLabel_Filling {
            get {
                return ResourceManager.GetString("LocationEditor_GroupBoxLabel_Filling", resourceCulture);
            }
        }
        
        internal static string LocationEditor_GroupBoxLabel_Mining {
            get {
                return ResourceManager.GetString("LocationEditor_GroupBoxLabel_Mining", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidCollection {
            get {
                return ResourceManager.GetString("LocationError_InvalidCollection", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidGeologicalSource {
            get {
                return ResourceManager.GetString("LocationError_InvalidGeologicalSource", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidNumericName {
            get {
                return ResourceManager.GetString("LocationError_InvalidNumericName", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidSolidsFile {
            get {
                return ResourceManager.GetString("LocationError_InvalidSolidsFile", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidSolidsStringFile {
            get {
                return ResourceManager.GetString("LocationError_InvalidSolidsStringFile", resourceCulture);
            }
        }
        
        internal static string LocationError_InvalidSolidsStringFileConsolidated {
            get {
                return ResourceManager.GetString("LocationError_InvalidSolidsStringFileConsolidated", resourceCulture);
            }
        }
        
        internal static string LocationError_NoCollection {
            get {
                return ResourceManager.GetString("LocationError_NoCollection", resourceCulture);
            }
        }
        
        internal static string LocationError_NoGeologicalSource {
            get {
                return ResourceManager.GetString("LocationError_NoGeologicalSource", resourceCulture);
            }
        }
        
        internal static string Locations_Column_Caption {
            get {
                return ResourceManager.GetString("Locations_Column_Caption", resourceCulture);
            }
        }
        
        internal static string Locations3D_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Locations3D_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string LocationSetupStep_Editors_Tab_ProcessRates {
            get {
                return ResourceManager.GetString("LocationSetupStep_Editors_Tab_ProcessRates", resourceCulture);
            }
        }
        
        internal static string LocationSetupStep_Editors_Tab_Properties {
            get {
                return ResourceManager.GetString("LocationSetupStep_Editors_Tab_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap m6splash {
            get {
                object obj = ResourceManager.GetObject("m6splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap magnifying_glass16 {
            get {
                object obj = ResourceManager.GetObject("magnifying_glass16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MaterialClassDefinitionPanel_CreateCustomListControls_Define_partial_attribute_naming_convention {
            get {
                return ResourceManager.GetString("MaterialClassDefinitionPanel_CreateCustomListControls_Define_partial_attribute_naming_" +
                        "convention", resourceCulture);
            }
        }
        
        internal static string MaterialClassesGrid_ExtractFromModel {
            get {
                return ResourceManager.GetString("MaterialClassesGrid_ExtractFromModel", resourceCulture);
            }
        }
        
        internal static string MaterialClassesGrid_ShowPartials {
            get {
                return ResourceManager.GetString("MaterialClassesGrid_ShowPartials", resourceCulture);
            }
        }
        
        internal static string MaterialCode {
            get {
                return ResourceManager.GetString("MaterialCode", resourceCulture);
            }
        }
        
        internal static string MaterialQualities {
            get {
                return ResourceManager.GetString("MaterialQualities", resourceCulture);
            }
        }
        
        internal static string MaterialQualities_Agg {
            get {
                return ResourceManager.GetString("MaterialQualities_Agg", resourceCulture);
            }
        }
        
        internal static string MaterialQualities_Avg {
            get {
                return ResourceManager.GetString("MaterialQualities_Avg", resourceCulture);
            }
        }
        
        internal static string MaterialQualitiesGrid_ExtractFromModel {
            get {
                return ResourceManager.GetString("MaterialQualitiesGrid_ExtractFromModel", resourceCulture);
            }
        }
        
        internal static string Message_Loading {
            get {
                return ResourceManager.GetString("Message_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap minesched_icon_16 {
            get {
                object obj = ResourceManager.GetObject("minesched_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap minesched_icon_32 {
            get {
                object obj = ResourceManager.GetObject("minesched_icon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap minesched_icon_48 {
            get {
                object obj = ResourceManager.GetObject("minesched_icon_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MineSched_InstallDir {
            get {
                return ResourceManager.GetString("MineSched_InstallDir", resourceCulture);
            }
        }
        
        internal static string MineSched_Version {
            get {
                return ResourceManager.GetString("MineSched_Version", resourceCulture);
            }
        }
        
        internal static string MineSchedScenarioFile_Filter {
            get {
                return ResourceManager.GetString("MineSchedScenarioFile_Filter", resourceCulture);
            }
        }
        
        internal static string ModalSheetView_ExportData {
            get {
                return ResourceManager.GetString("ModalSheetView_ExportData", resourceCulture);
            }
        }
        
        internal static string ModalSheetView_ImportData {
            get {
                return ResourceManager.GetString("ModalSheetView_ImportData", resourceCulture);
            }
        }
        
        internal static string ModalSubSectionCaption_PolygonSequencesSection {
            get {
                return ResourceManager.GetString("ModalSubSectionCaption_PolygonSequencesSection", resourceCulture);
            }
        }
        
        internal static string Named_Wildcard_Builder_Button_SuperToolTip_Body {
            get {
                return ResourceManager.GetString("Named_Wildcard_Builder_Button_SuperToolTip_Body", resourceCulture);
            }
        }
        
        internal static string Named_Wildcard_Builder_Button_SuperToolTip_Title {
            get {
                return ResourceManager.GetString("Named_Wildcard_Builder_Button_SuperToolTip_Title", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilder_InitializeComponent_Predecessor_NullValuePrompt {
            get {
                return ResourceManager.GetString("NamedWildcardBuilder_InitializeComponent_Predecessor_NullValuePrompt", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilder_InitializeComponent_Successor_NullValuePrompt {
            get {
                return ResourceManager.GetString("NamedWildcardBuilder_InitializeComponent_Successor_NullValuePrompt", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilderInterpretation {
            get {
                return ResourceManager.GetString("NamedWildcardBuilderInterpretation", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilderMatchingSuccessorsFound {
            get {
                return ResourceManager.GetString("NamedWildcardBuilderMatchingSuccessorsFound", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilderPredecessorsSpecified {
            get {
                return ResourceManager.GetString("NamedWildcardBuilderPredecessorsSpecified", resourceCulture);
            }
        }
        
        internal static string NamedWildcardBuilderTitle {
            get {
                return ResourceManager.GetString("NamedWildcardBuilderTitle", resourceCulture);
            }
        }
        
        internal static string NamedWildcardCancelButton {
            get {
                return ResourceManager.GetString("NamedWildcardCancelButton", resourceCulture);
            }
        }
        
        internal static string NamedWildcardLabelPredecessor {
            get {
                return ResourceManager.GetString("NamedWildcardLabelPredecessor", resourceCulture);
            }
        }
        
        internal static string NamedWildcardLabelSuccessor {
            get {
                return ResourceManager.GetString("NamedWildcardLabelSuccessor", resourceCulture);
            }
        }
        
        internal static string NamedWildCardNonExistingError {
            get {
                return ResourceManager.GetString("NamedWildCardNonExistingError", resourceCulture);
            }
        }
        
        internal static string NamedWildcardOKButton {
            get {
                return ResourceManager.GetString("NamedWildcardOKButton", resourceCulture);
            }
        }
        
        internal static string NamedWildCardPredecessorToolTip {
            get {
                return ResourceManager.GetString("NamedWildCardPredecessorToolTip", resourceCulture);
            }
        }
        
        internal static string NamedWildCardPredecessorToolTipTitle {
            get {
                return ResourceManager.GetString("NamedWildCardPredecessorToolTipTitle", resourceCulture);
            }
        }
        
        internal static string NamedWildCardSuccessorToolTip {
            get {
                return ResourceManager.GetString("NamedWildCardSuccessorToolTip", resourceCulture);
            }
        }
        
        internal static string NamedWildCardSuccessorToolTipTitle {
            get {
                return ResourceManager.GetString("NamedWildCardSuccessorToolTipTitle", resourceCulture);
            }
        }
        
        internal static string NamedWildCardToolTipHelp {
            get {
                return ResourceManager.GetString("NamedWildCardToolTipHelp", resourceCulture);
            }
        }
        
        internal static string Names_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Names_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string NeedsScenarioName {
            get {
                return ResourceManager.GetString("NeedsScenarioName", resourceCulture);
            }
        }
        
        internal static string NewSurfaceProductionScenarioHintText {
            get {
                return ResourceManager.GetString("NewSurfaceProductionScenarioHintText", resourceCulture);
            }
        }
        
        internal static string NewUndergroundDevelopmentScenarioHintText {
            get {
                return ResourceManager.GetString("NewUndergroundDevelopmentScenarioHintText", resourceCulture);
            }
        }
        
        internal static string NewUndergroundProductionScenarioHintText {
            get {
                return ResourceManager.GetString("NewUndergroundProductionScenarioHintText", resourceCulture);
            }
        }
        
        internal static string NoDongle_Provided {
            get {
                return ResourceManager.GetString("NoDongle_Provided", resourceCulture);
            }
        }
        
        internal static string NoDongle_Provided_Caption {
            get {
                return ResourceManager.GetString("NoDongle_Provided_Caption", resourceCulture);
            }
        }
        
        internal static string NoLicenceClassSelected {
            get {
                return ResourceManager.GetString("NoLicenceClassSelected", resourceCulture);
            }
        }
        
        internal static string NoLicenceClassSelected_Caption {
            get {
                return ResourceManager.GetString("NoLicenceClassSelected_Caption", resourceCulture);
            }
        }
        
        internal static string NoLicenceSelected {
            get {
                return ResourceManager.GetString("NoLicenceSelected", resourceCulture);
            }
        }
        
        internal static string NoLicenceSelected_Caption {
            get {
                return ResourceManager.GetString("NoLicenceSelected_Caption", resourceCulture);
            }
        }
        
        internal static string NoToken_Provided {
            get {
                return ResourceManager.GetString("NoToken_Provided", resourceCulture);
            }
        }
        
        internal static string NoToken_Provided_Caption {
            get {
                return ResourceManager.GetString("NoToken_Provided_Caption", resourceCulture);
            }
        }
        
        internal static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ODBC_32 {
            get {
                object obj = ResourceManager.GetObject("ODBC_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ODBC_48 {
            get {
                object obj = ResourceManager.GetObject("ODBC_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ODBC_64 {
            get {
                object obj = ResourceManager.GetObject("ODBC_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OGMP_2d_grid16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_2d_grid16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OGMP_activate16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_activate16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OGMP_box_selectiontool_selection_toggle_box16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_box_selectiontool_selection_toggle_box16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
