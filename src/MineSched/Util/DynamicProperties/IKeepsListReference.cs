namespace MineSched.Util.DynamicProperties
{
    /// <summary>
    /// A row that keeps its own dynamic property values and knows the list that shows it, so that
    /// its changes reach the list.
    /// </summary>
    public interface IKeepsListReference<T, PropertyType, ValueType>
    {
        ValueType this[PropertyType property] { get; set; }

        /// <summary>
        /// Called by the list when the row joins it, and with null when the row leaves.
        /// </summary>
        void SetListReference(IHasDynamicProperties<T, PropertyType, ValueType> list);
    }
}
