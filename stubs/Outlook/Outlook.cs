// Stand-in for the Microsoft Outlook interop (Outlook is a host program and Mono has no COM): a plain
// mail application with the members the UI calls. A mail item that is displayed or sent is written
// as a MIME message (.eml, attachments in base64) to the user's temp folder, where a mail program
// can open it; the path is kept in MailItem.SavedPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Holds only the enum values the UI uses, and keeps no mail session: Logon and Logoff do
    /// nothing, and GetNamespace ignores its argument.
    /// </summary>
    public enum OlItemType
    {
        olMailItem = 0,
    }

    public enum OlAttachmentType
    {
        olByValue = 1,
    }

    public class Application
    {
        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class NameSpace
    {
        public void Logon(object profile, object password, object showDialog, object newSession)
        {
        }

        public void Logoff()
        {
        }
    }

    public class Attachments : List<string>
    {
        public void Add(object source, object type, object position, object displayName)
        {
            Add(source.ToString());
        }
    }

    public class MailItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public Attachments Attachments { get; } = new Attachments();
        public string SavedPath { get; private set; }

        public void Display(object modal)
        {
            Send();
        }

        public void Send()
        {
            const string boundary = "----=_MailItem_Part";
            var text = new StringBuilder();
            text.Append("To: ").Append(To).Append("\r\n");
            if (!string.IsNullOrEmpty(CC))
                text.Append("Cc: ").Append(CC).Append("\r\n");
            if (!string.IsNullOrEmpty(BCC))
                text.Append("Bcc: ").Append(BCC).Append("\r\n");
            text.Append("Subject: ").Append(Subject).Append("\r\n");
            text.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
            text.Append("X-Unsent: 1\r\nMIME-Version: 1.0\r\n");
            text.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            text.Append("--").Append(boundary).Append("\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n");
            text.Append(Body).Append("\r\n");
            foreach (string file in Attachments)
            {
                text.Append("--").Append(boundary).Append("\r\n");
                text.Append("Content-Type: application/octet-stream; name=\"").Append(Path.GetFileName(file)).Append("\"\r\n");
                text.Append("Content-Transfer-Encoding: base64\r\n");
                text.Append("Content-Disposition: attachment; filename=\"").Append(Path.GetFileName(file)).Append("\"\r\n\r\n");
                text.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            text.Append("--").Append(boundary).Append("--\r\n");

            SavedPath = Path.Combine(Path.GetTempPath(), string.Format("mail-{0:yyyyMMdd-HHmmss-fff}.eml", DateTime.Now));
            File.WriteAllText(SavedPath, text.ToString());
        }
    }
}
