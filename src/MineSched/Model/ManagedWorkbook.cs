/*
 * Wraps a SpreadsheetGear workbook with the naming, change tracking and tab visibility the
 * application needs for it. The shown name comes from an explicit display name when one is set.
 * Otherwise it is the file-name part of FullName, which prefers the loaded workbook's own path and
 * falls back to Filename. Changed raises PropertyChanged only on a real transition, and
 * DisplayNameWithChangedStatus adds a marker while it is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using MineSched.Util.Localization;
using SpreadsheetGear;

namespace MineSched.Model
{
    public class ManagedWorkbook : ICloneable, INotifyPropertyChanged
    {
        private string displayName;
        private bool changed;

        public ManagedWorkbook()
        {
            Changed = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public static string MineSchedWorkbookName
        {
            get { return Localizer.Format(() => Properties.Resources.InternalWorkbookName, new object[0]); }
        }

        public IWorkbook Workbook { get; set; }
        public string Filename { get; set; }

        public bool Changed
        {
            get { return changed; }
            set
            {
                // Only a real transition notifies listeners, so assigning the current value again
                // raises nothing, including the constructor's false on a new instance.
                if (changed != value)
                {
                    changed = value;
                    RaisePropertyChanged("Changed");
                }
            }
        }

        public System.Drawing.Image Image { get; set; }

        public bool IsMineSched
        {
            get
            {
                bool internalWorkbook = false;

                if (!string.IsNullOrEmpty(DisplayName))
                {
                    // True only on an exact match with the formatted internal workbook name;
                    // reading DisplayName here can throw when no name, workbook or Filename is
                    // set.
                    internalWorkbook = (DisplayName == ManagedWorkbook.MineSchedWorkbookName);
                }

                return internalWorkbook;
            }
        }

        public string DisplayName
        {
            get
            {
                // With no explicit name this reads FullName, which throws
                // InvalidOperationException if neither a workbook nor Filename is set.
                return displayName ?? Path.GetFileName(FullName);
            }
            set
            {
                displayName = value;
            }
        }

        public string DisplayNameWithChangedStatus
        {
            get
            {
                var displayNameWithChangedStatus = DisplayName;
                if (changed)
                {
                    // For example "Plan.xlsx" becomes "Plan.xlsx *" while Changed is true.
                    displayNameWithChangedStatus += " *";
                }
                return displayNameWithChangedStatus;
            }
        }

        /// <summary>
        /// The FullName will be the path and filename for the MineSched version of the workbook.
        /// So this does not have to be the same as the Register file
        /// </summary>
        public string FullName
        {
            get 
            {
                // An explicit display name also takes over FullName, so setting one hides the
                // workbook path from this property.
                if (displayName == null)
                {
                    if (Workbook != null || this.Filename != null)
                    {
                        // A loaded workbook's own path wins over Filename when both are present.
                        return (Workbook == null ? this.Filename : Workbook.FullName);
                    }
                    else
                    {
                        throw new InvalidOperationException("No filename has been set for the external workbook.");
                    }
                }
                else
                {
                    return displayName;
                }
            }
        }

        public bool DisplayWorkbookTabs
        {
            // Without a workbook the getter reports false and the setter drops the value.
            get { return (Workbook == null) ? false : Workbook.WindowInfo.DisplayWorkbookTabs; }
            set { if (Workbook != null) Workbook.WindowInfo.DisplayWorkbookTabs = value; }
        }

        public string LastSelectedSheetName { get; set; }

        public object Clone()
        {
            return null;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
