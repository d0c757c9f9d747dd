/*
 * Builds an uploader from the arguments and uploads only when they are valid; any exception is
 * swallowed, so the process exits without reporting it.
 */
#region Usings

using System;
using System.Windows.Forms;

#endregion Usings

namespace Zalsalor.SharedComponents.Utilities.Logging
{
    internal static class Program
    {
        #region Methods

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                UsageUploader uploader = new UsageUploader(args);
                if (uploader.IsValid)
                    uploader.DoUpload();
            }
            catch (Exception) // do not bother to notify users of non-fatal errors
            {
            }
        }
        #endregion Methods
    }
}
