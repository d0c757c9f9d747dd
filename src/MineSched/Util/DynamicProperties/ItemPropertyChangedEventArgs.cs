using System;

namespace MineSched.Util.DynamicProperties
{
    /// <summary>
    /// A property of a list item changed: one of its own, named by PropertyName, or a dynamic one,
    /// given by Property as well.
    /// </summary>
    public class ItemPropertyChangedEventArgs<T, PropertyType> : EventArgs
    {
        public ItemPropertyChangedEventArgs(T item, string propertyName, PropertyType property, object oldValue, object newValue)
        {
            Item = item;
            PropertyName = propertyName;
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T Item { get; private set; }

        public string PropertyName { get; private set; }

        /// <summary>
        /// The dynamic property, or its default for the item's own properties.
        /// </summary>
        public PropertyType Property { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }

    /// <summary>
    /// An item left the list; ListChanged can no longer give it.
    /// </summary>
    public class ItemRemovedEventArgs<T> : EventArgs
    {
        public ItemRemovedEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }
}
