/*
 * Keeps an ordered list of at most ten priority level names and raises ColumnsChanged each time a
 * non-empty name array is assigned. Reads go through Names, which returns a fresh copy, so Count
 * and the indexer rebuild that copy on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model {
    /// <summary>
    /// Represents the priority levels (columns) for priority definitions.
    /// </summary>
    public class PriorityColumns {
        public const int MaxColumnCount = 10;

        private List<string> names;

        public event EventHandler ColumnsChanged;

        public string[] Names {
            get {
                if (names == null) {
                    names = new List<string>();
                }
                return names.ToArray();
            }
            set {
                // A null or empty array is ignored, and the existing names and subscribers are
                // left untouched.
                if (value != null && value.Length > 0) {
                    // Extra names are dropped: assigning twelve names stores the first ten.
                    var items = value.Take(MaxColumnCount);
                    if (names == null) {
                        names = new List<string>();
                    }
                    else {
                        names.Clear();
                    }
                    names.AddRange(items);
                    OnColumnsChanged();
                }
            }
        }

        public int Count {
            get { return Names.Length; }
        }

        public string this[int i] {
            get {
                // An out-of-range index gives an empty string instead of throwing.
                if (i >= 0 && i < Count) {
                    return Names[i];
                }
                else {
                    return string.Empty;
                }
            }
        }

        void OnColumnsChanged() {
            // Copying the handler to a local first means an unsubscribe between the check and the
            // call cannot leave a null being invoked.
            EventHandler eh = this.ColumnsChanged;
            if (eh != null) {
                eh(this, EventArgs.Empty);
            }
        }
    }
}
