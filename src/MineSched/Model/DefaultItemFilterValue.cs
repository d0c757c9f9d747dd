using System;

namespace MineSched.Model
{
    /// <summary>
    /// Marks an item filter property with the filter a new rule starts with: all items, none, or
    /// a wildcard the user types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultItemFilterValue : Attribute
    {
        public enum WildcardType
        {
            All,
            None,
            Wildcard
        }

        public DefaultItemFilterValue(WildcardType value)
        {
            Value = value;
        }

        public WildcardType Value { get; private set; }
    }
}
