/*
 * Serializable target comparing a from side with a to side, each a location collection string plus
 * a material class compound string, for one measure, with a target value. Period and priority go
 * to the Target base constructor, and the setters are internal.
 */
using MineSched.Results.Types.MaterialTypes;
using System;

namespace MineSched.Results.Types.TargetTypes
{
    [Serializable]
    public class RatioTarget : Target
    {
        public string FromLocationCollection { get; internal set; }

        public string ToLocationCollection { get; internal set; }

        public string FromMaterialClassCompound { get; internal set; }

        public string ToMaterialClassCompound { get; internal set; }

        public Measure Measure { get; internal set; }

        public double Value { get; internal set; }

        /// <summary>
        /// The argument order differs from the property order: the from location collection, then
        /// its compound, then the to pair, then measure, priority and targetValue. Swapping any of
        /// the four string arguments still compiles.
        /// </summary>
        public RatioTarget(Period period, string fromLocationCollection, string fromMaterialClassCompound, string toLocationCollection, string toMaterialClassCompound, Measure measure, double priority, double targetValue) : base(period, priority)
        {
            this.FromLocationCollection = fromLocationCollection;
            this.FromMaterialClassCompound = fromMaterialClassCompound;
            this.ToLocationCollection = toLocationCollection;
            this.ToMaterialClassCompound = toMaterialClassCompound;
            this.Measure = measure;
            this.Value = targetValue;
        }

        /// <summary>
        /// Leaves all properties at their defaults; only assembly code can set them afterwards.
        /// </summary>
        internal RatioTarget()
        {
        }
    }
}
