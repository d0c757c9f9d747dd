/*
 * Computes one haulage figure per report key, either tonne-kilometres or one of the two outputs of
 * the provider's trucks-and-hours call, chosen by the property given at construction.
 * GetNumericValue dispatches on that property, and GatherHaulage sums one provider value for every
 * location and material class pair returned for the key. The key is turned into the period,
 * polygon and optional elevation that the provider needs through the three functions passed in.
 * The static helpers turn report codes such as "TRUCKS" or "TKM:-10;5" into a property plus an
 * optional gradient range for the constructor, and totals across keys are never computed.
 */
using System;
using System.Linq;
using MineSched.PublishResults.CustomReports.Aggregators;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.PublishResults.CustomReports
{
    public class HaulageByKey<TKey> : NumbersByKey<TKey>
    {
        /// <summary>
        /// INVALID_HAULAGE_PROPERTY is the zero default; ParseHaulageCode reports it on failure,
        /// and GetNumericValue answers null for it.
        /// </summary>
        public enum HaulageProperty
        {
            INVALID_HAULAGE_PROPERTY = 0,
            TKM,
            TRUCKS,
            TRUCK_HOURS
        }
        private readonly ILocationsProvider<TKey> locationProvider;
        private readonly IMaterialClassesProvider<TKey> materialClassesProvider;
        private readonly IHaulageProvider haulageProvider;
        private readonly HaulageProperty haulageProperty;

        /// <summary>
        /// Gradient range only used by the TKM property; unless both bounds are set, GetTKM passes
        /// 0 for both.
        /// </summary>
        private readonly decimal? gradientFrom = null, gradientTo = null;

        private readonly Func<TKey, Period> getPeriodFunc;
        private readonly Func<TKey, string> getPolygonFunc;
        /// <summary>
        /// A null elevation selects the provider overloads that take neither polygon nor elevation.
        /// </summary>
        private readonly Func<TKey, decimal?> getElevationFunc;

        /// <summary>
        /// Looser than ParseHaulageCode: any code beginning with "TKM", for example "TKMX", passes
        /// here but fails parsing. A null code throws on StartsWith.
        /// </summary>
        public static bool IsHaulageCode(string code)
        {
            return code == "TRUCKS" || code == "TRUCK_HOURS" || code.StartsWith("TKM");
        }

        /// <summary>
        /// Accepts only exactly two ';'-separated parts that both parse as decimal (current
        /// culture), for example "-10;5" gives -10 and 5. Anything else, such as "5" or "a;b",
        /// leaves both bounds null.
        /// </summary>
        private static void ParseGradients(string gradientsAsString, out decimal? gradientFrom, out decimal? gradientTo)
        {
            gradientFrom = null;
            gradientTo = null;

            var gradients = gradientsAsString.Split(new[] { ';' });
            decimal parsedFromDecimal, parseToDecimal;
            if (gradients.Length == 2 && decimal.TryParse(gradients[0], out parsedFromDecimal) && decimal.TryParse(gradients[1], out parseToDecimal))
            {
                gradientFrom = parsedFromDecimal;
                gradientTo = parseToDecimal;
            }
        }

        /// <summary>
        /// Returns true for the three exact codes and for any "TKM:" code, even when its gradient
        /// text does not parse, in which case both bounds come back null. Only a false result
        /// carries INVALID_HAULAGE_PROPERTY.
        /// </summary>
        public static bool ParseHaulageCode(string code, out HaulageProperty property, out decimal? gradientFrom, out decimal? gradientTo)
        {
            if (code == "TRUCKS")
            {
                property = HaulageProperty.TRUCKS;
                gradientFrom = null;
                gradientTo = null;
                return true;
            }

            if (code == "TRUCK_HOURS")
            {
                property = HaulageProperty.TRUCK_HOURS;
                gradientFrom = null;
                gradientTo = null;
                return true;
            }

            if (code == "TKM")
            {
                property = HaulageProperty.TKM;
                gradientFrom = null;
                gradientTo = null;
                return true;
            }

            if (code.StartsWith("TKM:"))
            {
                property = HaulageProperty.TKM;

                // Drops the four characters "TKM:" so only the gradient text is parsed.
                var gradients = code.Substring(4);
                ParseGradients(gradients, out gradientFrom, out gradientTo);
                return true;
            }

            property = HaulageProperty.INVALID_HAULAGE_PROPERTY;
            gradientFrom = null;
            gradientTo = null;
            return false;
        }

        /// <summary>
        /// The gradients default to null, which gives TKM without a gradient range; other
        /// properties ignore them.
        /// </summary>
        public HaulageByKey(ILocationsProvider<TKey> locationProvider, IMaterialClassesProvider<TKey> materialClassesProvider, IHaulageProvider haulageProvider, HaulageProperty haulageProperty, Func<TKey, Period> getPeriodFunc, Func<TKey, string> getPolygonFunc, Func<TKey, decimal?> getElevationFunc, decimal? gradientFrom = null, decimal? gradientTo = null)
        {
            this.locationProvider = locationProvider;
            this.materialClassesProvider = materialClassesProvider;
            this.haulageProvider = haulageProvider;
            this.haulageProperty = haulageProperty;

            this.getPeriodFunc = getPeriodFunc;
            this.getPolygonFunc = getPolygonFunc;
            this.getElevationFunc = getElevationFunc;

            this.gradientFrom = gradientFrom;
            this.gradientTo = gradientTo;
        }

        /// <summary>
        /// One location and material class term of the TKM sum. A half-open range collapses, for
        /// example from -10 with to null sends 0 and 0 to the provider.
        /// </summary>
        private decimal GetTKM(TKey key, Location location, MaterialClass materialClass, decimal? from, decimal? to)
        {
            var period = GetPeriod(key);
            var polygon = GetPolygon(key);
            var elevation = GetElevation(key);
            var fromValue = from != null && to != null ? from.Value : 0;
            var toValue = from != null && to != null ? to.Value : 0;

            // A key with an elevation also passes its polygon, narrowing the provider query.
            return elevation != null
                ? haulageProvider.GetTKM(period, location, polygon, elevation.Value, materialClass, fromValue, toValue)
                : haulageProvider.GetTKM(period, location, materialClass, fromValue, toValue);
        }

        private decimal GetTRUCKS(TKey key, Location location, MaterialClass materialClass)
        {
            var period = GetPeriod(key);
            var polygon = GetPolygon(key);
            var elevation = GetElevation(key);
            decimal truckNumber, hoursNumber;

            if (elevation != null)
                haulageProvider.GetTrucksAndHours(period, location, polygon, elevation.Value, materialClass, out truckNumber, out hoursNumber);
            else
                haulageProvider.GetTrucksAndHours(period, location, materialClass, out truckNumber, out hoursNumber);

            return hoursNumber;
        }

        private decimal GetTRUCK_HOURS(TKey key, Location location, MaterialClass materialClass)
        {
            var period = GetPeriod(key);
            var polygon = GetPolygon(key);
            var elevation = GetElevation(key);
            decimal truckNumber, hoursNumber;

            if (elevation != null)
                haulageProvider.GetTrucksAndHours(period, location, polygon, elevation.Value, materialClass, out truckNumber, out hoursNumber);
            else
                haulageProvider.GetTrucksAndHours(period, location, materialClass, out truckNumber, out hoursNumber);

            return truckNumber;
        }

        private decimal GetTKM(TKey key)
        {
            // The lambda reads the instance gradient fields so GatherHaulage can keep its
            // three-argument signature.
            return GatherHaulage(key, (k, l, m) => GetTKM(k, l, m, gradientFrom, gradientTo));
        }

        private decimal GetTRUCKS(TKey key)
        {
            return GatherHaulage(key, GetTRUCKS);
        }

        private decimal GetTRUCK_HOURS(TKey key)
        {
            return GatherHaulage(key, GetTRUCK_HOURS);
        }

        private Period GetPeriod(TKey key)
        {
            return getPeriodFunc(key);
        }

        private string GetPolygon(TKey key)
        {
            return getPolygonFunc(key);
        }

        private decimal? GetElevation(TKey key)
        {
            return getElevationFunc(key);
        }

        /// <summary>
        /// Adds one provider value per location and material class pair: 2 locations and 3 classes
        /// give 6 calls. If either list is empty the result is 0, not null. ToArray enumerates each
        /// provider result once before the nested loops.
        /// </summary>
        private decimal GatherHaulage(TKey key, Func<TKey, Location, MaterialClass, decimal> getHaulageValue)
        {
            var haulage = 0.0M;
            var locations = locationProvider.GetLocations(key).ToArray();
            var materialClasses = materialClassesProvider.GetMaterialClasses(key).ToArray();

            foreach (var location in locations)
            {
                foreach (var materialClass in materialClasses)
                {
                    haulage += getHaulageValue(key, location, materialClass);
                }
            }

            return haulage;
        }

        /// <summary>
        /// Every key is computed on demand; no result is cached, so each call queries the providers
        /// again.
        /// </summary>
        public override decimal? GetNumericValue(TKey key)
        {
            switch (haulageProperty)
            {
                case HaulageProperty.TKM:
                    return GetTKM(key);
                case HaulageProperty.TRUCKS:
                    return GetTRUCKS(key);
                case HaulageProperty.TRUCK_HOURS:
                    return GetTRUCK_HOURS(key);
                default:
                    return null;
            }
        }

        /// <summary>
        /// No aggregate is defined for haulage, so report totals stay empty, with or without a key
        /// filter.
        /// </summary>
        public override decimal? GetNumericTotal()
        {
            return null;
        }

        public override decimal? GetNumericTotal(Func<TKey, bool> keyFilter)
        {
            return null;
        }
    }
}
