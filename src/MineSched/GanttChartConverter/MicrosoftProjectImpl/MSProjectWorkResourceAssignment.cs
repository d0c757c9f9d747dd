/*
 * Exposes an assignment of a work resource to a task through IWorkResourceAssignment. It reuses
 * the base assignment wrapper and adds a typed view of the resource after checking that the
 * resource type is work.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectWorkResourceAssignment : MSProjectResourceAssignment, IWorkResourceAssignment
    {
        public MSProjectWorkResourceAssignment(Project project, Assignment assignment) : base(project, assignment)
        {
            // Runs after the base constructor has stored the assignment; material or other
            // resources are rejected.
            if (this.assignment.Resource.Type != PjResourceTypes.pjResourceTypeWork)
            {
                throw new MSProjectException("Incompatible resource type for assignment");
            }
        }

        public IWorkResource WorkResource
        {
            get
            {
                // Returns a new wrapper on each access.
                return new MSProjectWorkResource(assignment.Resource);
            }
        }
    }
}
