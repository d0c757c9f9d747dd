namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// Swell factors, one per material class. The full name of this type names its stream in a
    /// results file.
    /// </summary>
    public interface IReadOnlySwellFactors : IReadOnlyMaterialClassSpecificFactors
    {
    }
}
