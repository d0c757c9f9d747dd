namespace Zalsalor.SharedComponents.Utilities.Logging.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The uploader's texts, from Resources.resx.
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
                    resourceMan = new ResourceManager("Zalsalor.SharedComponents.Utilities.Logging.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Caption_UploadFailed
        {
            get { return ResourceManager.GetString("Caption_UploadFailed", Culture); }
        }

        internal static string Caption_UploadSuccessful
        {
            get { return ResourceManager.GetString("Caption_UploadSuccessful", Culture); }
        }

        internal static string Message_ErrorCompressingLogs
        {
            get { return ResourceManager.GetString("Message_ErrorCompressingLogs", Culture); }
        }

        internal static string Message_ErrorUploadingLogs
        {
            get { return ResourceManager.GetString("Message_ErrorUploadingLogs", Culture); }
        }

        internal static string Message_UpoadSuccessful
        {
            get { return ResourceManager.GetString("Message_UpoadSuccessful", Culture); }
        }
    }
}
