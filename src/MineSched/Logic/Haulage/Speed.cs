/*
 * Stores a speed in metres per second. Speeds are created from km/h, and NaN marks an unknown
 * speed.
 */
using System;
using MineSched.Maths;

namespace MineSched.Logic.Haulage
{
    public struct Speed
    {
        public static readonly Speed NaN = new Speed(double.NaN);
        private readonly double metresPerSecond;

        private Speed(double metresPerSecond)
        {
            this.metresPerSecond = metresPerSecond;
        }

        public double KilometresPerHour
        {
            // For example, 10 m/s gives 10 / 1000 * 3600 = 36 km/h; FromKMpH does the reverse
            // conversion.
            get { return metresPerSecond/1000.0*3600.0; }
        }

        public double MetresPerSecond
        {
            get { return metresPerSecond; }
        }

        public static Speed FromKMpH(double value)
        {
            return new Speed(((value*1000.0/3600)));

        }

        public static bool IsNaN(Speed speed)
        {
            return double.IsNaN(speed.metresPerSecond);
        }

        public double TimeToTravelMetres(double metres)
        {
            // An unknown or near-zero speed gives a time of 0 instead of infinity or NaN.
            // Otherwise the result is in seconds; for example, 100 m at 10 m/s gives 10.
            if (IsNaN(this) || Smidgen.Within00005.Equals(0, MetresPerSecond)) return 0;
            return metres / MetresPerSecond;
        }

        public override string ToString()
        {
            if (IsNaN(this)) return "NaN";
            return string.Format("{0:n2} km/h",KilometresPerHour);
        }
    }
}
