using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// The material of one class within a combined quantity, scaled by a fraction. It reads the
    /// original's values, so nothing is copied.
    /// </summary>
    public class SingleMaterialClassCombinedQuantity
    {
        public SingleMaterialClassCombinedQuantity(ImmutableCombinedQuantity original, MaterialClass materialClass, double fraction)
        {
            Original = original;
            MaterialClass = materialClass;
            Fraction = fraction;
        }

        public ImmutableCombinedQuantity Original { get; }

        public MaterialClass MaterialClass { get; }

        public double Fraction { get; }

        internal MaterialTable Family => Original.family;

        public Quantity this[Measure measure] => Original.Get(MaterialClass, measure) * Fraction;

        public Quantity TotalVolume => this[StandardMeasure.Volume];

        public SingleMaterialClassCombinedQuantity GetFraction(double fraction)
        {
            return new SingleMaterialClassCombinedQuantity(Original, MaterialClass, Fraction * fraction);
        }
    }
}
