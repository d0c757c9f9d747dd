/*
 * Adapts a Microsoft Project Project object to the IGanttChart interface. Name, keywords, comments
 * and start date pass straight through to the project. Tasks, resources and calendars come back as
 * wrapper objects built from the project's collections on every call, so each array reflects the
 * project at the moment it is read. Calendar creation, the default-calendar setter and
 * custom-field naming go through the project's Application object, with field IDs mapped by
 * MSPHelpers. Two charts are equal when their projects share a UniqueID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;
using System.Reflection;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectGanttChart : IGanttChart
    {
        readonly Project project;

        public MSProjectGanttChart(Project project)
        {
            this.project = project;
        }

        #region IGanttChart Members

        public string Name
        {
            get { return this.project.Name; }
            set { this.project.Name = value; }
        }

        public string[] Keywords
        {
            // Keywords are stored space-separated, so a keyword containing a space reads back as
            // two, and an empty keyword string reads back as one empty element.
            get { return this.project.Keywords.Split(' '); }
            set { this.project.Keywords = string.Join(" ", value); }
        }

        public string Comments
        {
            get { return this.project.Comments; }
            set { this.project.Comments = value; }
        }

        public DateTime StartDate
        {
            get { return this.project.ProjectStart; }
            set { this.project.ProjectStart = value; }
        }

        public ICalendar DefaultCalendar
        {
            get
            {
                // ReSharper disable PossibleNullReferenceException
                string calendarName = project.Calendar.Name;
                // Matches by name against base calendars only, so it returns null when no base
                // calendar has the project calendar's name.
                return AllCalendars.FirstOrDefault(c => c.Name == calendarName);
                // ReSharper restore PossibleNullReferenceException
            }
            set
            {
                // Only the calendar name is passed, as the thirteenth argument; every other
                // argument is omitted with Missing.Value.
                this.project.Application.ProjectSummaryInfo(Missing.Value, Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, value.Name, 
                    Missing.Value, Missing.Value, Missing.Value);
            }
        }

        public ITask CreateTask()
        {
            var newTask = this.project.Tasks.Add(Missing.Value, Missing.Value);
            // Outdenting until level 1 makes every created task top-level; a task added at outline
            // level 3 is outdented twice.
            while (newTask.OutlineLevel > 1)
                newTask.OutlineOutdent();
            return new MSProjectTask(this.project, newTask);
        }

        public ITask[] AllTasks
        {
            get
            {
                // The array is sized from Count before the loop, so enumeration is expected to
                // yield exactly Count tasks.
                var tasks = new ITask[this.project.Tasks.Count];
                int i = 0;
                foreach (Task mspTask in this.project.Tasks)
                {
                    tasks[i++] = new MSProjectTask(this.project, mspTask);
                }
                return tasks;
            }
        }

        public IWorkResource AddWorkResource()
        {
            var resource = this.project.Resources.Add(Missing.Value, Missing.Value);
            // The type is assigned after Add, turning the newly added resource into a work
            // resource before it is wrapped.
            resource.Type = PjResourceTypes.pjResourceTypeWork;
            return new MSProjectWorkResource(resource);
        }
        public IMaterialResource AddMaterialResource()
        {
            var resource = this.project.Resources.Add(Missing.Value, Missing.Value);
            resource.Type = PjResourceTypes.pjResourceTypeMaterial;
            return new MSProjectMaterialResource(resource);
        }

        public IResource[] AllResources
        {
            get
            {
                var resources = new IResource[this.project.Resources.Count];
                int i = 0;
                foreach (Resource resource in this.project.Resources)
                {
                    IResource output;
                    // Each resource is wrapped by its type: material and work get their specific
                    // wrappers, and any other type, such as cost, gets the generic
                    // MSProjectResource.
                    if (resource.Type == PjResourceTypes.pjResourceTypeMaterial)
                        output = new MSProjectMaterialResource(resource);
                    else if (resource.Type == PjResourceTypes.pjResourceTypeWork)
                        output = new MSProjectWorkResource(resource);
                    else
                        output = new MSProjectResource(resource);
                    resources[i++] = output; 
                }
                return resources;
            }
        }

        public ICalendar[] AllCalendars
        {
            get
            {
                var calendars = new List<ICalendar>();
                foreach (Calendar calendar in project.BaseCalendars)
                {
                    calendars.Add(new MSProjectCalendar(calendar));
                }
                return calendars.ToArray();
            }
        }

        public void SetNumericFieldName(NumericFieldId fieldId, string name)
        {
            // The abstract field ID is mapped to a Project custom field first, so renaming and
            // reading a name address the same underlying field.
            PjCustomField customField = MSPHelpers.ConvertNumericFieldToCustomProjectField(fieldId);
            project.Application.CustomFieldRename(customField, name, Missing.Value);
        }

        public string GetNumericFieldName(NumericFieldId fieldId)
        {
            PjCustomField customField = MSPHelpers.ConvertNumericFieldToCustomProjectField(fieldId);
            return project.Application.CustomFieldGetName(customField);
        }

        public void SetTextFieldName(TextFieldId fieldId, string name)
        {
            PjCustomField customField = MSPHelpers.ConvertTextFieldToCustomProjectField(fieldId);
            project.Application.CustomFieldRename(customField, name, Missing.Value);
        }

        public string GetTextFieldName(TextFieldId fieldId)
        {
            PjCustomField customField = MSPHelpers.ConvertTextFieldToCustomProjectField(fieldId);
            return project.Application.CustomFieldGetName(customField);
        }

        public ICalendar CreateCalendar(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new MSProjectException("Name must be provided to create new calendar");
            }

            // The creation call's result is not used, so the new calendar is found by scanning
            // base calendars by name. The first match is returned, and no match throws.
            project.Application.BaseCalendarCreate(name, Missing.Value);

            foreach (Calendar mspCalendar in project.BaseCalendars)
            {
                if (mspCalendar.Name == name)
                {
                    return new MSProjectCalendar(mspCalendar);
                }
            }
            throw new MSProjectException("Calendar not created");
        }

        #endregion IGanttChart Members

        #region IEquatable<IGanttChart> Members

        /// <summary>
        /// checks if the two gantt charts are actually the same
        /// </summary>
        public bool Equals(IGanttChart other)
        {
            // Only another MSProject-backed chart can be equal, and equality is decided by project
            // UniqueID rather than by object reference.
            if (!(other is MSProjectGanttChart))
                return false;

            var otherChart = other as MSProjectGanttChart;
            return project.UniqueID == otherChart.project.UniqueID;
        }

        #endregion IEquatable<IGanttChart> Members
    }
}
