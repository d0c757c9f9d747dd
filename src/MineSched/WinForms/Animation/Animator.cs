namespace MineSched.WinForms.Animation
{
    using System;

    /// <summary>
    /// One timed animation run by an <see cref="AnimationManager"/>. The manager sets
    /// <see cref="StartTime"/> on the first update, calls <see cref="Update"/> with the
    /// milliseconds since then, and fires <see cref="Completed"/> once the animation has run its
    /// <see cref="Duration"/> or has been deleted.
    /// </summary>
    public abstract class Animator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Animator"/> class.
        /// </summary>
        /// <param name="duration">The duration in milliseconds.</param>
        protected Animator(int duration)
        {
            this.Duration = duration;
        }

        /// <summary>
        /// Occurs once, when the animation has finished or been replaced.
        /// </summary>
        public event Action<Animator> Completed;

        /// <summary>
        /// Gets or sets the manager time, in milliseconds, at which the animation started.
        /// </summary>
        public int StartTime { get; set; }

        /// <summary>
        /// Gets or sets the length of the animation in milliseconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the animation has been stopped; the manager
        /// drops deleted animations on its next update.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Moves the animation to the given time.
        /// </summary>
        /// <param name="time">Milliseconds since the start; Duration or more is the end state.</param>
        public abstract void Update(int time);

        /// <summary>
        /// Fires <see cref="Completed"/> and removes its handlers, so they run only once.
        /// </summary>
        public void FireCompletedAndClear()
        {
            var handlers = this.Completed;
            this.Completed = null;
            if (handlers != null)
            {
                handlers(this);
            }
        }
    }
}
