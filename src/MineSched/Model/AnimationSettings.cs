/*
 * Holds the options that control a schedule animation: which layers are drawn, the period range
 * and pacing, colour and display modes, and image capture. Every property reads and writes its own
 * private backing field, and the constructor sets the defaults through those property setters.
 * Only the six Display flags, PlaybackMode, PeriodStart, PeriodEnd and PeriodsPerStep raise
 * PropertyChanged, so only changes to these reach subscribers. The other settings change silently
 * and must be re-read by whoever uses them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;


namespace MineSched.Model
{
	/// <summary>
	/// Runtime serialization of this class covers its private backing fields, not the public
	/// properties, so renaming or retyping a field changes the serialized form.
	/// </summary>
	[Serializable()]
	public class AnimationSettings : INotifyPropertyChanged
	{
		#region enum declarations
		public enum PeriodSurfaceColourModeEnum
		{
			Constant,
			Period,
			Elevation
		}

		public enum PlaybackModeEnum
		{
			Automatic,
			Manual
		}

		public enum ProductionColourModeEnum
		{
			Period,
			Location,
			Group,
			Material,
            Elevation
        }

		public enum ProductionDisplayModeEnum
		{
			Individual,
			Add,
			Remove
		}

		public enum ResourcesDisplayModeEnum
		{
			AllPeriodBlocks,
			EndOfPeriodBlocks
		}

		public enum DevelopmentDisplayModeEnum
		{
			Individual,
			Add
		}

        public enum ImageCaptureModeEnum
        {
            Steps,
            Frames
        }
		#endregion

        /// <summary>
        /// Negative sentinel that PeriodEnd takes by default instead of a real period number;
        /// anything reading PeriodEnd has to handle -1 separately from a real period.
        /// </summary>
        public const Int32 LAST_PERIOD = -1;

		#region fields
		private int _PeriodStart;
		private bool _DisplayProduction;
		private bool _DisplayDevelopment;
		private bool _DisplayPeriodSurfaces;
		private bool _DisplayActivities;
		private bool _DisplayStockpiles;
		private bool _DisplayResources;
		private PlaybackModeEnum _PlaybackMode;
		private decimal _PeriodDelay;
		private Int32 _PeriodEnd;
		private Int32 _PeriodsPerStep;
		private ItemFilter _ProductionLocationsWildcard;
		private ProductionDisplayModeEnum _ProductionDisplayMode;
		private ProductionColourModeEnum _ProductionColourMode;
		private PeriodSurfaceColourModeEnum _PeriodSurfaceColourMode;
		private ResourcesDisplayModeEnum _ResourcesDisplayMode;
		private DevelopmentDisplayModeEnum _DevelopmentDisplayMode;
		private int _DevelopmentThickness;
		private int _ResourceAndStockpileFrameCount;
		private bool _ImageCapture;
		private ImageCaptureModeEnum _ImageCaptureMode;
		private string _ImagePNGFilenamePrefix;
		private int _ImageResolutionX;
		private int _ImageResolutionY;
		private bool _RescaleScreen;

		#endregion

		#region constructor
		/// <summary>
		/// Defaults go through the setters rather than the fields, so PeriodsPerStep's clamp
		/// applies here too. No handler can be attached yet, so the PropertyChanged calls raised
		/// here reach no one.
		/// </summary>
		public AnimationSettings()
		{
			DisplayProduction = true;
			DisplayDevelopment = false;
			DisplayPeriodSurfaces = false;
			DisplayActivities = false;
			DisplayResources = false;
			DisplayStockpiles = false;
			// The backing field starts at 0, so assigning 1 passes PeriodStart's equality guard
			// and is stored.
			PeriodStart = 1;
			PeriodEnd = LAST_PERIOD;
			PeriodDelay = 0.5m;
			PeriodsPerStep = 1;
			PlaybackMode = PlaybackModeEnum.Automatic;
			ProductionDisplayMode = ProductionDisplayModeEnum.Remove;
			// The wildcard starts as All; assigning null later makes the getter report Nothing
			// rather than All.
			ProductionLocationsWildcard = FilterHelper.All;
			ProductionColourMode = ProductionColourModeEnum.Period;
			ResourcesDisplayMode = ResourcesDisplayModeEnum.AllPeriodBlocks;
			ResourceAndStockpileFrameCount = 30;
			DevelopmentDisplayMode = DevelopmentDisplayModeEnum.Add;
			DevelopmentThickness = 4;
			ImageCapture = false;
			ImageCaptureMode = ImageCaptureModeEnum.Steps;
			ImageResolutionX = 200;
			ImageResolutionY = 200;
			ImagePNGFilenamePrefix = "png_minesched";
			RescaleScreen = true;

		}

		#endregion

		public bool DisplayProduction
		{
			get
			{
				return _DisplayProduction;
			}
			// Raises PropertyChanged even when the new value equals the old one; this holds for
			// every notifying property except PeriodStart and PeriodEnd.
			set
			{
				_DisplayProduction = value;
				RaisePropertyChanged("DisplayProduction");
			}
		}

		public bool DisplayDevelopment
		{
			get
			{
				return _DisplayDevelopment;
			}
			set
			{
				_DisplayDevelopment = value;
				RaisePropertyChanged("DisplayDevelopment");
			}
		}

		public bool DisplayPeriodSurfaces
		{
			get
			{
				return _DisplayPeriodSurfaces;
			}
			set
			{
				_DisplayPeriodSurfaces = value;
				RaisePropertyChanged("DisplayPeriodSurfaces");
			}
		}

		public bool DisplayActivities
		{
			get
			{
				return _DisplayActivities;
			}
			set
			{
				_DisplayActivities = value;
				RaisePropertyChanged("DisplayActivities");
			}
		}

		public bool DisplayStockpiles
		{
			get
			{
				return _DisplayStockpiles;
			}
			set
			{
				_DisplayStockpiles = value;
				RaisePropertyChanged("DisplayStockpiles");
			}
		}

		public bool DisplayResources
		{
			get
			{
				return _DisplayResources;
			}
			set
			{
				_DisplayResources = value;
				RaisePropertyChanged("DisplayResources");
			}
		}

		public PlaybackModeEnum PlaybackMode
		{
			get
			{
				return _PlaybackMode;
			}
			set
			{
				_PlaybackMode = value;
				RaisePropertyChanged("PlaybackMode");
			}
		}

		/// <summary>
		/// First timestep of animation.
		/// </summary>
		public int PeriodStart
		{
			get
			{
				return _PeriodStart;
			}
			set
			{
				// Returns before storing or notifying when the value is unchanged, so setting the
				// same start period twice raises only one event.
				if (_PeriodStart == value) return;

				_PeriodStart = value;
				RaisePropertyChanged("PeriodStart");
			}
		}

		/// <summary>
		/// Last timestep of animation.
		/// </summary>
		public int PeriodEnd
		{
			get
			{
				return _PeriodEnd;
			}
			set
			{
				// Same guard as PeriodStart; the setter accepts any int, including LAST_PERIOD,
				// and does not check it against PeriodStart.
				if (_PeriodEnd == value) return;
				_PeriodEnd = value;
				RaisePropertyChanged("PeriodEnd");
			}
		}

		public int PeriodsPerStep
		{
			get
			{
				return _PeriodsPerStep;
			}
			set
			{
				// Values below 1 are raised to 1, so 0 or -3 becomes 1 and 5 stays 5; a step
				// therefore always moves at least one period.
				_PeriodsPerStep = Math.Max(value, 1);
				RaisePropertyChanged("PeriodsPerStep");
			}
		}

		public decimal PeriodDelay
		{
			get
			{
				return _PeriodDelay;
			}
			set
			{
				// Stored without a PropertyChanged notification, unlike the period range
				// properties above.
				_PeriodDelay = value;

			}
		}
		
		public ProductionDisplayModeEnum ProductionDisplayMode
		{
			get
			{
				return _ProductionDisplayMode;
			}
			set
			{
				_ProductionDisplayMode = value;

			}
		}

		public ItemFilter ProductionLocationsWildcard
		{
			get
			{
				// A null filter is reported as FilterHelper.Nothing, so callers of the getter
				// never receive null.
				return _ProductionLocationsWildcard ?? FilterHelper.Nothing;
			}
			set
			{
				_ProductionLocationsWildcard = value;
			}
		}

		public ProductionColourModeEnum ProductionColourMode
		{
			get
			{
				return _ProductionColourMode;
			}
			set
			{
				_ProductionColourMode = value;

			}
		}

		public PeriodSurfaceColourModeEnum PeriodSurfaceColourMode
		{
			get
			{
				return _PeriodSurfaceColourMode;
			}
			set
			{
				_PeriodSurfaceColourMode = value;

			}
		}

		public ResourcesDisplayModeEnum ResourcesDisplayMode
		{
			get
			{
				return _ResourcesDisplayMode;
			}
			set
			{
				_ResourcesDisplayMode = value;

			}
		}

		public int ResourceAndStockpileFrameCount
		{
			get
			{
				return _ResourceAndStockpileFrameCount;
			}
			set
			{
				// Accepted as given with no range check; zero or negative counts are stored
				// unchanged.
				_ResourceAndStockpileFrameCount = value;
			}
		}

		public DevelopmentDisplayModeEnum DevelopmentDisplayMode
		{
			get
			{
				return _DevelopmentDisplayMode;
			}
			set
			{
				_DevelopmentDisplayMode = value;

			}
		}

		public Int32 DevelopmentThickness
		{
			get
			{
				return _DevelopmentThickness;
			}
			set
			{
				// Stored without validation or notification.
				_DevelopmentThickness = value;

			}
		}

        public Boolean ImageCapture
        {
            get
            {
                return _ImageCapture;
            }
            set
            {
                _ImageCapture = value;

            }
        }

        public Int32 ImageResolutionX
        {
            get
            {
                return _ImageResolutionX;
            }
            set
            {
                // The X and Y resolutions are set independently, and neither is checked for
                // positive values.
                _ImageResolutionX = value;

            }
        }

        public Int32 ImageResolutionY
        {
            get
            {
                return _ImageResolutionY;
            }
            set
            {
                _ImageResolutionY = value;

            }
        }

        public string ImagePNGFilenamePrefix
        {
            get
            {
                return _ImagePNGFilenamePrefix;
            }
            set
            {
                // The prefix may be set to null or empty; this setter does not check for either.
                _ImagePNGFilenamePrefix = value;

            }
        }

		public ImageCaptureModeEnum ImageCaptureMode
		{
			get
			{
				return _ImageCaptureMode;
			}
			set
			{
				_ImageCaptureMode = value;

			}
		}
		public bool RescaleScreen
		{
			get
			{
				return _RescaleScreen;
			}
			set
			{
				_RescaleScreen = value;

			}
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by the notifying setters with the property's name as a literal string, so
		/// renaming a property means updating that string too.
		/// </summary>
		void RaisePropertyChanged(string name)
		{
			// Skips raising the event when no handler is attached, avoiding a null reference when
			// nothing has subscribed.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion
	}
}
