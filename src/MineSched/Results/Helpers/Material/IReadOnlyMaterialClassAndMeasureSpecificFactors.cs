/*
 * Factor lookup keyed by a material class and measure pair. It adds two-argument overloads to
 * fetch a factor and to test whether one is defined.
 */
using MineSched.Results.Types.MaterialTypes;
using System;

namespace MineSched.Results.Helpers.Material
{
    public interface IReadOnlyMaterialClassAndMeasureSpecificFactors : IMaterialFactors<Tuple<MaterialClass, MaterialMeasure>>
    {
        double GetFactor(MaterialClass materialClass, MaterialMeasure measure);

        bool IsFactorDefined(MaterialClass materialClass, MaterialMeasure measure);
    }
}
