// Stand-in for a Microsoft Project project (see ProjectApplication.cs): its tasks in outline order,
// resources, assignments, finish-to-start links, base calendars, custom field names and task tables, in
// memory. Dates are kept as set: the stand-in does not reschedule tasks by their links or calendars; a
// summary task (one with outline children) spans its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.MSProject;
using Calendar = Microsoft.Office.Interop.MSProject.Calendar;

namespace MSProjectStandIn
{
    /// <summary>
    /// Keeps all tasks, resources, links and calendars in lists on the project object. Row IDs,
    /// outline children and a task's links are worked out by searching those lists on each call.
    /// The Tasks and BaseCalendars collections wrap copies of the lists, while Resources wraps the
    /// live rows.
    /// </summary>
    public class ProjectDocument : Project
    {
        private readonly ProjectApplication application;
        private readonly List<BaseCalendar> calendars = new List<BaseCalendar>();
        private string calendarName;
        private int lastTaskUniqueID, lastResourceUniqueID, lastAssignmentUniqueID;

        public readonly List<ProjectTask> TaskRows = new List<ProjectTask>();
        public readonly List<ProjectResource> ResourceRows = new List<ProjectResource>();
        public readonly List<TaskLink> Links = new List<TaskLink>();
        public readonly Dictionary<PjCustomField, string> CustomFieldNames = new Dictionary<PjCustomField, string>();
        public readonly Dictionary<string, List<string>> Tables = new Dictionary<string, List<string>>();
        public string AppliedTable = "Entry";
        public string TimescaleNonWorkingCalendar;
        public bool ZoomedToEntireProject;

        public ProjectDocument(ProjectApplication application, string name, int uniqueID)
        {
            this.application = application;
            Name = name;
            UniqueID = uniqueID;
            ProjectStart = DateTime.Today;
            calendars.Add(BaseCalendar.CreateStandard(this, "Standard"));
            calendarName = "Standard";
            Tables.Add("Entry", new List<string> { "Name", "Start", "Finish" });
        }

        public string Name { get; set; }
        public string Keywords { get; set; } = string.Empty;
        public string Comments { get; set; } = string.Empty;
        public dynamic ProjectStart { get; set; }
        public int UniqueID { get; private set; }
        public bool ShowEstimatedDuration { get; set; } = true;
        public dynamic HoursPerDay { get; set; } = 8;
        public dynamic HoursPerWeek { get; set; } = 40;
        public dynamic DefaultStartTime { get; set; } = "8:00";
        public dynamic DefaultFinishTime { get; set; } = "17:00";

        public Calendar Calendar { get { return FindCalendar(calendarName); } }
        public Calendars BaseCalendars { get { return new CalendarList(calendars.ToList()); } }
        public IReadOnlyList<BaseCalendar> CalendarRows { get { return calendars; } }
        public Tasks Tasks { get { return new TaskList(this, TaskRows.ToList()); } }
        public Resources Resources { get { return new ResourceList(this); } }
        public Application Application { get { return application; } }

        public void Activate()
        {
            application.Activate(this);
        }

        internal BaseCalendar FindCalendar(string name)
        {
            return calendars.FirstOrDefault(c => c.Name == name);
        }

        internal void SetCalendar(string name)
        {
            if (FindCalendar(name) == null)
            {
                throw new System.Runtime.InteropServices.COMException(string.Format("The calendar '{0}' does not exist.", name));
            }
            calendarName = name;
        }

        /// <summary>
        /// A new base calendar copies fromName, or the Standard calendar when none is given.
        /// </summary>
        internal void CreateBaseCalendar(string name, string fromName)
        {
            var source = FindCalendar(fromName ?? "Standard") ?? BaseCalendar.CreateStandard(this, name);
            calendars.Add(source.Copy(name));
        }

        internal void RemoveCalendar(BaseCalendar calendar)
        {
            calendars.Remove(calendar);
        }

        /// <summary>
        /// A task inserted before row ID 'before' (or appended) takes the outline level of the row
        /// above it.
        /// </summary>
        internal ProjectTask AddTask(object name, object before)
        {
            int index = ProjectApplication.Given(before) ? Math.Min(Convert.ToInt32(before) - 1, TaskRows.Count) : TaskRows.Count;
            var task = new ProjectTask(this, ++lastTaskUniqueID, ProjectApplication.Given(name) ? name.ToString() : string.Empty);
            task.Level = index > 0 ? TaskRows[index - 1].Level : (short)1;
            TaskRows.Insert(index, task);
            return task;
        }

