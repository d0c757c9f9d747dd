/*
 * Writes an error log for an exception, asks the user in a form whether to send a report, and
 * emails it if they confirm; a failure along the way is shown in a dialog instead.
 */
using System;
using System.Net.Mail;
using System.IO;
using MineSched.Util.IO;
using MineSched.UI.DX;
using DevExpress.XtraEditors;
using MineSched.UI.Properties;
using MineSched.UI.Utils;

namespace MineSched.UI.ErrorHandling
{
    public static class ErrorHandler
    {
        static string ErrorLogFilename { get { return "minesched_error.log"; } }

        public static string GetTempLogFilename()
        {
            // The temporary file only supplies a directory, and the log goes there under a fixed
            // name.
            using (var temp = new TempFile())
                return Path.Combine(Path.GetDirectoryName(temp.Filename), ErrorLogFilename);
        }

        public static void HandleException(ErrorLogBuilder builder, Exception e)
        {
            var logFilename = GetTempLogFilename();

            try
            {
                builder.WriteLog(logFilename);

                var sendReport = false;

                using (var f = new ErrorReportForm(logFilename, e.Message))
                {
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        sendReport = true;
                }

                if (sendReport)
                {
                    var reportSender = new ErrorReportEmailSender(e, logFilename, builder.DebugScenarioFilename);
                    reportSender.Send();
                }
            }
            catch (Exception exception)
            {
                // Errors from writing the log, showing the form or sending end here and are not
                // rethrown; the dialog gets the log path and the message.
                VistaDialog.ShowFromXML(() => DialogResources.ErrorReporting_CantCreateLog, new string[] { logFilename, exception.Message });
            }
        }
    }
}
