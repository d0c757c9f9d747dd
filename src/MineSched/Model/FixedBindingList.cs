using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using MineSched.Util;

namespace MineSched.Model
{
    /// <summary>
    /// A BindingList that can take many items at once and hold back its change events while a
    /// batch of changes is made.
    /// </summary>
    [Serializable]
    public class FixedBindingList<T> : BindingList<T>
    {
        public FixedBindingList()
        {
        }

        /// <summary>
        /// Copies the items; unlike BindingList(IList) the source is not wrapped.
        /// </summary>
        public FixedBindingList(IEnumerable<T> items)
        {
            AddRange(items);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
            {
                Add(item);
            }
        }

        /// <summary>
        /// Removes each of the items that the list holds.
        /// </summary>
        public void Remove(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Turns change events off until the block is disposed; with notifyReset a single Reset is
        /// then raised for the whole batch (the default).
        /// </summary>
        public IDisposable UpdateBlock(bool notifyReset = true)
        {
            bool wasRaising = RaiseListChangedEvents;
            return new DisposableAction(
                () => RaiseListChangedEvents = false,
                () =>
                {
                    RaiseListChangedEvents = wasRaising;
                    if (notifyReset && wasRaising)
                    {
                        ResetBindings();
                    }
                });
        }
    }
}
