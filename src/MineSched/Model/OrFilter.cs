using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model
{
    /// <summary>
    /// Filters on any of some item filters
    /// </summary>
    public class OrFilter : ItemFilter
    {
        #region Member variables...
    
        /// <summary>
        /// Sub-filters may themselves be OrFilters, so the tree can nest.
        /// </summary>
        private List<ItemFilter> _SubFilters = new List<ItemFilter>();

        #endregion

        #region Construction...

        /// <summary>
        /// Initializes a new instance of the <see cref="OrFilter"/> class.
        /// </summary>
        public OrFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrFilter"/> class.
        /// </summary>
        /// <param name="newSubFilters">The new sub filters.</param>
        public OrFilter(IEnumerable<ItemFilter> newSubFilters)
        {
            // Throws if newSubFilters is null. Each item is added as is, so nested OrFilters are
            // not flattened here.
            _SubFilters.AddRange(newSubFilters);
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Gets the sub filters.
        /// </summary>
        /// <value>The sub filters.</value>
        public List<ItemFilter> SubFilters
        { 
            // Returns the live list, so changes made by callers change this filter.
            get { return _SubFilters; }
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Adds the specified item filter.
        /// </summary>
        /// <param name="itemFilter">The item filter.</param>
        public void Add(ItemFilter itemFilter)
        {
            SubFilters.Add(itemFilter);
        }

        /// <summary>
        /// returns true if either or both sub filters are true.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool AcceptItem(string item)
        {
            // With no sub-filters this returns false, because Any over an empty list is false.
            return SubFilters.Any(filter => filter.AcceptItem(item));
        }

        /// <summary>
        /// returns true if either or both sub filters are true.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool AcceptItem(INamedObject item)
        {
            return SubFilters.Any(filter => filter.AcceptItem(item));
        }

        /// <summary>
        /// returns a flattened list of all the nested subfilters
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ItemFilter> GetFlattenedSubFilters()
        {
            // Flattens depth first and keeps the order of the sub-filters. Duplicates are kept.
            var flat = new List<ItemFilter>();
            foreach (var filter in SubFilters)
            {
                if (filter is OrFilter)
                {
                    flat.AddRange((filter as OrFilter).GetFlattenedSubFilters());
                }
                else
                    flat.Add(filter);
            }
            return flat;
        }

        #endregion

        public override string ToString()
        {
            // The filter's identity for Equals and GetHashCode. Two ORs over the same names in the
            // same order compare as equal.
            return string.Join(" ", SubFilters.Select(item => item.ToString()).ToArray());
        }

        /// <summary>
        /// Combines the with another <see cref="ItemFilter"/>.
        /// </summary>
        /// <param name="a">A.</param>
        internal void CombineWith(ItemFilter a)
        {
            if (a == null)
                return;

            // Takes the other filter's sub-filters one level deep. Those sub-filter objects are
            // then shared, not copied.
            if (a is OrFilter)
                _SubFilters.AddRange(((OrFilter)a)._SubFilters);
            else
                Add(a);
        }

        /// <summary>
        /// Any object that is not an ItemFilter gives -1, so it is never equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            var ret = -1;
            if (obj is ItemFilter)
            {
                var clause = obj as ItemFilter;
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

        /// <summary>
        /// Shallow: the clone shares the same _SubFilters list, so adding to either one changes
        /// both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
