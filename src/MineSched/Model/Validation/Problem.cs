using System;
using System.Linq.Expressions;
using MineSched.Exceptions;

namespace MineSched.Model.Validation
{
   /// <summary>
   /// One issue found while validating a schedule. All fields are readonly, so a problem's text and
   /// therefore its sort position never change after construction.
   /// </summary>
   public class Problem : IComparable<Problem>
   {
      /// <summary>
      /// The problem occuring
      /// </summary>
      public readonly ProblemContext ProblemContext;

      /// <summary>
      /// The severity of the problem
      /// </summary>
      public readonly Severity Severity;

      /// <summary>
      /// A description of what the problem is, localized
      /// </summary>
      public readonly FormattedString ProblemDescription;

      /// <summary>
      /// Creates a new problem.
      /// </summary>
      /// <param name="problemContext">The context of the problem</param>
      /// <param name="severity">The severity of the problem</param>
      /// <param name="problemDescriptionExpression">A description of what the problem is, not localized</param>
      /// <param name="problemArguments">Problem arguments</param>
      public Problem(ProblemContext problemContext, Severity severity, Expression<Func<string>> problemDescriptionExpression, params object[] problemArguments)
      {
         // The context is stored as given; null is not rejected here, though ToString then prints
         // an empty location.
         ProblemContext = problemContext;
         Severity = severity;
         // The description stays unlocalized until FormattedString handles the expression and its
         // arguments, so localization is left to FormattedString.
         ProblemDescription = new FormattedString(problemDescriptionExpression, problemArguments);
      }

      /// <summary>
      /// Creates a new problem.
      /// </summary>
      /// <param name="problemContext">The context of the problem</param>
      /// <param name="severity">The severity of the problem</param>
      /// <param name="problemDescription">A description of what the problem is, localized</param>
      public Problem(ProblemContext problemContext, Severity severity, FormattedString problemDescription)
      {
         ProblemContext = problemContext;
         Severity = severity;
         // The localized description is stored as given, without copying or checking for null.
         ProblemDescription = problemDescription;
      }

      /// <summary>
      /// Creates a new problem.
      /// </summary>
      /// <param name="scheduleContext">The context of the problem</param>
      /// <param name="source">The Source at which the problem occurs</param>
      /// <param name="sourceDescription">A description of the problem's source, localized</param>
      /// <param name="severity">The severity of the problem</param>
      /// <param name="problemDescriptionExpression">A description of what the problem is, not localized</param>
      /// <param name="problemArguments">Problem arguments</param>
      public Problem(ScheduleContext scheduleContext, object source, FormattedString sourceDescription, Severity severity,
                     Expression<Func<string>> problemDescriptionExpression, params object[] problemArguments
         ) : this(new ProblemContext(scheduleContext, source, sourceDescription),
                  severity, problemDescriptionExpression, problemArguments)
      {
      }

      /// <summary>
      /// Creates a new problem.
      /// </summary>
      /// <param name="scheduleContext">The context of the problem</param>
      /// <param name="source">The Source at which the problem occurs</param>
      /// <param name="sourceDescription">A description of the problem's source, localized</param>
      /// <param name="severity">The severity of the problem</param>
      /// <param name="problemDescription">A description of what the problem is, localized</param>
      public Problem(ScheduleContext scheduleContext, object source, FormattedString sourceDescription, Severity severity,
                     FormattedString problemDescription
         ) : this(new ProblemContext(scheduleContext, source, sourceDescription),
                  severity, problemDescription)
      {
      }

      /// <summary>
      /// Compares to another problem
      /// </summary>
      /// <param name="other">The other problem</param>
      /// <returns>The sort order relative to the other problem</returns>
      public int CompareTo(Problem other)
      {
         // Ordering follows the full text from ToString, so problems sort by severity name first,
         // then location, then description, using the current culture's string comparison. A null
         // other throws here rather than sorting first as IComparable usually expects.
         return ToString().CompareTo(other.ToString());
      }

      /// <see cref="object.ToString()"/>
      public override string ToString()
      {
         // Changing this format changes sort order too, since CompareTo compares these strings.
         // Fields are joined with colons, for example "Error:Pit A:Bench too high".
         return string.Format("{0}:{1}:{2}", Severity, ProblemContext, ProblemDescription);
      }
   }
}
