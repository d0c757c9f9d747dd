/*
 * Filters items by the name of one object that it holds only through a weak reference, so the
 * filter does not keep that object alive. Matching, ordering, equality and hashing all go through
 * ToString. While the object lives, ToString returns the object's current Name, so a later rename
 * changes what the filter matches. After the object is collected, ToString returns an empty
 * string, and the filter then accepts only an empty name.
 */
using System;

namespace MineSched.Model
{
    /// <summary>
    /// Filters on a specific item.
    /// </summary>
    public class SpecificItemFilter : ItemFilter
    {
        #region Member variables...
        /// <summary>
        /// Weak reference, so the target can be collected at any time; every member checks IsAlive
        /// before reading Target.
        /// </summary>
        private WeakReference _WeakItem;
        #endregion

        #region Construction...

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecificItemFilter"/> class.
        /// </summary>
        public SpecificItemFilter(INamedObject item)
        {
            _WeakItem = new WeakReference(item);
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        public INamedObject Item
        {
            get 
            {
                // IsAlive and Target are two separate reads. If collection happens between them,
                // Target is null and the as-cast returns null as well.
                if (_WeakItem.IsAlive)
                    return _WeakItem.Target as INamedObject; 
                else
                    return null;
            }
        }

        #endregion

        #region Methods...

        public bool AcceptItem(string name)
        {
            // Ordinal, case-sensitive match against the live name. A null name gives false,
            // because string.Equals(null) is false.
            return ToString().Equals(name);
        }

        public bool AcceptItem(INamedObject item)
        {
            // A null item throws NullReferenceException when its Name is read.
            return AcceptItem(item.Name);
        }

        #endregion
        #region ItemFilter Members

        public override string ToString()
        {
            if (_WeakItem.IsAlive)
                return (_WeakItem.Target as INamedObject).Name;
            else
                return "";
        }

        #endregion
        #region ILogicClause Members

        public int CompareTo(object obj)
        {
            var ret = -1;
            if (obj is ItemFilter)
            {
                var clause = obj as ItemFilter;
                // Culture-aware comparison of display text, so any two ItemFilters with the same
                // ToString compare as 0. An argument that is not an ItemFilter, including null,
                // gives -1.
                ret = string.Compare(this.ToString(), clause.ToString());
            }
            return ret;
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
