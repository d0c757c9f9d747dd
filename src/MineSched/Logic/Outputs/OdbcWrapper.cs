using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using MineSched.Model;

namespace MineSched.Logic.Outputs
{
    public class OdbcWrapper
    {
        static List<ODBCSource> cachedODBCSources = new List<ODBCSource>();

        /// <summary>
        /// Populates the cache once, so GetCachedODBCSource works before any explicit listing.
        /// </summary>
        static OdbcWrapper()
        {
            ListODBCSources();
        }

        [DllImport("odbc32.dll")]
        static extern int SQLDataSources(IntPtr EnvHandle, int Direction, StringBuilder ServerName, int ServerNameBufferLenIn, ref int ServerNameBufferLenOut, StringBuilder Driver, int DriverBufferLenIn, ref int DriverBufferLenOut);


        [DllImport("odbc32.dll")]
        static extern int SQLAllocEnv(ref IntPtr EnvHandle);

        [DllImport("odbc32.dll")]
        static extern int SQLFreeEnv(IntPtr EnvHandle);

        /// <summary>
        /// Calls the native win32 functions to retrieve active ODBC connections. Updates the internally defined list of cached ODBC sources.
        /// </summary>
		/// <returns> Current list of ODBC sources</returns>
        public static IEnumerable<ODBCSource> ListODBCSources()
        {
            IntPtr EnvHandle = IntPtr.Zero;
            var odbcList = new List<ODBCSource>();

            // A return of -1 means no environment handle could be allocated; an empty list is then
            // cached.
            if ((SQLAllocEnv(ref EnvHandle) != -1))
            {
                const int SQL_FETCH_NEXT = 1;
                // Starts with system data sources; SQL_FETCH_NEXT then continues through the
                // remaining sources.
                const int SQL_FETCH_FIRST_SYSTEM = 32;

                int ret = 0;
                // Capacity is passed as the buffer length, so names longer than 1024 characters
                // are cut off by the driver manager.
                StringBuilder svr = new StringBuilder(1024);
                StringBuilder drv = new StringBuilder(1024);
                int svr_len = 0;
                int drv_len = 0;

                ret = SQLDataSources(EnvHandle, SQL_FETCH_FIRST_SYSTEM, svr, svr.Capacity, ref svr_len, drv, drv.Capacity, ref drv_len);

                do
                {
                    // Zero is success; any other code, such as the no-more-data code, ends the
                    // loop without adding an entry.
                    if (ret == 0)
                    {
                        var odbcSource = new ODBCSource { DriverName = drv.ToString(), ServerName = svr.ToString() };
                        odbcList.Add(odbcSource);
                    }

                    ret = SQLDataSources(EnvHandle, SQL_FETCH_NEXT, svr, svr.Capacity, ref svr_len, drv, drv.Capacity, ref drv_len);
                }
                while (ret == 0);
            }

            SQLFreeEnv(EnvHandle);
            // Replaces the cache as a whole rather than changing it in place, so earlier results
            // returned to callers stay intact.
            cachedODBCSources = odbcList;
            return cachedODBCSources;
        }


        /// <summary>
		/// Iterates through the ODBCSource list to find a corresponding ODBC connection that matches the one passed.
		/// </summary>
		/// <param name="odbc">The ODBCConnection containing the corresponding server name and driver name</param>
		/// <returns> ODBC connection that matches the one passed</returns>
        public static ODBCSource GetCachedODBCSource(ODBCSource odbc)
        {
            // Returns null when no cached source matches the one given.
            return cachedODBCSources.FirstOrDefault(s => s.Equals(odbc));
        }
    }
}
