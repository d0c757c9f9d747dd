using System;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.LocationTypes
{
    /// <summary>
    /// Represents a stockpile location.
    /// </summary>
    [Serializable]
    public class Stockpile : Location
    {
        #region Public Properties
        /// <summary>
        /// Gets the X-coordinate value.
        /// </summary>
        public double X { get; internal set; }

        /// <summary>
        /// Gets the Y-coordinate value.
        /// </summary>
        public double Y { get; internal set; }

        /// <summary>
        /// Gets the Z-coordinate value.
        /// </summary>
        public double Z { get; internal set; }

        /// <summary>
        /// Gets whether the stockpile is hidden.
        /// </summary>
        public bool Hidden { get; internal set; }
        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Stockpile"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="x">The X-coordinate value.</param>
        /// <param name="y">The Y-coordinate value.</param>
        /// <param name="z">The Z-coordinate value.</param>
        /// <param name="visibility">The stockpile visibility.</param>
        public Stockpile(string name, double x, double y, double z, StockpileVisibility visibility = StockpileVisibility.Normal) : base(name)
        {
            // Coordinates are stored without range checks, so any double, including NaN, is
            // accepted.
            X = x;
            Y = y;
            Z = z;
            // Only StockpileVisibility.Hidden sets Hidden; every other visibility value, including
            // the Normal default, leaves the stockpile visible.
            Hidden = visibility == StockpileVisibility.Hidden;
        }

        /// <summary>
        /// Internal constructor for serialization; the coordinates stay zero and Hidden stays
        /// false.
        /// </summary>
        internal Stockpile() { }
        #endregion
    }
}
