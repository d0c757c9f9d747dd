using System;
using System.Collections.Generic;
using System.Globalization;

namespace MineSched.Util
{
    /// <summary>
    /// Compares cultures by name, ignoring case, so that a culture made twice keys the same
    /// dictionary entry.
    /// </summary>
    public class CultureInfoComparer : IEqualityComparer<CultureInfo>
    {
        public static readonly CultureInfoComparer Default = new CultureInfoComparer();

        public bool Equals(CultureInfo x, CultureInfo y)
        {
            if (x == null || y == null)
            {
                return x == null && y == null;
            }

            return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(CultureInfo obj)
        {
            return obj == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
