/*
 * Builds a support email for an error report: the recipient is the support address for the user's
 * geographic region, or the unknown region's address if that one is empty, and the subject carries
 * a random ID. Send first tries to open an Outlook message whose body holds localized helpdesk
 * text plus the log file contents, with the log and optional scenario attached. If anything in
 * that Outlook path throws, the user is told to attach the log by hand and a mailto link with no
 * body or attachments is opened instead. GetErrorMessage is a separate static helper that reduces
 * an exception chain to a one-line summary.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using MineSched.UI.Properties;
using MineSched.UI.DX;
using MineSched.Util.Scripting;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.ErrorHandling
{
  internal class ErrorReportEmailSender
  {
    private const int MaximumSubjectLength = 128;

    private readonly Exception exception;
    private readonly String errorFileName;
    private readonly String scenarioFilename;

    public ErrorReportEmailSender(Exception exception, String errorFileName, String scenarioFilename)
    {
      this.exception = exception;
      this.errorFileName = errorFileName;
      this.scenarioFilename = scenarioFilename;
    }


    /// <summary>
    /// Open an email containing the log-file as an attachment
    /// </summary>
    public void Send()
    {
      var region = SupportRegions.GetCountry(EnvironmentHelper.GetUserGeoID()).Region;

      // If the user is from a country that doesn't have an email address use the undefined region's address
      var supportRegionEmail = region.Email;
      if (String.IsNullOrEmpty(supportRegionEmail))
          supportRegionEmail = SupportRegions.UnknownRegion.Email;

      var random = new Random();
      // The upper bound is exclusive, so the ID is a five-digit number from 10000 to 49999; it is
      // not checked for uniqueness.
      var errorId = random.Next(10000, 50000);

      var errorSubject = "MineSched Support Email: " + errorId;
      if (errorSubject.Length > MaximumSubjectLength)
          errorSubject = string.Format("{0}...", errorSubject.Substring(0, 125));

      try
      {
        // The body is built inside the try, so a failure while looking up the region text also
        // falls through to the mailto path.
        CreateOutlookEmail(supportRegionEmail, string.Empty, string.Empty, errorSubject, GetMessageBody());
      }
      catch (Exception)
      {
        VistaDialog.ShowFromXML(() => DialogResources.ErrorReporting_ManuallyAttachLog);
        CreateAlternativeEmail(supportRegionEmail, string.Empty, string.Empty, errorSubject);
      }
    }


    /// <summary>
    /// Open an email in Outlook with the log file (and scenario, if any) attached
    /// </summary>
    private void CreateOutlookEmail(string to, string cc, string bcc, string subject, string body)
    {
      var oApp = new Application();
      var oNS = oApp.GetNamespace("mapi");

      // Missing.Value leaves profile and password unspecified; the two true arguments ask Outlook
      // to show its logon dialog if needed and to start a new session.
      oNS.Logon(Missing.Value, Missing.Value, true, true);

      var oMsg = (MailItem) oApp.CreateItem(OlItemType.olMailItem);
      oMsg.Subject = subject;
      oMsg.Body = body;

      // The log always goes in position 1 and the scenario, when present, in position 2; both are
      // copied into the message by value.
      oMsg.Attachments.Add(errorFileName, OlAttachmentType.olByValue, 1, errorFileName);

      if (!String.IsNullOrEmpty(scenarioFilename))
      {
        oMsg.Attachments.Add(scenarioFilename, OlAttachmentType.olByValue, 2, scenarioFilename);
      }

      oMsg.To = to;
      oMsg.CC = cc;
      oMsg.BCC = bcc;

      // False shows the draft without blocking, so the user reviews and sends it; the session is
      // logged off right after.
      oMsg.Display(false);

      oNS.Logoff();

      oMsg = null;
      oNS = null;
      oApp = null;
    }


    /// <summary>
    /// Load log file contents
    /// </summary>
    private string LoadLogFileContents()
    {
      var content = string.Empty;

      // On a read failure the user sees the file name and error, and the email is still created,
      // with an empty log section in its body.
      try
      {
       content = File.ReadAllText(errorFileName);
      }
      catch (Exception ex)
      {
        VistaDialog.ShowFromXML(() => DialogResources.ErrorReporting_CantOpenLog, errorFileName, ex.Message);
      }

      return content;
    }


    /// <summary>
    /// Open an email by specifying a mailto:// string and opening it with the default email client
    /// </summary>
    private static void CreateAlternativeEmail(string to, string cc, string bcc, string subject)
    {
      // cc and bcc are always empty from Send; if no handler can start the link, the user is shown
      // the address to write to by hand.
      try
      {
        // http://www.faqs.org/rfcs/rfc2368.html
        Process.Start(string.Format("mailto://{0}?cc={1}&bcc={2}&subject={3}", to, cc, bcc, subject));
      }
      catch (Exception)
      {
        VistaDialog.ShowFromXML(() => DialogResources.ErrorReporting_CantSendEmail, to);
      }
    }


    /// <summary>
    /// Example: an exception whose innermost cause has the message "Index out of range.\nDetails"
    /// and top frame Foo.Bar gives "Index out of range in Foo.Bar". A null exception gives an empty
    /// string.
    /// </summary>
    public static string GetErrorMessage(Exception ex)
    {
      if (ex != null)
      {
        var innerMostException = ex;

        while (innerMostException.InnerException != null)
        {
          innerMostException = innerMostException.InnerException;
        }

        string message = "";
        if (innerMostException is TclException)
        {
          TclException tclException = (TclException)innerMostException;
          message = tclException.TclMessage;
          // Only the first Tcl stack entry is used; if it names an existing file, just its file
          // name is appended, otherwise the entry as written.
          if (tclException.TclStackTrace.Count > 0)
          {
            string file = tclException.TclStackTrace[0];
            if (file.Length > 0)
            {
              if (File.Exists(file))
              {
                message += " in " + Path.GetFileName(file);
              }
              else
              {
                message += " in " + file;
              }
            }
          }
        }
        else
        {
          // Only the first line is kept and one trailing period dropped, so " in ..." reads as one
          // sentence.
          message = innerMostException.Message.Split('\n')[0];
          if (message.EndsWith("."))
          {
            message = message.Substring(0, message.Length - 1);
          }

          var trace = new StackTrace(innerMostException);
          var frame = trace.GetFrame(0);

          if (frame != null)
            message += " in " + frame.GetMethod().DeclaringType + "." + frame.GetMethod().Name;
        }
        return message;
      }
      else
      {
        return "";
      }
    }

    //-------------------------------------------
    //   Internal Helper Methods
    //-------------------------------------------

    #region Internal Helper Methods


    private string GetMessageBody()
    {
      var supportRegion = SupportRegions.GetCountry(EnvironmentHelper.GetUserGeoID()).Region;
      var supportRegionEmailText = SupportRegions.GetLocalisedSupportRegionHelpdeskText(supportRegion);
      var logFile = LoadLogFileContents();

      return Localizer.Format(() => Resources.ErrorHandling_EmailTemplate_Format, supportRegionEmailText, logFile);
    }

    #endregion

  }
}