        internal ProjectResource AddResource(object name, object before)
        {
            int index = ProjectApplication.Given(before) ? Math.Min(Convert.ToInt32(before) - 1, ResourceRows.Count) : ResourceRows.Count;
            var resource = new ProjectResource(this, ++lastResourceUniqueID, ProjectApplication.Given(name) ? name.ToString() : string.Empty);
            resource.BaseCalendar = calendarName;
            ResourceRows.Insert(index, resource);
            return resource;
        }

        internal int NextAssignmentUniqueID()
        {
            return ++lastAssignmentUniqueID;
        }

        /// <summary>
        /// Writes what the project holds as XML, for a look.
        /// </summary>
        public void SaveAs(string fileName)
        {
            Func<DateTime, string> date = d => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var xml = new XElement("Project",
                new XAttribute("Name", Name), new XAttribute("Start", date((DateTime)ProjectStart)), new XAttribute("Calendar", calendarName),
                new XAttribute("Keywords", Keywords), new XAttribute("Comments", Comments),
                new XElement("CustomFields", CustomFieldNames.Select(f => new XElement("Field", new XAttribute("Id", f.Key), new XAttribute("Name", f.Value)))),
                new XElement("Calendars", calendars.Select(c => c.ToXml())),
                new XElement("Resources", ResourceRows.Select(r => new XElement("Resource",
                    new XAttribute("ID", r.ID), new XAttribute("Name", r.Name), new XAttribute("Type", r.Type), new XAttribute("BaseCalendar", r.BaseCalendar)))),
                new XElement("Tasks", TaskRows.Select(t => new XElement("Task",
                    new XAttribute("ID", t.ID), new XAttribute("Name", t.Name), new XAttribute("OutlineLevel", t.Level),
                    new XAttribute("Start", date(t.StartDate)), new XAttribute("Finish", date(t.FinishDate)), new XAttribute("Calendar", t.Calendar),
                    t.Fields.Select(f => new XElement("Field", new XAttribute("Id", f.Key), new XAttribute("Value", f.Value))),
                    Links.Where(l => l.Successor == t).Select(l => new XElement("Predecessor", new XAttribute("ID", l.Predecessor.ID), new XAttribute("Type", l.Type), new XAttribute("LagDays", l.LagDays))),
                    t.AssignmentRows.Select(a => new XElement("Assignment", new XAttribute("Resource", a.ResourceRow.Name), new XAttribute("Units", Convert.ToString(a.Units, CultureInfo.InvariantCulture))))))),
                new XElement("Tables", new XAttribute("Applied", AppliedTable), new XAttribute("TimescaleNonWorking", TimescaleNonWorkingCalendar ?? string.Empty),
                    Tables.Select(t => new XElement("Table", new XAttribute("Name", t.Key), t.Value.Select(c => new XElement("Column", c))))));
            xml.Save(fileName);
        }
    }

    public class ProjectTask : Task
    {
        private readonly ProjectDocument project;
        private DateTime start, finish;

        internal short Level;
        public readonly Dictionary<PjField, string> Fields = new Dictionary<PjField, string>();
        public readonly List<ProjectAssignment> AssignmentRows = new List<ProjectAssignment>();

        public ProjectTask(ProjectDocument project, int uniqueID, string name)
        {
            this.project = project;
            UniqueID = uniqueID;
            Name = name;
            start = finish = (DateTime)project.ProjectStart;
        }

        internal ProjectDocument Project { get { return project; } }

        public string Name { get; set; }
        public object ConstraintType { get; set; }
        public int ID { get { return project.TaskRows.IndexOf(this) + 1; } }
        public int UniqueID { get; private set; }
        public string Calendar { get; set; } = string.Empty;
        public short OutlineLevel { get { return Level; } set { Level = value; } }

        /// <summary>
        /// A summary task starts with its first child and finishes with its last.
        /// </summary>
        public DateTime StartDate
        {
            get { var children = Children(); return children.Any() ? children.Min(c => c.StartDate) : start; }
        }

        public DateTime FinishDate
        {
            get { var children = Children(); return children.Any() ? children.Max(c => c.FinishDate) : finish; }
        }

        public dynamic Start
        {
            get { return StartDate; }
            // Setting Start here moves only the start, and moves the finish only when it would
            // fall before it, so the duration changes. Project instead keeps the duration and
            // moves the finish.
            set { start = ToDate(value); if (finish < start) finish = start; }
        }

