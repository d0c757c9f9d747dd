/*
 * Holds the page and title options used when printing charts and reports, and raises
 * PropertyChanged whenever a public property setter runs. The constructor fills every option
 * through ResetToDefaults. AssignFrom copies another instance's values into this one.
 * GetPersistInfoXML and AssignFromPersistInfoXML save and restore only the orientation and the
 * three chart and report paging flags, as XML elements.
 */
using DevExpress.Utils;
using System;
using System.Drawing;
using System.Xml.Linq;
using System.ComponentModel;

namespace MineSched.UI.Printing
{
	public class PrintingSettings : INotifyPropertyChanged
	{
		public enum PageOrientation
		{
			Portrait,
			Landscape
		}
		/// <summary>
		/// Each read builds a new appearance object, so each settings instance that is reset gets
		/// its own copy and changing one never alters the shared default.
		/// </summary>
		public static AppearanceObjectEx DefaultTitleAppearance
		{
			get
			{
				AppearanceObjectEx appearanceObjectEx = new AppearanceObjectEx();
				appearanceObjectEx.Font = new Font("Segoe UI", 14f, FontStyle.Bold, GraphicsUnit.Point);
				appearanceObjectEx.BackColor = Color.White;
				appearanceObjectEx.ForeColor = Color.SteelBlue;
				return appearanceObjectEx;
			}
		}
		public static AppearanceObjectEx DefaultCaptionAppearance
		{
			get
			{
				AppearanceObjectEx appearanceObjectEx = new AppearanceObjectEx();
				appearanceObjectEx.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Point);
				appearanceObjectEx.BackColor = Color.White;
				appearanceObjectEx.ForeColor = Color.SteelBlue;
				return appearanceObjectEx;
			}
		}
		/// <summary>
		/// Every setter here raises PropertyChanged even when the new value equals the old one,
		/// because no setter compares values first.
		/// </summary>
		public PrintingSettings.PageOrientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				this.orientation = value;
				this.RaisePropertyChanged("Orientation");
			}
		}
		public bool UseTitlePage
		{
			get
			{
				return this.useTitlePage;
			}
			set
			{
				this.useTitlePage = value;
				this.RaisePropertyChanged("UseTitlePage");
			}
		}
		public bool AlwaysShowPrintSettings
		{
			get
			{
				return this.alwaysShowPrintSettings;
			}
			set
			{
				this.alwaysShowPrintSettings = value;
				this.RaisePropertyChanged("AlwaysShowPrintSettings");
			}
		}
		public bool NewPageEachChart
		{
			get
			{
				return this.newPageEachChart;
			}
			set
			{
				this.newPageEachChart = value;
				this.RaisePropertyChanged("NewPageEachChart");
			}
		}
		public bool FitChartsToPage
		{
			get
			{
				return this.fitChartsToPage;
			}
			set
			{
				this.fitChartsToPage = value;
				this.RaisePropertyChanged("FitChartsToPage");
			}
		}
		public bool FitReportsToPage
		{
			get
			{
				return this.fitReportsToPage;
			}
			set
			{
				this.fitReportsToPage = value;
				this.RaisePropertyChanged("FitReportsToPage");
			}
		}
		public string Title
		{
			get
			{
				// A null stored by the setter reads back as an empty string, so callers never
				// receive null.
				return this.title ?? string.Empty;
			}
			set
			{
				this.title = value;
				this.RaisePropertyChanged("Title");
			}
		}
		public AppearanceObjectEx TitleAppearance
		{
			get
			{
				return this.titleAppearance;
			}
			set
			{
				this.titleAppearance = value;
				this.RaisePropertyChanged("TitleAppearance");
			}
		}
		public AppearanceObjectEx CaptionAppearance
		{
			get
			{
				return this.captionAppearance;
			}
			set
			{
				this.captionAppearance = value;
				this.RaisePropertyChanged("CaptionAppearance");
			}
		}
		public string ProductVersionString
		{
			get;
			set;
		}
		private string title;
		private PrintingSettings.PageOrientation orientation;
		private bool useTitlePage;
		private bool alwaysShowPrintSettings;
		private bool newPageEachChart;
		private bool fitChartsToPage;
		private bool fitReportsToPage;
		private AppearanceObjectEx titleAppearance;
		private AppearanceObjectEx captionAppearance;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// ResetToDefaults runs before anyone can subscribe, so its change notifications reach no
		/// handler here.
		/// </summary>
		public PrintingSettings()
		{
			this.ResetToDefaults();
		}
		/// <summary>
		/// The settings argument must not be null. The two appearances are copied into this
		/// instance's existing objects with Assign rather than by sharing references, so no
		/// PropertyChanged is raised for them.
		/// </summary>
		public void AssignFrom(PrintingSettings settings)
		{
			this.Orientation = settings.Orientation;
			this.NewPageEachChart = settings.NewPageEachChart;
			this.FitChartsToPage = settings.FitChartsToPage;
			this.FitReportsToPage = settings.FitReportsToPage;
			this.UseTitlePage = settings.UseTitlePage;
			this.Title = settings.Title;
			this.TitleAppearance.Assign(settings.TitleAppearance);
			this.CaptionAppearance.Assign(settings.CaptionAppearance);
			this.ProductVersionString = settings.ProductVersionString;
			this.AlwaysShowPrintSettings = settings.AlwaysShowPrintSettings;
		}
		/// <summary>
		/// The title field is cleared directly, so unlike the other options a reset raises no Title
		/// notification.
		/// </summary>
		public void ResetToDefaults()
		{
			this.Orientation = PrintingSettings.PageOrientation.Portrait;
			this.NewPageEachChart = true;
			this.FitChartsToPage = true;
			this.FitReportsToPage = false;
			this.title = string.Empty;
			this.UseTitlePage = false;
			this.TitleAppearance = PrintingSettings.DefaultTitleAppearance;
			this.CaptionAppearance = PrintingSettings.DefaultCaptionAppearance;
			this.ProductVersionString = string.Empty;
			this.AlwaysShowPrintSettings = false;
		}
		/// <summary>
		/// XElement writes the booleans as "true" or "false" and the orientation as its enum name,
		/// for example "Landscape". These are the forms that AssignFromPersistInfoXML parses back.
		/// </summary>
		public object[] GetPersistInfoXML()
		{
			return new object[]
			{
				new XElement("Orientation", this.Orientation.ToString()),
				new XElement("NewPageEachChart", this.NewPageEachChart),
				new XElement("FitChartsToPage", this.FitChartsToPage),
				new XElement("FitReportsToPage", this.FitReportsToPage)
			};
		}
		/// <summary>
		/// A null element leaves all settings unchanged.
		/// </summary>
		public void AssignFromPersistInfoXML(XElement x)
		{
			if (x != null)
			{
				// A missing child element makes Value be read on null and throw. An orientation
				// name outside the enum makes Enum.Parse throw, and so do values that bool.Parse
				// rejects.
				this.Orientation = (PrintingSettings.PageOrientation)Enum.Parse(typeof(PrintingSettings.PageOrientation), x.Element("Orientation").Value);
				this.NewPageEachChart = bool.Parse(x.Element("NewPageEachChart").Value);
				this.FitChartsToPage = bool.Parse(x.Element("FitChartsToPage").Value);
				this.FitReportsToPage = bool.Parse(x.Element("FitReportsToPage").Value);
			}
		}
		protected void RaisePropertyChanged(string propertyName)
		{
			// With no subscribers the event field is null, so this check skips raising it.
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
