/*
 * A target on a user calculation for material that reaches a destination location in a period. It
 * extends Target with the destination, a material class compound string, the calculation and the
 * target value.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.TargetTypes
{
    [System.Serializable]
    public class UserCalculationTarget : Target
    {
        public Location DestinationLocation { get; internal set; }
        public string MaterialClassCompound { get; internal set; }
        public UserCalculation UserCalculation { get; internal set; }
        public double Value { get; internal set; }

        /// <summary>
        /// The base constructor sets Period and Priority before this body runs. The targetValue
        /// parameter is stored as Value and comes after priority in the argument list.
        /// </summary>
        public UserCalculationTarget(Period period, Location destinationLocation, string materialClassCompound, UserCalculation userCalculation, double priority, double targetValue) :
            base(period, priority)
        {
            this.DestinationLocation = destinationLocation;
            this.MaterialClassCompound = materialClassCompound;
            this.UserCalculation = userCalculation;
            this.Value = targetValue;
        }
        /// <summary>
        /// Leaves every property at its default: null references, and 0 for Value and Priority.
        /// </summary>
        internal UserCalculationTarget() { }
    }
}
