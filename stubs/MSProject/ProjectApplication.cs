// Stand-in for the Microsoft Project application (a host program that can't be had; see ComRuntime.cs for
// how MineSched.GanttChartConverter.MicrosoftProjectImpl reaches it). It implements the interop interfaces `Microsoft.Office.Interop.MSProject` declares and keeps its projects,
// tasks, resources, assignments, links, calendars, custom field names and task tables in memory; it draws no
// window. Quitting with pjSave writes each project to "<name>.xml" in the current folder
// (ProjectDocument.SaveAs), which is also how to look at what it holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.MSProject;

namespace MSProjectStandIn
{
    [ComVisible(true), Guid("36D27C48-A1E8-11D3-BA55-00C04F72F325"), ProgId("MSProject.Application")]
    public class ProjectApplication : Application
    {
        private const int RPC_E_DISCONNECTED = unchecked((int)0x80010108);

        private readonly List<ProjectDocument> projects = new List<ProjectDocument>();
        private ProjectDocument activeProject;
        private bool quit;
        private int projectsCreated;

        public ProjectApplication()
        {
            // A started application registers itself, so later connections attach to it.
            ComRuntime.RegisterActiveObject(this);
        }

        public IReadOnlyList<ProjectDocument> Documents { get { return projects; } }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;

        public Projects Projects
        {
            get { EnsureRunning(); return new ProjectList(this); }
            set { throw new NotSupportedException(); }
        }

        public Project ActiveProject
        {
            get { EnsureRunning(); return activeProject; }
            set { Activate((ProjectDocument)value); }
        }

        internal void Activate(ProjectDocument project)
        {
            EnsureRunning();
            activeProject = project;
        }

        /// <summary>
        /// pjSave writes every project to "&lt;name&gt;.xml" in the current folder; the application
        /// is gone afterwards and answers no more calls.
        /// </summary>
        public void Quit(PjSaveType SaveChanges = PjSaveType.pjPromptSave)
        {
            EnsureRunning();
            if (SaveChanges == PjSaveType.pjSave)
            {
                foreach (var project in projects)
                {
                    project.SaveAs(Path.Combine(Environment.CurrentDirectory, project.Name + ".xml"));
                }
            }
            projects.Clear();
            activeProject = null;
            quit = true;
            ComRuntime.RevokeActiveObject(this);
        }

        public bool AppMaximize()
        {
            return true;
        }

        public string CustomFieldGetName(PjCustomField FieldID)
        {
            string name;
            return activeProject.CustomFieldNames.TryGetValue(FieldID, out name) ? name : string.Empty;
        }

        public bool CustomFieldRename(PjCustomField FieldID, object NewName, object Phonetic)
        {
            activeProject.CustomFieldNames[FieldID] = Given(NewName) ? NewName.ToString() : string.Empty;
            return true;
        }

        public bool ZoomTimescale(object Duration, object Entire, object Selection, object Reset)
        {
            activeProject.ZoomedToEntireProject = Given(Entire) && Convert.ToBoolean(Entire);
            return true;
        }

        public bool TimescaleNonWorking(object Draw, object Calendar, object Color, object Pattern)
        {
            if (Given(Calendar))
            {
                activeProject.TimescaleNonWorkingCalendar = Calendar.ToString();
            }
            return true;
        }

        public bool TableApply(object Name)
        {
            if (!activeProject.Tables.ContainsKey(Name.ToString()))
            {
                throw new COMException("The table does not exist.");
            }
            activeProject.AppliedTable = Name.ToString();
            return true;
        }

        /// <summary>
        /// With Create, copies table Name to NewName; otherwise NewFieldName adds a column to table
        /// Name, or replaces column FieldName when that is given.
        /// </summary>
        public bool TableEdit(string Name, bool TaskTable, object Create, object OverwriteExisting, object NewName, object FieldName, object NewFieldName, object Title, object Width, object Align, object ShowInMenu, object LockFirstColumn, object DateFormat, object RowHeight, object ColumnPosition, object AlignTitle, object HeaderAutoRowHeightAdjustment, object HeaderTextWrap)
        {
            var tables = activeProject.Tables;
            if (Given(Create) && Convert.ToBoolean(Create))
            {
                string newName = Given(NewName) ? NewName.ToString() : Name;
                if (tables.ContainsKey(newName) && !(Given(OverwriteExisting) && Convert.ToBoolean(OverwriteExisting)))
                {
                    throw new COMException("The table already exists.");
                }
                tables[newName] = tables.ContainsKey(Name) ? new List<string>(tables[Name]) : new List<string>();
                return true;
            }
            List<string> columns;
            if (!tables.TryGetValue(Name, out columns))
            {
                throw new COMException("The table does not exist.");
            }
            if (Given(NewFieldName))
            {
                int index = Given(FieldName) ? columns.IndexOf(FieldName.ToString()) : -1;
                if (index >= 0)
                    columns[index] = NewFieldName.ToString();
                else
                    columns.Add(NewFieldName.ToString());
            }
            return true;
        }

