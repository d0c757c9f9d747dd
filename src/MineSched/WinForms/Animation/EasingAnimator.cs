namespace MineSched.WinForms.Animation
{
    using System;

    /// <summary>
    /// An animator that turns the elapsed time into a fraction from 0 to 1, shapes it with an
    /// easing curve and hands it to <see cref="UpdateReal"/>.
    /// </summary>
    public abstract class EasingAnimator : Animator
    {
        private readonly Easings easing;

        /// <summary>
        /// Initializes a new instance of the <see cref="EasingAnimator"/> class.
        /// </summary>
        /// <param name="duration">The duration in milliseconds.</param>
        /// <param name="easing">The easing curve.</param>
        protected EasingAnimator(int duration, Easings easing)
            : base(duration)
        {
            this.easing = easing;
        }

        /// <summary>
        /// The easing curves. Each maps 0 to 0 and 1 to 1.
        /// </summary>
        public enum Easings
        {
            /// <summary>Constant speed.</summary>
            Linear,

            /// <summary>Starts fast and slows down (quadratic).</summary>
            EaseOut,

            /// <summary>Starts fast and slows down more sharply (cubic).</summary>
            EaseOutCubic,

            /// <summary>The same curve as <see cref="EaseOutCubic"/>.</summary>
            OutCubic = EaseOutCubic,

            /// <summary>Speeds up over the first half and slows down over the second.</summary>
            QuadraticInOut,
        }

        /// <summary>
        /// Applies an easing curve to a fraction from 0 to 1. For example, 0.5 gives 0.5 (Linear),
        /// 0.75 (EaseOut), 0.875 (EaseOutCubic) and 0.5 (QuadraticInOut).
        /// </summary>
        public static float Ease(Easings easing, float t)
        {
            switch (easing)
            {
                case Easings.EaseOut:
                    return 1 - ((1 - t) * (1 - t));
                case Easings.EaseOutCubic:
                    return 1 - ((1 - t) * (1 - t) * (1 - t));
                case Easings.QuadraticInOut:
                    return t < 0.5f ? 2 * t * t : 1 - (2 * (1 - t) * (1 - t));
                default:
                    return t;
            }
        }

        /// <summary>
        /// Moves the animation to the given time; times past the duration give the end state.
        /// </summary>
        /// <param name="time">Milliseconds since the start.</param>
        public override void Update(int time)
        {
            float t = this.Duration > 0 ? Math.Max(0f, Math.Min(1f, time / (float)this.Duration)) : 1f;
            this.UpdateReal(Ease(this.easing, t));
        }

        /// <summary>
        /// Sets the animated value for the eased fraction (0 at the start, 1 at the end).
        /// </summary>
        /// <param name="fraction">The eased fraction.</param>
        public abstract void UpdateReal(float fraction);
    }
}
