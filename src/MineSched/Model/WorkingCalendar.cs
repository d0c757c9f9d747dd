/*
 * Holds the list of working-time definitions that make up a calendar. Any change to that list is
 * relayed as a "WorkingTimes" property change. Cloning builds a new calendar from copies of each
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace MineSched.Model
{
    [Serializable]
    public class WorkingCalendar : ICloneable,  INotifyPropertyChanged
    {
        private FixedBindingList<WorkingTimeDefinition> _WorkingTimes;

        public WorkingCalendar()
        {
            _WorkingTimes = new FixedBindingList<WorkingTimeDefinition>();
            // Every ListChanged notification from the list becomes a "WorkingTimes" property
            // change, so binding code only needs to watch the calendar.
            _WorkingTimes.ListChanged += (sender, args) => RaisePropertyChanged("WorkingTimes");
        }

        public FixedBindingList<WorkingTimeDefinition> WorkingTimes
        {
            get { return _WorkingTimes; }
        }

        public WorkingCalendar Clone()
        {
            // Going through the constructor gives the clone its own list and relay handler, and
            // its PropertyChanged starts with no subscribers. Each entry is copied via its own
            // Clone.
            var clone = new WorkingCalendar();
            clone.WorkingTimes.AddRange(WorkingTimes.Select(i => i.Clone()));
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
