/*
 * Holds the settings for one custom CSV report: an output folder, a description, a second line,
 * and a date format that is stored in MineSched form and converted to a .NET format each time it
 * is read. EnsureReportFilePath joins the folder and file name, forces a csv extension and creates
 * the containing directory, so the returned path is ready to write to.
 */
using System.IO;
using MineSched.Util;
using MineSched.Util.IO;

namespace MineSched.Logic.Outputs.CustomReports {
    public class CustomReportsOutputParams
    {
        private readonly string outputFolder;
        private readonly string description;
        private readonly string line2;
        private readonly string dateFormat;

        public CustomReportsOutputParams(string outputFolder, string description, string line2, string dateFormat)
        {
            this.outputFolder = outputFolder;
            this.description = description;
            this.line2 = line2;
            this.dateFormat = dateFormat;
        }

        public string EnsureReportFilePath(string csvFilename)
        {
            // If csvFilename is already a rooted path, Path.Combine returns it unchanged and
            // OutputFolder is ignored.
            var filePath = FileTools.EnsureHasExtension(Path.Combine(OutputFolder, csvFilename), "csv");

            var directory = Path.GetDirectoryName(filePath);
            // GetDirectoryName can return null or an empty string for a root or bare path; those
            // cases skip CreateDirectory, which does nothing when the folder already exists.
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            return filePath;
        }

        public string OutputFolder
        {
            get
            {
                return outputFolder;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        public string Line2
        {
            get
            {
                return line2;
            }
        }

        /// <summary>
        /// As a string suitable for XL
        /// </summary>
        public string DateFormat
        {
            get
            {
                // The conversion runs on every read, while MineSchedDateFormat returns the stored
                // text unconverted.
                return DateTimeHelper.MineSchedFormatToDotNetFormat(dateFormat);
            }
        }

        public string MineSchedDateFormat
        {
            get { return dateFormat; }
        }
    }
}
