/*
 * Wraps a Microsoft Project task dependency as a finish-to-start precedence and rejects any other
 * link type when it is built. Each access to the primary or secondary task builds a new
 * MSProjectTask wrapper from the dependency's From or To end, sharing the stored project. Lag is
 * read and written in days only. Equality compares the two end tasks' unique IDs, the link type
 * and the raw lag.
 */
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using System;
using Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectFinishToStartPrecedence : IFinishToStartPrecedence
    {
        readonly Project project;
        readonly TaskDependency taskDependency;

        public MSProjectFinishToStartPrecedence(Project project, TaskDependency taskDependency)
        {
            this.project = project;
            this.taskDependency = taskDependency;
            // Any link type other than finish-to-start throws here, so every constructed instance
            // can rely on that type.
            if (this.taskDependency.Type != PjTaskLinkType.pjFinishToStart)
            {
                throw new MSProjectException("Task dependency type must be finish to start");
            }
        }

        #region IFinishToStartPrecedence Members

        public ITask PrimaryTask
        {
            get { return new MSProjectTask(project, taskDependency.From); }
        }

        public ITask SecondaryTask
        {
            get { return new MSProjectTask(project, taskDependency.To); }
        }

        public TimeSpan Lag
        {
            get
            {
                // Only day units are converted: a raw Lag of 2 with a day LagType gives a two-day
                // TimeSpan, and any other unit throws.
                if(taskDependency.LagType == PjFormatUnit.pjDays)
                    return TimeSpan.FromDays(taskDependency.Lag);
                else
                    throw new NotImplementedException(string.Format("LagType not supported: {0}", taskDependency.LagType));
            }
            set
            {
                // TotalDays keeps fractions, so a 36-hour TimeSpan is written as 1.5.
                if(taskDependency.LagType == PjFormatUnit.pjDays)
                    taskDependency.Lag = value.TotalDays;
                else
                    throw new NotImplementedException(string.Format("LagType not supported: {0}", taskDependency.LagType));
            }
        }

        public void Delete()
        {
            this.taskDependency.To.UnlinkPredecessors(this.taskDependency.From);
        }

        #endregion IFinishToStartPrecedence Members

        #region IEquatable<IFinishToStartPrecedence> Members

        public bool Equals(IFinishToStartPrecedence other)
        {
            // A null argument or any other IFinishToStartPrecedence implementation makes the cast
            // yield null, so it compares unequal.
            var msProjectOther = other as MSProjectFinishToStartPrecedence;
            return(msProjectOther != null
                   && taskDependency.From.UniqueID == msProjectOther.taskDependency.From.UniqueID
                   && taskDependency.To.UniqueID == msProjectOther.taskDependency.To.UniqueID
                   && taskDependency.Type == msProjectOther.taskDependency.Type
                   && taskDependency.Lag == msProjectOther.taskDependency.Lag);
        }

        #endregion IEquatable<IFinishToStartPrecedence> Members

        /// <summary>
        /// prints information about the precedence
        /// </summary>
        public override string ToString()
        {
            // Lag.Days keeps only whole days, so a 1.5-day lag prints as 1, and a lag in non-day
            // units throws here.
            return string.Format("{0} precedes {1} with a lag of {2}", this.PrimaryTask.Name, this.SecondaryTask.Name, this.Lag.Days);
        }
    }
}
