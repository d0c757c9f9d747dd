/*
 * Reads typed values from DataRow cells and treats both null and DBNull as missing. Each getter
 * returns null or a caller-chosen default for a missing cell and otherwise converts with ToString
 * or Convert. GetVector builds a Vector3 from three columns through GetDouble.
 */
using System;
using System.Data;

using MineSched.Util.Localization;
using MineSched.Maths;

namespace MineSched.Util.IO
{
    public static class DataRowExtensions
    {
        public static string GetString(this DataRow row, DataColumn column)
        {
            var value = row[column];

            if (IsNull(value))
                return null;

            return value.ToString();
        }

        public static int GetInteger(this DataRow row, DataColumn column, int defaultValue = default(int))
        {
            var value = row[column];

            if (IsNull(value))
                return defaultValue;

            // Convert.ToInt32 rounds a double to the nearest integer with ties to even, so 2.5
            // gives 2, and it throws FormatException for a string such as "3.7".
            return Convert.ToInt32(value);
        }

        public static double GetDouble(this DataRow row, DataColumn column, double defaultValue = default(double))
        {
            var value = row[column];

            if (IsNull(value))
                return defaultValue;

            return Convert.ToDouble(value);
        }

        public static Vector3 GetVector(this DataRow row, DataColumn colX, DataColumn colY, DataColumn colZ)
        {
            // Any missing coordinate becomes 0, so a row with no values gives the origin rather
            // than an error.
            return new Vector3(
                row.GetDouble(colX, defaultValue: 0),
                row.GetDouble(colY, defaultValue: 0),
                row.GetDouble(colZ, defaultValue: 0));
        }

        private static bool IsNull(object value)
        {
            return object.ReferenceEquals(value, null) || value is DBNull || DBNull.Value.Equals(value);
        }
    }
}
