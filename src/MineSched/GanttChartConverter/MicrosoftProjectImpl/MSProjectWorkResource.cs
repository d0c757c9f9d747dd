/*
 * Wraps a Project resource as a work resource and rejects any other resource type when it is
 * constructed. Reading Calendar searches the application's open projects for the one named by the
 * resource's project, after dropping a trailing ".mpp", and returns the first base calendar whose
 * name matches the resource's base calendar. Setting Calendar only writes the calendar's name.
 */
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectWorkResource : MSProjectResource, IWorkResource
    {

        public MSProjectWorkResource(MSProject.Resource resource) : base(resource)
        {
            if ( resource.Type != MSProject.PjResourceTypes.pjResourceTypeWork)
                throw new MSProjectException("Incompatible resource type. Should be work based resource.");
        }

        public ICalendar Calendar
        {
            get
            {
                foreach (MSProject.Project p in Resource.Application.Projects)
                {
                    // The comparison is made without the file extension. For example, "Pit.mpp" is
                    // compared as "Pit", and a name without ".mpp" is used unchanged.
                    var projectName = p.Name.EndsWith(".mpp") ? p.Name.Remove(p.Name.Length - ".mpp".Length) : p.Name;
                    
                    if (projectName == Resource.Project)
                    {
                        foreach (MSProject.Calendar c in p.BaseCalendars.Cast<MSProject.Calendar>()
                            .Where(cal => cal.Name == Resource.BaseCalendar))
                            return new MSProjectCalendar(c);
                    }
                }
                // This is reached when no open project matches or the matching project has no base
                // calendar with that name.
                throw new MSProjectException("Unable to find base calendar for resource {0}", Resource.Name);
            }
            set
            {
                Resource.BaseCalendar = value.Name;
            }
        }
    }
}
