/*
 * Defines the abstract base for constraints that depend on the current location. Subclasses supply
 * a summary, a typed copy and optional validation, and raise change notifications through a shared
 * helper.
 */
using System;
using MineSched.Util;
using System.ComponentModel;

namespace MineSched.Model.Constraints
{
    /// <summary>
    /// A location constraint objects allows to provide constraints that depend upon the current location.
    /// </summary>
    [Serializable]
    public abstract class LocationConstraint : INotifyPropertyChanged, ICloneable
    {
        public abstract string Summary { get; }

        public abstract LocationConstraint Clone();

        public virtual bool IsValidData()
        {
            return true;
        }

        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers are not written
        /// out with the constraint.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
                // Any property change is followed by a "Summary" change, because the summary text
                // may depend on any property.
                PropertyChanged(this, new PropertyChangedEventArgs("Summary"));
            }
        }

        protected void ClearPropertyChanged()
        {
            PropertyChanged = null;
        }

        #region ICloneable Members

        /// <summary>
        /// The untyped interface method forwards to the subclass's typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
