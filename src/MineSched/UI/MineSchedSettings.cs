/*
 * Holds the user's window positions and sizes, recent scenario list, culture, licensing and
 * configuration settings, and stores them with XmlSerializer in MineSchedOptions.xml under the
 * per-user application data folder. Load reads that file or falls back to defaults on any failure,
 * and Save overwrites it. Callers load a fresh copy, change it and save it back, as
 * ImportExportManager does after each load. It also builds default folder paths under the public
 * user folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Xml.Serialization;
using MineSched.UI.Licencing;
using MineSched.Graphics3D;
using MineSched.UI.Configuration;

namespace MineSched.UI
{
    /// <summary>
    /// The root element is MineSchedOptions, and each public property with a getter and setter
    /// becomes a child element.
    /// </summary>
    [XmlRootAttribute("MineSchedOptions", IsNullable = false)]
	public class MineSchedSettings
	{
        /// <summary>
        /// Cached path to the settings file, worked out on the first read of
        /// MineSchedSettingsXmlFile.
        /// </summary>
        private static string mineSchedSettingsXmlFile;

        /// <summary>
        /// Newest entry first; it is filled from XML only through the RecentScenarioFiles setter.
        /// </summary>
        private readonly List<string> recentScenarioFiles = new List<string>();

        /// <summary>
        /// XmlSerializer also runs this constructor before reading, so any element missing from the
        /// file keeps these defaults.
        /// </summary>
        public MineSchedSettings()
        {
            this.MainWindowLocation = new System.Drawing.Point(10, 10);
			this.MainWindowSize = new System.Drawing.Size(1005, 730);
			this.MainWindowState = FormWindowState.Maximized;
			this.WorkbooksFormSize = new System.Drawing.Size(1000, 700);

            this.Licencing = new Settings();

            this.Configuration = new ConfigurationSettings();
        }

        #region Properties

        /// <summary>
        /// Written as repeated RecentScenario elements. The setter appends rather than replaces,
        /// and a null value is ignored. The getter returns a new array, so changing it does not
        /// change the list.
        /// </summary>
        [XmlElement("RecentScenario")]
        public string[] RecentScenarioFiles
        {
            get { return this.recentScenarioFiles.ToArray(); }
            set
            {
                if (value != null)
                {
                    this.recentScenarioFiles.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Gives the entry added most recently, or an empty string when the list is empty.
        /// </summary>
        public string LastScenarioName
        {
            get 
            {
                if (this.recentScenarioFiles.Count > 0)
                    return this.recentScenarioFiles[0];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public DateTime? ApplicationExpiry
        {
            get { return null; }
        }

        public Point MainWindowLocation
        {
            get;
            set;
        }

        public Size MainWindowSize
        {
            get;
            set;
        }

        public FormWindowState MainWindowState
        {
            get;
            set;
        }

        private string defaultNewScenarioFolder;
        /// <summary>
        /// A stored value that is null, empty or whitespace falls back to PUBLIC\company\product,
        /// computed on each read and never stored. Because the getter returns the fallback, Save
        /// writes that computed path to the file.
        /// </summary>
        public string DefaultNewScenarioFolder
        {
            get
            {
                if (string.IsNullOrWhiteSpace(defaultNewScenarioFolder))
                {
                    return GetDefaultNewScenarioFolder(MineSched.Reflection.ProductInfo.FromCallingAssembly());
                }

                return defaultNewScenarioFolder;
            }
            set
            {
                defaultNewScenarioFolder = value;
            }
        }

        public Point WorkbooksFormLocation
        {
            get;
            set;
        }

        public Size WorkbooksFormSize
        {
            get;
            set;
        }

        public string WorkbooksFormSelectedSheet
        {
            get;
            set;
        }

        public Point TempWorkbookFormLocation
        {
            get;
            set;
        }

        public Size TempWorkbookFormSize
        {
            get;
            set;
        }

        public Point DevAutoToleranceFormLocation
        {
            get;
            set;
        }

        public Point DevLayersFormLocation
        {
            get;
            set;
        }

        public Size DevLayersFormSize
        {
            get;
            set;
        }

        public string CustomCulture
        {
            get;
            set;
        }

        public Settings Licencing 
        {
            get;
            set;
        }

        public ConfigurationSettings Configuration
        {
            get;
            set;
        }

        public static string MineSchedSettingsXmlFile
        {
            get
            {
                if (mineSchedSettingsXmlFile == null)
                {
                    mineSchedSettingsXmlFile = Path.Combine(Application.UserAppDataPath, "MineSchedOptions.xml");
                }

                return mineSchedSettingsXmlFile;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removing first keeps the list free of duplicates; for example, adding B to [A, B, C]
        /// gives [B, A, C]. The list has no size limit.
        /// </summary>
        public void AddRecentScenario(string filename)
        {
            this.RemoveRecentScenario(filename);
			this.recentScenarioFiles.Insert(0, filename);
		}

        public void RemoveRecentScenario(string filename)
        {
            // String comparison is case-sensitive, so a path with different casing counts as a
            // separate entry.
            if (this.recentScenarioFiles.Contains(filename))
				this.recentScenarioFiles.Remove(filename);
        }

        /// <summary>
        /// Any exception, such as a missing file or malformed XML, quietly gives a default settings
        /// object.
        /// </summary>
        public static MineSchedSettings Load()
        {
            MineSchedSettings settings;
            try
            {
                using (TextReader reader = new StreamReader(MineSchedSettingsXmlFile))
                {
                    var serializer = new XmlSerializer(typeof(MineSchedSettings));
                    settings = (MineSchedSettings)serializer.Deserialize(reader);
                }
            }
            catch
            {
                settings = new MineSchedSettings();
            }

            return settings;
        }

        /// <summary>
        /// Replaces the whole file; unlike Load, any exception here reaches the caller.
        /// </summary>
        public static void Save(MineSchedSettings settings)
        {
            var serializer = new XmlSerializer(typeof(MineSchedSettings));
            using (TextWriter writer = new StreamWriter(MineSchedSettingsXmlFile))
            {
                serializer.Serialize(writer, settings);
            }
        }

        /// <summary>
        /// For example, with PUBLIC set to C:\Users\Public this gives
        /// C:\Users\Public\company\product\version folder\demo_data.
        /// </summary>
        public string GetDemoDataFolder(MineSched.Reflection.ProductInfo productInfo)
        {
            string parentFolderName = GetDemoDataParentFolderName(productInfo);
            string publicDirectory = GetPublicDirectory();
            return Path.Combine(publicDirectory, productInfo.ShortCompanyName, productInfo.ShortProductName, parentFolderName, "demo_data");
        }

        /// <summary>
        /// Version 1.2.3 with no release type gives "1.2.3"; with release type Beta and
        /// ConfigurationId 4 it gives "1.2.3_Beta_4". A ConfigurationId of zero or less is left
        /// out, and it is never added when the release type is empty.
        /// </summary>
        private static string GetDemoDataParentFolderName(MineSched.Reflection.ProductInfo productInfo)
        {
            string releaseTypeName = productInfo.ReleaseTypeName;
            if (string.IsNullOrEmpty(releaseTypeName))
            {
                return string.Format("{0}.{1}.{2}", productInfo.MajorVersion, productInfo.MinorVersion, productInfo.RevisionVersion);
            }

            string folderName = string.Format("{0}.{1}.{2}_{3}", productInfo.MajorVersion, productInfo.MinorVersion, productInfo.RevisionVersion, releaseTypeName);
            if (productInfo.ConfigurationId > 0)
            {
                folderName = string.Format("{0}_{1}", folderName, productInfo.ConfigurationId);
            }

            return folderName;
        }

        private string GetDefaultNewScenarioFolder(MineSched.Reflection.ProductInfo productInfo)
        {
            string publicDirectory = GetPublicDirectory();
            return Path.Combine(publicDirectory, productInfo.ShortCompanyName, productInfo.ShortProductName);
        }

        private static string GetPublicDirectory()
        {
            // The PUBLIC environment variable is used when set; if it is unset or blank, a fixed
            // path is used instead.
            string publicDirectory = Environment.GetEnvironmentVariable("PUBLIC");
            if (string.IsNullOrWhiteSpace(publicDirectory))
            {
                publicDirectory = "C:\\Users\\Public";
            }

            return publicDirectory;
        }
        #endregion
    }
}
