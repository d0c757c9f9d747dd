/*
 * Resolves quality names and item filters to engine measures, qualities and material class
 * subsets, and exposes the full material set and the ancillary measure.
 */
using MineSched.Model;
using MineSched.Results.Types;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Helpers.Material;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IMaterialView
    {
        Measure GetQuality(string name);
        Quality[] GetQualities(ItemFilter filter);
        MaterialClassSubset AllMaterials { get; }
        Measure AncillaryMeasure { get; }
        MaterialClassSubset GetMaterialClasses(ItemFilter temFilter);
    }
}
