using System;
using System.Linq;
using MineSched.Model.Results.Material;

namespace MineSched.Model
{
    /// <summary>
    /// Reads a chartable value of a material container: its mass, volume or length, or the value it
    /// holds for a quality (as reports show it); 0 where it holds none.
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
                return quantity == null ? 0.0 : quantity.Value;
            };
        }
    }
}
