/*
 * Holds a calendar's list of holiday items and relays any change to that list as a PropertyChanged
 * notification for "Holidays", so bound views can refresh; Clone builds a separate calendar from
 * copies of the items.
 */
namespace MineSched.Model {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    [Serializable()]
    public class HolidayCalendar : ICloneable, INotifyPropertyChanged {
        FixedBindingList<HolidayItem> _Holidays;
        public HolidayCalendar() {
            this._Holidays = new FixedBindingList<HolidayItem>();
            // The handler is attached once here, so the list is never replaced and the Holidays
            // property exposes this same instance.
            this._Holidays.ListChanged += (sender, args) => RaisePropertyChanged("Holidays");
        }

        public FixedBindingList<HolidayItem> Holidays { get { return this._Holidays; } }

        #region ICloneable Members

        public HolidayCalendar Clone() {
            var value = new HolidayCalendar();
            // Each item is cloned so the two calendars share no items, and the new calendar starts
            // with no PropertyChanged subscribers.
            value.Holidays.AddRange(from i in Holidays select i.Clone());
            return value;
        }

        object ICloneable.Clone() {
            return Clone();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string property) {
            // With no subscribers the event is null, so this check skips raising.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion
    }
}
