/*
 * Holds one LocationConstraint in a settable property and raises PropertyChanged on each
 * assignment, so bound views can follow the reference. Subscribers live in a non-serialized field,
 * so a deserialized copy starts with none.
 */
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
        /// <summary>
        /// Leaves Constraint null until it is set.
        /// </summary>
        public ConstraintReference()
        {
        }

        public ConstraintReference(LocationConstraint constraint)
        {
            // Assigns the field directly, so construction raises no PropertyChanged.
            _Constraint = constraint;
        }
        public LocationConstraint Constraint
        {
            get { return _Constraint; }
            set
            {
                _Constraint = value;
                // Raised on every assignment, even when the new value equals the old one.
                RaisePropertyChanged("Constraint");
            }
        }

        LocationConstraint _Constraint;

        #region INotifyPropertyChanged Members
        /// <summary>
        /// After deserialization this field is null.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    // Lock-free add: combines with a snapshot and stores the result only if no
                    // other thread changed the field since the read, otherwise it retries.
                    previousHandler = this.propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, newHandler, previousHandler) != previousHandler);
            }
            remove
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    previousHandler = this.propertyChanged;
                    // Same retry loop; removing a handler that is not subscribed leaves the list
                    // unchanged.
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, newHandler, previousHandler) != previousHandler);
            }
        }

        protected void RaisePropertyChanged(string name)
        {
            // With no subscribers the field is null and nothing is raised.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
