/*
 * Typed base for operators that read and write a control's text, super tooltip and null text, and
 * that expose these to IControlOperator as object-based delegates. Subclasses override only the
 * typed accessors they support, and the rest stay null. Each explicit interface property checks
 * its typed counterpart and, when it is non-null, wraps it in a lambda that casts the object with
 * "as". Finding targets by object or by point is left to each subclass.
 */
namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using DevExpress.Utils;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal abstract class ControlOperatorBase<T> : IControlOperator where T: class
    {
        #region IControlOperator implementation
        /// <summary>
        /// Null means the operation is unsupported. The interface wrapper then returns null as
        /// well, so callers can test for support.
        /// </summary>
        public virtual System.Action<T, string> TextSetter
        {
            get { return null; }
        }

        public virtual System.Func<T, string> TextGetter
        {
            get { return null; }
        }

        public virtual Action<T, SuperToolTipSetupArgs> SuperTipSetter
        {
            get { return null; }
        }

        public virtual Func<T, SuperToolTipSetupArgs> SuperTipGetter
        {
            get { return null; }
        }

        public virtual System.Action<T, string> NullTextSetter
        {
            get { return null; }
        }

        public virtual System.Func<T, string> NullTextGetter
        {
            get { return null; }
        }

        Action<object, string> IControlOperator.TextSetter
        {
            get 
            {
                // The typed property is read here for the null check and read again on every call
                // of the returned lambda. Overrides that build a new delegate per get therefore
                // allocate one per call.
                if (this.TextSetter != null)
                    return (o, s) => this.TextSetter(o as T, s);
                return null;
            }
        }

        Func<object, string> IControlOperator.TextGetter
        {
            get 
            {
                if (this.TextGetter != null)
                    return (o) => this.TextGetter(o as T);
                return null;
            }
        }

        Action<object, SuperToolTipSetupArgs> IControlOperator.SuperTipSetter
        {
            get 
            {
                if (this.SuperTipSetter != null)
                    return (o, s) => this.SuperTipSetter(o as T, s);
                return null;
            }
        }

        Func<object, SuperToolTipSetupArgs> IControlOperator.SuperTipGetter
        {
            get 
            {
                if (this.SuperTipGetter != null)
                    return (o) => this.SuperTipGetter(o as T);
                return null;
            }
        }

        Action<object, string> IControlOperator.NullTextSetter
        {
            get
            {
                if (this.NullTextSetter != null)
                    return (o, s) => this.NullTextSetter(o as T, s);
                return null;
            }
        }

        Func<object, string> IControlOperator.NullTextGetter
        {
            get
            {
                if (this.NullTextGetter != null)
                    return (o) => this.NullTextGetter(o as T);
                return null;
            }
        }

        object IControlOperator.GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // Hands the typed result back as object. A null result stays null.
            return this.GetPossibleTarget(container, target, subtargets);
        }
        #endregion

        /// <summary>
        /// Returns the target as a T, or null if this operator does not apply to it.
        /// </summary>
        public abstract T GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets);
        /// <summary>
        /// Returns a name for the customisable element at the location inside child, or null if
        /// there is none.
        /// </summary>
        public abstract string GetTargetAt(Control containerControl, Control child, System.Drawing.Point location);
    }
}
