using System.Collections.Generic;

namespace MineSched.Util.DynamicProperties
{
    /// <summary>
    /// Base of a row with dynamic property values. The values stay with the row, so it keeps them
    /// when it moves between lists; while it is in a list, Properties is that list and hears of
    /// every change.
    /// </summary>
    public abstract class KeepsListReference<T, PropertyType, ValueType> : IKeepsListReference<T, PropertyType, ValueType>
    {
        private readonly SingleStorage<T, PropertyType, ValueType> storage = new SingleStorage<T, PropertyType, ValueType>();
        private IHasDynamicProperties<T, PropertyType, ValueType> list;

        /// <summary>
        /// The row as its own type, for the change notices.
        /// </summary>
        protected abstract T Row { get; }

        /// <summary>
        /// The list showing the row, or the row's own storage while it is in none.
        /// </summary>
        public IHasDynamicProperties<T, PropertyType, ValueType> Properties
        {
            get { return list ?? storage; }
        }

        /// <summary>
        /// True while the row is in a list.
        /// </summary>
        public bool IsInList
        {
            get { return list != null; }
        }

        public ValueType this[PropertyType property]
        {
            get { return storage.GetValue(property, Row); }
            set { SetValue(property, value); }
        }

        public void SetListReference(IHasDynamicProperties<T, PropertyType, ValueType> list)
        {
            this.list = list;
        }

        /// <summary>
        /// Stores the value and reports a real change to Properties.
        /// </summary>
        protected virtual void SetValue(PropertyType property, ValueType value)
        {
            ValueType oldValue = storage.GetValue(property, Row);
            storage.SetValue(property, Row, value);

            if (!EqualityComparer<ValueType>.Default.Equals(oldValue, value))
            {
                Properties.OnItemPropertyChanged(Row, property, oldValue, value);
            }
        }

        /// <summary>
        /// Takes every dynamic value of src, clearing those src does not hold.
        /// </summary>
        protected void CopyFrom(KeepsListReference<T, PropertyType, ValueType> src)
        {
            foreach (PropertyType property in storage.Properties)
            {
                if (!src.HasStoredValue(property))
                {
                    SetValue(property, default(ValueType));
                }
            }

            foreach (PropertyType property in src.storage.Properties)
            {
                SetValue(property, src.storage.GetValue(property, src.Row));
            }
        }

        /// <summary>
        /// Takes only the dynamic values of src that are not the default.
        /// </summary>
        protected void ApplyFrom(KeepsListReference<T, PropertyType, ValueType> src)
        {
            foreach (PropertyType property in src.storage.Properties)
            {
                ValueType value = src.storage.GetValue(property, src.Row);
                if (!EqualityComparer<ValueType>.Default.Equals(value, default(ValueType)))
                {
                    SetValue(property, value);
                }
            }
        }

        private bool HasStoredValue(PropertyType property)
        {
            return System.Array.IndexOf(storage.Properties, property) >= 0;
        }
    }
}
