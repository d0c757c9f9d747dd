/*
 * A named location with a single point position. The name goes to the Location base and X, Y and Z
 * are stored unchanged.
 */
using System;

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class Process : Location
    {
        public double X { get; internal set; }
        public double Y { get; internal set; }
        public double Z { get; internal set; }

        #region Reflection

        /// <summary>
        /// Coordinates stay 0 until set through the internal setters.
        /// </summary>
        [Reflection]
        internal Process()
        {
            // Called only by reflection
        }

        #endregion
        #region Core

        public Process(string name, double x, double y, double z)
            : base(name)
        {
            X = x;
            Y = y;
            Z = z;
        }

        #endregion
    }
}
