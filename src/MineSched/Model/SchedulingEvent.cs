/*
 * Holds one schedule trigger as a mutable, bindable value: the schedule start, a date, a location
 * activating or completing (either whole or at one elevation, group, object or polygon), a
 * quantity or percentage being reached, a stockpile reaching minimum or maximum capacity, or a
 * period completing. The factory methods set Type first and then only the fields that Type uses.
 * This order matters because the QuantityValue setter clamps according to the current Type. Every
 * setter goes through RaisePropertyChanged, which also signals Summary so bound editors refresh
 * the localized description. ToString writes a compact text form using keywords the TryParse
 * helpers accept, and Equals, CompareTo and GetPropertyError each look only at the fields relevant
 * to the event's Type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MineSched.Expression;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Model
{
	[Serializable]
    public class SchedulingEvent : ICloneable, INotifyPropertyChanged, IDXDataErrorInfo, IComparable, IComparable<SchedulingEvent>
	{
		#region Statics
		/// <summary>
		/// One shared start event, built in the static constructor. Equals treats any two
		/// ScheduleStart events as equal, so a newly built one still matches it.
		/// </summary>
		public static readonly SchedulingEvent ScheduleStart;

		/// <summary>
		/// Type is assigned before the location fields. LocationElement is read according to
		/// LocationElementType: for example Elevation with 240 reads as a Z=240 element in ToString
		/// and as an elevation in Summary.
		/// </summary>
		public static SchedulingEvent LocationCompleted(string location, SchedulingEventElementEnum type, decimal elem)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.LocationComplete,
				LocationElementType = type,
				LocationName = location,
				LocationElement = elem
			};
		}

		public static SchedulingEvent LocationActivated(string location, SchedulingEventElementEnum type, decimal elem)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.LocationActivated,
				LocationElementType = type,
				LocationName = location,
				LocationElement = elem
			};
		}

		/// <summary>
		/// Leaves LocationElementType and LocationElement at their field defaults and sets only the
		/// type and the name.
		/// </summary>
		public static SchedulingEvent LocationCompleted(string location)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.LocationComplete,
				LocationName = location,
			};
		}

		public static SchedulingEvent LocationActivated(string location)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.LocationActivated,
				LocationName = location,
			};
		}

		/// <summary>
		/// The initializer sets Type before QuantityValue, so the setter already knows this is a
		/// quantity event and stores a negative value as 0.
		/// </summary>
		public static SchedulingEvent QuantityReached(string location, string quantityName, decimal value)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.QuantityReached,
				LocationName = location,
				QuantityUnit = quantityName,
				QuantityValue = value
			};
		}

		/// <summary>
		/// Type is set first, so the setter stores 150 as 100 and -5 as 0.
		/// </summary>
		public static SchedulingEvent QuantityPercentageComplete(string location, string quantityName, decimal value)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.QuantityPercentageComplete,
				LocationName = location,
				QuantityUnit = quantityName,
				QuantityValue = value
			};
		}

		public static SchedulingEvent FromDate(DateTime d)
		{
			return new SchedulingEvent
			{
				Type = SchedulingEventType.Date,
				Date = d
			};
		}

		public static SchedulingEvent FromDate(int year, int month, int day)
		{
			return SchedulingEvent.FromDate(new DateTime(year, month, day));
		}

		public static SchedulingEvent FromDateAndTime(int year, int month, int day, int hour, int minute, int second)
		{
			return SchedulingEvent.FromDate(new DateTime(year, month, day, hour, minute, second));
		}

		/// <summary>
		/// Only the calendar date of the first argument and the hour, minute and second components
		/// of the TimeSpan are used. For example, a TimeSpan of 1.02:30:00 on 2 March gives 2 March
		/// 02:30:00; its day and milliseconds are dropped.
		/// </summary>
		public static SchedulingEvent FromDateAndTime(DateTime date, TimeSpan time)
		{
			return SchedulingEvent.FromDate(new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds));
		}

		public static SchedulingEvent StockpileMaxCapacity(string p)
		{
			return new SchedulingEvent { LocationName = p, Type = SchedulingEventType.StockpileFull };
		}

		public static SchedulingEvent StockpileMinCapacity(string p)
		{
			return new SchedulingEvent { LocationName = p, Type = SchedulingEventType.StockpileEmpty };
		}

		public static SchedulingEvent PeriodCompleted(int p)
		{
			return new SchedulingEvent { Type = SchedulingEventType.PeriodComplete, PeriodNumber = p };
		}

		static SchedulingEvent()
		{
			ScheduleStart = new SchedulingEvent(SchedulingEventType.ScheduleStart);
		}
		#endregion

		/// <summary>
		/// The subscriber list is not serialized. A deserialized event therefore starts with no
		/// listeners, and RaisePropertyChanged does nothing until something subscribes again.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler propertyChanged;
		private SchedulingEventElementEnum _LocationElementType;
		private SchedulingEventType _Type;
		private DateTime _Date;
		private string _LocationName;
		private decimal _LocationElement;
		private int _PeriodNumber;
		private string _QuantityUnit;
		private decimal _QuantityValue;

		/// <summary>
		/// PeriodNumber defaults to 1 in both constructors, so any event not given a period reports
		/// period 1.
		/// </summary>
		public SchedulingEvent()
		{
			PeriodNumber = 1;
		}

		/// <summary>
		/// Assigning Type through the property raises change notifications, but no one can be
		/// subscribed yet.
		/// </summary>
		public SchedulingEvent(SchedulingEventType t)
		{
			Type = t;
			PeriodNumber = 1;
		}

		public SchedulingEventType Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
				RaisePropertyChanged("Type");
			}
		}

		public DateTime Date
		{
			get
			{
				return _Date;
			}
			set
			{
				_Date = value;
				RaisePropertyChanged("Date");
			}
		}

		public string LocationName
		{
			get
			{
				// A stored null reads as an empty string. Because of this, Equals, ToString and
				// the validation code can call string members on it without null checks.
				return _LocationName ?? "";
			}
			set
			{
				_LocationName = value;
				RaisePropertyChanged("LocationName");
			}
		}

		public SchedulingEventElementEnum LocationElementType
		{
			get
			{
				return _LocationElementType;
			}
			set
			{
				_LocationElementType = value;
				RaisePropertyChanged("LocationElementType");
			}
		}

		public decimal LocationElement
		{
			get
			{
				return _LocationElement;
			}
			set
			{
				_LocationElement = value;
				RaisePropertyChanged("LocationElement");
			}
		}

		public int PeriodNumber
		{
			get
			{
				return _PeriodNumber;
			}
			set
			{
				_PeriodNumber = value;
				RaisePropertyChanged("PeriodNumber");
			}
		}

		public string QuantityUnit
		{
			get
			{
				// A null unit reads as MASS. Only an explicitly stored empty string gives an empty
				// unit.
				return _QuantityUnit ?? "MASS";
			}
			set
			{
				_QuantityUnit = value;
				RaisePropertyChanged("QuantityUnit");
			}
		}

		public decimal QuantityValue
		{
			get
			{
				return _QuantityValue;
			}
			set
			{
				// Clamping depends on Type at the moment of assignment. For a percentage event,
				// 120 becomes 100; for a quantity event, -3 becomes 0. If Type is changed after
				// the value is set, no re-clamping happens.
				if ((SchedulingEventType.QuantityReached == this.Type || SchedulingEventType.QuantityPercentageComplete == this.Type) && value < 0m)
				{
					this._QuantityValue = 0m;
				}
				else
				{
					if (SchedulingEventType.QuantityPercentageComplete == this.Type && value > 100m)
					{
						this._QuantityValue = 100m;
					}
					else
					{
						this._QuantityValue = value;
					}
				}
				// Raised even when the stored value was clamped, so a bound editor re-reads the
				// corrected number.
				this.RaisePropertyChanged("QuantityValue");
			}
		}

		private bool HasLocation
		{
			get
			{
				// A name made only of spaces counts as no location, so Summary falls back to the
				// current-location wording.
				return !string.IsNullOrEmpty(LocationName.Trim());
			}
		}

		public string Summary
		{
			get
			{
				SchedulingEventType type = Type;
				switch (type)
				{
				case SchedulingEventType.ScheduleStart:
					return Localizer.Format(() => Properties.Resources.EventBuilder_ScheduleStart);
				case SchedulingEventType.Date:
					// The time is shown only when the date has a non-zero time of day. Midnight
					// shows the short date alone, while 06:30 shows the date followed by 06:30:00.
					return (Date.TimeOfDay.TotalSeconds > 0) ?
						string.Format("{0:d} {1}", Date, Date.ToString("HH:mm:ss")) :
						string.Format("{0:d}", Date);
				case SchedulingEventType.LocationComplete:
					// Each element kind picks a specific-location text when a name is present, or
					// a current-location text that carries only the element number. A
					// whole-location event with no name instead shows the location-needed message.
					switch (LocationElementType)
					{
					case SchedulingEventElementEnum.None:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Completes, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Location_Needed);
					case SchedulingEventElementEnum.Elevation:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Elevation_Completes, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Elevation_Completes, LocationElement);
					case SchedulingEventElementEnum.Group:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Group_Completes, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Group_Completes, LocationElement);
					case SchedulingEventElementEnum.Object:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Object_Completes, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Object_Completes, LocationElement);
					case SchedulingEventElementEnum.Polygon:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Polygon_Completes, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Polygon_Completes, LocationElement);
					default:
						throw new FormatException("Unknown LocationElementType");
					}
				case SchedulingEventType.LocationActivated:
					switch (LocationElementType)
					{
					case SchedulingEventElementEnum.None:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Activates, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Location_Needed);
					case SchedulingEventElementEnum.Elevation:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Elevation_Activates, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Elevation_Activates, LocationElement);
					case SchedulingEventElementEnum.Group:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Group_Activates, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Group_Activates, LocationElement);
					case SchedulingEventElementEnum.Object:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Object_Activates, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Object_Activates, LocationElement);
					case SchedulingEventElementEnum.Polygon:
						return HasLocation ?
							Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Polygon_Activates, LocationElement, LocationName) :
							Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Polygon_Activates, LocationElement);
					default:
						throw new FormatException("Unknown LocationElementType");
					}
				case SchedulingEventType.QuantityReached:
					// The quantity texts receive the value, the unit (MASS when none is stored)
					// and, where a name exists, the location.
					return HasLocation ?
						Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Quantity_Reached, QuantityValue, QuantityUnit, LocationName) :
						Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Quantity_Reached, QuantityValue, QuantityUnit);
				case SchedulingEventType.QuantityPercentageComplete:
					return HasLocation ?
						Localizer.Format(() => Properties.Resources.EventBuilder_Specific_Location_Quantity_Percentage_Complete, QuantityValue, QuantityUnit, LocationName) :
						Localizer.Format(() => Properties.Resources.EventBuilder_Current_Location_Quantity_Percentage_Complete, QuantityValue, QuantityUnit);
				case SchedulingEventType.StockpileEmpty:
					// Both stockpile types share the stockpile-needed text when no name is given.
					return HasLocation ?
						Localizer.Format(() => Properties.Resources.EventBuilder_Stockpile_Minimum_Reached, LocationName) :
						Localizer.Format(() => Properties.Resources.EventBuilder_Stockpile_Needed, LocationElement);
				case SchedulingEventType.StockpileFull:
					return HasLocation ?
						Localizer.Format(() => Properties.Resources.EventBuilder_Stockpile_Maximum_Reached, LocationName) :
						Localizer.Format(() => Properties.Resources.EventBuilder_Stockpile_Needed, LocationElement);
				case SchedulingEventType.PeriodComplete:
					// PeriodComplete ignores location fields and shows only the period number.
					return Localizer.Format(() => Properties.Resources.EventBuilder_Scheduling_Period_Completes, PeriodNumber);
				default:
					// Reached only for a Type value not listed above; the whole-location cases
					// throw the same way for an unlisted element type.
					throw new FormatException("Unknown SchedulingEventType");
				}
			}
		}
		/// <summary>
		/// Parse location and elevation. These are found to right of the polygon or group specification
		/// </summary>
		/// <param name="left">the left-hand side of the location part - the type</param>
		/// <param name="right">the right-hand side of the location part - the element number</param>
		/// <param name="type">the element type</param>
		/// <param name="elem">the element number</param>
		/// <returns>true if recognised </returns>
		internal static bool TryParseLocationEvent(string left, string right, out SchedulingEventElementEnum type, out decimal elem)
		{
			// The keyword is trimmed and compared in upper case, so " bench " matches. For
			// example, ("Bench", " 240 ") gives Elevation with 240 and returns true. An empty side
			// or an unknown keyword falls through to None, 0 and false.
			if (!string.IsNullOrEmpty(left) && !string.IsNullOrEmpty(right))
				switch (left.Trim().ToUpper())
				{
					case "Z":
					case "BENCH":
					case "ELEV":
					case "ELEVATION":
						type = SchedulingEventElementEnum.Elevation;
						// Parsed with the current culture's number rules. If the keyword matched
						// but the number fails, the method returns false, while type keeps the
						// recognised kind and elem is 0.
						return Decimal.TryParse(right.Trim(), out elem);
					case "STR":
					case "STRING":
					case "POLY":
					case "POLYGON":
						type = SchedulingEventElementEnum.Polygon;
						return Decimal.TryParse(right.Trim(), out elem);
					case "OBJECT":
					case "TRIOBJECT":
					case "SOLID":
						type = SchedulingEventElementEnum.Object;
						return Decimal.TryParse(right.Trim(), out elem);
					case "GROUP":
						type = SchedulingEventElementEnum.Group;
						return Decimal.TryParse(right.Trim(), out elem);
				}

			// No elevation specified
			type = SchedulingEventElementEnum.None;
			elem = 0m;
			return false;
		}

		internal static bool TryParseQuantityReached(string left, string right, out string quantityName, out decimal quantityValue)
		{
			// Only LENGTH, MASS and VOLUME are accepted, for example ("mass", "5000") gives MASS
			// and 5000. Any other unit returns an empty name, 0 and false.
			if (!string.IsNullOrEmpty(left) && !string.IsNullOrEmpty(right))
				switch (left.Trim().ToUpper())
				{
					case "LENGTH":
					case "MASS":
					case "VOLUME":
						// The unit is stored in trimmed upper case, so " volume" comes back as
						// VOLUME, matching what ToString writes.
						quantityName = left.Trim().ToUpper();
						return Decimal.TryParse(right.Trim(), out quantityValue);
				}

			quantityName = "";
			quantityValue = 0m;
			return false;
		}

		internal static bool TryParseQuantityPercentageComplete(string left, string right, out string quantityName, out decimal quantityPercentageValue)
		{
			if (!string.IsNullOrEmpty(left) && !string.IsNullOrEmpty(right))
				switch (left.Trim().ToUpper())
				{
					case "LENGTH":
					case "MASS":
					case "VOLUME":
						quantityName = left.Trim().ToUpper();
						right = right.Trim();
						// The value must end in a percent sign, for example "75%" gives 75. The
						// sign is stripped before parsing; "75" without it is rejected.
						if (right.Length > 0 && right[right.Length - 1] == '%')
							return Decimal.TryParse(right.Substring(0, right.Length - 1), out quantityPercentageValue);
						// Falling out of the switch on a missing percent sign reaches the reset
						// below, so quantityName ends up empty, not the recognised unit.
						break;
				}

			quantityName = "";
			quantityPercentageValue = 0m;
			return false;
		}

		public override string ToString()
		{
			return ToString(StringFormats.Default);
		}

		private static string ToDateString(DateTime Date, StringFormats format)
		{
			// Any combination including RoundTrip writes the ISO 8601 round-trip form, ignoring
			// the short-date layout below.
			if ((format & StringFormats.RoundTrip) != StringFormats.Default)
				return Date.ToString("O");

			string result = Date.ToString("d");
			// The time is added only when needed. 14:05:30 appends hh:mm:ss, 14:05:00 appends only
			// 14:05, and midnight leaves the short date alone.
			if (Date.Second > 0)
				result = string.Format("{0} {1:00}:{2:00}:{3:00}", result, Date.Hour, Date.Minute, Date.Second);
			else if (Date.Minute > 0 || Date.Hour > 0)
				result = string.Format("{0} {1:00}:{2:00}", result, Date.Hour, Date.Minute);
			return result;
		}

		public string ToString(StringFormats format)
		{
			switch (Type)
			{
				case SchedulingEventType.Date:
					string result = ToDateString(Date, format);
					// DatePrefix adds the "date " keyword, so ScriptEvents yields text such as
					// "date " followed by the ISO timestamp.
					return ((format & StringFormats.DatePrefix) != StringFormats.Default) ? ("date " + result) : result;
				case SchedulingEventType.LocationComplete:
				case SchedulingEventType.LocationActivated:
					// Activation is marked by a trailing suffix. For example, PIT1 at elevation
					// 240 writes "PIT1:Z=240" when completing and "PIT1:Z=240:ACTIVATED" when
					// activating; with no name, the colon is omitted and it writes "Z=240".
					string suffix = (Type == SchedulingEventType.LocationActivated) ? ":ACTIVATED" : "";
					switch (LocationElementType)
					{
						case SchedulingEventElementEnum.Elevation:
							return string.Format("{0}{2}Z={1}{3}", LocationName, LocationElement, string.IsNullOrEmpty(LocationName) ? "" : ":", suffix);
						case SchedulingEventElementEnum.Group:
							return string.Format("{0}{2}GROUP={1}{3}", LocationName, LocationElement, string.IsNullOrEmpty(LocationName) ? "" : ":", suffix);
						case SchedulingEventElementEnum.Object:
							return string.Format("{0}{2}OBJECT={1}{3}", LocationName, LocationElement, string.IsNullOrEmpty(LocationName) ? "" : ":", suffix);
						case SchedulingEventElementEnum.Polygon:
							return string.Format("{0}{2}POLY={1}{3}", LocationName, LocationElement, string.IsNullOrEmpty(LocationName) ? "" : ":", suffix);
						default:
							// Element kinds outside the four above write only the name, with any
							// activation suffix.
							return string.Format("{0}{1}", LocationName, suffix);
					}
				case SchedulingEventType.QuantityReached:
					return string.Format("{0}{1}{2}={3}", LocationName, string.IsNullOrEmpty(LocationName) ? "" : ":", QuantityUnit, QuantityValue);
				case SchedulingEventType.QuantityPercentageComplete:
					// Percentages get a trailing % sign, matching what
					// TryParseQuantityPercentageComplete expects, for example "PIT1:MASS=75%".
					return string.Format("{0}{1}{2}={3}%", LocationName, string.IsNullOrEmpty(LocationName) ? "" : ":", QuantityUnit, QuantityValue);
				case SchedulingEventType.StockpileEmpty:
					return string.Format("{0}{1}MIN_CAPACITY", LocationName, string.IsNullOrEmpty(LocationName) ? "" : ":");
				case SchedulingEventType.StockpileFull:
					return string.Format("{0}{1}MAX_CAPACITY", LocationName, string.IsNullOrEmpty(LocationName) ? "" : ":");
				case SchedulingEventType.PeriodComplete:
					return string.Format("PERIOD={0}", PeriodNumber);
				default:
					// ScheduleStart and any unlisted type write an empty string.
					return "";
			}
		}

		public override bool Equals(object obj)
		{
			var other = obj as SchedulingEvent;
			// Events of different types are never equal. Each case below compares only the fields
			// that its type uses.
			if (other == null || other.Type != Type)
				return false;
			switch (Type)
			{
				case SchedulingEventType.Date:
					return Date == other.Date;
				case SchedulingEventType.LocationComplete:
				case SchedulingEventType.LocationActivated:
					// Because LocationName reads null as "", a null name and an empty name compare
					// equal.
					if (LocationName != other.LocationName || LocationElementType != other.LocationElementType)
						return false;
					switch (LocationElementType)
					{
						case SchedulingEventElementEnum.Elevation:
						case SchedulingEventElementEnum.Polygon:
						case SchedulingEventElementEnum.Object:
						case SchedulingEventElementEnum.Group:
							// The element number matters only for the four element kinds. For
							// other kinds, matching name and kind are enough.
							return LocationElement == other.LocationElement;
						default:
							return true;
					}
				case SchedulingEventType.QuantityReached:
				case SchedulingEventType.QuantityPercentageComplete:
					return LocationName == other.LocationName
						&& QuantityUnit == other.QuantityUnit
						&& QuantityValue == other.QuantityValue;
				case SchedulingEventType.StockpileFull:
				case SchedulingEventType.StockpileEmpty:
					return LocationName == other.LocationName;
				case SchedulingEventType.PeriodComplete:
					return PeriodNumber == other.PeriodNumber;
				case SchedulingEventType.ScheduleStart:
					return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Combines the type's hash with the name's hash, so events of one type at one location
			// fall in the same bucket.
			var locationHash = LocationName != null ? LocationName.GetHashCode() : 0;
			return Type.GetHashCode() ^ locationHash;
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler saveHandler;
				// The loop re-reads the current delegate, builds the combined list, and swaps it
				// in only if no other thread replaced the field meanwhile. If another thread did,
				// it retries, so two concurrent subscriptions cannot lose each other.
				PropertyChangedEventHandler delegateHandler = (PropertyChangedEventHandler) Delegate.Combine(propertyChanged, value);
				do
				{
					saveHandler = propertyChanged;
					delegateHandler = (PropertyChangedEventHandler) Delegate.Combine(saveHandler, value);
				}
				while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, delegateHandler, saveHandler) != saveHandler);
			}
			remove
			{
				PropertyChangedEventHandler saveHandler;
				// Same compare-and-swap retry as add, using Delegate.Remove. Removing a handler
				// that was never added leaves the list unchanged.
				PropertyChangedEventHandler delegateHandler = (PropertyChangedEventHandler) Delegate.Remove(propertyChanged, value);
				do
				{
					saveHandler = propertyChanged;
					delegateHandler = (PropertyChangedEventHandler) Delegate.Remove(saveHandler, value);
				}
				while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, delegateHandler, saveHandler) != saveHandler);
			}
		}

		private void RaisePropertyChanged(string name)
		{
			if (propertyChanged != null)
			{
				// The handler is invoked twice: first for the changed property, then for Summary,
				// which is derived from every field and would otherwise show stale text in bound
				// views.
				propertyChanged(this, new PropertyChangedEventArgs(name));
				propertyChanged(this, new PropertyChangedEventArgs("Summary"));
			}
		}

		#region IDXDataErrorInfo Members

		/// <summary>
		/// The whole-object error reports only LocationName problems; unit and value errors surface
		/// only through the per-property calls.
		/// </summary>
		public void GetError(ErrorInfo info)
		{
			GetPropertyError("LocationName", info);
		}

		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			switch (propertyName)
			{
				case "LocationName":
					// The checks run in sequence and each one overwrites ErrorText. When more than
					// one applies, the last matching message is the one shown, for example the
					// wildcard message over the location-needed one.
					if ((Type == SchedulingEventType.LocationComplete ||
						Type == SchedulingEventType.LocationActivated) &&
						(LocationElementType == SchedulingEventElementEnum.None && !HasLocation))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_RequiresLocation);
					}
					if ((Type == SchedulingEventType.StockpileEmpty ||
						 Type == SchedulingEventType.StockpileFull) &&
						(LocationElementType == SchedulingEventElementEnum.None && !HasLocation))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_RequiresStockpile);
					}
					// Names containing *, ? or an inner space are rejected for every
					// location-based type. Leading and trailing spaces are trimmed before the
					// space test.
					if ((Type == SchedulingEventType.LocationComplete ||
						 Type == SchedulingEventType.LocationActivated ||
						 Type == SchedulingEventType.QuantityReached ||
						 Type == SchedulingEventType.QuantityPercentageComplete ||
						 Type == SchedulingEventType.StockpileFull ||
						 Type == SchedulingEventType.StockpileEmpty) &&
						(LocationName.Contains("*") || LocationName.Contains("?") || LocationName.Trim().Contains(" ")))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_WildcardsDisallowed);
					}
					break;
				case "QuantityUnit":
					// Since the getter turns null into MASS, this fires only when an empty string
					// was stored.
					if ((Type == SchedulingEventType.QuantityReached ||
						Type == SchedulingEventType.QuantityPercentageComplete) &&
						string.IsNullOrEmpty(QuantityUnit))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_RequiresQuantityUnit);
					}
					break;
				case "QuantityValue":
					if (Type == SchedulingEventType.QuantityReached ||
						Type == SchedulingEventType.QuantityPercentageComplete)
					{
						// The setter already clamps for these types, so this fires only if a
						// negative value was stored while Type was still something else.
						if (QuantityValue < 0)
						{
							info.ErrorType = ErrorType.Critical;
							info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_RequiresNonNegativeQuantityValue);
						}
					}
					if (Type == SchedulingEventType.QuantityPercentageComplete)
					{
						if (QuantityValue > 100)
						{
							info.ErrorType = ErrorType.Critical;
							info.ErrorText = Localizer.Format(() => Properties.Resources.SchedulingEvent_Error_RequiresPercentageLessThanAHundred);
						}
					}
					break;
			}
		}

		#endregion
		#region IComparable Members

		public int CompareTo(object obj)
		{
			return CompareTo(obj as SchedulingEvent);
		}

		public int CompareTo(SchedulingEvent other)
		{
			int uCompare;
			// A non-null event compares greater than null, so nulls sort first.
			if (other == null)
				uCompare = 1;
			else if (Type != other.Type)
			{
				// Different types order by their position in this list, not by the enum values.
				// For example, a Date event sorts before any location event.
				var sortedSetList = new List<SchedulingEventType>
					{
						SchedulingEventType.ScheduleStart, SchedulingEventType.Date, SchedulingEventType.LocationActivated,
						SchedulingEventType.LocationComplete, SchedulingEventType.QuantityReached,
						SchedulingEventType.QuantityPercentageComplete, SchedulingEventType.PeriodComplete,
						SchedulingEventType.StockpileEmpty, SchedulingEventType.StockpileFull
					};
				uCompare = sortedSetList.IndexOf(Type).CompareTo(sortedSetList.IndexOf(other.Type));
			}
			else switch (_Type)
			{
				case SchedulingEventType.Date:
				    uCompare = Date.CompareTo(other.Date);
				    break;
				// This branch handles ScheduleStart and LocationActivated: it compares by name,
				// then by element kind, then by element number.
				default:
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(LocationName, other.LocationName);
					if (uCompare == 0)
						uCompare = Compare(LocationElementType, other.LocationElementType);
					if (uCompare == 0)
                        uCompare = LocationElement.CompareTo(other.LocationElement);
					break;
				case SchedulingEventType.LocationComplete:
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(LocationName, other.LocationName);
                    if (uCompare == 0)
                        uCompare = Compare(LocationElementType, other.LocationElementType);
					if (uCompare == 0)
                        uCompare = LocationElement.CompareTo(other.LocationElement);
					break;
				case SchedulingEventType.QuantityReached:
				case SchedulingEventType.QuantityPercentageComplete:
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(LocationName, other.LocationName);
                    if (uCompare == 0)
                        uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(QuantityUnit, other.QuantityUnit);
					if (uCompare == 0)
                        uCompare = QuantityValue.CompareTo(other.QuantityValue);
					break;
				case SchedulingEventType.PeriodComplete:
					// Period events compare by their "PERIOD=n" text using the natural comparer,
					// not by the raw PeriodNumber.
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(ToString(), other.ToString());
                    break;
				case SchedulingEventType.StockpileEmpty:
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(LocationName, other.LocationName);
                    break;
				case SchedulingEventType.StockpileFull:
					uCompare = NaturalComparer.CurrentCultureIgnoreCase.Compare(LocationName, other.LocationName);
                    break;
			}
			return uCompare;
		}

		private static int Compare(SchedulingEventElementEnum a, SchedulingEventElementEnum b)
		{
			// Element kinds order as None, Elevation, Group, Object, Polygon. A kind missing from
			// the list gets index -1 and sorts before None.
			var list = new List<SchedulingEventElementEnum> { SchedulingEventElementEnum.None, SchedulingEventElementEnum.Elevation, SchedulingEventElementEnum.Group,
                SchedulingEventElementEnum.Object, SchedulingEventElementEnum.Polygon };
			return list.IndexOf(a).CompareTo(list.IndexOf(b));
		}

		#endregion

		#region ICloneable Members

		public SchedulingEvent Clone()
		{
			// MemberwiseClone copies every field, including the propertyChanged delegate
			// reference, so the copy notifies the same subscribers as the source.
			return MemberwiseClone() as SchedulingEvent;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		/// <summary>
		/// The flags combine; each test masks the format and compares the result with Default,
		/// which is zero.
		/// </summary>
		[Flags, NonLocalised]
		public enum StringFormats
		{
			Default = 0,
			DatePrefix = 1,
			RoundTrip = 2,
			/// <summary>
			/// As scripts read events: dates with their prefix, in the ISO form.
			/// </summary>
			ScriptEvents = DatePrefix | RoundTrip,
		}
	}
}
