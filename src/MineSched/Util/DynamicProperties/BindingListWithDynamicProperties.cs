/*
 * Extends a fixed binding list so that data-bound controls see each row's own properties plus one
 * extra column per virtual property. SetVirtualProperties builds one descriptor per distinct
 * non-null property and tells bound controls to reread the columns; GetItemProperties then returns
 * the row type's descriptors followed by these. Values live in the rows, indexed by property, and
 * the descriptors route reads and writes through GetValue and SetValue, so FormatValue can convert
 * entries. Rows get a back reference to the list when inserted and lose it on removal, replacement
 * or clearing. Rows report changes through OnItemPropertyChanged, which raises ItemPropertyChanged
 * and then an ItemChanged list event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using MineSched.Model;

namespace MineSched.Util.DynamicProperties
{
    /// <summary>
    /// A binding list whose rows show, besides their own properties, one column per virtual
    /// property (for example each user-defined parameter). Rows keep their values; the list
    /// describes the columns and reports the rows' changes.
    /// </summary>
    public abstract class BindingListWithDynamicProperties<T, TProperty>
        : FixedBindingList<T>, ITypedList, IHasDynamicProperties<T, TProperty, object>
        where T : IKeepsListReference<T, TProperty, object>
    {
        /// <summary>
        /// Starts empty, so Properties and GetItemProperties work before SetVirtualProperties is
        /// first called.
        /// </summary>
        private TProperty[] virtualProperties = new TProperty[0];
        /// <summary>
        /// GetItemProperties indexes this for every entry of virtualProperties, so the two are
        /// always rebuilt together.
        /// </summary>
        private readonly Dictionary<TProperty, PropertyDescriptor> descriptors = new Dictionary<TProperty, PropertyDescriptor>();

        public event EventHandler<ItemPropertyChangedEventArgs<T, TProperty>> ItemPropertyChanged;

        public event EventHandler<ItemRemovedEventArgs<T>> ItemRemoved;

        /// <summary>
        /// Sets the virtual properties shown as columns; the rows' values are kept.
        /// </summary>
        public void SetVirtualProperties(IEnumerable<TProperty> properties)
        {
            // Nulls and duplicates are dropped: given a, null, a, b, the columns are a and b.
            virtualProperties = properties.Where(p => p != null).Distinct().ToArray();
            descriptors.Clear();
            foreach (TProperty property in virtualProperties)
            {
                descriptors[property] = new DynamicPropertyDescriptor(this, property);
            }

            // PropertyDescriptorChanged with index -1 tells bound controls that the column set
            // changed, so they ask GetItemProperties again.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, -1));
        }

        /// <summary>
        /// The column of a virtual property; null when the list does not show it.
        /// </summary>
        public PropertyDescriptor GetDescriptor(TProperty property)
        {
            PropertyDescriptor descriptor;
            // The null check comes first because a Dictionary lookup throws on a null key.
            return property != null && descriptors.TryGetValue(property, out descriptor) ? descriptor : null;
        }

        /// <summary>
        /// The caption of a virtual property's column, which also names the column the grid binds:
        /// each property's own.
        /// </summary>
        protected abstract string GetDisplayName(TProperty property);

        /// <summary>
        /// Turns a value entered in a column into the value stored.
        /// </summary>
        protected virtual object FormatValue(TProperty property, T item, object value)
        {
            return value;
        }

        #region List changes

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item != null)
            {
                item.SetListReference(this);
            }
        }

        protected override void SetItem(int index, T item)
        {
            // The old row is read before replacement so it can be detached, and reported through
            // ItemRemoved, once the new row is in place.
            T old = this[index];
            base.SetItem(index, item);
            Detach(old);
            if (item != null)
            {
                item.SetListReference(this);
            }
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            Detach(item);
        }

        protected override void ClearItems()
        {
            // A snapshot is taken because the rows are gone after base.ClearItems; each row is
            // then detached, giving one ItemRemoved event per row.
            T[] items = this.ToArray();
            base.ClearItems();
            foreach (T item in items)
            {
                Detach(item);
            }
        }

        /// <summary>
        /// Skips null rows; for any other row, it clears the back reference and raises ItemRemoved
        /// after the row has already left the list.
        /// </summary>
        private void Detach(T item)
        {
            if (item != null)
            {
                item.SetListReference(null);
                ItemRemoved?.Invoke(this, new ItemRemovedEventArgs<T>(item));
            }
        }

        #endregion

        #region IHasDynamicProperties Members

        public TProperty[] Properties
        {
            get { return virtualProperties; }
        }

        public object GetValue(TProperty property, T element)
        {
            // Reads through the row's indexer; the row holds the value, not the list.
            return element[property];
        }

        public void SetValue(TProperty property, T element, object value)
        {
            // Every write passes through FormatValue, which by default stores the value unchanged.
            element[property] = FormatValue(property, element, value);
        }

        public void OnItemPropertyChanged(T item, TProperty property, object oldValue, object newValue)
        {
            // A virtual property's change is named by its display name and carries its column
            // descriptor, or null when the list does not show it.
            RaiseItemChanged(item, GetDisplayName(property), property, GetDescriptor(property), oldValue, newValue);
        }

        public void OnItemPropertyChanged(T item, string property, object oldValue, object newValue)
        {
            // A change to one of the row's own properties carries default(TProperty) and the row
            // type's descriptor of that name, or null if there is none.
            RaiseItemChanged(item, property, default(TProperty), TypeDescriptor.GetProperties(typeof(T))[property], oldValue, newValue);
        }

        private void RaiseItemChanged(T item, string name, TProperty property, PropertyDescriptor descriptor, object oldValue, object newValue)
        {
            // Subscribers hear every reported change, even from rows not in this list; the list
            // event follows only for rows found here while RaiseListChangedEvents is on.
            ItemPropertyChanged?.Invoke(this, new ItemPropertyChangedEventArgs<T, TProperty>(item, name, property, oldValue, newValue));

            int index = IndexOf(item);
            if (index >= 0 && RaiseListChangedEvents)
            {
                // The event carries the changed column's descriptor, which is null when none was
                // found.
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index, descriptor));
            }
        }

        #endregion

        #region ITypedList Members

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var own = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>();
            // Own properties come first, then the virtual ones in the order SetVirtualProperties
            // kept.
            return new PropertyDescriptorCollection(own.Concat(virtualProperties.Select(p => descriptors[p])).ToArray());
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        #endregion

        /// <summary>
        /// The column of one virtual property: reads and writes the row's value through the list.
        /// </summary>
        private class DynamicPropertyDescriptor : PropertyDescriptor
        {
            private readonly BindingListWithDynamicProperties<T, TProperty> list;
            private readonly TProperty property;

            /// <summary>
            /// The bound name is the display name behind a fixed prefix, so two properties with the
            /// same display name get the same name.
            /// </summary>
            public DynamicPropertyDescriptor(BindingListWithDynamicProperties<T, TProperty> list, TProperty property)
                : base("Dynamic_" + list.GetDisplayName(property), null)
            {
                this.list = list;
                this.property = property;
            }

            public override string DisplayName
            {
                get { return list.GetDisplayName(property); }
            }

            public override Type ComponentType
            {
                get { return typeof(T); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                // Values of any type pass through the column; any conversion is left to
                // FormatValue.
                get { return typeof(object); }
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override object GetValue(object component)
            {
                // The cast assumes every component handed in is a row of type T.
                return list.GetValue(property, (T)component);
            }

            public override void SetValue(object component, object value)
            {
                list.SetValue(property, (T)component, value);
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
