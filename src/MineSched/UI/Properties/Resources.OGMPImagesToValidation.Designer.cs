namespace MineSched.UI.Properties {
    internal partial class Resources {

        internal static global::System.Drawing.Bitmap OGMP_display_special16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_display_special16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_long_section16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_long_section16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_menu_viewer16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_menu_viewer16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_modified_graphical_segment_join32 {
            get {
                object obj = ResourceManager.GetObject("OGMP_modified_graphical_segment_join32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_node_zoom_to_selected16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_node_zoom_to_selected16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_orthographic16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_orthographic16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_perspective16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_perspective16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_plan16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_plan16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_point_insert32 {
            get {
                object obj = ResourceManager.GetObject("OGMP_point_insert32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_section16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_section16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_tool_select16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_tool_select16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_tool_select32 {
            get {
                object obj = ResourceManager.GetObject("OGMP_tool_select32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_tool_select48 {
            get {
                object obj = ResourceManager.GetObject("OGMP_tool_select48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OGMP_tool_select64 {
            get {
                object obj = ResourceManager.GetObject("OGMP_tool_select64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_view_target16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_view_target16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_viewer_mode_animated_rotate32 {
            get {
                object obj = ResourceManager.GetObject("OGMP_viewer_mode_animated_rotate32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OGMP_zoom_all16 {
            get {
                object obj = ResourceManager.GetObject("OGMP_zoom_all16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string OpenScenarioDialog_Title {
            get {
                return ResourceManager.GetString("OpenScenarioDialog_Title", resourceCulture);
            }
        }
        
        internal static string OpenScenarioForm_DriveUnreachable {
            get {
                return ResourceManager.GetString("OpenScenarioForm_DriveUnreachable", resourceCulture);
            }
        }

        internal static string OpenScenarioForm_FileNotFound {
            get {
                return ResourceManager.GetString("OpenScenarioForm_FileNotFound", resourceCulture);
            }
        }
        
        internal static string OpenScenarioForm_FileSavedOn {
            get {
                return ResourceManager.GetString("OpenScenarioForm_FileSavedOn", resourceCulture);
            }
        }
        
        internal static string OpenScenarioForm_OpenScenario {
            get {
                return ResourceManager.GetString("OpenScenarioForm_OpenScenario", resourceCulture);
            }
        }
        
        internal static string OpenScenarioForm_VerifyingFile {
            get {
                return ResourceManager.GetString("OpenScenarioForm_VerifyingFile", resourceCulture);
            }
        }
        
        internal static string Operating_System {
            get {
                return ResourceManager.GetString("Operating_System", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ortho_and_grid {
            get {
                object obj = ResourceManager.GetObject("ortho_and_grid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OrthographicView {
            get {
                object obj = ResourceManager.GetObject("OrthographicView", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string OST_Agreement {
            get {
                return ResourceManager.GetString("OST_Agreement", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap page_add {
            get {
                object obj = ResourceManager.GetObject("page_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap page_copy {
            get {
                object obj = ResourceManager.GetObject("page_copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap page_paste {
            get {
                object obj = ResourceManager.GetObject("page_paste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap page_white_16 {
            get {
                object obj = ResourceManager.GetObject("page_white_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Parameter_Select_Tool_Feedback {
            get {
                return ResourceManager.GetString("Parameter_Select_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string Parameters_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Parameters_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string PeriodNumberEvent_OutOfRange {
            get {
                return ResourceManager.GetString("PeriodNumberEvent_OutOfRange", resourceCulture);
            }
        }
        
        internal static string PeriodRange_InvalidRange {
            get {
                return ResourceManager.GetString("PeriodRange_InvalidRange", resourceCulture);
            }
        }
        
        internal static string PeriodRange_OutOfRange {
            get {
                return ResourceManager.GetString("PeriodRange_OutOfRange", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap PerspectiveView {
            get {
                object obj = ResourceManager.GetObject("PerspectiveView", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap poly_show_sequenced_16 {
            get {
                object obj = ResourceManager.GetObject("poly_show_sequenced_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PolygonRangePanel_Caption_Object {
            get {
                return ResourceManager.GetString("PolygonRangePanel_Caption_Object", resourceCulture);
            }
        }
        
        internal static string PolygonRangePanel_Caption_Polygon {
            get {
                return ResourceManager.GetString("PolygonRangePanel_Caption_Polygon", resourceCulture);
            }
        }
        
        internal static string PrecedenceParameters {
            get {
                return ResourceManager.GetString("PrecedenceParameters", resourceCulture);
            }
        }
        
        internal static string Precedences_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Precedences_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string Precedences2DSection_InitializeComponent_Precedences {
            get {
                return ResourceManager.GetString("Precedences2DSection_InitializeComponent_Precedences", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap printer_disabled16 {
            get {
                object obj = ResourceManager.GetObject("printer_disabled16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap printer16 {
            get {
                object obj = ResourceManager.GetObject("printer16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PriorityLevelGridColumnName {
            get {
                return ResourceManager.GetString("PriorityLevelGridColumnName", resourceCulture);
            }
        }
        
        internal static string PriorityLevels {
            get {
                return ResourceManager.GetString("PriorityLevels", resourceCulture);
            }
        }
        
        internal static string PriorityLevelsForm_InitializeComponent_Apply {
            get {
                return ResourceManager.GetString("PriorityLevelsForm_InitializeComponent_Apply", resourceCulture);
            }
        }
        
        internal static string PriorityLevelsForm_InitializeComponent_Cancel {
            get {
                return ResourceManager.GetString("PriorityLevelsForm_InitializeComponent_Cancel", resourceCulture);
            }
        }
        
        internal static string PriorityLevelsForm_InitializeComponent_OK {
            get {
                return ResourceManager.GetString("PriorityLevelsForm_InitializeComponent_OK", resourceCulture);
            }
        }
        
        internal static string PriorityLevelsForm_PriorityLevelsToDelete_and {
            get {
                return ResourceManager.GetString("PriorityLevelsForm_PriorityLevelsToDelete_and", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Process64 {
            get {
                object obj = ResourceManager.GetObject("Process64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ProcessFactorsEditor_AutoFillFactors {
            get {
                return ResourceManager.GetString("ProcessFactorsEditor_AutoFillFactors", resourceCulture);
            }
        }
        
        internal static string ProcessRateUnits_Mass {
            get {
                return ResourceManager.GetString("ProcessRateUnits_Mass", resourceCulture);
            }
        }
        
        internal static string ProcessRateUnits_Volume {
            get {
                return ResourceManager.GetString("ProcessRateUnits_Volume", resourceCulture);
            }
        }
        
        internal static string ProductionParameters {
            get {
                return ResourceManager.GetString("ProductionParameters", resourceCulture);
            }
        }
        
        internal static string ProductionPriorityChangesEditList_ControlTitle_Production_Priority_Changes {
            get {
                return ResourceManager.GetString("ProductionPriorityChangesEditList_ControlTitle_Production_Priority_Changes", resourceCulture);
            }
        }
        
        internal static string ProfileBrowser_Error_Gems {
            get {
                return ResourceManager.GetString("ProfileBrowser_Error_Gems", resourceCulture);
            }
        }
        
        internal static string ProfilePanel_ImportGemsSuperTip_Title {
            get {
                return ResourceManager.GetString("ProfilePanel_ImportGemsSuperTip_Title", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_CalculatingPrecedences {
            get {
                return ResourceManager.GetString("ProgressFeedback_CalculatingPrecedences", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_HaulageResults_Export {
            get {
                return ResourceManager.GetString("ProgressFeedback_HaulageResults_Export", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_HaulageResults_Export_WritingData {
            get {
                return ResourceManager.GetString("ProgressFeedback_HaulageResults_Export_WritingData", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_HaulageResults_LoadStringFile {
            get {
                return ResourceManager.GetString("ProgressFeedback_HaulageResults_LoadStringFile", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_HaulageResults_PopulateGrid {
            get {
                return ResourceManager.GetString("ProgressFeedback_HaulageResults_PopulateGrid", resourceCulture);
            }
        }
        
        internal static string ProgressFeedback_LoadingCentrelineDesign {
            get {
                return ResourceManager.GetString("ProgressFeedback_LoadingCentrelineDesign", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap properties_16 {
            get {
                object obj = ResourceManager.GetObject("properties_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string QualityReportingTypes {
            get {
                return ResourceManager.GetString("QualityReportingTypes", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap question_mark_24 {
            get {
                object obj = ResourceManager.GetObject("question_mark_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RangeTrackBarTooltip_Format {
            get {
                return ResourceManager.GetString("RangeTrackBarTooltip_Format", resourceCulture);
            }
        }
        
        internal static string RejectButtonText {
            get {
                return ResourceManager.GetString("RejectButtonText", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap rename_16 {
            get {
                object obj = ResourceManager.GetObject("rename_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap report {
            get {
                object obj = ResourceManager.GetObject("report", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap report_add {
            get {
                object obj = ResourceManager.GetObject("report_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ReportGroupingField_FieldOrder_Tooltip_Body {
            get {
                return ResourceManager.GetString("ReportGroupingField_FieldOrder_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_FieldOrder_Tooltip_Title {
            get {
                return ResourceManager.GetString("ReportGroupingField_FieldOrder_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_IncludeField_Tooltip_Body {
            get {
                return ResourceManager.GetString("ReportGroupingField_IncludeField_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_IncludeField_Tooltip_Title {
            get {
                return ResourceManager.GetString("ReportGroupingField_IncludeField_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_MoveLeft_Tooltip_Body {
            get {
                return ResourceManager.GetString("ReportGroupingField_MoveLeft_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_MoveLeft_Tooltip_Title {
            get {
                return ResourceManager.GetString("ReportGroupingField_MoveLeft_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_MoveRight_Tooltip_Body {
            get {
                return ResourceManager.GetString("ReportGroupingField_MoveRight_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_MoveRight_Tooltip_Title {
            get {
                return ResourceManager.GetString("ReportGroupingField_MoveRight_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_SortOrder_Tooltip_Body {
            get {
                return ResourceManager.GetString("ReportGroupingField_SortOrder_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string ReportGroupingField_SortOrder_Tooltip_Title {
            get {
                return ResourceManager.GetString("ReportGroupingField_SortOrder_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string ReportGroupNumber_Format {
            get {
                return ResourceManager.GetString("ReportGroupNumber_Format", resourceCulture);
            }
        }
        
        internal static string ReviewCharts_Update_Button {
            get {
                return ResourceManager.GetString("ReviewCharts_Update_Button", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap save_16 {
            get {
                object obj = ResourceManager.GetObject("save_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save_as_16 {
            get {
                object obj = ResourceManager.GetObject("save_as_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save_as_inactive_16 {
            get {
                object obj = ResourceManager.GetObject("save_as_inactive_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save_inactive_16 {
            get {
                object obj = ResourceManager.GetObject("save_inactive_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save_multiple_16 {
            get {
                object obj = ResourceManager.GetObject("save_multiple_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap save_multiple_inactive_16 {
            get {
                object obj = ResourceManager.GetObject("save_multiple_inactive_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ScenarioAlreadyExistsWarning {
            get {
                return ResourceManager.GetString("ScenarioAlreadyExistsWarning", resourceCulture);
            }
        }
        
        internal static string Scheduling_End_Date_Label {
            get {
                return ResourceManager.GetString("Scheduling_End_Date_Label", resourceCulture);
            }
        }
        
        internal static string Scheduling_Start_Date_Label {
            get {
                return ResourceManager.GetString("Scheduling_Start_Date_Label", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_AssigningMaterialClasses {
            get {
                return ResourceManager.GetString("ScriptProgress_AssigningMaterialClasses", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_InSiteIntegration_GetMappingsForInstance {
            get {
                return ResourceManager.GetString("ScriptProgress_InSiteIntegration_GetMappingsForInstance", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_InSiteIntegration_RefreshServer {
            get {
                return ResourceManager.GetString("ScriptProgress_InSiteIntegration_RefreshServer", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_InSiteIntegration_RetrieveInstances {
            get {
                return ResourceManager.GetString("ScriptProgress_InSiteIntegration_RetrieveInstances", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_InSiteIntegration_UploadBudgetForecast {
            get {
                return ResourceManager.GetString("ScriptProgress_InSiteIntegration_UploadBudgetForecast", resourceCulture);
            }
        }
        
        internal static string ScriptProgress_InSiteIntegration_UploadBudgetForecastDetail {
            get {
                return ResourceManager.GetString("ScriptProgress_InSiteIntegration_UploadBudgetForecastDetail", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap SegmentReverse {
            get {
                object obj = ResourceManager.GetObject("SegmentReverse", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap select_tool {
            get {
                object obj = ResourceManager.GetObject("select_tool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Select_Tool_Feedback {
            get {
                return ResourceManager.GetString("Select_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string SelectGraphicalResultsFolder {
            get {
                return ResourceManager.GetString("SelectGraphicalResultsFolder", resourceCulture);
            }
        }
        
        internal static string SelectNewScenarioFolder {
            get {
                return ResourceManager.GetString("SelectNewScenarioFolder", resourceCulture);
            }
        }
        
        internal static string SelectQualityGridFolder {
            get {
                return ResourceManager.GetString("SelectQualityGridFolder", resourceCulture);
            }
        }
        
        internal static string SelectReportsFolder {
            get {
                return ResourceManager.GetString("SelectReportsFolder", resourceCulture);
            }
        }
        
        internal static string SelectSeamGridFolder {
            get {
                return ResourceManager.GetString("SelectSeamGridFolder", resourceCulture);
            }
        }
        
        internal static string SelectSeamSequenceFile {
            get {
                return ResourceManager.GetString("SelectSeamSequenceFile", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_All_Object {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_All_Object", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_All_Polygon {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_All_Polygon", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_AllSequenced {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_AllSequenced", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_NoSelection {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_NoSelection", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_Selected {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_Selected", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_SingleObject_Format {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_SingleObject_Format", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonChartsPanel_Filter_SinglePolygon_Format {
            get {
                return ResourceManager.GetString("SequencedPolygonChartsPanel_Filter_SinglePolygon_Format", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonsList_ColumnCaption_Object {
            get {
                return ResourceManager.GetString("SequencedPolygonsList_ColumnCaption_Object", resourceCulture);
            }
        }
        
        internal static string SequencedPolygonsList_ColumnCaption_Polygon {
            get {
                return ResourceManager.GetString("SequencedPolygonsList_ColumnCaption_Polygon", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap settings16 {
            get {
                object obj = ResourceManager.GetObject("settings16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap settings32 {
            get {
                object obj = ResourceManager.GetObject("settings32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Shovel64 {
            get {
                object obj = ResourceManager.GetObject("Shovel64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Solid_FileDialog_Title {
            get {
                return ResourceManager.GetString("Solid_FileDialog_Title", resourceCulture);
            }
        }
        
        internal static string SolidStringFile_FileDialog_Title {
            get {
                return ResourceManager.GetString("SolidStringFile_FileDialog_Title", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap spreadsheet_16 {
            get {
                object obj = ResourceManager.GetObject("spreadsheet_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spreadsheet_16_disabled {
            get {
                object obj = ResourceManager.GetObject("spreadsheet_16_disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TargetParameters {
            get {
                return ResourceManager.GetString("TargetParameters", resourceCulture);
            }
        }
        
        internal static string TextParameterColumnName_Full {
            get {
                return ResourceManager.GetString("TextParameterColumnName_Full", resourceCulture);
            }
        }

        internal static string TextParameterColumnName_Short {
            get {
                return ResourceManager.GetString("TextParameterColumnName_Short", resourceCulture);
            }
        }
        
        internal static string TextParameters_InvalidFilterPattern {
            get {
                return ResourceManager.GetString("TextParameters_InvalidFilterPattern", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap tick_24 {
            get {
                object obj = ResourceManager.GetObject("tick_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tick_all_24 {
            get {
                object obj = ResourceManager.GetObject("tick_all_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TimeSlider_NoPeriods {
            get {
                return ResourceManager.GetString("TimeSlider_NoPeriods", resourceCulture);
            }
        }
        
        internal static string Tracking_Add_Tool_Feedback {
            get {
                return ResourceManager.GetString("Tracking_Add_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string Tracking_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Tracking_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string Translations_Save_Translations_Form_Title {
            get {
                return ResourceManager.GetString("Translations_Save_Translations_Form_Title", resourceCulture);
            }
        }
        
        internal static string UnableToConnectToLicenseServer {
            get {
                return ResourceManager.GetString("UnableToConnectToLicenseServer", resourceCulture);
            }
        }
        
        internal static string UnableToConnectToLicenseServer_Caption {
            get {
                return ResourceManager.GetString("UnableToConnectToLicenseServer_Caption", resourceCulture);
            }
        }
        
        internal static string Underground_Production_Resources_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Underground_Production_Resources_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap unknown_icon_16 {
            get {
                object obj = ResourceManager.GetObject("unknown_icon_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap unknown_icon_2 {
            get {
                object obj = ResourceManager.GetObject("unknown_icon_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap unknown_icon_32 {
            get {
                object obj = ResourceManager.GetObject("unknown_icon_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Update_Dratato_CWD {
            get {
                return ResourceManager.GetString("Update_Dratato_CWD", resourceCulture);
            }
        }
        
        internal static string Update_Dratato_CWD_Detail {
            get {
                return ResourceManager.GetString("Update_Dratato_CWD_Detail", resourceCulture);
            }
        }
        
        internal static string UserCalculations_BuiltIns {
            get {
                return ResourceManager.GetString("UserCalculations_BuiltIns", resourceCulture);
            }
        }
        
        internal static string UserCalculations_Operations {
            get {
                return ResourceManager.GetString("UserCalculations_Operations", resourceCulture);
            }
        }
        
        internal static string UserCalculations_UserCalcs {
            get {
                return ResourceManager.GetString("UserCalculations_UserCalcs", resourceCulture);
            }
        }
        
        internal static string UserCalculations_UserParams {
            get {
                return ResourceManager.GetString("UserCalculations_UserParams", resourceCulture);
            }
        }
        
        internal static string ValidateSection_GenericError {
            get {
                return ResourceManager.GetString("ValidateSection_GenericError", resourceCulture);
            }
        }
        
        internal static string ValidateSection_NoMaterialClasses {
            get {
                return ResourceManager.GetString("ValidateSection_NoMaterialClasses", resourceCulture);
            }
        }
        
        internal static string ValidateSection_NoModels {
            get {
                return ResourceManager.GetString("ValidateSection_NoModels", resourceCulture);
            }
        }
        
        internal static string Validation_BlockConstraintValue_ErrorText {
            get {
                return ResourceManager.GetString("Validation_BlockConstraintValue_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_BlockModelFile_ErrorText {
            get {
                return ResourceManager.GetString("Validation_BlockModelFile_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_ChooseColumn_ErrorText {
            get {
                return ResourceManager.GetString("Validation_ChooseColumn_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_ChooseDField_ErrorText {
            get {
                return ResourceManager.GetString("Validation_ChooseDField_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_ConstratintsInvalid {
            get {
                return ResourceManager.GetString("Validation_ConstratintsInvalid", resourceCulture);
            }
        }
        
        internal static string Validation_CSVModelFile_ErrorText {
            get {
                return ResourceManager.GetString("Validation_CSVModelFile_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_DataSourceName_ErrorText {
            get {
                return ResourceManager.GetString("Validation_DataSourceName_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_Density_ErrorText {
            get {
                return ResourceManager.GetString("Validation_Density_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_DirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("Validation_DirectoryDoesNotExist", resourceCulture);
            }
        }
        
        internal static string Validation_Duplicate_Item_Name_Error_Text {
            get {
                return ResourceManager.GetString("Validation_Duplicate_Item_Name_Error_Text", resourceCulture);
            }
        }
        
        internal static string Validation_ExtractMaterialClassRange_ErrorText {
            get {
                return ResourceManager.GetString("Validation_ExtractMaterialClassRange_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_FileDoesNotExist {
            get {
                return ResourceManager.GetString("Validation_FileDoesNotExist", resourceCulture);
            }
        }
        
        internal static string Validation_GeometryFile_ErrorText {
            get {
                return ResourceManager.GetString("Validation_GeometryFile_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_GridBOWGrid_ErrorText {
            get {
                return ResourceManager.GetString("Validation_GridBOWGrid_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_GridFolder_ErrorText {
            get {
                return ResourceManager.GetString("Validation_GridFolder_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_GridSeamSeqFile_ErrorText {
            get {
                return ResourceManager.GetString("Validation_GridSeamSeqFile_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_HaulageRampStringRange_ErrorText {
            get {
                return ResourceManager.GetString("Validation_HaulageRampStringRange_ErrorText", resourceCulture);
            }
        }
        
        internal static string Validation_HaulLineCollectionName_ErrorText {
            get {
                return ResourceManager.GetString("Validation_HaulLineCollectionName_ErrorText", resourceCulture);
            }
        }
    }
}
