/*
 * Holds the workbook-related settings: a nested AdvancedSettings object and a bindable list of
 * external workbooks, plus three plain values for the last selected workbook, the last selected
 * internal sheet and auto-reload. Both objects are created in the constructor and exposed without
 * setters, so callers change them in place instead of replacing them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MineSched.Model
{
    [Serializable]
    public class AdvancedWorkbookSettings
    {
        private AdvancedSettings advancedSettings;
        private BindingList<ManagedWorkbook> externalsList;

        /// <summary>
        /// Creating both members here keeps the two getters from ever returning null for an
        /// instance built through this constructor.
        /// </summary>
        public AdvancedWorkbookSettings()
        {
            advancedSettings = new AdvancedSettings();
            externalsList = new BindingList<ManagedWorkbook>();
        }
        public event EventHandler AdvancedWorkbookSettingsChanged;

        public AdvancedSettings AdvancedSettings
        {
            get {
                return advancedSettings;
            }
        }

        public BindingList<ManagedWorkbook> ExternalWorkbooks
        {
            get
            {
                return externalsList;
            }
        }

        public string LastSelectedWorkbookName
        {
            get;
            set;
        }

        public string LastSelectedInternalSheetName
        {
            get;
            set;
        }

        public bool AutoReloadLinkedWorkbooks
        {
            get;
            set;
        }

        private void OnAdvancedWorkbookSettingsChanged()
        {
            // The null check avoids a NullReferenceException when no handler has subscribed.
            if (AdvancedWorkbookSettingsChanged != null)
            {
                AdvancedWorkbookSettingsChanged(this, EventArgs.Empty);
            }
        }

    }

}
