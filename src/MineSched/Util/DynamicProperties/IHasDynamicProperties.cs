namespace MineSched.Util.DynamicProperties
{
    /// <summary>
    /// Holds values of properties that are not members of the element type, such as user-defined
    /// parameters, and hears of changes to an element's properties.
    /// </summary>
    public interface IHasDynamicProperties<ElementType, PropertyType, ValueType>
    {
        PropertyType[] Properties { get; }

        ValueType GetValue(PropertyType property, ElementType element);

        void SetValue(PropertyType property, ElementType element, ValueType value);

        void OnItemPropertyChanged(ElementType item, PropertyType property, ValueType oldValue, ValueType newValue);

        /// <summary>
        /// For the element type's own properties, named as in the type.
        /// </summary>
        void OnItemPropertyChanged(ElementType item, string property, ValueType oldValue, ValueType newValue);
    }
}
