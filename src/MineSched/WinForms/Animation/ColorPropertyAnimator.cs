namespace MineSched.WinForms.Animation
{
    using System.Drawing;
    using System.Reflection;

    /// <summary>
    /// Linear animator of a <see cref="Color"/> valued property: each of alpha, red, green and
    /// blue moves from the value at construction to the new colour.
    /// </summary>
    public class ColorPropertyAnimator : EasingAnimator
    {
        private readonly PropertyInfo _PropertyInfo;
        private readonly object _TargetObject;
        private readonly Color _FromValue;
        private readonly Color _ToValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorPropertyAnimator"/> class.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="o">The object holding the property.</param>
        /// <param name="prop">The property name.</param>
        /// <param name="newValue">The new value.</param>
        public ColorPropertyAnimator(int duration, object o, string prop, Color newValue)
            : base(duration, Easings.Linear)
        {
            this._TargetObject = o;
            this._ToValue = newValue;
            this._PropertyInfo = o.GetType().GetProperty(prop, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            this._FromValue = (Color)this._PropertyInfo.GetValue(this._TargetObject, null);
        }

        /// <summary>
        /// Updates using the given fraction.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        public override void UpdateReal(float fraction)
        {
            this._PropertyInfo.SetValue(this._TargetObject, GraphicsHelper.Mix(this._FromValue, this._ToValue, fraction), null);
        }
    }
}
