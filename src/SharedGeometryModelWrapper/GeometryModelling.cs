using System;
using Minesched.Tcl;
using SharedUtilitiesManaged;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// Start-up of the geometry model: the host's UI manager and shared utilities it reports to.
    /// </summary>
    public static class GeometryModelling
    {
        private static SharedUIManager _appUtils;
        private static SharedUtilitiesWrapper _utilities;
        private static string _translationsDirectory;

        public static void SetAppUtils(SharedUIManager appUtils)
        {
            _appUtils = appUtils;
        }

        public static void SetSharedUtilitiesWrapper(SharedUtilitiesWrapper utilities)
        {
            _utilities = utilities;
        }

        /// <summary>
        /// The stand-in's plugins (its own text format and the GEMS folder database) are built in.
        /// </summary>
        public static void EnsurePluginsLoaded()
        {
        }

        public static void InitPlugins()
        {
        }

        public static void InitTranslations(string translationsDirectory)
        {
            _translationsDirectory = translationsDirectory;
        }

        /// <summary>
        /// Hands an error of the model on to the host's shared utilities as a severe message.
        /// </summary>
        internal static void ReportError(Exception exception)
        {
            if (_utilities != null)
            {
                _utilities.DisplayMessage(SSIMSG_SEVERITY.SSIMSG_SEVERE, exception.Message);
            }
        }
    }

    /// <summary>
    /// Raised by the geometry model when geometry or a workspace can't be used.
    /// </summary>
    public class GeometryException : Exception
    {
        public GeometryException(string message)
            : base(message)
        {
        }

        public GeometryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
