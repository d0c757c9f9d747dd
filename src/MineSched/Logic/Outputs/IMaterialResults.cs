/*
 * Exposes material results as read-only properties: the periods, three lists with the element type
 * MaterialByPeriodClassLocation, a removed list with a more detailed element type, and ancillary
 * work records.
 */
using System.Collections.Generic;
using MineSched.Model.Results.Material;
using MineSched.Results.Types;

namespace MineSched.Logic.Outputs
{
    public interface IMaterialResults
    {
        Period[] Periods { get; }
        MaterialList<MaterialByPeriodClassLocation> Added { get; }
        MaterialList<MaterialByPeriodClassLocation> Balance { get; }
        MaterialList<MaterialByPeriodClassLocation> Removed { get; }
        MaterialList<MaterialByPeriodClassLocationBenchGroupResource> RemovedDetailed { get; }
        IEnumerable<AncillaryWorkByPeriodLocation> AncillaryWork { get; }
    }
}
