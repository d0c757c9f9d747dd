/*
 * Wraps a Microsoft Project COM resource behind IResource. Name reads and writes go straight
 * through to the COM object, ID is read-only, and the subclasses reach the same object through the
 * protected field.
 */
using MineSched.GanttChartConverter.GanttChart;
using Microsoft.Office.Interop.MSProject;
using Resource = Microsoft.Office.Interop.MSProject.Resource;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectResource : IResource
    {
        protected readonly Resource Resource;

        public MSProjectResource(Microsoft.Office.Interop.MSProject.Resource resource)
        {
            Resource = resource;
        }

        public string Name
        {
            get { return Resource.Name; }
            set { Resource.Name = value; }
        }

        public int ID
        {
            get { return Resource.ID; }
        }

        /// <summary>
        /// Two wrappers are equal when they wrap resources with the same UniqueID, so separately
        /// created wrappers of one resource compare equal; null or any other IResource
        /// implementation is unequal.
        /// </summary>
        public bool Equals(IResource other)
        {
            MSProjectResource msProjectResource = other as MSProjectResource;
            return msProjectResource != null && Resource.UniqueID == msProjectResource.Resource.UniqueID;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
