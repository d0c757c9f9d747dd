using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineSched.WinForms
{
    /// <summary>
    /// An event buffer that allows control of how often an event should fire.
    /// </summary>
    /// <typeparam name="TArgs"></typeparam>
    public class TimedEventBuffer<TArgs> : IDisposable where TArgs : EventArgs
    {
        /// <summary>
        /// Only the most recent sender and args are kept; earlier calls in a burst are dropped.
        /// </summary>
        private object lastSender;
        private TArgs lastArgs;
        private Timer timer;
        private TEventHandler fireHandlers;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedEventBuffer{TArgs}"/> class.
        /// </summary>
        /// <param name="interval">The interval.</param>
        public TimedEventBuffer(int interval)
        {
            this.timer = new Timer();
            this.timer.Interval = interval;
            this.timer.Tick += Timer1_Tick;
        }

        /// <summary>
        /// The delegate used to hook into the Fire action.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="TArgs"/> instance containing the event data.</param>
        public delegate void TEventHandler(object sender, TArgs args);

        /// <summary>
        /// The event which is used to 'wire' upstream onto.  
        /// When this event fires, it fires the buffered event.
        /// </summary>
        public event TEventHandler Fire
        {
            // Lock-free subscribe: retry until no other thread changed the handler list between
            // reading it and swapping in the combined delegate.
            add
            {
                TEventHandler current;
                TEventHandler updated;
                do
                {
                    current = fireHandlers;
                    updated = (TEventHandler)Delegate.Combine(current, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref fireHandlers, updated, current) != current);
            }
            // Same compare-and-swap retry as add, so concurrent removes and adds never lose a
            // handler.
            remove
            {
                TEventHandler current;
                TEventHandler updated;
                do
                {
                    current = fireHandlers;
                    updated = (TEventHandler)Delegate.Remove(current, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref fireHandlers, updated, current) != current);
            }
        }

        /// <summary>
        /// Gets or sets the interval (in milliseconds).
        /// </summary>
        /// <value>The interval.</value>
        public int Interval
        {
            get
            {
                return this.timer.Interval;
            }
            set
            {
                this.timer.Interval = value;
            }
        }

        /// <summary>
        /// Disposes the timer.  Stops firing the upstream event.
        /// </summary>
        public void Dispose()
        {
            // The timer is nulled before flushing, so Buffer throws after disposal while any
            // pending event still reaches the handlers before they are cleared.
            bool pending = this.timer.Enabled;
            this.timer.Dispose();
            this.timer = null;
            if (pending)
            {
                this.FireLastEvent();
            }
            this.fireHandlers = null;
        }

        /// <summary>
        /// Buffers the event.  Resets internal timer.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TArgs"/> instance containing the event data.</param>
        public void Buffer(object sender, TArgs e)
        {
            if (this.timer == null)
            {
                throw new InvalidOperationException("You can't buffer an event on a disposed TimedEventBuffer");
            }

            // Stopping and restarting resets the countdown, so the event fires only once the
            // interval passes with no further Buffer calls.
            this.timer.Stop();
            this.lastSender = sender;
            this.lastArgs = e;
            this.timer.Start();
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stop first so one quiet interval produces exactly one firing rather than repeating
            // every tick.
            this.timer.Stop();
            this.FireLastEvent();
        }

        private void FireLastEvent()
        {
            // The finally releases the stored sender and args even if a handler throws.
            try
            {
                if (this.fireHandlers != null)
                {
                    this.fireHandlers(this.lastSender, this.lastArgs);
                }
            }
            finally
            {
                this.lastSender = default(object);
                this.lastArgs = default(TArgs);
            }
        }
    }
}
