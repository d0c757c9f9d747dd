/*
 * Records one movement of material in a period, from a source location (and optionally a mining
 * block) to a destination location (and optionally a fill block), by a resource, as quantities per
 * measure. Every public constructor funnels into Initialise, which assigns all properties and then
 * runs Validate on the volume quantities. The total properties look up a quantity by measure
 * instance and fall back to a zero quantity. ToString builds on them, so validation error messages
 * include the movement's own totals.
 */
using System;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Types.MaterialMovementTypes
{
    [Serializable]
    public class MaterialMovement
    {
        /// <summary>
        /// Public static fields with no value assigned in this class. Constructors that omit a
        /// block store whatever INVALID_SOURCE_BLOCK or INVALID_DESTINATION_BLOCK holds when they
        /// run. INVALID_RESOURCE is not read here.
        /// </summary>
        public static Resource INVALID_RESOURCE;
        public static MiningBlock INVALID_SOURCE_BLOCK;
        public static FillBlock INVALID_DESTINATION_BLOCK;

        public Period Period { get; internal set; }
        public Location SourceLocation { get; internal set; }
        public MiningBlock SourceBlock { get; internal set; }
        public Location DestinationLocation { get; internal set; }
        public FillBlock DestinationBlock { get; internal set; }
        public Resource Resource { get; internal set; }
        public MaterialClass MaterialClass { get; internal set; }
        /// <summary>
        /// The caller's array itself is kept, not a copy. Replacements made by Validate are visible
        /// to the caller, and later edits by the caller show up here.
        /// </summary>
        public Quantity[] Quantities { get; internal set; }
        public double SwellFactor { get; internal set; }
        public HaulageRouteExpression HaulageRouteExpression { get; internal set; }

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal MaterialMovement()
        {
        }

        #endregion

        #region Core

        public MaterialMovement(Period period,
                                Location source, MiningBlock sourceBlock,
                                Location destination, FillBlock destinationBlock,
                                Resource resource, MaterialClass materialClass,
                                Quantity[] quantities,
                                double swellFactor,
                                HaulageRouteExpression haulageExpression)
        {
            Initialise(period, source, sourceBlock, destination, destinationBlock, resource, materialClass, quantities, swellFactor, haulageExpression);
        }

        public MaterialMovement(Period period,
                                Location source,
                                Location destination,
                                Resource resource, MaterialClass materialClass,
                                Quantity[] quantities,
                                double swellFactor,
                                HaulageRouteExpression haulageExpression)
        {
            // Movement between locations only: both block slots take the static placeholder
            // values.
            Initialise(period, source, INVALID_SOURCE_BLOCK, destination, INVALID_DESTINATION_BLOCK, resource, materialClass, quantities, swellFactor, haulageExpression);
        }

        public MaterialMovement(Period period,
                                Location source, MiningBlock sourceBlock,
                                Location destination,
                                Resource resource, MaterialClass materialClass,
                                Quantity[] quantities,
                                double swellFactor,
                                HaulageRouteExpression haulageExpression)
        {
            // Source block known; the destination block comes from INVALID_DESTINATION_BLOCK.
            Initialise(period, source, sourceBlock, destination, INVALID_DESTINATION_BLOCK, resource, materialClass, quantities, swellFactor, haulageExpression);
        }

        public MaterialMovement(Period period,
                                Location source,
                                Location destination, FillBlock destinationBlock,
                                Resource resource, MaterialClass materialClass,
                                Quantity[] quantities,
                                double swellFactor,
                                HaulageRouteExpression haulageExpression)
        {
            // Destination block known; the source block comes from INVALID_SOURCE_BLOCK.
            Initialise(period, source, INVALID_SOURCE_BLOCK, destination, destinationBlock, resource, materialClass, quantities, swellFactor, haulageExpression);
        }

        private void Initialise(Period period,
                               Location source, MiningBlock sourceBlock,
                               Location destination, FillBlock destinationBlock,
                               Resource resource, MaterialClass materialClass,
                               Quantity[] quantities,
                               double swellFactor,
                               HaulageRouteExpression haulageExpression)
        {
            Period = period;
            SourceLocation = source;
            SourceBlock = sourceBlock;
            DestinationLocation = destination;
            DestinationBlock = destinationBlock;
            Resource = resource;
            MaterialClass = materialClass;
            Quantities = quantities;
            SwellFactor = swellFactor;
            this.HaulageRouteExpression = haulageExpression;
            // Runs last so that Validate, and the ToString its error messages call, see every
            // property set. An exception here makes the constructor fail.
            Validate();
        }

        private void Validate()
        {
            // A null Quantities array throws NullReferenceException here; an empty array passes
            // untouched.
            for (int i = 0; i < Quantities.Length; i++)
            {
                var quantity = Quantities[i];

                // Only quantities whose Units is the StandardMeasure.Volume instance are checked.
                // Mass, length and other measures may be negative.
                if (quantity.Units == StandardMeasure.Volume)
                {
                    if (quantity.Weight < 0 || quantity.WeightedValue < 0)
                    {
                        // A negative volume whose weighted value lies within the Smidgen tolerance
                        // of zero is replaced by Quantity.Zero for its units, so rounding noise
                        // does not fail. The sign checks below then run on the replacement.
                        if (Maths.Smidgen.Within00005.Equals(quantity.WeightedValue, 0))
                        {
                            quantity = Quantity.Zero(quantity.Units);
                            Quantities[i] = quantity;
                        }
                    }

                    // Checked after any replacement. For example, Weight -1 with WeightedValue 10
                    // is not near zero, so nothing is replaced and this throws. Weight 5 with
                    // WeightedValue -3 passes here and fails the next check.
                    if (quantity.Weight < 0)
                    {
                        throw new Exception(string.Format(
                                "Volume weight is below zero for material movement {0}: weight = {1}",
                                this,
                                quantity.Weight));
                    }

                    if (quantity.WeightedValue < 0)
                    {
                        throw new Exception(string.Format(
                            "Volume weighted value is below zero for material movement {0}: weighted value = {1}", 
                            this,
                            quantity.WeightedValue));
                    }
                }
            }
        }

        #endregion

        #region Core overrides

        /// <summary>
        /// Returns the first quantity whose Units is the same Measure instance. Measure defines no
        /// == overload, so this is a reference comparison. Later duplicates are ignored, and no
        /// match yields Quantity.Zero(units).
        /// </summary>
        private Quantity FindQuantity(Measure units)
        {
            foreach (Quantity quantity in Quantities)
            {
                if (quantity.Units == units)
                {
                    return quantity;
                }
            }

            return Quantity.Zero(units);
        }

        public Quantity TotalVolume
        {
            get { return FindQuantity(StandardMeasure.Volume); }
        }

        public Quantity TotalMass
        {
            get { return FindQuantity(StandardMeasure.Mass); }
        }

        public Quantity TotalLength
        {
            get { return FindQuantity(StandardMeasure.Length); }
        }

        public override string ToString()
        {
            // Blocks come first, then locations: source block, destination block, source location,
            // destination location. A null block or period formats as empty text.
            return string.Format(
                "{0} -> {1} in {2} -> {3}. Volume = {4}, Mass = {5}, Length = {6}. Period {7}",
                SourceBlock,
                DestinationBlock,
                SourceLocation,
                DestinationLocation,
                TotalVolume,
                TotalMass,
                TotalLength,
                Period);
        }

        #endregion
    }
}
