/*
 * A mining location with a length, whose public constructor always attaches a spatial description
 * that uses a heading mining method.
 */
using System;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class DevelopmentLocation : MiningLocation
    {
        public double Length { get; internal set; }

        #region Reflection

        [Reflection]
        internal DevelopmentLocation()
        {
            // Called only by reflection
        }

        #endregion
        #region Core

        /// <summary>
        /// Each instance gets its own new description and HeadingMiningMethod. The reflection
        /// constructor sets neither here and leaves Length at 0.
        /// </summary>
        public DevelopmentLocation(string name, double length)
            : base(name, new SpatialLocationDescription { MiningMethod = new HeadingMiningMethod() })
        {
            Length = length;
        }

        #endregion
    }
}
