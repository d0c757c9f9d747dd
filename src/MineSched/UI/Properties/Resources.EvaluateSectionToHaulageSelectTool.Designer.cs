namespace MineSched.UI.Properties {
    internal partial class Resources {
        
        internal static string EvaluateSection_UpdateReportView {
            get {
                return ResourceManager.GetString("EvaluateSection_UpdateReportView", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap excel_icon_16 {
            get {
                object obj = ResourceManager.GetObject("excel_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap excel_icon_32 {
            get {
                object obj = ResourceManager.GetObject("excel_icon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap excel_icon_48 {
            get {
                object obj = ResourceManager.GetObject("excel_icon_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit_16 {
            get {
                object obj = ResourceManager.GetObject("exit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Explorer16 {
            get {
                object obj = ResourceManager.GetObject("Explorer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Export_Invalid_Geometry {
            get {
                return ResourceManager.GetString("Export_Invalid_Geometry", resourceCulture);
            }
        }
        
        internal static string ExportProductionToMSAccess {
            get {
                return ResourceManager.GetString("ExportProductionToMSAccess", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Extract16 {
            get {
                object obj = ResourceManager.GetObject("Extract16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExtractFromMaterialDataSource_Format {
            get {
                return ResourceManager.GetString("ExtractFromMaterialDataSource_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap eye {
            get {
                object obj = ResourceManager.GetObject("eye", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Field_Mapping_Define_Fields {
            get {
                return ResourceManager.GetString("Field_Mapping_Define_Fields", resourceCulture);
            }
        }
        
        internal static string FieldMapping_Define_User_Parameters_Hint {
            get {
                return ResourceManager.GetString("FieldMapping_Define_User_Parameters_Hint", resourceCulture);
            }
        }
        
        internal static string FieldMapping_Use_User_Parameters_Hint {
            get {
                return ResourceManager.GetString("FieldMapping_Use_User_Parameters_Hint", resourceCulture);
            }
        }
        
        internal static string FileDialogHelper_SelectFolder {
            get {
                return ResourceManager.GetString("FileDialogHelper_SelectFolder", resourceCulture);
            }
        }
        
        internal static string FileDoesNotExist {
            get {
                return ResourceManager.GetString("FileDoesNotExist", resourceCulture);
            }
        }
        
        internal static string FileFilter_AllSchedulingFiles {
            get {
                return ResourceManager.GetString("FileFilter_AllSchedulingFiles", resourceCulture);
            }
        }
        
        internal static string FileType_Access_Database {
            get {
                return ResourceManager.GetString("FileType_Access_Database", resourceCulture);
            }
        }
        
        internal static string FileType_BMP {
            get {
                return ResourceManager.GetString("FileType_BMP", resourceCulture);
            }
        }
        
        internal static string FileType_CSV {
            get {
                return ResourceManager.GetString("FileType_CSV", resourceCulture);
            }
        }
        
        internal static string FileType_Datamine_Block_Model {
            get {
                return ResourceManager.GetString("FileType_Datamine_Block_Model", resourceCulture);
            }
        }
        
        internal static string FileType_Excel2007 {
            get {
                return ResourceManager.GetString("FileType_Excel2007", resourceCulture);
            }
        }
        
        internal static string FileType_Excel97 {
            get {
                return ResourceManager.GetString("FileType_Excel97", resourceCulture);
            }
        }
        
        internal static string FileType_Grid_Constraint {
            get {
                return ResourceManager.GetString("FileType_Grid_Constraint", resourceCulture);
            }
        }
        
        internal static string FileType_JPG {
            get {
                return ResourceManager.GetString("FileType_JPG", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched {
            get {
                return ResourceManager.GetString("FileType_MineSched", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched51 {
            get {
                return ResourceManager.GetString("FileType_MineSched51", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched60 {
            get {
                return ResourceManager.GetString("FileType_MineSched60", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched61 {
            get {
                return ResourceManager.GetString("FileType_MineSched61", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched61Dev {
            get {
                return ResourceManager.GetString("FileType_MineSched61Dev", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched70 {
            get {
                return ResourceManager.GetString("FileType_MineSched70", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched71 {
            get {
                return ResourceManager.GetString("FileType_MineSched71", resourceCulture);
            }
        }
        
        internal static string FileType_MineSched80 {
            get {
                return ResourceManager.GetString("FileType_MineSched80", resourceCulture);
            }
        }
        
        internal static string FileType_Minex_Grid {
            get {
                return ResourceManager.GetString("FileType_Minex_Grid", resourceCulture);
            }
        }
        
        internal static string FileType_PNG {
            get {
                return ResourceManager.GetString("FileType_PNG", resourceCulture);
            }
        }
        
        internal static string FileType_Dratato_Block_Model {
            get {
                return ResourceManager.GetString("FileType_Dratato_Block_Model", resourceCulture);
            }
        }
        
        internal static string FileType_Dratato_Constraint {
            get {
                return ResourceManager.GetString("FileType_Dratato_Constraint", resourceCulture);
            }
        }
        
        internal static string FileType_Dratato_DTM {
            get {
                return ResourceManager.GetString("FileType_Dratato_DTM", resourceCulture);
            }
        }
        
        internal static string FileType_Dratato_String {
            get {
                return ResourceManager.GetString("FileType_Dratato_String", resourceCulture);
            }
        }
        
        internal static string FileType_TXT {
            get {
                return ResourceManager.GetString("FileType_TXT", resourceCulture);
            }
        }
        
        internal static string FileType_Vulcan_Block_Model {
            get {
                return ResourceManager.GetString("FileType_Vulcan_Block_Model", resourceCulture);
            }
        }
        
        internal static string FileType_ZIP {
            get {
                return ResourceManager.GetString("FileType_ZIP", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap filter16 {
            get {
                object obj = ResourceManager.GetObject("filter16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter32 {
            get {
                object obj = ResourceManager.GetObject("filter32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder_16 {
            get {
                object obj = ResourceManager.GetObject("folder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Format_ChartAttrByMaterial {
            get {
                return ResourceManager.GetString("Format_ChartAttrByMaterial", resourceCulture);
            }
        }
        
        internal static string Format_FilteredBy {
            get {
                return ResourceManager.GetString("Format_FilteredBy", resourceCulture);
            }
        }
        
        internal static string Format_FilteredByMultiple {
            get {
                return ResourceManager.GetString("Format_FilteredByMultiple", resourceCulture);
            }
        }
        
        internal static string Format_FilteredByRule {
            get {
                return ResourceManager.GetString("Format_FilteredByRule", resourceCulture);
            }
        }
        
        internal static string Format_FilteredBySingle {
            get {
                return ResourceManager.GetString("Format_FilteredBySingle", resourceCulture);
            }
        }
        
        internal static string Format_MappedAttrColName {
            get {
                return ResourceManager.GetString("Format_MappedAttrColName", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_ConnectToExistingProjectNotSupported {
            get {
                return ResourceManager.GetString("GanttChartStep_ConnectToExistingProjectNotSupported", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_InvalidTaskField {
            get {
                return ResourceManager.GetString("GanttChartStep_InvalidTaskField", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_InvalidTextTaskField {
            get {
                return ResourceManager.GetString("GanttChartStep_InvalidTextTaskField", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_MicrosoftProjectConnectionFailedDuringExport {
            get {
                return ResourceManager.GetString("GanttChartStep_MicrosoftProjectConnectionFailedDuringExport", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_MicrosoftProjectNotFound {
            get {
                return ResourceManager.GetString("GanttChartStep_MicrosoftProjectNotFound", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_MicrosoftProjectNotResponding {
            get {
                return ResourceManager.GetString("GanttChartStep_MicrosoftProjectNotResponding", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_NoScheduleCreated {
            get {
                return ResourceManager.GetString("GanttChartStep_NoScheduleCreated", resourceCulture);
            }
        }
        
        internal static string GanttChartStep_NumericTaskFieldNotCompatibleWithTextUserParameters {
            get {
                return ResourceManager.GetString("GanttChartStep_NumericTaskFieldNotCompatibleWithTextUserParameters", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_BlockModel {
            get {
                object obj = ResourceManager.GetObject("GEMS_BlockModel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_ImportProfile {
            get {
                object obj = ResourceManager.GetObject("GEMS_ImportProfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Point {
            get {
                object obj = ResourceManager.GetObject("GEMS_Point", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Pointarea {
            get {
                object obj = ResourceManager.GetObject("GEMS_Pointarea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Polygon {
            get {
                object obj = ResourceManager.GetObject("GEMS_Polygon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Polyline {
            get {
                object obj = ResourceManager.GetObject("GEMS_Polyline", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Tin {
            get {
                object obj = ResourceManager.GetObject("GEMS_Tin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GEMS_Tunnel {
            get {
                object obj = ResourceManager.GetObject("GEMS_Tunnel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GemsBlockModelFile {
            get {
                return ResourceManager.GetString("GemsBlockModelFile", resourceCulture);
            }
        }
        
        internal static string GemsBlockModelFiles {
            get {
                return ResourceManager.GetString("GemsBlockModelFiles", resourceCulture);
            }
        }
        
        internal static string GemsFieldMappingPanel_List_Attribute_Caption {
            get {
                return ResourceManager.GetString("GemsFieldMappingPanel_List_Attribute_Caption", resourceCulture);
            }
        }
        
        internal static string GemsFieldMappingPanel_List_Field_Caption {
            get {
                return ResourceManager.GetString("GemsFieldMappingPanel_List_Field_Caption", resourceCulture);
            }
        }
        
        internal static string GemsFieldMappingPanel_Table_Caption {
            get {
                return ResourceManager.GetString("GemsFieldMappingPanel_Table_Caption", resourceCulture);
            }
        }
        
        internal static string GemsFieldMappingPanelForm_Title {
            get {
                return ResourceManager.GetString("GemsFieldMappingPanelForm_Title", resourceCulture);
            }
        }
        
        internal static string GemsRequires32Bit {
            get {
                return ResourceManager.GetString("GemsRequires32Bit", resourceCulture);
            }
        }
        
        internal static string GenericError {
            get {
                return ResourceManager.GetString("GenericError", resourceCulture);
            }
        }
        
        internal static string GenericWarning {
            get {
                return ResourceManager.GetString("GenericWarning", resourceCulture);
            }
        }
        
        internal static string Geometry_LoadFailedError_Body {
            get {
                return ResourceManager.GetString("Geometry_LoadFailedError_Body", resourceCulture);
            }
        }
        
        internal static string Geometry_LoadFailedError_Title {
            get {
                return ResourceManager.GetString("Geometry_LoadFailedError_Title", resourceCulture);
            }
        }
        
        internal static string GeometryFileType_Description_Title {
            get {
                return ResourceManager.GetString("GeometryFileType_Description_Title", resourceCulture);
            }
        }
        
        internal static string GeometryFileType_Extension_Title {
            get {
                return ResourceManager.GetString("GeometryFileType_Extension_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Graphical_Haulage_Results16 {
            get {
                object obj = ResourceManager.GetObject("Graphical_Haulage_Results16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Graphical_Haulage_Results24 {
            get {
                object obj = ResourceManager.GetObject("Graphical_Haulage_Results24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Graphical_Haulage_Results32 {
            get {
                object obj = ResourceManager.GetObject("Graphical_Haulage_Results32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Graphical_Haulage_Results48 {
            get {
                object obj = ResourceManager.GetObject("Graphical_Haulage_Results48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Graphical_Haulage_Results64 {
            get {
                object obj = ResourceManager.GetObject("Graphical_Haulage_Results64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GraphicalOuputFileType_Caption {
            get {
                return ResourceManager.GetString("GraphicalOuputFileType_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOuputFileType_Description {
            get {
                return ResourceManager.GetString("GraphicalOuputFileType_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentActiveCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentActiveCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentActiveDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentActiveDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateCenterLineCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateCenterLineCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateCentreLinesDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateCentreLinesDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateSolidsCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateSolidsCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateSolidsDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateSolidsDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateWallsCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateWallsCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentCreateWallsDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentCreateWallsDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentDecimalPlacesCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentDecimalPlacesCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentDecimalPlacesDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentDecimalPlacesDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentFileNamePrefixCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentFileNamePrefixCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentFileNamePrefixDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentFileNamePrefixDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentHeadingsCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentHeadingsCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentHeadingsDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentHeadingsDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentQualitiesCaption {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentQualitiesCaption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputDevelopmentQualitiesDescription {
            get {
                return ResourceManager.GetString("GraphicalOutputDevelopmentQualitiesDescription", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsBenchPlanActive_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsBenchPlanActive_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsBenchPlanActive_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsBenchPlanActive_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsBlockActive_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsBlockActive_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsBlockActive_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsBlockActive_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsCentrelines_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsCentrelines_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsCentrelines_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsCentrelines_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsEndofperiodsurfaces_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsEndofperiodsurfaces_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsEndofperiodsurfaces_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsEndofperiodsurfaces_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsEOPActive_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsEOPActive_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsEOPActive_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsEOPActive_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsFieldMappings_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsFieldMappings_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsFieldMappings_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsFieldMappings_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsName_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsName_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsName_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsName_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsOutputtag_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsOutputtag_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsOutputtag_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsOutputtag_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsSelectProjectTitle {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsSelectProjectTitle", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsSolids_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsSolids_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsSolids_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsSolids_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsTargetworkspace_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsTargetworkspace_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsTargetworkspace_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsTargetworkspace_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsTunnel_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsTunnel_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsTunnel_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsTunnel_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsWalls_Caption {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsWalls_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalOutputGemsWalls_Description {
            get {
                return ResourceManager.GetString("GraphicalOutputGemsWalls_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalResultOutputfileformat_Caption {
            get {
                return ResourceManager.GetString("GraphicalResultOutputfileformat_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalResultOutputfileformat_Description {
            get {
                return ResourceManager.GetString("GraphicalResultOutputfileformat_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalResultOutputtag_Caption {
            get {
                return ResourceManager.GetString("GraphicalResultOutputtag_Caption", resourceCulture);
            }
        }
        
        internal static string GraphicalResultOutputtag_Description {
            get {
                return ResourceManager.GetString("GraphicalResultOutputtag_Description", resourceCulture);
            }
        }
        
        internal static string GraphicalResultsStep_ValidationError_Summary {
            get {
                return ResourceManager.GetString("GraphicalResultsStep_ValidationError_Summary", resourceCulture);
            }
        }
        
        internal static string GraphicalResultsStep_ValidationErrors_Summary {
            get {
                return ResourceManager.GetString("GraphicalResultsStep_ValidationErrors_Summary", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap grid_show_partials_16 {
            get {
                object obj = ResourceManager.GetObject("grid_show_partials_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GridFilterNoResult {
            get {
                return ResourceManager.GetString("GridFilterNoResult", resourceCulture);
            }
        }
        
        internal static string GridUnfiltered {
            get {
                return ResourceManager.GetString("GridUnfiltered", resourceCulture);
            }
        }
        
        internal static string Haulage_CreateHaulRoute_Label_Text {
            get {
                return ResourceManager.GetString("Haulage_CreateHaulRoute_Label_Text", resourceCulture);
            }
        }
        
        internal static string Haulage_FilterBenchVelocities_Tooltip_Body {
            get {
                return ResourceManager.GetString("Haulage_FilterBenchVelocities_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string Haulage_FilterBenchVelocities_Tooltip_Title {
            get {
                return ResourceManager.GetString("Haulage_FilterBenchVelocities_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string Haulage_MultipleHaulRouteSelected_Label_Text {
            get {
                return ResourceManager.GetString("Haulage_MultipleHaulRouteSelected_Label_Text", resourceCulture);
            }
        }
        
        internal static string Haulage_ReverseFullPath_Tooltip_Body {
            get {
                return ResourceManager.GetString("Haulage_ReverseFullPath_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string Haulage_ReverseFullPath_Tooltip_Title {
            get {
                return ResourceManager.GetString("Haulage_ReverseFullPath_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static string Haulage_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("Haulage_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string Haulage_SelectBenchCollections_Tooltip_Body {
            get {
                return ResourceManager.GetString("Haulage_SelectBenchCollections_Tooltip_Body", resourceCulture);
            }
        }
        
        internal static string Haulage_SelectBenchCollections_Tooltip_Title {
            get {
                return ResourceManager.GetString("Haulage_SelectBenchCollections_Tooltip_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Haulage16 {
            get {
                object obj = ResourceManager.GetObject("Haulage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Haulage24 {
            get {
                object obj = ResourceManager.GetObject("Haulage24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Haulage32 {
            get {
                object obj = ResourceManager.GetObject("Haulage32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Haulage48 {
            get {
                object obj = ResourceManager.GetObject("Haulage48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Haulage64 {
            get {
                object obj = ResourceManager.GetObject("Haulage64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string HaulageGeometry_Import_UnknownError_Text {
            get {
                return ResourceManager.GetString("HaulageGeometry_Import_UnknownError_Text", resourceCulture);
            }
        }
        
        internal static string HaulageGeometry_Loading {
            get {
                return ResourceManager.GetString("HaulageGeometry_Loading", resourceCulture);
            }
        }
        
        internal static string HaulageGeometry3DcanvasTooltipCollection {
            get {
                return ResourceManager.GetString("HaulageGeometry3DcanvasTooltipCollection", resourceCulture);
            }
        }
        
        internal static string HaulageGeometry3DcanvasTooltipLength {
            get {
                return ResourceManager.GetString("HaulageGeometry3DcanvasTooltipLength", resourceCulture);
            }
        }
        
        internal static string HaulageResult_Export_DialogTitle {
            get {
                return ResourceManager.GetString("HaulageResult_Export_DialogTitle", resourceCulture);
            }
        }
        
        internal static string HaulageResult_ExportBtn_Tooltip {
            get {
                return ResourceManager.GetString("HaulageResult_ExportBtn_Tooltip", resourceCulture);
            }
        }
        
        internal static string HaulageResults_Section_Orbit_Tool_Feedback {
            get {
                return ResourceManager.GetString("HaulageResults_Section_Orbit_Tool_Feedback", resourceCulture);
            }
        }
        
        internal static string HaulageResults3DCanvasTooltipDestination {
            get {
                return ResourceManager.GetString("HaulageResults3DCanvasTooltipDestination", resourceCulture);
            }
        }
        
        internal static string HaulageResults3DCanvasTooltipPeriod {
            get {
                return ResourceManager.GetString("HaulageResults3DCanvasTooltipPeriod", resourceCulture);
            }
        }
        
        internal static string HaulageResults3DCanvasTooltipSource {
            get {
                return ResourceManager.GetString("HaulageResults3DCanvasTooltipSource", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_DeltaZ {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_DeltaZ", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_Distance {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_Distance", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_Gradient {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_Gradient", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_SegmentName {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_SegmentName", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_TotalDistance {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_TotalDistance", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_Velocity {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_Velocity", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_XCoord {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_XCoord", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_YCoord {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_YCoord", resourceCulture);
            }
        }
        
        internal static string HaulageRouteVelocitySpreadSheet_ColumnTitle_ZCoord {
            get {
                return ResourceManager.GetString("HaulageRouteVelocitySpreadSheet_ColumnTitle_ZCoord", resourceCulture);
            }
        }
        
        internal static string HaulageSelectTool_Feedback {
            get {
                return ResourceManager.GetString("HaulageSelectTool_Feedback", resourceCulture);
            }
        }
    }
}