        public dynamic Finish
        {
            get { return FinishDate; }
            set { finish = ToDate(value); if (finish < start) start = finish; }
        }

        public Tasks OutlineChildren { get { return new TaskList(null, Children()); } }
        public Assignments Assignments { get { return new AssignmentList(this); } }
        public TaskDependencies TaskDependencies { get { return new DependencyList(this); } }

        public string GetField(PjField FieldID)
        {
            string value;
            // A field that was never set reads as empty text here. Project gives the field's own
            // default instead, such as "0" for a number field.
            return Fields.TryGetValue(FieldID, out value) ? value : string.Empty;
        }

        public void SetField(PjField FieldID, string Value)
        {
            Fields[FieldID] = Value;
        }

        /// <summary>
        /// Removes the links from the given task (or from each task of a Tasks collection) to this
        /// one.
        /// </summary>
        public void UnlinkPredecessors(object Tasks)
        {
            var predecessors = Tasks is ProjectTask ? new[] { (ProjectTask)Tasks } : ((IEnumerable)Tasks).Cast<ProjectTask>().ToArray();
            project.Links.RemoveAll(l => l.Successor == this && predecessors.Contains(l.Predecessor));
        }

        /// <summary>
        /// A task goes at most one level below the row above it.
        /// </summary>
        public void OutlineIndent()
        {
            int index = project.TaskRows.IndexOf(this);
            if (index > 0 && Level <= project.TaskRows[index - 1].Level)
            {
                // Only this row's level changes here, whereas Project indents a task's subtasks
                // with it. Its old subtasks now sit at its level, so they become its siblings
                // rather than its children.
                Level++;
            }
        }

        public void OutlineOutdent()
        {
            if (Level > 1)
            {
                // Its old subtasks keep their level here, two below it, so Children no longer
                // finds them and they stop setting its dates. Project would outdent them along
                // with it.
                Level--;
            }
        }

        private List<ProjectTask> Children()
        {
            var children = new List<ProjectTask>();
            for (int i = project.TaskRows.IndexOf(this) + 1; i < project.TaskRows.Count && project.TaskRows[i].Level > Level; i++)
            {
                if (project.TaskRows[i].Level == Level + 1)
                {
                    children.Add(project.TaskRows[i]);
                }
            }
            return children;
        }

        private static DateTime ToDate(object value)
        {
            return value is string ? DateTime.Parse((string)value, CultureInfo.CurrentCulture) : Convert.ToDateTime(value);
        }
    }

    public class TaskList : Tasks
    {
        private readonly ProjectDocument project;
        private readonly List<ProjectTask> tasks;

        /// <summary>
        /// With no project the list is a read-only view (a task's outline children).
        /// </summary>
        public TaskList(ProjectDocument project, List<ProjectTask> tasks)
        {
            this.project = project;
            this.tasks = tasks;
        }

        public int Count { get { return tasks.Count; } }

        public Task Add(object Name, object Before)
        {
            if (project == null)
            {
                throw new NotSupportedException();
            }
            return project.AddTask(Name, Before);
        }

        public IEnumerator GetEnumerator()
        {
            return tasks.GetEnumerator();
        }
    }

    public class ProjectResource : Resource
    {
        private readonly ProjectDocument project;

        public ProjectResource(ProjectDocument project, int uniqueID, string name)
        {
            this.project = project;
            UniqueID = uniqueID;
            Name = name;
        }

        public int ID { get { return project.ResourceRows.IndexOf(this) + 1; } }
        public string Name { get; set; }
        public string BaseCalendar { get; set; }
        public int UniqueID { get; private set; }
        public Application Application { get { return project.Application; } }
        public PjResourceTypes Type { get; set; } = PjResourceTypes.pjResourceTypeWork;

        /// <summary>
        /// The project's name without a ".mpp" extension.
        /// </summary>
        public string Project
        {
            get { return project.Name.EndsWith(".mpp") ? project.Name.Substring(0, project.Name.Length - ".mpp".Length) : project.Name; }
        }
    }

    public class ResourceList : Resources
    {
        private readonly ProjectDocument project;

        public ResourceList(ProjectDocument project)
        {
            this.project = project;
        }

        public int Count { get { return project.ResourceRows.Count; } }

        public Resource Add(object Name, object Before)
        {
            return project.AddResource(Name, Before);
        }

        public IEnumerator GetEnumerator()
        {
            return project.ResourceRows.ToList().GetEnumerator();
        }
    }

