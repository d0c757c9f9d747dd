namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// Named text values attached to sublocations.
    /// </summary>
    public interface IHasTextFieldData
    {
        /// <summary>
        /// Returns whether there is text field data with the given name
        /// </summary>
        bool HasTextFieldData(string fieldName);
        /// <summary>
        /// Returns the string value of the text field data with the specified name
        /// </summary>
        string GetTextFieldData(string fieldName);
    }
}
