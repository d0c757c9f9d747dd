namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// Named string labels attached to schedule items.
    /// </summary>
    public interface IHasLabels
    {
        /// <summary>
        /// Returns whether there is a label with the given name
        /// </summary>
        bool HasLabel(string labelName);
        /// <summary>
        /// Returns the string value of the label with the specified name
        /// </summary>
        string GetLabelValue(string labelName);
    }
}
