/*
 * Holds serializable output settings for standard reports: a CSV folder and prefix, an MS Access
 * database file and table prefix, an ODBC source and table prefix, and a haulage output folder.
 * The constructor seeds the prefixes and database file from the static defaults. Each setter
 * stores its value and raises PropertyChanged with the property name, even when the value is
 * unchanged. The event field is excluded from serialization.
 */
using System;
using System.ComponentModel;

namespace MineSched.Model
{
	[Serializable]
	public class StandardReportsSettings : INotifyPropertyChanged
	{
		#region Constructors
		public StandardReportsSettings()
		{
			this.CSVPrefix = DefaultCSVPrefix;
			this.MSAccessTableNamePrefix = DefaultTableNamePrefix;
			this.ODBCTableNamePrefix = DefaultTableNamePrefix;
			// The default file name becomes a FileReference through that type's explicit
			// conversion from string.
			this.MSAccessDatabase = (FileReference)DefaultMSAccessDatabaseFilename;
		}
		#endregion

		#region Public properties
		public static string DefaultCSVPrefix { get { return "results"; } }
		public static string DefaultTableNamePrefix { get { return "results"; } }
		public static string DefaultMSAccessDatabaseFilename { get { return "results_minesched.mdb"; } }

		public string CSVOutputFolder
		{
			get
			{
				// A null folder is replaced by an empty DirectoryReference before converting back
				// to string, so the conversion is never handed a null reference from here.
				return (string)(this.csvOutputFolder ?? (DirectoryReference)string.Empty);
			}
			set
			{
				// The incoming string, null included, is wrapped through DirectoryReference's
				// explicit conversion and is returned by the getter converted back to string.
				this.csvOutputFolder = (DirectoryReference)value;
				RaisePropertyChanged("CSVOutputFolder");
			}
		}

		public string CSVPrefix
		{
			get { return this.csvPrefix; }
			set
			{
				this.csvPrefix = value;
				RaisePropertyChanged("CSVPrefix");
			}
		}

		public FileReference MSAccessDatabase
		{
			get { return this.msAccessDatabase; }
			set
			{
				this.msAccessDatabase = value;
				RaisePropertyChanged("MSAccessDatabase");
			}
		}

		public string MSAccessTableNamePrefix
		{
			get { return this.msAccessTableNamePrefix; }
			set
			{
				this.msAccessTableNamePrefix = value;
				RaisePropertyChanged("MSAccessTableNamePrefix");
			}
		}


		public string ODBCTableNamePrefix
		{
			get { return this.odbcTableNamePrefix; }
			set
			{
				this.odbcTableNamePrefix = value;
				RaisePropertyChanged("ODBCTableNamePrefix");
			}
		}

		public ODBCSource ODBCSource
		{
			get { return this.odbcSource; }
			set
			{
				this.odbcSource = value;
				RaisePropertyChanged("ODBCSource");
			}
		}

		public string HaulageOutputFolder
		{
			// Unlike the prefix properties, which can return null, this getter reports an unset
			// folder as an empty string.
			get { return this.haulageOutputFolder ?? string.Empty; }
			set
			{
				this.haulageOutputFolder = value;
				RaisePropertyChanged("HaulageOutputFolder");
			}
		}
		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Subscribed handlers are not written out with the settings, so a deserialized instance
		/// starts with no listeners.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion

		private string csvPrefix;
		private DirectoryReference csvOutputFolder;
		private FileReference msAccessDatabase;
		private string msAccessTableNamePrefix;
		private string odbcTableNamePrefix;
		private ODBCSource odbcSource;
		private string haulageOutputFolder;
	}
}
