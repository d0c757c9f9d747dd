namespace MineSched.Model
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    using MineSched.Results;

    using MineSched.Util;

    /// <summary>
    /// Defines a sequence of scheduling periods. They may be of any width,
    /// so, for example. The first one could be two months wide, the next one
    /// 14 days, the next one two quarters and so forth.
    /// Further, each period definition can have multiple multiples - so
    /// you could have three 3-month scheduling periods - this is then explicitly
    /// different from saying <code>PeriodCount = 1, TimeUnitCount = 3</code>.
    /// </summary>
    [Serializable()]
    public class SchedulingPeriodDefinition: ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Constants denoting the unit for periods.
        /// </summary>
        public enum TimeUnitType
        {
            Hours,
            Days,
            Weeks,
            Months,
            Years,
            Shift,
        }

        private int _PeriodCount;
        private TimeUnitType _TimeUnit;
        private int _TimeUnitCount;

        /// <summary>
        /// The field is excluded from serialization so that subscribers are not serialized along
        /// with the definition.
        /// </summary>
        [field: NonSerializedAttribute]
        private PropertyChangedEventHandler PropertyChangedEvent;

        /// <summary>
        /// By default the definition is one period of one month.
        /// </summary>
        public SchedulingPeriodDefinition()
        {
            TimeUnit = TimeUnitType.Months;
            TimeUnitCount = 1;
            PeriodCount = 1;
        }

        public SchedulingPeriodDefinition(int periods, TimeUnitType units, int unitcount)
        {
            PeriodCount = periods;
            TimeUnit = units;
            TimeUnitCount = unitcount;
        }

        /// <summary>
        /// The number of periods.
        /// </summary>
        public int PeriodCount
        {
            get { return _PeriodCount; }
            set 
            {
                _PeriodCount = value;
                RaisePropertyChanged("PeriodCount");
            }
        }


        /// <summary>
        /// Enumerates time units.
        /// </summary>
        /// <seealso cref="SchedulingPeriodDefinition.TimeUnitCount"/>
        public TimeUnitType TimeUnit
        {
            get { return _TimeUnit; }
            set 
            { 
                _TimeUnit = value;
                RaisePropertyChanged("TimeUnit");
            }
        }

        /// <summary>
        /// The number of time units in each scheduling period.
        /// </summary>
        /// <seealso cref="SchedulingPeriodDefinition.TimeUnit"/>
        public int TimeUnitCount
        {
            get { return _TimeUnitCount; }
            set 
            { 
                _TimeUnitCount = value;
                RaisePropertyChanged("TimeUnitCount");
            }
        }



		/// <summary>
		/// A computed value defining the start date of the period.
		/// </summary>
		private DateTime _ComputedStartDate;
        public System.DateTime ComputedStartDate
        {
			get { return _ComputedStartDate;}
			private set
			{
				// The event is raised only when the value actually changes.
				if (!DateTime.Equals(_ComputedStartDate, value))
				{
					this._ComputedStartDate = value;
					RaisePropertyChanged("ComputedStartDate");
				}
			}
        }

		/// <summary>
		/// A computed value defining the end date of the period.
		/// </summary>
		private DateTime _ComputedEndDate;
        public System.DateTime ComputedEndDate
        {
			get { return _ComputedEndDate; }
			private set
			{
				if (!DateTime.Equals (_ComputedEndDate, value))
				{
					this._ComputedEndDate = value;
					RaisePropertyChanged("ComputedEndDate");
				}
			}
        }

        public SchedulingPeriodDefinition Clone() 
        {
            SchedulingPeriodDefinition res = (SchedulingPeriodDefinition)
                this.MemberwiseClone();
            // MemberwiseClone would copy the delegate too. Clearing it keeps listeners on the
            // original from hearing changes made to the copy.
            res.PropertyChangedEvent = null;
            return res;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized accessors lock on this instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { PropertyChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { PropertyChangedEvent -= value; }
        }

        private void RaisePropertyChanged(string name)
        {
            if (PropertyChangedEvent != null)
                PropertyChangedEvent(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Compute the scheduling periods defined in a 
        /// <code>IEnumerable</code> of <code>
        /// SchedulingPeriodDefinition</code>. The periods are packed
		/// together, each one starting where the previous one ends.
		/// </summary>
		/// <param name="periods"><see cref="IEnumerable&lt;SchedulingPeriodDefinition&gt;"/></param>
		/// <param name="startDate">see <see cref="System.DateTime"/></param>
        public static void ComputePeriods(IEnumerable<SchedulingPeriodDefinition> periods,
            DateTime startDate)
        {
            // Periods are packed in enumeration order. startDate is reassigned each pass, so every
            // period starts exactly where the one before it ended.
            foreach (SchedulingPeriodDefinition period in periods)
            {
                // The start must be stored before startDate is advanced, and the end after.
                period.ComputedStartDate = startDate;
                // The width is units per period times the number of periods, so 3 periods of 2
                // months advance the date by 6 months. The product is taken in int before it
                // becomes a double.
                double timewidth = period._TimeUnitCount * period._PeriodCount;
                // The Add methods throw ArgumentOutOfRangeException if the result falls outside
                // the DateTime range.
                switch (period._TimeUnit)
                {
                    case TimeUnitType.Hours         : startDate = startDate.AddHours (timewidth); break;
                    case TimeUnitType.Days          : startDate = startDate.AddDays (timewidth); break;
                    // A week is taken as exactly 7 days, so 2 weeks advance the date by 14 days.
                    case TimeUnitType.Weeks         : startDate = startDate.AddDays (7.0f * timewidth); break;
                    // The width is cast to int for months and years. AddMonths clamps to the last
                    // day of the target month, so a start on the 31st plus one month lands on the
                    // 30th of a 30-day month.
                    case TimeUnitType.Months        : startDate = startDate.AddMonths ((int)timewidth); break;
                    case TimeUnitType.Years         : startDate = startDate.AddYears ((int)timewidth); break;
                }

                period.ComputedEndDate = startDate;
            }
        }
    }
}
