/*
 * Event arguments that carry a copy of the items to be listed and a set of disabled names;
 * listeners change AllItems, call SetEnabled or set Cancel, and the list is built from the result.
 * Enabled state is keyed by the name the given function returns, not by the item, so two items
 * with the same name are enabled or disabled together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Listeners may remove items, disable them by name or cancel before the list is shown;
    /// every item starts enabled.
    /// </summary>
    public class PopulatingNamedListArgs<T> : CancelEventArgs
    {
        private readonly Func<T, string> getName;
        private readonly HashSet<string> disabledNames = new HashSet<string>();

        public PopulatingNamedListArgs(IEnumerable<T> items, Func<T, string> getName, bool cancel)
            : base(cancel)
        {
            // The items are copied into a new list, so listeners that remove items leave the
            // caller's sequence untouched.
            this.AllItems = new List<T>(items);
            this.getName = getName;
        }

        public List<T> AllItems { get; private set; }

        public string GetItemName(T item)
        {
            return getName(item);
        }

        public bool ContainsItem(T item)
        {
            return AllItems.Contains(item);
        }

        public bool IsEnabled(T item)
        {
            return !disabledNames.Contains(GetItemName(item));
        }

        /// <summary>
        /// Backed by a set: disabling a name twice, or enabling one never disabled, changes
        /// nothing.
        /// </summary>
        public void SetEnabled(string name, bool value)
        {
            if (value)
            {
                disabledNames.Remove(name);
            }
            else
            {
                disabledNames.Add(name);
            }
        }
    }
}
