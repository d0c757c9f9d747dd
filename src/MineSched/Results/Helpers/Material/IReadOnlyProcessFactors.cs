namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// Process factors, one per material class and measure. The full name of this type names its
    /// stream in a results file.
    /// </summary>
    public interface IReadOnlyProcessFactors : IReadOnlyMaterialClassAndMeasureSpecificFactors
    {
    }
}
