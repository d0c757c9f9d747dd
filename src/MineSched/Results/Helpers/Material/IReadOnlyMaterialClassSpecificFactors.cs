using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// Factors keyed by material class alone. The full name of this type names its stream in a
    /// results file.
    /// </summary>
    public interface IReadOnlyMaterialClassSpecificFactors : IMaterialFactors<MaterialClass>
    {
    }
}
