using System;
using System.Collections.Generic;

namespace MineSched.Model.Results.Material
{
    /// <summary>
    /// An amount of material: its mass, volume and length, and the value of each quality or user
    /// defined parameter it carries (a grade as reports show it, e.g. 2.5 % over its mass).
    /// Mass, volume and length are 0 until set.
    /// </summary>
    [Serializable]
    public class MaterialContainer
    {
        /// <summary>The quantity of one quality in a container.</summary>
        [Serializable]
        public class Quantity
        {
            public double Value { get; set; }
        }

        private readonly Dictionary<string, Quantity> quantities = new Dictionary<string, Quantity>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, INamedObject> qualities = new Dictionary<string, INamedObject>(StringComparer.InvariantCultureIgnoreCase);

        public MaterialContainer()
        {
        }

        /// <summary>Copies the amounts and quantities of another container.</summary>
        public MaterialContainer(MaterialContainer src)
        {
            Mass = src.Mass;
            Volume = src.Volume;
            Length = src.Length;
            foreach (var pair in src.quantities)
                quantities[pair.Key] = new Quantity { Value = pair.Value.Value };
            foreach (var pair in src.qualities)
                qualities[pair.Key] = pair.Value;
        }

        public double Mass { get; set; }

        public double Volume { get; set; }

        public double Length { get; set; }

        /// <summary>
        /// The quantity of a quality, matched by name; NaN when the container has none of it.
        /// </summary>
        public Quantity this[INamedObject quality]
        {
            get
            {
                Quantity quantity;
                return quantities.TryGetValue(quality.Name, out quantity) ? quantity : new Quantity { Value = double.NaN };
            }
        }

        /// <summary>The qualities (and user defined parameters) the container carries.</summary>
        public IEnumerable<INamedObject> Qualities
        {
            get { return qualities.Values; }
        }

        public void SetQuantity(INamedObject quality, double value)
        {
            qualities[quality.Name] = quality;
            quantities[quality.Name] = new Quantity { Value = value };
        }

        /// <summary>
        /// Adds another container's amounts, and when asked its qualities, to this one's. A NaN
        /// amount counts as nothing, so the sum is NaN only where both are NaN. An
        /// averaged quality takes the average of both, weighted by what each held before (e.g.
        /// 20 t at 60 and 220 t at 40 give 41.67); others add up.
        /// </summary>
        protected void AddFrom(MaterialContainer other, bool withQualities)
        {
            // Qualities first, while this container still holds its own amounts to weight by.
            if (withQualities)
            {
                foreach (var pair in other.qualities)
                    qualities[pair.Key] = pair.Value;
                foreach (var pair in other.quantities)
                {
                    Quantity quantity;
                    if (quantities.TryGetValue(pair.Key, out quantity))
                        quantity.Value = Combine(qualities[pair.Key] as IGenericValue, quantity.Value, other, pair.Value.Value);
                    else
                        quantities[pair.Key] = new Quantity { Value = pair.Value.Value };
                }
            }
            Mass = Add(Mass, other.Mass);
            Volume = Add(Volume, other.Volume);
            Length = Add(Length, other.Length);
        }

        /// <summary>
        /// As the engine's qualities: one reported as an aggregate or weighted by nothing adds up;
        /// any other is averaged by volume, length or else mass. No weight at all gives NaN.
        /// </summary>
        private double Combine(IGenericValue quality, double value, MaterialContainer other, double otherValue)
        {
            if (quality == null || quality.ReportBy == ValueAggregation.Aggregate || quality.WeightBy == ValueWeighting.None)
                return Add(value, otherValue);
            double weight = Weight(quality.WeightBy), otherWeight = other.Weight(quality.WeightBy);
            return Add(value * weight, otherValue * otherWeight) / (weight + otherWeight);
        }

        private double Weight(ValueWeighting weightBy)
        {
            double weight = weightBy == ValueWeighting.Volume ? Volume : weightBy == ValueWeighting.Length ? Length : Mass;
            return double.IsNaN(weight) ? 0 : weight;
        }

        private static double Add(double a, double b)
        {
            if (double.IsNaN(a)) return b;
            if (double.IsNaN(b)) return a;
            return a + b;
        }
    }
}
