/*
 * Converts a schedule to a Gantt chart. Create builds a new chart through the factory, and Update
 * applies a schedule to an existing chart; both report progress through feedback.
 */
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter
{
	 public interface IGanttChartConverter
	 {
		 IGanttChart Create(ISchedule schedule, IGanttChartFactory ganttChartFactory,
			 CreateGanttChartOptions options, IGanttChartConverterProgressFeedback feedback);

		 void Update(ISchedule schedule, IGanttChart ganntChart, UpdateGanttChartOptions options,
			 IGanttChartConverterProgressFeedback feedback);
	 }
}
