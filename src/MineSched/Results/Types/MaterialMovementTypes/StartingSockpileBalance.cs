/*
 * Holds the opening balance of one material class on a stockpile for one measure, as a weighted
 * value and a weight. The constructor stores the values and then validates them. ToString
 * recombines them into a Quantity for display.
 */
using System;
using MineSched.Exceptions;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.MaterialMovementTypes
{
    [Serializable]
    public class StartingSockpileBalance
    {
        public Stockpile Stockpile { get; internal set; }

        public MaterialClass MaterialClass { get; internal set; }

        public Measure Measure { get; internal set; }

        public double WeightedValue { get; internal set; }

        public double Weight { get; internal set; }

        #region Core

        public StartingSockpileBalance(Stockpile stockpile, MaterialClass materialClass, Measure measure,
                                       double weightedValue,
                                       double weight)
        {
            Stockpile = stockpile;
            MaterialClass = materialClass;
            Measure = measure;
            WeightedValue = weightedValue;
            Weight = weight;
            // Runs after every property is set because the error path reads the Stockpile,
            // MaterialClass and Measure names. If the stockpile or class is null there,
            // NullReferenceException is thrown instead.
            Validate();
        }

        private void Validate()
        {
            // Only the shared StandardMeasure.Volume instance, compared by reference, is checked;
            // other measures accept negative values. Unlike MaterialMovement there is no near-zero
            // tolerance, so a WeightedValue of -0.000001 throws.
            if (Measure == StandardMeasure.Volume)
            {
                if (Weight < 0)
                {
                    // Weight is checked first, so when both values are negative the weight error
                    // is raised. The nested initialisers add names to collections that
                    // ScheduleContext must already create. The message comes as a lambda, with its
                    // format arguments passed separately.
                    throw new MineSchedException(new ScheduleContext
                                                 {
                                                     StockpileLocations = {Stockpile.Name},
                                                     MaterialClasses = {MaterialClass.Name}
                                                 },
                                                 () =>
                                                 "Volume weight is below zero for starting balance of stockpile {0}, material class {1} and measure {2}: weight = {3}",
                                                 Stockpile.Name,
                                                 MaterialClass.Name,
                                                 Measure.Name,
                                                 Weight);
                }

                if (WeightedValue < 0)
                {
                    throw new MineSchedException(new ScheduleContext
                                                 {
                                                     StockpileLocations = {Stockpile.Name},
                                                     MaterialClasses = {MaterialClass.Name}
                                                 },
                                                 () =>
                                                 "Volume weighted value is below zero for starting balance of stockpile {0}, material class {1} and measure {2}: weight = {3}",
                                                 Stockpile.Name,
                                                 MaterialClass.Name,
                                                 Measure.Name,
                                                 WeightedValue);
                }
            }
        }
        #endregion

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal StartingSockpileBalance()
        {
        }

        #endregion
        #region Core overrides

        public override string ToString()
        {
            // Stockpile and MaterialClass print through their own ToString, so the class shows as
            // "MaterialClass|Name". The quantity is rebuilt from the stored parts only for
            // display.
            return string.Format(
                "Starting balance| {0} {1} = {2}",
                Stockpile,
                MaterialClass,
                Quantity.FromWeightedValue(WeightedValue, Weight, Measure));
        }

        #endregion
    }
}
