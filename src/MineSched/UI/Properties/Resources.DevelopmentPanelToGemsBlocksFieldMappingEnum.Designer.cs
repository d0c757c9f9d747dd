#pragma warning disable 1591

namespace MineSched.UI.Properties {
    
    
    internal partial class Resources {
        
        internal static string DevelopmentPanel_LocationsList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_LocationsList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_LocationsPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_LocationsPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ManualSequenceList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ManualSequenceList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ParametersPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ParametersPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_PolygonRangePanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_PolygonRangePanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ProductionPriorityChangesEditList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ProductionPriorityChangesEditList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ProductionRatesSummary_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ProductionRatesSummary_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ProfilesPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ProfilesPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ResourceCapacitiesList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ResourceCapacitiesList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_ResourcesList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_ResourcesList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_SequencedPolygonChartsPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_SequencedPolygonChartsPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_SequencedPolygonsList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_SequencedPolygonsList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_SequencesPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_SequencesPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_SimpleHeadingConnectionList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_SimpleHeadingConnectionList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_SurfacePriorityChangesEditList_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_SurfacePriorityChangesEditList_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_TrackingPanel_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_TrackingPanel_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_TrucksSummary_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_TrucksSummary_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_UndergroundGroupLocationConstraintsSummary_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_UndergroundGroupLocationConstraintsSummary_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPanel_UndergroundRatesSummary_Caption {
            get {
                return ResourceManager.GetString("DevelopmentPanel_UndergroundRatesSummary_Caption", resourceCulture);
            }
        }

        internal static string DevelopmentPriorityChangesEditList_ControlTitle_Development_Priority_Changes {
            get {
                return ResourceManager.GetString("DevelopmentPriorityChangesEditList_ControlTitle_Development_Priority_Changes", resourceCulture);
            }
        }

        internal static string Dialog_Button_Adjust_Paths {
            get {
                return ResourceManager.GetString("Dialog_Button_Adjust_Paths", resourceCulture);
            }
        }

        internal static string Dialog_Button_Apply {
            get {
                return ResourceManager.GetString("Dialog_Button_Apply", resourceCulture);
            }
        }

        internal static string Dialog_Button_AutoReloadLinks {
            get {
                return ResourceManager.GetString("Dialog_Button_AutoReloadLinks", resourceCulture);
            }
        }

