using System;
using MineSched.Util;

namespace MineSched.Model
{
	/// <summary>
	/// Defines a calendar.  Needed for MSProject
	/// </summary>
	[Serializable]
	public class Calendar : OptionalEntity, INamedObject, ICloneable
	{
		private String _Name;
		private WorkingCalendar _WorkingCalendar;
		private HolidayCalendar _HolidayCalendar;
		private CalendarType _Type;
		private bool _Global;

		public Calendar()
		{
			// New calendars are holiday calendars unless Type is changed.
			Type = CalendarType.Holiday;

			_WorkingCalendar = new WorkingCalendar();
			_HolidayCalendar = new HolidayCalendar();

			// Changes inside either sub-calendar are raised as a change of the matching property
			// on this calendar.
			_WorkingCalendar.PropertyChanged +=
				(s, e) => RaisePropertyChanged("WorkingCalendar");
			_HolidayCalendar.PropertyChanged +=
				(s, e) => RaisePropertyChanged("HolidayCalendar");
		}

		/// <summary>
		/// Name of the calendar
		/// </summary>
		public String Name
		{
			get { return _Name; }
			set
			{
				// The name is stored after passing through MakeSafeName, so it may differ from
				// what was assigned.
				_Name = ScheduleDefinition.MakeSafeName(value);
                RaisePropertyChanged("Name");
			}
		}

		/// <summary>
		/// Makes the calendar Global.
		/// </summary>
		public bool Global
		{
			get { return _Global; }
			set
			{
				_Global = value;
				RaisePropertyChanged("Global");
			}
		}

		public enum CalendarType
		{
			Working, Holiday,
			LegacyImported,
		}

		/// <summary>
		/// The type of calendar (Working or Holiday)
		/// </summary>
		public CalendarType Type
		{
			get { return _Type; }
			set
			{
				_Type = value;
				RaisePropertyChanged("Type");
			}
		}

		/// <summary>
		/// The workign calendar
		/// </summary>
		public WorkingCalendar WorkingCalendar
		{
			get { return _WorkingCalendar; }
		}

		/// <summary>
		/// The holiday calendar
		/// </summary>
		public HolidayCalendar HolidayCalendar
		{
			get { return _HolidayCalendar; }
		}

		public Calendar Clone()
		{
			// The sub-calendars are cloned, so the copy can be edited separately. The clone
			// assigns the fields directly after the constructor has hooked its own new
			// sub-calendars, so the cloned sub-calendars are hooked here to forward their
			// change events through the copy.
			Calendar copy = new Calendar
			{
				Name = this.Name,
				Global = this.Global,
				Type = this.Type,
				_HolidayCalendar = this._HolidayCalendar.Clone(),
				_WorkingCalendar = this._WorkingCalendar.Clone()
			};
			copy._WorkingCalendar.PropertyChanged +=
				(s, e) => copy.RaisePropertyChanged("WorkingCalendar");
			copy._HolidayCalendar.PropertyChanged +=
				(s, e) => copy.RaisePropertyChanged("HolidayCalendar");
			return copy;
		}

		public override string ToString()
		{
			return Name;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
