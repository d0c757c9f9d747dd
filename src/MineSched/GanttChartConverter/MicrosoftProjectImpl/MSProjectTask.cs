/*
 * Adapts a Microsoft Project task to the converter's ITask by forwarding name, dates and numeric
 * or text fields to the COM task. It creates links, child tasks and resource assignments through
 * the COM API and wraps each result. Every wrapper keeps the owning project next to the task,
 * because new tasks are added through the project's task list and each result wrapper is given the
 * project. Equality is decided by the task's UniqueID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectTask : ITask
    {
        readonly MSProject.Project project;
        readonly MSProject.Task task;

        public MSProjectTask(MSProject.Project project, MSProject.Task task)
        {
            this.project = project;
            this.task = task;

            //Ensure when new dates are added they are not moved to the baseline date.
            this.task.ConstraintType = MSProject.PjConstraint.pjASAP;
        }

        public int ID
        {
            get { return task.ID; }
        }

        public string Name
        {
            get { return task.Name; }
            set { task.Name = value; }
        }

        public DateTime StartDate
        {
            get
            {
                return task.Start;
            }
            set
            {
                task.Start = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return task.Finish;
            }
            set
            {
                task.Finish = value;
            }
        }

        public IFinishToStartPrecedence AddPrecedence(ITask predecessorTaskI, TimeSpan lag)
        {
            // Only another MSProjectTask can be linked, because the COM call needs its underlying
            // task. Any other ITask raises an exception naming its type.
            var predecesorTask = predecessorTaskI as MSProjectTask;
            if (predecesorTask == null)
                throw new MSProjectException("Incompatible task type: {0}", predecessorTaskI.GetType().Name);
            // Lag is sent as a day count in invariant culture. For example, 36 hours gives
            // TotalDays 1.5, which is sent as "1.5" whatever the machine culture is.
            MSProject.TaskDependency taskDependency = task.TaskDependencies.Add(predecesorTask.task,
                                                                                MSProject.PjTaskLinkType.pjFinishToStart,
                                                                                lag.TotalDays.ToString(CultureInfo.InvariantCulture));
            return new MSProjectFinishToStartPrecedence(project, taskDependency);
        }

        public ITask AddSubTask()
        {
            int existingSubTasksCount = task.OutlineChildren.Count;
            // The new task is inserted after this task and its existing children. For example,
            // task ID 10 with 2 children inserts at position 10 + 2 + 1 = 13.
            MSProject.Task msPTask = project.Tasks.Add(String.Empty, task.ID + existingSubTasksCount + 1);
            // Only the first child is indented. Later children are inserted after an existing
            // child and are not indented here.
            if (existingSubTasksCount == 0)
            {
                msPTask.OutlineIndent();
            }
            return new MSProjectTask(project, msPTask);
        }

        public IWorkResourceAssignment AssignResource(IWorkResource resource)
        {

            // A resource that is not an MSProjectResource makes this cast throw
            // InvalidCastException.
            MSProjectResource msPResource = (MSProjectResource)resource;

            // First resource should take on the calendar of primary resource. Second to Nth resources should have the calendar
            // listed as the single value None. 
            string resCalendar = task.Assignments.Count == 0 ? resource.Calendar.Name : String.Empty;
            task.Calendar = resCalendar;

            // The assignment is created from the task ID and the resource ID. Units is left out,
            // so the server's default applies.
            MSProject.Assignment resourceAssignment = task.Assignments.Add(task.ID, msPResource.ID);

            return new MSProjectWorkResourceAssignment(project, resourceAssignment);
        }

        public IMaterialResourceAssignment AssignResource(IMaterialResource resource)
        {
            MSProjectResource msPResource = (MSProjectResource)resource;

            // Assigning a material resource always clears the task calendar, however many
            // assignments already exist.
            task.Calendar = String.Empty;

            MSProject.Assignment resourceAssignment = task.Assignments.Add(task.ID, msPResource.ID);

            return new MSProjectMaterialResourceAssignment(project, resourceAssignment);
        }


        public IResourceAssignment[] AllResourceAssignments
        {
            get
            {
                List<IResourceAssignment> resources = new List<IResourceAssignment>();

                // Each COM assignment is wrapped in the general assignment type whatever its
                // resource kind, and a task with no assignments gives an empty array.
                foreach (MSProject.Assignment assignment in task.Assignments)
                {
                    resources.Add(new MSProjectResourceAssignment(project, assignment));
                }
                return resources.ToArray();
            }

        }

        public IFinishToStartPrecedence[] AllPrecedences
        {
            get
            {
                HashSet<IFinishToStartPrecedence> precedence = new HashSet<IFinishToStartPrecedence>();

                foreach (MSProject.TaskDependency dependency in task.TaskDependencies)
                {
                    // Only finish-to-start links whose To end is this task are kept, so the result
                    // lists this task's predecessors and not its successors.
                    if ( dependency.Type == MSProject.PjTaskLinkType.pjFinishToStart && 
                        dependency.To.UniqueID == task.UniqueID)
                    {
                        precedence.Add(new MSProjectFinishToStartPrecedence(project,dependency));
                    }
                }
                return precedence.ToArray();
            }
        }

        #region Field methods

        public void SetNumericField(NumericFieldId field, double value)
        {
            MSProject.PjField pfield = MSPHelpers.ConvertNumericFieldToProjectField(field);
            // Values are written in invariant culture. For example, 1234.5 is stored as "1234.5",
            // so GetNumericField can parse it back on any locale.
            task.SetField(pfield, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// An empty or unparsable field value reads as 0. Parsing uses invariant culture, matching
        /// SetNumericField.
        /// </summary>
        public double GetNumericField(NumericFieldId field)
        {
            MSProject.PjField pfield = MSPHelpers.ConvertNumericFieldToProjectField(field);
            string strValue = task.GetField(pfield);
            double value;
            // AllowThousands accepts grouped input, so "1,234.5" parses to 1234.5.
            if (!double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
                return 0;
            return value;
        }

        public void SetTextField(TextFieldId field, string value)
        {
            MSProject.PjField pfield = MSPHelpers.ConvertTextFieldToProjectField(field);
            task.SetField(pfield, value);
        }

        public string GetTextField(TextFieldId field)
        {
            MSProject.PjField pfield = MSPHelpers.ConvertTextFieldToProjectField(field);
            return task.GetField(pfield);
        }

        #endregion

        #region Equality

        public bool Equals(ITask other)
        {
            var otherTask = other as MSProjectTask;
            // Two wrappers around the same Project task compare equal by UniqueID. A null value or
            // a different ITask implementation is never equal.
            return otherTask != null && task.UniqueID == otherTask.task.UniqueID;
        }

        #endregion


        public override string ToString()
        {
            return Name;
        }
    }
}
