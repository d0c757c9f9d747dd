namespace MineSched.UI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WorkflowCaptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WorkflowCaptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MineSched.UI.Properties.WorkflowCaptions", typeof(WorkflowCaptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowCategories___DefineGeology {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowCategories___DefineGeology", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowCategories___PublishResults {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowCategories___PublishResults", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowCategories___SetupDevelopment {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowCategories___SetupDevelopment", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowCategories___SetupSchedule {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowCategories___SetupSchedule", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSectionGroups___Evaluate {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSectionGroups___Evaluate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSectionGroups___Locations {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSectionGroups___Locations", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSectionGroups___Movement {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSectionGroups___Movement", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSectionGroups___Precedences {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSectionGroups___Precedences", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSectionGroups___ProductionResources {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSectionGroups___ProductionResources", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Activities {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Activities", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Animations {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Animations", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Calendars {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Calendars", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Connections {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Connections", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___CreateSchedule {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___CreateSchedule", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___CustomReports {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___CustomReports", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Evaluate2D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Evaluate2D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Evaluate3D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Evaluate3D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___EvaluateDevelopment {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___EvaluateDevelopment", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___GanttCharts {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___GanttCharts", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___GeologicalModels {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___GeologicalModels", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___GeologicalValidate {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___GeologicalValidate", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___GraphicalResults {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___GraphicalResults", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___GraphicalSequencing {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___GraphicalSequencing", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Haulage {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Haulage", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___HaulageResults {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___HaulageResults", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___HaulageVelocitiesAssignment {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___HaulageVelocitiesAssignment", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Headings {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Headings", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Locations2D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Locations2D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Locations2D____Underground {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Locations2D____Underground", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Locations3D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Locations3D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___MaterialMovement {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___MaterialMovement", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ModelUpdates {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ModelUpdates", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Names {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Names", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___None {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___None", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Parameters {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Parameters", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ParametersDevelopment {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ParametersDevelopment", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Precedences2D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Precedences2D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Precedences3D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Precedences3D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesActivities2D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesActivities2D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesDevelopment {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesDevelopment", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesDevelopmentStockpiles {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesDevelopmentStockpiles", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D_Combined {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D_Combined", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D_Underground {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesProduction2D_Underground", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___ResourcesProduction3D {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___ResourcesProduction3D", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___StandardReports {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___StandardReports", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Targets {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Targets", resourceCulture);
            }
        }
        
        internal static string enum_MineSched_Logic_WorkflowSections___Tracking {
            get {
                return ResourceManager.GetString("enum_MineSched_Logic_WorkflowSections___Tracking", resourceCulture);
            }
        }
    }
}
