namespace MineSched.WinForms.Animation
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Easing animator to set a <see cref="float"/> valued property.
    ///   to update the value of a public float property.
    /// </summary>
    public class FloatPropertyAnimator : EasingAnimator
    {
        private PropertyInfo _PropertyInfo;
        private readonly object _TargetObject;
        private readonly float _FromValue;
        private readonly float _ToValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="FloatPropertyAnimator"/> class.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="o">The o.</param>
        /// <param name="prop">The property name.</param>
        /// <param name="newValue">The new value.</param>
        public FloatPropertyAnimator(int duration, object o, string prop, float newValue)
            : this(duration, o, prop, newValue, Easings.Linear)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FloatPropertyAnimator"/> class.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="o">The o.</param>
        /// <param name="prop">The property name.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="easing">The easing alogrithm to use during the animation.</param>
        public FloatPropertyAnimator(int duration, object o, string prop, float newValue, Easings easing)
            : base(duration, easing)
        {
            this._TargetObject = o;
            this._ToValue = newValue;
            // Non-public properties are found too; a missing property leaves this null.
            this._PropertyInfo = o.GetType().GetProperty(prop, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            this._FromValue = (float)Convert.ToDouble(this._PropertyInfo.GetValue(this._TargetObject, null));
        }

        /// <summary>
        /// Updates using the given fraction.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        public override void UpdateReal(float fraction)
        {
            // Linear blend between the captured start and the target, e.g. from 10 to 20 at
            // fraction 0.25 gives 12.5.
            float v = (fraction * (this._ToValue - this._FromValue)) + this._FromValue;

            if (this._PropertyInfo.PropertyType == typeof(int))
            {
                // Int properties receive the truncated value, so 12.5 is written as 12.
                this._PropertyInfo.SetValue(this._TargetObject, (int)v, null);
            }
            else
            {
                this._PropertyInfo.SetValue(this._TargetObject, v, null);
            }
        }
    }
}