        /// <summary>
        /// Only the Calendar setting is read: it becomes the calendar of the project named by
        /// Project, or of the active project.
        /// </summary>
        public bool ProjectSummaryInfo(object Project, object Title, object Subject, object Author, object Company, object Manager, object Keywords, object Comments, object Start, object Finish, object ScheduleFrom, object CurrentDate, object Calendar, object StatusDate, object Priority, object PartiallyDisabled)
        {
            var project = Given(Project) ? projects.First(p => p.Name == Project.ToString()) : activeProject;
            if (Given(Calendar))
            {
                project.SetCalendar(Calendar.ToString());
            }
            return true;
        }

        public bool BaseCalendarCreate(string Name, object FromName)
        {
            activeProject.CreateBaseCalendar(Name, Given(FromName) ? FromName.ToString() : null);
            return true;
        }

        /// <summary>
        /// Edits calendar Name of the active project: the weekday WeekDay, else the days from
        /// StartDate to EndDate (or StartDate alone). Working days get the From/To pairs given as
        /// their shifts; non-working edits take the From/To pairs out of the day's working time, or
        /// the whole day when none is given.
        /// </summary>
        public bool BaseCalendarEditDays(string Name, object StartDate, object EndDate, object WeekDay, object Working, object From1, object To1, object From2, object To2, object From3, object To3, object Default, object From4, object To4, object From5, object To5)
        {
            var calendar = activeProject.FindCalendar(Name);
            if (calendar == null)
            {
                throw new COMException(string.Format("The calendar '{0}' does not exist.", Name));
            }
            var shifts = new List<WorkShift>();
            foreach (var pair in new[] { new[] { From1, To1 }, new[] { From2, To2 }, new[] { From3, To3 }, new[] { From4, To4 }, new[] { From5, To5 } })
            {
                if (Given(pair[0]) && Given(pair[1]))
                {
                    shifts.Add(WorkShift.Parse(pair[0], pair[1]));
                }
            }
            bool working = !Given(Working) || Convert.ToBoolean(Working);
            if (Given(WeekDay))
            {
                calendar.EditWeekDay((PjWeekday)Convert.ToInt32(WeekDay), working, shifts);
            }
            else if (Given(StartDate))
            {
                DateTime first = Convert.ToDateTime(StartDate).Date;
                DateTime last = Given(EndDate) ? Convert.ToDateTime(EndDate).Date : first;
                for (var date = first; date <= last; date = date.AddDays(1))
                {
                    calendar.EditDay(date, working, shifts);
                }
            }
            return true;
        }

        internal ProjectDocument AddProject()
        {
            EnsureRunning();
            var project = new ProjectDocument(this, "Project" + (++projectsCreated), projectsCreated);
            projects.Add(project);
            activeProject = project;
            return project;
        }

        internal static bool Given(object value)
        {
            return value != null && !(value is Missing);
        }

        internal void EnsureRunning()
        {
            if (quit)
            {
                throw new COMException("The object invoked has disconnected from its clients.", RPC_E_DISCONNECTED);
            }
        }
    }

    /// <summary>
    /// The open projects; Add creates a new one and makes it the active project.
    /// </summary>
    public class ProjectList : Projects
    {
        private readonly ProjectApplication application;

        public ProjectList(ProjectApplication application)
        {
            this.application = application;
        }

        public Project Add(object DisplayProjectInfo, object Template, object FileNewDialog)
        {
            return application.AddProject();
        }

        public IEnumerator GetEnumerator()
        {
            return application.Documents.ToList().GetEnumerator();
        }
    }
}
