/*
 * Options for creating a new Gantt chart; it adds nothing to the shared base options.
 */
namespace MineSched.GanttChartConverter
{
	public class CreateGanttChartOptions : BaseGanttChartOptions
	{
		public CreateGanttChartOptions()
		{
		}
	}
}
