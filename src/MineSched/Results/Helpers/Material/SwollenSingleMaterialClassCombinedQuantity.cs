using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// The material of one class with its volume, and the measures weighted by volume, swollen by a
    /// factor.
    /// </summary>
    public class SwollenSingleMaterialClassCombinedQuantity
    {
        public SwollenSingleMaterialClassCombinedQuantity(SingleMaterialClassCombinedQuantity original, double swellFactor)
        {
            Original = original;
            SwellFactor = swellFactor;
        }

        public SingleMaterialClassCombinedQuantity Original { get; }

        public double SwellFactor { get; }

        public MaterialClass MaterialClass => Original.MaterialClass;

        internal MaterialTable Family => Original.Family;

        public Quantity this[Measure measure]
        {
            get
            {
                var swollen = new CombinedQuantity();
                swollen.Add(this);
                return swollen[MaterialClass, measure];
            }
        }
    }
}
