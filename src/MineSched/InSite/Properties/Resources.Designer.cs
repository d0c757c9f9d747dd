namespace MineSched.InSite.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The InSite messages, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MineSched.InSite.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string InSiteIntegration_BudgetForcastUpload_WrongDataTypeError
        {
            get { return ResourceManager.GetString("InSiteIntegration_BudgetForcastUpload_WrongDataTypeError", Culture); }
        }

        internal static string InSiteIntegration_BudgetForcastUpload_ZipFileNotFoundError
        {
            get { return ResourceManager.GetString("InSiteIntegration_BudgetForcastUpload_ZipFileNotFoundError", Culture); }
        }

        internal static string InSiteIntegration_GetInstancesError_Format
        {
            get { return ResourceManager.GetString("InSiteIntegration_GetInstancesError_Format", Culture); }
        }

        internal static string InSiteIntegration_GetMappingsError
        {
            get { return ResourceManager.GetString("InSiteIntegration_GetMappingsError", Culture); }
        }

        internal static string InSiteIntegration_InstanceListTimeoutError
        {
            get { return ResourceManager.GetString("InSiteIntegration_InstanceListTimeoutError", Culture); }
        }

        internal static string InSiteIntegration_NoODataServiceError
        {
            get { return ResourceManager.GetString("InSiteIntegration_NoODataServiceError", Culture); }
        }
    }
}
