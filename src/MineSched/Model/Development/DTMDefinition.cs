/*
 * Holds the display settings of one DTM surface (visibility, load status, solid or
 * vertical-gradient colouring, two colours and transparency) and raises PropertyChanged when they
 * change. The geometry and display name come from the attached GeometrySource. Status feeds both
 * the Visible getter and the DevExpress error provider, so a surface that is missing or holds
 * invalid data is hidden and flagged. Transparency is stored once as 0–255 and exposed as an alpha
 * value, a rounded percentage and ten-percent steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;
using MineSched.Model.Properties;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Model.Development
{
	public partial class DTMDefinition : ICloneable, INotifyPropertyChanged, IDXDataErrorInfo
	{
		#region DXErrorProvider

		public void GetError(ErrorInfo info)
		{
		}

		/// <summary>
		/// ErrorType is reset to None first, so every other property, and a Status of Ok or
		/// Loading, reports no error. Missing data gives a warning and invalid data gives a
		/// critical error.
		/// </summary>
		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			info.ErrorType = ErrorType.None;
			if (propertyName == "Status")
			{
				if (Status == DtmFileStatus.Missing)
				{
					info.ErrorType = ErrorType.Warning;
					info.ErrorText = Localizer.Format(() => Resources.InvalidDtmFile_NotFound);
				}
				else if (Status == DtmFileStatus.InvalidData)
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Resources.InvalidDtmFile_InvalidData);
				}
			}
		}

		#endregion

		#region IGeometrySource

		public IGeometrySource GeometrySource { get; set; }

		#endregion

		public enum DTMColourMode
		{
			Solid,
			VerticalGradient
		};

		[NonLocalised]
		public enum DtmFileStatus
		{
			Ok,
			Missing,
			InvalidData,
			Loading,
		}

		public DTMDefinition()
		{
			Status = DtmFileStatus.Ok;
			ColourMode = DTMColourMode.Solid;
			Colour1 = Colour2 = Color.DarkOrange;
			Transparency = 0;
			visible = true;
		}

		public int ObjectId
		{
			get { return objectId; }
			set { objectId = value; }
		}

        private int objectId = -1;

		#region Display Properties

		private bool visible;

		[DefaultValue(true)]
		public virtual bool Visible
		{
			// The stored flag is returned only while Status is Ok, so a missing, invalid or
			// still-loading surface reads as hidden whatever Visible was set to.
			get { return Status == DtmFileStatus.Ok && visible; }
			set
			{
				visible = value;
				RaisePropertyChanged("Visible");
			}
		}

		public virtual string DisplayName
		{
			get { return GeometrySource != null ? GeometrySource.DisplayName : string.Empty; }
		}

		public DtmFileStatus Status
		{
			get { return status; }
			set
			{
				if (status != value)
				{
					status = value;
					RaisePropertyChanged("Status");
				}
			}
		}

		public DTMColourMode ColourMode
		{
			get { return colourMode; }
			set
			{
				if (colourMode != value)
				{
					colourMode = value;
					RaisePropertyChanged("ColourMode");
				}
			}
		}
		private DTMColourMode colourMode;

		public Color Colour1
		{
			get { return color1; }
			set
			{
				if (color1 != value)
				{
					color1 = value;
					RaisePropertyChanged("Colour1");
				}
			}
		}
		private Color color1;

		public Color Colour2
		{
			get { return color2; }
			set
			{
				if (color2 != value)
				{
					color2 = value;
					RaisePropertyChanged("Colour2");
				}
			}
		}
		private Color color2;

		public int Alpha
		{
			// Alpha is the opposite of transparency: a transparency of 0 gives 255, which is fully
			// opaque.
			get { return 255 - transparency; }
		}

		public int Transparency
		{
			get { return transparency; }
			set
			{
				// Out-of-range input is clamped before comparison, so setting 300 stores 255.
				var mvalue = value.Clamp(0, 255);
				if (transparency != mvalue)
				{
					transparency = mvalue;
					RaisePropertyChanged("Transparency");
				}
			}
		}
		private int transparency;

		public int TransparencyPercent
		{
			// Converts the 0–255 value to a percentage and back, rounding each way. Setting 50
			// gives Math.Round(127.5), which is 128, and reading it back gives Math.Round(50.196),
			// which is 50. The setter compares against that rounded reading, so a request that
			// already matches changes nothing.
			get { return (int)Math.Round(Transparency/255.0 * 100.0, 0); }
			set
			{
				if (TransparencyPercent != value)
				{
					Transparency = (int)Math.Round(value * 255.0 / 100.0, 0);
				}
			}
		}

		public int Transparency10IncrementHack
		{
			// Integer division truncates, so 47% reads as 4. Setting 4 stores 40%, which is a
			// transparency of 102.
			get { return TransparencyPercent / 10; }
			set { TransparencyPercent = value * 10; }
		}

		private DtmFileStatus status;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string property)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}

		#endregion

		/// <summary>
		/// Copies colouring, transparency, id and the shared GeometrySource. Status and the visible
		/// flag are not copied. Each assignment goes through its setter, so changes raise
		/// PropertyChanged.
		/// </summary>
		public void AssignFrom(DTMDefinition other)
		{
			GeometrySource = other.GeometrySource;
			ColourMode = other.ColourMode;
			Colour1 = other.Colour1;
			Colour2 = other.Colour2;

			Transparency = other.Transparency;

			ObjectId = other.ObjectId;
		}

		/// <summary>
		/// A copy of the same kind with no subscribers; GeometrySource is shared, as in AssignFrom.
		/// </summary>
		public object Clone()
		{
			var clone = (DTMDefinition)MemberwiseClone();
			// MemberwiseClone would copy the delegate, so it is cleared here to keep the
			// original's listeners from being notified by the copy.
			clone.PropertyChanged = null;
			return clone;
		}

		public string Name
		{
			get { return DisplayName; }
		}
	}
}
