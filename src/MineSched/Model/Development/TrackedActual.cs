/*
 * Records how far along a Heading progress has reached and on what date, and reports per-property
 * grid validation to a DevExpress error provider. Progress can be set as a length (LengthAlong) or
 * as a fraction (Percent). Percent is derived from the stored length, and its setter writes
 * through LengthAlong, so both share one clamp-and-round path. The overridden RaiseEvents returns
 * a static flag shared by every instance, so toggling RaiseEventsFlag affects all tracked actuals
 * at once.
 */
using System;
using MineSched.Maths;
using System.Linq;

using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util.Localization;

namespace MineSched.Model.Development
{
	/// <summary>
	/// A class to track development heading progress
	/// </summary>
	public class TrackedActual : OptionalEntity, ICloneable, IDXDataErrorInfo
	{
		public TrackedActual()
		{
		}

        protected override bool RaiseEvents()
        {
            return RaiseEventsFlag;
        }
		public static bool RaiseEventsFlag { get; set; }

		Heading heading;
		public Heading Heading { 
			get{ return heading; } 
			set{ 
				if(heading != value)
				{
					heading = value;
					RaisePropertyChanged("Heading");
				}
			} 
		}
    
    
		double lengthAlong;
		public double LengthAlong { 
			get{ return lengthAlong; } 
			// Clamps to the range from 0 to heading.Length, then applies RoundDown(3). For
			// example, with a heading of length 10, setting 12.5 stores 10. With no heading, only
			// the lower bound applies. The equality test uses the raw input, so an input that
			// clamps to the current value still raises both notifications.
			set{
				if(lengthAlong != value)
				{
					if(value < 0)
					{
						value = 0;
					}
					else if((heading != null) && (value > heading.Length))
					{
						value = heading.Length;
					}
					lengthAlong = value.RoundDown(3);
					RaisePropertyChanged("LengthAlong");
					// Percent is computed from lengthAlong, so bound views of it must be told to
					// refresh as well.
					RaisePropertyChanged("Percent");
				}
			} 
		}
	
		public double Percent
		{
			get 
			{
				// A missing or zero-length heading yields 0 instead of dividing by zero. For
				// example, with length 200 and lengthAlong 50, this returns 0.25.
				if ((heading != null) && (heading.Length > 0))
				{
					return lengthAlong / heading.Length;
				}
				return 0;
			}
			set 
			{
				// With no heading, the assignment is ignored. Otherwise the value is clamped to
				// the range 0 to 1 first, so setting 1.5 on a 200-long heading stores 200.
				if ((this.Percent != value) && (heading != null))
				{
					LengthAlong = heading.Length * Math.Max(0, Math.Min(value, 1));
				}
			}
		}
	
    
		DateTime? dateReached;
		public DateTime? DateReached{ 
			get{ return dateReached; } 
			set{ 
				if(dateReached != value)
				{
					dateReached = value;
					RaisePropertyChanged("DateReached");
				}
			} 
		}
	
		/// <summary>
		/// Matches only 1 January of year 1, the default DateTime date, regardless of the time of
		/// day.
		/// </summary>
		public static bool IsInvalidDate(DateTime dateTime)
		{
			return (dateTime.Day == 1) && (dateTime.Month == 1) && (dateTime.Year == 1);
		}


		#region ICloneable Members

		/// <summary>
		/// Shallow copy: the clone shares the same Heading instance.
		/// </summary>
		public object Clone()
		{
			return (TrackedActual)this.MemberwiseClone();
		}

		#endregion


		#region IDXDataErrorInfo Members

		public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
		{
		}

		/// <summary>
		/// Starts at None, and only the four named properties can raise it to Critical. For
		/// LengthAlong without a heading, only a negative value is flagged, and it uses the message
		/// without a range.
		/// </summary>
		public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
		{
			info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;

			if (propertyName == "Heading")
			{
				if (this.Heading == null)
				{
					info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
				}
			} 
			else if (propertyName == "LengthAlong")
			{
				if ((LengthAlong < 0) || ((this.Heading != null) && (LengthAlong > this.Heading.Length)))
				{
					if (this.Heading != null)
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidHeadingLength, 0, this.Heading.Length.ToString("F3"));
					}
					else
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidHeadingLengthGreaterThanZero);
					}
				}
			}
			else if (propertyName == "Percent")
			{
				if ((Percent < 0) || (Percent > 1))
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidPercentageRange);
				}
			} 
			else if (propertyName == "DateReached")
			{
				if (!DateReached.HasValue)
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoDate);
				}
				else if (IsInvalidDate(DateReached.Value))
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidDateValue);
				}
			}
		}

		#endregion
	}
}
