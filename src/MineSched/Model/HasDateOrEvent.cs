using System.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;


namespace MineSched.Model
{


    [Serializable]
    public class HasDateOrEvent : OptionalEntity, IHasDateOrEvent
    {


        public static readonly decimal DEFAULT_DELAY = 0.0M;

        public HasDateOrEvent()
        {
            // the DefaultValueAttribute on DateOrEventLag seems to be ignored 
            // in the designer context menu so define the default here temporarily
            this._DateOrEventLag = HasDateOrEvent.DEFAULT_DELAY;
        }

        private EventList _DateOrEvent;  // DO NOT DESERIALIZE
        public EventList DateOrEvent
        {
            get
            {
                // A null list yields a new empty list on every read, so changes made to that
                // result are not stored.
                return this._DateOrEvent == null ? new EventList() : this._DateOrEvent;
            }
            set
            {
                this._DateOrEvent = value;
                if (this.RaiseEvents())
                {
                    this.RaisePropertyChanged("DateOrEvent");
                }
            }
        }

        private decimal _DateOrEventLag = DEFAULT_DELAY;

        [DefaultValue(typeof(decimal), "0")]
        public decimal DateOrEventLag
        {
            get
            {
                return this._DateOrEventLag;
            }
            set
            {
                // Negative delays are clamped to zero, so a value of -2 is stored as 0.
                this._DateOrEventLag = Math.Max(value, 0);
                if (this.RaiseEvents())
                {
                    this.RaisePropertyChanged("DateOrEventLag");
                    // Delay is an alias for this value, so bindings to either name are notified.
                    this.RaisePropertyChanged("Delay");
                }
            }
        }

        [DefaultValue(typeof(decimal), "0")]
        public decimal Delay
        {
            get
            {
                return this.DateOrEventLag;
            }
            set
            {
                this.DateOrEventLag = value;
            }
        }

        /// <summary>
        /// Gets or sets the assigned event list.
        /// </summary>
        /// <value>The event list.</value>
        EventList IHasDateOrEvent.EventList
        {
            get { return this.DateOrEvent; }
        }

        /// <summary>
        /// Gets or sets the date or event delay period in the production calendar (in days).
        /// </summary>
        /// <value>The sequencing delay days.</value>
        decimal IHasDateOrEvent.DelayDays
        {
            // The delay is exposed in days through the interface.
            get { return Delay; }
        }

        /// <summary>
        /// This is needed in grid parser when the validate method has no context to determine whether a location
        /// can be assigned or not.
        /// </summary>
        public virtual ItemFilter LocationItemFilter {
            // Null means no location filter applies; subclasses override to supply one.
            get { return null; }
        }
    }
}
