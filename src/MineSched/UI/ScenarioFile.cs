/*
 * Wraps a scenario path for listing, paired with an optional FileResult that is assigned after
 * construction. That result drives both the status text and the sort order. Until it is set,
 * Summary reports that verification is in progress and LastWriteTime is the default DateTime. The
 * comparers order entries newest first.
 */
using System;
using System.IO;
using MineSched.Util.Localization;
using MineSched.Util.IO;

namespace MineSched.UI
{
    public class ScenarioFile : IComparable, IComparable<ScenarioFile>
    {
        public ScenarioFile(string filename)
        {
            // Null and empty paths are both rejected, so Filename is never empty after
            // construction.
            if (string.IsNullOrEmpty(filename))
            {
                throw new InvalidOperationException("Cannot list a null scenario.");
            }
            Filename = filename;
            QueryResult = null; 
        }

        public string Filename { get; private set; }
        public string ShortFilename
        {
            get
            {
                if (String.IsNullOrEmpty(Filename)) return String.Empty;
                return System.IO.Path.GetFileNameWithoutExtension(Filename);
            }
        }

        public FileResult QueryResult { get; set; }
        public bool HasResult { get { return !(QueryResult == null); } }
        public DateTime LastWriteTime
        {
            get
            {
                // The default DateTime is the minimum value, so unverified entries sort after
                // every verified one.
                if (!HasResult) return new DateTime();
                return QueryResult.FileInfo.LastWriteTime;
            }
        }

        public string Summary
        {
            get
            {
                if (HasResult)
                {
                    var fileInfo = QueryResult.FileInfo;
                    // A missing file is reported as not found when its drive is local or still
                    // present, and otherwise the drive is reported unreachable.
                    if ((fileInfo != null) && (fileInfo.Exists))
                    {
                        var dateTimeFormat = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat;
                        // Joins the culture's short date and short time patterns so the saved-on
                        // text shows both.
                        string dateTimeFormatString = string.Format("{0} {1}", dateTimeFormat.ShortDatePattern, dateTimeFormat.ShortTimePattern);
                        return Localizer.Format(() => Properties.Resources.OpenScenarioForm_FileSavedOn, fileInfo.LastWriteTime.ToString(dateTimeFormatString));
                    }
                    else if (QueryResult.IsLocalDrive)
                    {
                        return Localizer.Format(() => Properties.Resources.OpenScenarioForm_FileNotFound);
                    }
                    else if (QueryResult.PathDriveExists)
                    {
                        return Localizer.Format(() => Properties.Resources.OpenScenarioForm_FileNotFound);
                    }
                    return Localizer.Format(() => Properties.Resources.OpenScenarioForm_DriveUnreachable);
                }
                
                return Localizer.Format(() => Properties.Resources.OpenScenarioForm_VerifyingFile);
            }
        }

        public int ImageIndex
        {
            get { return 0; }
        }

        public int CompareTo(object obj)
        {
            if (obj != null)
            {
                // Anything that is not a ScenarioFile becomes null through the as cast, so, like
                // null, it yields -1.
                return CompareTo(obj as ScenarioFile);
            }
            return -1;
        }

        public int CompareTo(ScenarioFile other)
        {
            // A later write time returns -1, which puts newer files first; for example, a file
            // saved at noon precedes one saved at nine.
            if ((other == null) || (LastWriteTime > other.LastWriteTime))
            {
                return -1;
            }
            if (LastWriteTime == other.LastWriteTime)
            {
                return 0;
            }
            return 1;
        }
    }
}
