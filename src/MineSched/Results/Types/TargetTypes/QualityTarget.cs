/*
 * Serializable target for one destination location, material class compound and measure, carrying
 * a target value. Period and priority go to the Target base constructor. The setters are internal,
 * so outside the assembly the properties stay fixed after construction.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using System;

namespace MineSched.Results.Types.TargetTypes
{
    [Serializable]
    public class QualityTarget : Target
    {
        public Location DestinationLocation { get; internal set; }

        public string MaterialClassCompound { get; internal set; }

        public Measure Measure { get; internal set; }

        public double Value { get; internal set; }


        /// <summary>
        /// The targetValue argument is stored in Value, while base receives period and priority.
        /// </summary>
        public QualityTarget(Period period, Location destinationLocation, string materialClassCompound, Measure measure, double priority, double targetValue) : base(period, priority)
        {
            this.DestinationLocation = destinationLocation;
            this.MaterialClassCompound = materialClassCompound;
            this.Measure = measure;
            this.Value = targetValue;
        }

        /// <summary>
        /// Leaves every property at its default; only code in the assembly can then fill them
        /// through the internal setters.
        /// </summary>
        internal QualityTarget()
        {
        }
    }
}
