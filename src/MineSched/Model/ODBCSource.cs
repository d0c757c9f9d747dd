using System;
using System.Linq;

namespace MineSched.Model
{
    /// <summary>
    /// Contains parameters for the ODBC connection string (to move data in and out of MineScheduler)
    /// </summary>
    public class ODBCSource : IEquatable<ODBCSource>
    {
        /// <summary>
        /// The server name required for the ODBC connection
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// The driver name required for the ODBC connection
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// Populates the fields from another <see cref="ODBCSource"/> object
        /// </summary>
        /// <param name="source">The object from which to copy the information</param>
        public void Assign(ODBCSource source)
        {
            // A null source clears both fields to empty strings rather than leaving them
            // unchanged.
            this.ServerName = (source != null) ? source.ServerName : string.Empty;
            this.DriverName = (source != null) ? source.DriverName : string.Empty;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ODBCSource);
        }

        public override int GetHashCode()
        {
            // Null and empty names hash the same. Equals still tells them apart, so this only
            // causes a collision.
            return (this.ServerName ?? string.Empty).GetHashCode() ^ (this.DriverName ?? string.Empty).GetHashCode();
        }

        #region IEquatable<ODBCSource> Members

        public bool Equals(ODBCSource other)
        {
            bool isEqual = false;

            if (other != null)
            {
                // Ordinal, case-sensitive comparison of both names. A null name equals only
                // another null.
                isEqual = (this.ServerName == other.ServerName &&
                    this.DriverName == other.DriverName);
            }

            return isEqual;
        }

        #endregion
    }
}
