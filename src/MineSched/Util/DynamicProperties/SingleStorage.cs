/*
 * Keeps one value per property in a dictionary shared by every element, so the element argument of
 * the get and set methods is ignored. A property that was never set reads as the value type's
 * default, a null property is not stored, and both change notifications do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.DynamicProperties
{
    internal class SingleStorage<ElementType, PropertyType, ValueType>
        : IHasDynamicProperties<ElementType, PropertyType, ValueType>
    {
        /// <summary>
        /// Keyed by property only; the capacity of 10 is an initial sizing hint, not a limit.
        /// </summary>
        private Dictionary<PropertyType, ValueType> storage = new Dictionary<PropertyType, ValueType>(10);

        public SingleStorage()
        {
            ;
        }

        public PropertyType[] Properties
        {
            get
            {
                return storage.Keys.ToArray();
            }
        }

        public ValueType GetValue(PropertyType property, ElementType element)
        {
            ValueType value;
            this.storage.TryGetValue(property, out value);
            return value;
        }

        public void SetValue(PropertyType property, ElementType element, ValueType value)
        {
            if (property != null)
                this.storage[property] = value;
        }


        public void OnItemPropertyChanged(ElementType item, PropertyType property, ValueType oldValue, ValueType newValue)
        {
        }

        public void OnItemPropertyChanged(ElementType item, string property, ValueType oldValue, ValueType newValue)
        {
        }
    }
}
