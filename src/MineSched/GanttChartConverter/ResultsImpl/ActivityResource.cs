/*
 * Wraps a results resource for the Gantt chart, exposing its name and a working-times calendar
 * built from the resource table's working-time rows.
 */
namespace MineSched.GanttChartConverter.ResultsImpl
{
  using System.Linq;

  using MineSched.GanttChartConverter.Schedule;
  using MineSched.Results.Tables;
  using MineSched.Results.Types.ResourceTypes;

  public class ActivityResource : IActivityResource
    {
        private readonly Resource resultsResource;

        private readonly IScheduleResultsReader reader;

        public ActivityResource(Resource resultsResource, IScheduleResultsReader reader)
        {
            this.resultsResource = resultsResource;
            this.reader = reader;
        }

        public string Name
        {
            get { return this.resultsResource.Name; }
        }

        public IWorkingTimesCalendar WorkingTimesCalendar
        {
            get
            {
                // A new calendar is built on each access from the working-time rows whose resource
                // name matches this one.
                return
                    new WorkingTimesCalendar(
                        this.reader.ResourceTable.ResourceWorkingTimes.Where(p => p.Resource.Name == this.Name), this.Name);
            }
        }

        public bool Equals(IActivityResource other)
        {
            var resource = other as ActivityResource;

            // Equal only to another ActivityResource whose wrapped resource compares equal with
            // ==; other IActivityResource implementations are never equal.
            return resource != null && resource.resultsResource == this.resultsResource;
        }

        public override string ToString()
        {
            return string.Format("Resource: {0}", this.Name);
        }
    }
}
