namespace MineSched.GanttChartConverter
{
	/// <summary>
	/// Options for updating an existing chart.
	/// </summary>
	public class UpdateGanttChartOptions : BaseGanttChartOptions
    {
        /// <summary>
        /// Update existing calendars? 
        /// 
        /// If for example we have loaded a project that uses a very old calendar
        /// and we want to update it to limit the working to work in specific shifts,
        /// we can update the calendars.
        /// </summary>
        public bool UpdateCalendars { get; set; }

        public UpdateGanttChartOptions()
		{
		}
	}
}