    public class ProjectAssignment : Assignment
    {
        private readonly ProjectTask task;

        public ProjectAssignment(ProjectTask task, ProjectResource resource, int uniqueID, object units)
        {
            this.task = task;
            ResourceRow = resource;
            UniqueID = uniqueID;
            Units = units;
        }

        public readonly ProjectResource ResourceRow;
        public int UniqueID { get; private set; }
        /// <summary>
        /// 1 (full time) unless given; kept as given, e.g. "200/d" for a material used per day.
        /// </summary>
        public dynamic Units { get; set; }
        public Task Task { get { return task; } }
        public Resource Resource { get { return ResourceRow; } }

        public void Delete()
        {
            task.AssignmentRows.Remove(this);
        }
    }

    public class AssignmentList : Assignments
    {
        private readonly ProjectTask task;

        public AssignmentList(ProjectTask task)
        {
            this.task = task;
        }

        public int Count { get { return task.AssignmentRows.Count; } }

        /// <summary>
        /// TaskID and ResourceID are row IDs in the task's project.
        /// </summary>
        public Assignment Add(object TaskID, object ResourceID, object Units)
        {
            var project = task.Project;
            var assignedTask = ProjectApplication.Given(TaskID) ? project.TaskRows[Convert.ToInt32(TaskID) - 1] : task;
            var assignment = new ProjectAssignment(assignedTask, project.ResourceRows[Convert.ToInt32(ResourceID) - 1],
                project.NextAssignmentUniqueID(), ProjectApplication.Given(Units) ? Units : 1.0);
            assignedTask.AssignmentRows.Add(assignment);
            return assignment;
        }

        public IEnumerator GetEnumerator()
        {
            return task.AssignmentRows.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// A link between two tasks; its lag is held in days.
    /// </summary>
    public class TaskLink : TaskDependency
    {
        public TaskLink(ProjectTask predecessor, ProjectTask successor, PjTaskLinkType type, double lagDays)
        {
            Predecessor = predecessor;
            Successor = successor;
            Type = type;
            LagDays = lagDays;
        }

        public readonly ProjectTask Predecessor;
        public readonly ProjectTask Successor;
        public double LagDays;

        public Task From { get { return Predecessor; } }
        public Task To { get { return Successor; } }
        public PjTaskLinkType Type { get; set; }
        /// <summary>
        /// Always days here. In Project, LagType gives the unit the lag was entered in.
        /// </summary>
        public PjFormatUnit LagType { get { return PjFormatUnit.pjDays; } }

        public dynamic Lag
        {
            get { return LagDays; }
            set { LagDays = ToDays(value); }
        }

        /// <summary>
        /// A lag given as text is a number of days in invariant culture, e.g. "1.5".
        /// </summary>
        internal static double ToDays(object lag)
        {
            if (!ProjectApplication.Given(lag))
            {
                return 0;
            }
            // Text must be a plain number. A duration with a unit, such as "2d", throws
            // FormatException here, where Project accepts duration text.
            return lag is string ? double.Parse((string)lag, CultureInfo.InvariantCulture) : Convert.ToDouble(lag, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The links of a task, those to its predecessors and those to its successors.
    /// </summary>
    public class DependencyList : TaskDependencies
    {
        private readonly ProjectTask task;

        public DependencyList(ProjectTask task)
        {
            this.task = task;
        }

        /// <summary>
        /// Links From to this task; an existing link between the two is changed instead.
        /// </summary>
        public TaskDependency Add(Task From, PjTaskLinkType Type, object Lag)
        {
            var links = task.Project.Links;
            var link = links.FirstOrDefault(l => l.Predecessor == From && l.Successor == task);
            if (link == null)
            {
                link = new TaskLink((ProjectTask)From, task, Type, TaskLink.ToDays(Lag));
                links.Add(link);
            }
            else
            {
                link.Type = Type;
                link.LagDays = TaskLink.ToDays(Lag);
            }
            return link;
        }

        public IEnumerator GetEnumerator()
        {
            return task.Project.Links.Where(l => l.Predecessor == task || l.Successor == task).ToList().GetEnumerator();
        }
    }

    public class CalendarList : Calendars
    {
        private readonly List<BaseCalendar> calendars;

        public CalendarList(List<BaseCalendar> calendars)
        {
            this.calendars = calendars;
        }

        public IEnumerator GetEnumerator()
        {
            return calendars.GetEnumerator();
        }
    }
}
