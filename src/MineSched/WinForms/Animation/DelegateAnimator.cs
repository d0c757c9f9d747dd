namespace MineSched.WinForms.Animation
{
    using System;

    /// <summary>
    /// Linear animator that hands the fraction of time passed (0 to 1) and a parameter to a
    /// delegate, which sets whatever it animates.
    /// </summary>
    public class DelegateAnimator : EasingAnimator
    {
        private readonly object parameter;
        private readonly Action<float, object> action;

        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateAnimator"/> class.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="parameter">The parameter passed to the delegate.</param>
        /// <param name="action">The delegate, called with the fraction and the parameter.</param>
        public DelegateAnimator(int duration, object parameter, Action<float, object> action)
            : base(duration, Easings.Linear)
        {
            this.parameter = parameter;
            this.action = action;
        }

        /// <summary>
        /// Updates using the given fraction.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        public override void UpdateReal(float fraction)
        {
            this.action(fraction, this.parameter);
        }
    }
}
