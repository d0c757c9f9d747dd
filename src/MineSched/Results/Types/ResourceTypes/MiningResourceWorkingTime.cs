/*
 * Records how long a mining resource worked at a mining location in a period. The time is a
 * double, stored exactly as passed to the constructor.
 */
using MineSched.Results.Types.LocationTypes;
using System;

namespace MineSched.Results.Types.ResourceTypes
{
    [System.Serializable]
    public class MiningResourceWorkingTime
    {
        public MiningResourceWorkingTime(Period period, MiningResource miningResource, MiningLocation miningLocation, double timeInDays)
        {
            Period = period;
            MiningResource = miningResource;
            MiningLocation = miningLocation;
            TimeInDays = timeInDays;
        }
        /// <summary>
        /// The parameterless constructor leaves every reference null and TimeInDays at 0. The
        /// setters are internal, so only this assembly can fill in or change the values afterwards.
        /// </summary>
        internal MiningResourceWorkingTime() { }
        public Period Period { get; internal set; }
        public MiningResource MiningResource { get; internal set; }
        public MiningLocation MiningLocation { get; internal set; }
        public double TimeInDays { get; internal set; }
    }
}