        internal static string Dialog_Button_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Button_Cancel", resourceCulture);
            }
        }

        internal static string Dialog_Button_Close {
            get {
                return ResourceManager.GetString("Dialog_Button_Close", resourceCulture);
            }
        }

        internal static string Dialog_Button_Dont_Adjust_Paths {
            get {
                return ResourceManager.GetString("Dialog_Button_Dont_Adjust_Paths", resourceCulture);
            }
        }

        internal static string Dialog_Button_Dont_Apply {
            get {
                return ResourceManager.GetString("Dialog_Button_Dont_Apply", resourceCulture);
            }
        }

        internal static string Dialog_Button_Dont_Lose_Formatting {
            get {
                return ResourceManager.GetString("Dialog_Button_Dont_Lose_Formatting", resourceCulture);
            }
        }

        internal static string Dialog_Button_Dont_Quit {
            get {
                return ResourceManager.GetString("Dialog_Button_Dont_Quit", resourceCulture);
            }
        }

        internal static string Dialog_Button_Dont_Save {
            get {
                return ResourceManager.GetString("Dialog_Button_Dont_Save", resourceCulture);
            }
        }

        internal static string Dialog_Button_Lose_Formatting {
            get {
                return ResourceManager.GetString("Dialog_Button_Lose_Formatting", resourceCulture);
            }
        }

        internal static string Dialog_Button_No {
            get {
                return ResourceManager.GetString("Dialog_Button_No", resourceCulture);
            }
        }

        internal static string Dialog_Button_OK {
            get {
                return ResourceManager.GetString("Dialog_Button_OK", resourceCulture);
            }
        }

        internal static string Dialog_Button_Retry {
            get {
                return ResourceManager.GetString("Dialog_Button_Retry", resourceCulture);
            }
        }

        internal static string Dialog_Button_SameReturnPath {
            get {
                return ResourceManager.GetString("Dialog_Button_SameReturnPath", resourceCulture);
            }
        }

        internal static string Dialog_Button_Save {
            get {
                return ResourceManager.GetString("Dialog_Button_Save", resourceCulture);
            }
        }

        internal static string Dialog_Button_Unlock_and_Open {
            get {
                return ResourceManager.GetString("Dialog_Button_Unlock_and_Open", resourceCulture);
            }
        }

        internal static string Dialog_Button_Yes {
            get {
                return ResourceManager.GetString("Dialog_Button_Yes", resourceCulture);
            }
        }

        internal static string DirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("DirectoryDoesNotExist", resourceCulture);
            }
        }

        internal static string DisplayOptionsMenu_SequencedObjectNumber_Polygon {
            get {
                return ResourceManager.GetString("DisplayOptionsMenu_SequencedObjectNumber_Polygon", resourceCulture);
            }
        }

        internal static string DisplayOptionsMenu_SequencedObjectNumber_Solid {
            get {
                return ResourceManager.GetString("DisplayOptionsMenu_SequencedObjectNumber_Solid", resourceCulture);
            }
        }

        internal static string DisplayTargets_Tooltip_Body {
            get {
                return ResourceManager.GetString("DisplayTargets_Tooltip_Body", resourceCulture);
            }
        }

        internal static string DisplayTargets_Tooltip_Title {
            get {
                return ResourceManager.GetString("DisplayTargets_Tooltip_Title", resourceCulture);
            }
        }

        internal static string DotNet_Version {
            get {
                return ResourceManager.GetString("DotNet_Version", resourceCulture);
            }
        }

        internal static string DragDropErrorForGemsBlockModel {
            get {
                return ResourceManager.GetString("DragDropErrorForGemsBlockModel", resourceCulture);
            }
        }

        internal static string DuplicateLocationName {
            get {
                return ResourceManager.GetString("DuplicateLocationName", resourceCulture);
            }
        }

        internal static string EditGridInSpreadsheet {
            get {
                return ResourceManager.GetString("EditGridInSpreadsheet", resourceCulture);
            }
        }

        internal static string EditInitialResourceCapacity_Text {
            get {
                return ResourceManager.GetString("EditInitialResourceCapacity_Text", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___Down {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___Down", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___East {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___East", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___Loop {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___Loop", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___North {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___North", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___NorthEast {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___NorthEast", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___NorthWest {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___NorthWest", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___South {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___South", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___SouthEast {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___SouthEast", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___SouthWest {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___SouthWest", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___Up {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___Up", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_Development_GeneralDirection___West {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_Development_GeneralDirection___West", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_IO_ErrorLevel___Error {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_IO_ErrorLevel___Error", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_IO_ErrorLevel___Info {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_IO_ErrorLevel___Info", resourceCulture);
            }
        }

        internal static string enum_MineSched_Logic_IO_ErrorLevel___Warning {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_IO_ErrorLevel___Warning", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___CSVFile {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___CSVFile", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___FixedNumeric {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___FixedNumeric", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___RelativeExpression {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivityLocationProperties__QuantityMethod___RelativeExpression", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivitySplittingUnits___Length {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivitySplittingUnits___Length", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivitySplittingUnits___Mass {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivitySplittingUnits___Mass", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivitySplittingUnits___User {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivitySplittingUnits___User", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Activities_ActivitySplittingUnits___Volume {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Activities_ActivitySplittingUnits___Volume", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___Down {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___Down", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___East {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___East", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___North {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___North", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___South {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___South", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___Up {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___Up", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___West {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayDirection___West", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Add {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Add", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Default {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Default", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Individual {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Individual", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Remove {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayMode___Remove", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Bottom {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Bottom", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Middle {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Middle", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Top {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayPolygonPosition___Top", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Default {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Default", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Line {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Line", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Polygon {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Polygon", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Solid {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ActivityAnimationDefinition__DisplayStyle___Solid", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartAxis___Left {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartAxis___Left", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartAxis___Right {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartAxis___Right", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Area {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Area", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Bar {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Bar", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___FullStackedArea {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___FullStackedArea", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___FullStackedBar {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___FullStackedBar", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Line {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Line", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___StackedArea {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___StackedArea", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___StackedBar {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___StackedBar", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Step {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Charting_SeriesDefinition__ChartType___Step", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Constraints_StringConstraint__Directions___X {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Constraints_StringConstraint__Directions___X", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Constraints_StringConstraint__Directions___Y {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Constraints_StringConstraint__Directions___Y", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Constraints_StringConstraint__Directions___Z {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Constraints_StringConstraint__Directions___Z", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportMaterialMovement___Added {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportMaterialMovement___Added", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportMaterialMovement___Balance {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportMaterialMovement___Balance", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportMaterialMovement___Removed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportMaterialMovement___Removed", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportPeriodOrder___Column {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportPeriodOrder___Column", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportPeriodOrder___Row {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportPeriodOrder___Row", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportType___Bench {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportType___Bench", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportType___Detailed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportType___Detailed", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportType___Location {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportType___Location", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_CustomReportType___Summary {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_CustomReportType___Summary", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Development_DTMDefinition__DTMColourMode___Solid {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Development_DTMDefinition__DTMColourMode___Solid", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_Development_DTMDefinition__DTMColourMode___VerticalGradient {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_Development_DTMDefinition__DTMColourMode___VerticalGradient", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Flush {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Flush", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Joined {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Joined", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Perpendicular {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DevelopmentSetup__EndWallCreationMethod___Perpendicular", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DisplayOptions__StandardParameter___Density {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DisplayOptions__StandardParameter___Density", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DisplayOptions__StandardParameter___Height {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DisplayOptions__StandardParameter___Height", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DisplayOptions__StandardParameter___Model {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DisplayOptions__StandardParameter___Model", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DisplayOptions__StandardParameter___Profile {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DisplayOptions__StandardParameter___Profile", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_DisplayOptions__StandardParameter___Width {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_DisplayOptions__StandardParameter___Width", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___DestinatioName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___DestinatioName", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___DestinationBlock {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___DestinationBlock", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___HaulRoute {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___HaulRoute", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Mass {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Mass", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___MaterialClass {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___MaterialClass", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___PeriodNumber {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___PeriodNumber", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceBlock {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceBlock", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceGroup {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceGroup", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___SourceName", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Velocity {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Velocity", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Volume {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GemsHaulageResultsFieldMappingEnum___Volume", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___BenchHeight {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___BenchHeight", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___Elevation {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___Elevation", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___GroupName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___GroupName", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___LocationName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___LocationName", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___MiningOrFillDirection {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___MiningOrFillDirection", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodEndDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodEndDate", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodNumber {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodNumber", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodStartDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBenchPlansFieldMappingEnum___PeriodStartDate", resourceCulture);
            }
        }

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___BenchHeight {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___BenchHeight", resourceCulture);
            }
        }
    }
}
