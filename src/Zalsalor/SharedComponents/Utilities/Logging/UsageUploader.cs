/*
 * Gathers files matching InclusionFilters from the source directory, packs them into one uniquely
 * named zip there, deletes the originals and sends the zip by FTP, falling back to a mailto draft
 * and finally to a message. The constructor parses Options and makes the source directory current,
 * which the relative names used later rely on. DoUpload sets the order: CreateZipFile, which calls
 * GetFilesToInclude and through it GetFilesToExclude, then TryFtpUpload with a connection from
 * GetFtpConnection, then TryEmailUpload. Each step swallows its own exceptions and reports through
 * its return value.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;

using EnterpriseDT.Net.Ftp;

#endregion Usings

namespace Zalsalor.SharedComponents.Utilities.Logging
{
    public sealed class UsageUploader
    {
        #region Constants

        /// <summary>
        /// GetFilesToInclude searches the source directory with each pattern in turn.
        /// </summary>
        private static readonly string[] InclusionFilters = { "*.deblog", "*.dmp" };

        // Upload email address
        private const string UploadEmail = "usage-logging@uploads.example";

        // ftp site we send our uploaded log files to
        private const string FtpServer = "ftp.uploads.example";
        private const string FtpUsername = "ftpuser";
        private const string FtpPassword = "<ftp-password>";
        private const string FtpUploadFolder = "/pub/incoming/usageLogs";

        #endregion Constants

        /// <summary>
        /// A bare file name, so the archive is saved in the current directory, which the
        /// constructor set to the source directory; TryFtpUpload then finds it there by pattern.
        /// </summary>
        private string _zipFileName;
        private readonly Options _options;

        #region Constructor

        public UsageUploader(string[] args)
        {
            _options = new Options(args);
            // Making the source directory current lets CreateZipFile add entries by bare file name
            // and save the archive beside them; with invalid options nothing changes, and Program
            // checks IsValid before calling DoUpload.
            if (_options.OptionsValid)
                Directory.SetCurrentDirectory(_options.SourceDirectory);
        }
        #endregion Constructor

        #region Methods

        private void ShowMessage(string message, string title)
        {
            // In silent mode no dialog is shown and the text goes to standard output instead.
            if (!_options.SilentMode)
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            else
                Console.WriteLine(message);
        }
        #endregion Methods

        #region Properties

        public bool IsValid
        {
            get { return _options.OptionsValid; }
        }
        #endregion Properties

        /// <summary>
        /// Turns each kept pattern into upper-cased full paths: a pattern naming an existing file,
        /// relative to the current directory, counts as that file, otherwise it is used as a search
        /// pattern in the source directory. A pattern that throws an access, argument or I/O error,
        /// such as one with invalid path characters, is skipped and the others still apply.
        /// </summary>
        private List<string> GetFilesToExclude()
        {
            List<string> exclusions = new List<string>();
            foreach (string pattern in _options.Exclusions)
            {
                if (String.IsNullOrEmpty(pattern)) continue;
                try
                {
                    if (File.Exists(pattern)) // this exclusion is a file
                    {
                        exclusions.Add(Path.GetFullPath(pattern).ToUpperInvariant());
                        continue;
                    }
                    // if it is not a file, it could be a fileNameFilter
                    foreach (string filePath in Directory.GetFiles(_options.SourceDirectory, pattern))
                        exclusions.Add(Path.GetFullPath(filePath).ToUpperInvariant());
                }
                catch (UnauthorizedAccessException) // do not bother to notify users of non-fatal errors
                {
                }
                catch (ArgumentException) // do not bother to notify users of non-fatal errors
                {
                }
                catch (IOException) // do not bother to notify users of non-fatal errors
                {
                }
            }
            return exclusions;
        }

        private IList<string> GetFilesToInclude()
        {
            // Exclusions is a List, so each lookup below is linear in the number of kept files.
            List<string> exclusions = GetFilesToExclude();
            // Keyed by upper-cased path so a file matching both filters is added once; the values
            // keep the path as found, which a case-sensitive file system needs.
            Dictionary<String, Object> dictionary = new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase);
            foreach (String pattern in InclusionFilters)
            {
                foreach (FileInfo fileInfo in new DirectoryInfo(_options.SourceDirectory).GetFiles(pattern))
                {
                    FileAttributes attributes = fileInfo.Attributes;
                    // A file is taken if its archive bit is set, for example Archive|ReadOnly.
                    // With -ignoreAttribute it is also taken when Normal is reported, which
                    // happens only for a file with no other attributes, so a file that is ReadOnly
                    // alone is still skipped.
                    if (FileAttributes.Archive == (attributes & FileAttributes.Archive) || (_options.IncludeNonArchived && FileAttributes.Normal == (attributes & FileAttributes.Normal)))
                    {
                        if (!exclusions.Contains(fileInfo.FullName.ToUpperInvariant()))                            
                            dictionary[fileInfo.FullName.ToUpperInvariant()] = fileInfo.FullName;
                    }
                }
            }
            // The values are stored as Object, hence the cast back to string.
            return dictionary.Values.Cast<string>().ToList();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private bool? CreateZipFile()
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    IList<string> fileNames = GetFilesToInclude();
                    if (null != fileNames && 0 < fileNames.Count)
                    {
                        do
                        {
                            // New GUID names are drawn until one names no existing file, so an
                            // archive still waiting in the directory is not overwritten.
                            _zipFileName = Guid.NewGuid().ToString() + ".zip";
                        } while (File.Exists(_zipFileName));

                        foreach (String fileName in fileNames)
                            zip.AddFile(Path.GetFileName(fileName));
                        zip.Save(_zipFileName);

                        // Originals are deleted only after Save returns, so a failed save leaves
                        // them in place for the next run.
                        foreach (String fileName in fileNames)
                            File.Delete(fileName);

                        return true;
                    }
                    return null;
                }
            }
            catch (Exception) // do not bother to notify users of non-fatal errors
            {
                return false;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static ExFTPConnection GetFtpConnection()
        {
            ExFTPConnection ftpConnection = new ExFTPConnection();
            try
            {
                ftpConnection.LicenseOwner = "<license-owner>";
                ftpConnection.LicenseKey = "<license-key>";

                ftpConnection.AutoLogin = true;
                // The settings name the server (and its port) that takes the logs.
                ftpConnection.ServerAddress = ConfigurationManager.AppSettings["FtpServer"] ?? FtpServer;
                ftpConnection.ServerPort = int.Parse(ConfigurationManager.AppSettings["FtpPort"] ?? "21", CultureInfo.InvariantCulture);
                ftpConnection.Timeout = 0;

                ftpConnection.UserName = FtpUsername;
                ftpConnection.Password = FtpPassword;

                ftpConnection.Connect();
                ftpConnection.TransferType = FTPTransferType.BINARY;
                ftpConnection.ChangeWorkingDirectory(FtpUploadFolder);
            }
            catch (Exception) // do not bother to notify users of non-fatal errors
            {
                ftpConnection.Dispose();
                ftpConnection = null;
            }
            return ftpConnection;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private bool TryFtpUpload()
        {
            try
            {
                using (ExFTPConnection ftpConnection = GetFtpConnection())
                {
                    if (null != ftpConnection)
                    {
                        ftpConnection.UploadMultiple(_options.SourceDirectory, "*.zip");

                        string[] zipFileNames = Directory.GetFiles(_options.SourceDirectory, "*.zip");
                        foreach (String fileName in zipFileNames)
                            File.Delete(fileName);
                    }
                    else
                        return false;
                }
            }
            catch (Exception) // do not bother to notify users of non-fatal errors
            {
                return false;
            }
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private bool TryEmailUpload()
        {
            if (!_options.SilentMode)
            {
                try
                {
                    StringBuilder commandLine = new StringBuilder();
                    commandLine.AppendFormat("mailto:{0}", UploadEmail);
                    commandLine.Append("?subject=Usage logs");
                    // Percent-escaping keeps spaces and characters such as & in the path from
                    // breaking the mailto URI; a null directory becomes empty.
                    commandLine.AppendFormat("&body=Please attach all zip files in the directory {0} to this email and press send.", Uri.EscapeDataString(_options.SourceDirectory ?? String.Empty));

                    using (Process process = new Process())
                    {
                        process.StartInfo.FileName = commandLine.ToString();
                        process.StartInfo.UseShellExecute = true;
                        process.StartInfo.RedirectStandardOutput = false;
                        process.Start();
                    }
                }
                catch (Exception) // do not bother to notify users of non-fatal errors
                {
                    return false;
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Runs zip, then FTP, then email, stopping at the first that works, and reports the
        /// outcome. Returns true when nothing needed uploading, false after a compression failure,
        /// and otherwise whether FTP or, failing that, email succeeded; a success by email shows no
        /// message.
        /// </summary>
        public bool DoUpload()
        {
            bool? result = CreateZipFile();
            if (null == result) return true;

            if (result.Value)
            {
                // result is reused, so its final value comes from whichever upload step ran last.
                result = TryFtpUpload();
                if (!result.Value)
                {
                    result = TryEmailUpload();
                    if (!result.Value)
                    {
                        String message = String.Format(CultureInfo.InvariantCulture, Properties.Resources.Message_ErrorUploadingLogs, _options.SourceDirectory, UploadEmail);
                        ShowMessage(message, Properties.Resources.Caption_UploadFailed);
                    }
                }
                else
                    ShowMessage(Properties.Resources.Message_UpoadSuccessful, Properties.Resources.Caption_UploadSuccessful);
            }
            else
            {
                String message = String.Format(CultureInfo.InvariantCulture, Properties.Resources.Message_ErrorCompressingLogs, _options.SourceDirectory, UploadEmail);
                ShowMessage(message, Properties.Resources.Caption_UploadFailed);
            }

            return result.GetValueOrDefault();
        }
    }
}
