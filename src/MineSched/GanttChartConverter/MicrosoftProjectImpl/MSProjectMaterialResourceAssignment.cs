/*
 * Exposes an assignment of a material resource to a task through IMaterialResourceAssignment. The
 * base class holds the project and COM assignment, and this class adds a typed resource view and a
 * daily consumption rate. The rate is read by parsing the assignment's Units text and written back
 * in the "/d" form. The constructor rejects assignments whose resource is not material, so the
 * members below can assume a material resource.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectMaterialResourceAssignment : MSProjectResourceAssignment, IMaterialResourceAssignment
    {
        public MSProjectMaterialResourceAssignment(Project project, Assignment assignment) : base(project, assignment)
        {
            // Reads the resource type through the COM assignment already stored by the base
            // constructor.
            if (this.assignment.Resource.Type != PjResourceTypes.pjResourceTypeMaterial)
            {
                throw new MSProjectException("Incompatible resource type for assignment");
            }
        }

        /// <summary>
        /// Builds a new wrapper on every access; compare results with Equals rather than by
        /// reference.
        /// </summary>
        public IMaterialResource MaterialResource
        {
            get
            {
                return new MSProjectMaterialResource(assignment.Resource);
            }
        }

        public double ConsumptionRatePerDay
        {
            get
            {
                // Units holds text such as "12.5/day" or "3/d"; only these two suffixes are
                // recognised.
                string units = assignment.Units;
                if (units.EndsWith("/day"))
                {
                    // Removing the 4-character "/day" suffix turns "12.5/day" into "12.5", which
                    // parses to 12.5.
                    string rateStr = units.Substring(0, units.Length - 4);

                    double rate;
                    if (double.TryParse(rateStr, out rate))
                    {
                        return rate;
                    }
                }
                else if (units.EndsWith("/d"))
                {
                    string rateStr = units.Substring(0, units.Length - 2);

                    double rate;
                    if (double.TryParse(rateStr, out rate))
                    {
                        return rate;
                    }
                }

                // Any other suffix, a bare number such as "5", or text that fails to parse all
                // give 0, so 0 does not distinguish "no rate" from a real zero.
                return 0;
            }
            set
            {
                // Writes the "/d" form that the getter parses back; both format and parse use the
                // current culture, so the decimal separator matches.
                assignment.Units = string.Format("{0}/d", value);
            }
        }
    }
}
