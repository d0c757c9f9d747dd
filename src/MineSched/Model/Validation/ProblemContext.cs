using MineSched.Exceptions;

namespace MineSched.Model.Validation
{
    /// <summary>
    /// Where a problem occurs: the schedule items it concerns, the object it was found on and a
    /// description of that object.
    /// </summary>
    public class ProblemContext
    {
        /// <summary>
        /// The schedule items the problem concerns
        /// </summary>
        public readonly ScheduleContext ScheduleContext;

        /// <summary>
        /// The object at which the problem occurs (a rule, location, resource...)
        /// </summary>
        public readonly object Source;

        /// <summary>
        /// A description of the problem's source, localized
        /// </summary>
        public readonly FormattedString SourceDescription;

        public ProblemContext(ScheduleContext scheduleContext, object source, FormattedString sourceDescription)
        {
            ScheduleContext = scheduleContext;
            Source = source;
            SourceDescription = sourceDescription;
        }

        /// <summary>
        /// The source, when it is a rule
        /// </summary>
        public object Rule
        {
            get { return Source; }
        }

        public override string ToString()
        {
            return SourceDescription == null ? string.Empty : SourceDescription.ToString();
        }
    }
}
