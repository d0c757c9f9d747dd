using System;
using System.ComponentModel;
using MineSched.Model;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    [Serializable]
    public class HolidayItem : RepeatingDateDefinition, ICloneable, IDXDataErrorInfo

    {
        public HolidayItem()
        {
            // Default is a one-day weekly holiday on Sunday, repeating every week, with the annual
            // date set to the day it was created.
            this.DurationInDays = 1;
            this.DayForWeeklyHoliday = DayOfWeek.Sunday;  //ie sunday is the start of the week
            this.DayForMonthlyHoliday = 1;
            this.DateForAnnualHoliday = DateTime.Today;

            this.FrequencyNumerator = 1;
            this.FrequencyDenominator = 1;
            this.FrequencyUnit = FrequencyUnitEnum.Week;
        }

        /// <summary>
        /// How many days this holiday/weekend lasts - cannot be negative 
        /// </summary>
        private decimal _DurationInDays;
        [DefaultValue(1)]
        public decimal DurationInDays
        {
            get  { return _DurationInDays; }
            // Negative durations are clamped to 0, so for example -2 becomes 0.
            set { _DurationInDays = Math.Max(value, 0); RaisePropertyChanged("DurationInDays"); }
        }

        /// <summary>
        /// the day of the week that this holiday (or the weekend, could be overlapping weekends) occurs
        /// </summary>
        private DayOfWeek _DayForWeeklyHolday;

        [DefaultValue(DayOfWeek.Sunday)]
        public DayOfWeek DayForWeeklyHoliday
        {
            get { return _DayForWeeklyHolday; }
            // The day setters all raise "StartDay", not their own property names, so listeners
            // bound to those names are not notified.
            set { _DayForWeeklyHolday = value; RaisePropertyChanged("StartDay"); }
        }
        /// <summary>
        /// the day of the month that the holiday occurs - we assume this goes down to the close of the day 
        /// </summary>
        private int _DayForMonthlyHoliday;
        [DefaultValue(1)]
        public int DayForMonthlyHoliday
        {
            get { return _DayForMonthlyHoliday; }
            // Only the lower bound is kept: values below 0 become 0, and nothing stops numbers
            // above a month's length.
            set { _DayForMonthlyHoliday = Math.Max(value, 0); RaisePropertyChanged("StartDay"); }
        }

        /// <summary>
        /// The date of the holiday (in each year)
        /// </summary>
        private DateTime _DateForAnnualHoliday;
        public DateTime DateForAnnualHoliday
        {
            get { return _DateForAnnualHoliday; }
            set { _DateForAnnualHoliday = value; RaisePropertyChanged("StartDay"); }
        }

        public HolidayItem Clone()
        {
            // The shallow copy shares reference fields. Change subscribers are cleared so the copy
            // does not notify the original's listeners.
            var rc = (HolidayItem)MemberwiseClone();
            rc.ClearPropertyChanged();
            return rc;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            //#### Group date start and end
            if (propertyName == "Start" || propertyName == "End")
            {
                // Only when both dates are set and start comes after end is a warning shown; equal
                // dates pass. GetError adds no object-level errors.
                if (Start != null && End != null && Start.HasValue && End.HasValue && Start.Value.CompareTo(End.Value) > 0)
                {
                    info.ErrorText = "The start date occurs after the end date";
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                }
            }

        }
    }
}
