/*
 * Wraps a results activity type so the Gantt chart can read its name and compare types.
 */
namespace MineSched.GanttChartConverter.ResultsImpl
{
  using MineSched.GanttChartConverter.Schedule;

  using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;

  public class ActivityType : IActivityType
    {
        private readonly ResultsActivityType resultsActivityType;

        public ActivityType(ResultsActivityType resultsActivityType)
        {
            this.resultsActivityType = resultsActivityType;
        }

        public string Name
        {
            get { return this.resultsActivityType.Name; }
        }

        public bool Equals(IActivityType other)
        {
            var type = other as ActivityType;

            // Two wrappers are equal when their wrapped results types compare equal with ==, so
            // separately created wrappers of one type match.
            return type != null && type.resultsActivityType == this.resultsActivityType;
        }
    }
}
