/*
 * Wraps a Microsoft Project resource as a material resource. It accepts only resources whose type
 * is material, so code holding an IMaterialResource can rely on that type.
 */
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectMaterialResource : MSProjectResource, IMaterialResource
    {
        public MSProjectMaterialResource(Resource resource) : base(resource)
        {
            // The check runs after the base constructor has stored the resource; a work or other
            // typed resource is rejected here.
            if (resource.Type != PjResourceTypes.pjResourceTypeMaterial)
            {
                throw new MSProjectException("Incompatible resource type. Should be material based resource.");
            }
        }
    }
}
