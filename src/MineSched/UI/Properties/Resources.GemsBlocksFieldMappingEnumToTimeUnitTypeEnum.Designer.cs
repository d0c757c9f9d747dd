namespace MineSched.UI.Properties {
    internal partial class Resources {

        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___Elevation {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___Elevation", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___GroupName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___GroupName", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___LocationName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___LocationName", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___MiningOrFillDirection {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___MiningOrFillDirection", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodEndDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodEndDate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodNumber {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodNumber", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodStartDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksFieldMappingEnum___PeriodStartDate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Blank {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Blank", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Elevation {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Elevation", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Group {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Group", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Location {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Location", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Period {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsBlocksNameMappingEnum___Period", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___EndLength {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___EndLength", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___HeadingName {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___HeadingName", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodEndDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodEndDate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodNumber {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodNumber", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodStartDate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___PeriodStartDate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___StartLength {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentFieldMappingEnum___StartLength", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Blank {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Blank", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Generated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Generated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Location {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Location", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Period {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_GraphicalOutput_GemsDevelopmentSolidsNameMappingEnum___Period", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__BenchElevations___Bottom {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__BenchElevations___Bottom", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__BenchElevations___Middle {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__BenchElevations___Middle", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__BenchElevations___Top {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__BenchElevations___Top", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___All {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___All", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___All____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___All____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Azimuth {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Azimuth", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Azimuth____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Azimuth____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___DField {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___DField", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___DField____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___DField____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___East {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___East", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___East____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___East____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___None {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___None", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___None____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___None____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___North {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___North", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___North____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___North____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Radial {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Radial", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Radial____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Radial____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Roaming {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Roaming", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___Roaming____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___Roaming____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___South {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___South", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___South____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___South____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___West {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___West", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__Directions___West____TooltipInfo {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__Directions___West____TooltipInfo", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__LocationTypes___Fill {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__LocationTypes___Fill", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__LocationTypes___Mining {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__LocationTypes___Mining", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Benches {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Benches", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Benches____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Benches____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Benches____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Benches____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___BenchPolygons____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Polygons____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___SlopingFaces____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Solids {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Solids", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Solids____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Solids____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Solids____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Solids____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Whole {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Whole", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Whole____TooltipInfoFillBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Whole____TooltipInfoFillBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__MiningMethods___Whole____TooltipInfoMineBy {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__MiningMethods___Whole____TooltipInfoMineBy", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint1 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint1", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint2 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint2", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint3 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint3", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint4 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint4", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint5 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint5", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint6 {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Constraint6", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___None {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___None", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Polygon {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Polygon", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Solid {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Solid", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__PartialConstraintType___Undefined {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__PartialConstraintType___Undefined", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___CSVFile {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___CSVFile", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___East {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___East", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___North {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___North", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___South {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___South", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___StringFile {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___StringFile", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___StringNumber {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___StringNumber", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___West {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___West", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationDefinition__StartPositionType___XYCoordinate {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationDefinition__StartPositionType___XYCoordinate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationGrouping___Combined {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationGrouping___Combined", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_LocationGrouping___Individual {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_LocationGrouping___Individual", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Day {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Day", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Month {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Month", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Once {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Once", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Week {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Week", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Year {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_RepeatingDateDefinition__FrequencyUnitEnum___Year", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Bogger {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Bogger", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___File {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___File", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Marker {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Marker", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___ResourceNameAndLocation {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___ResourceNameAndLocation", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Shovel {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Shovel", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Text {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Text", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Truck {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ResourceAnimationDefinition__ResourceDataType___Truck", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ScenarioConfigurations___Surface {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ScenarioConfigurations___Surface", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ScenarioConfigurations___SurfaceAndUnderground {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ScenarioConfigurations___SurfaceAndUnderground", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_ScenarioConfigurations___Underground {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_ScenarioConfigurations___Underground", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Elevation____Activated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Elevation____Activated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Elevation____Completed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Elevation____Completed", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Group____Activated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Group____Activated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Group____Completed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Group____Completed", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___None____Activated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___None____Activated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___None____Completed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___None____Completed", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Object____Activated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Object____Activated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Object____Completed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Object____Completed", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Polygon____Activated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Polygon____Activated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventElementEnum___Polygon____Completed {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventElementEnum___Polygon____Completed", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___Date {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___Date", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___LocationActivated {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___LocationActivated", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___LocationComplete {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___LocationComplete", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___PeriodComplete {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___PeriodComplete", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___QuantityPercentageComplete {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___QuantityPercentageComplete", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___QuantityReached {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___QuantityReached", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___ScheduleStart {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___ScheduleStart", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___StockpileEmpty {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___StockpileEmpty", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingEventType___StockpileFull {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingEventType___StockpileFull", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Days {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Days", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Hours {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Hours", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Months {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Months", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Weeks {
            get {
                return ResourceManager.GetString("enum_MineSched_Model_SchedulingPeriodDefinition__TimeUnitType___Weeks", resourceCulture);
            }
        }
    }
}
