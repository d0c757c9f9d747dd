/*
 * Wraps a Microsoft Project assignment, which links one resource to one task, behind
 * IResourceAssignment. The project is kept so that the task wrapper can be built with it. Resource
 * chooses the material, work or plain wrapper from the COM resource type, so callers can test the
 * result with a type check. Each property access builds fresh wrappers around the live COM objects
 * and holds no cached state. The material and work subclasses reuse the protected fields and
 * narrow the accepted resource type in their constructors.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;
using Assignment = Microsoft.Office.Interop.MSProject.Assignment;
using Project = Microsoft.Office.Interop.MSProject.Project;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectResourceAssignment : IResourceAssignment
    {
        protected readonly Project project;
        protected readonly Assignment assignment;

        public MSProjectResourceAssignment(Project project, Assignment assignment)
        {
            this.project = project;
            this.assignment = assignment;
        }

        public IResource Resource
        {
            get
            {
                IResource resource;
                // Material is tested first, then work; any other type falls back to the untyped
                // wrapper, so this getter never throws over the type itself.
                if (assignment.Resource.Type == PjResourceTypes.pjResourceTypeMaterial)
                {
                    resource = new MSProjectMaterialResource(assignment.Resource);
                }
                else if (assignment.Resource.Type == PjResourceTypes.pjResourceTypeWork)
                {
                    resource = new MSProjectWorkResource(assignment.Resource);
                }
                else
                {
                    resource = new MSProjectResource(assignment.Resource);
                }
                return resource;
            }
        }

        public ITask Task
        {
            // Constructs a new task wrapper on every call, passing the stored project along with
            // the COM task.
            get { return new MSProjectTask(project, assignment.Task); }
        }

        public void Delete()
        {
            // Removes the assignment through COM.
            assignment.Delete();
        }

        public bool Equals(IResourceAssignment other)
        {
            MSProjectResourceAssignment msProjectResourceAssignment = other as MSProjectResourceAssignment;
            // Matches on the assignment's UniqueID, so any two wrappers of one assignment are
            // equal; null or other implementations are unequal.
            return msProjectResourceAssignment != null && assignment.UniqueID == msProjectResourceAssignment.assignment.UniqueID;
        }

        public override string ToString()
        {
            // Reads both the Resource and Task properties, so each call builds two wrappers and
            // makes COM calls.
            return string.Format("{0} assigned to {1}", Resource.Name, Task.Name);
        }
    }
}
