using System;
using System.Linq;
using MineSched.Model.Results.Material;

namespace MineSched.Model
{
    /// <summary>
    /// Reads a chartable value of a material container: its mass, volume or length, or the value a
    /// quality reports. Averaged qualities are held weighted (mass x grade, volume x grade), so
    /// their grade is the quantity over the weight.
    /// </summary>
    public static class GenericValueGetters
    {
        public static Func<T, double> Getter<T>(this CommonGenericValues value) where T : MaterialContainer
        {
            switch (value)
            {
                case CommonGenericValues.Mass:
                    return container => container.Mass;
                case CommonGenericValues.Volume:
                    return container => container.Volume;
                case CommonGenericValues.Length:
                    return container => container.Length;
                default:
                    // Carried as a quantity of that name, like a quality.
                    string name = value.ToString();
                    return container =>
                    {
                        var quality = container.Qualities.FirstOrDefault(q => string.Equals(q.Name, name, StringComparison.InvariantCultureIgnoreCase));
                        return quality == null ? 0.0 : container[quality].Value;
                    };
            }
        }

        public static Func<T, double> Getter<T>(this IGenericValue value) where T : MaterialContainer
        {
            return container =>
            {
                var quantity = container[value];
                if (quantity == null)
                {
                    return 0.0;
                }

                double weight = 1.0;
                if (value.ReportBy == ValueAggregation.Average)
                {
                    if (value.WeightBy == ValueWeighting.Mass)
                    {
                        weight = container.Mass;
                    }
                    else if (value.WeightBy == ValueWeighting.Volume)
                    {
                        weight = container.Volume;
                    }
                }

                return weight > 0.0 ? quantity.Value / weight : 0.0;
            };
        }
    }
}
