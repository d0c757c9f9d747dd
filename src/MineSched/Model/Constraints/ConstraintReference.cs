using System;
using System.ComponentModel;

namespace MineSched.Model.Constraints
{
    /// <summary>
    /// Wrapper around reference to constraint. Useful for databinding.
    /// </summary>
    [Serializable]
    public class ConstraintReference : INotifyPropertyChanged
    {
        public ConstraintReference()
        {
        }

        public ConstraintReference(LocationConstraint constraint)
        {
            _Constraint = constraint;
        }
        public LocationConstraint Constraint
        {
            get { return _Constraint; }
            set
            {
                _Constraint = value;
                // Raised on every assignment, even when the same constraint is set again.
                RaisePropertyChanged("Constraint");
            }
        }

        LocationConstraint _Constraint;

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Handlers are kept out of serialization, so bound listeners are not written with the
        /// constraint, and a deserialized copy starts with no subscribers.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler pw;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler pwPrev;
                PropertyChangedEventHandler pwCur;
                // Lock-free add: if another thread replaces the list between the read and the
                // exchange, the loop retries on the newer list, so no handler is lost.
                do
                {
                    pwPrev = this.pw;
                    pwCur = (PropertyChangedEventHandler)Delegate.Combine(pwPrev, value);
                }
                while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.pw, pwCur, pwPrev) != pwPrev);
            }
            remove
            {
                PropertyChangedEventHandler pwPrev;
                PropertyChangedEventHandler pwCur;
                do
                {
                    pwPrev = this.pw;
                    pwCur = (PropertyChangedEventHandler)Delegate.Remove(pwPrev, value);
                }
                while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.pw, pwCur, pwPrev) != pwPrev);
            }
        }

        protected void RaisePropertyChanged(string name)
        {
            if (pw != null)
            {
                pw(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
