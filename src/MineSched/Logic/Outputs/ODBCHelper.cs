/*
 * Reads the ODBC driver names registered under HKEY_LOCAL_MACHINE and checks whether a named
 * driver is among them. CheckDBDriver calls GetSystemDriverList, which picks the Wow6432Node or
 * the plain registry list by the bitness of the running process. Each list is the value names of
 * the ODBC Drivers key, or null when that key is absent.
 */
using Microsoft.Win32;
using System;
using System.Linq;

namespace MineSched.Logic.Outputs
{
    public static class ODBCHelper
    {
        public static string[] GetSystemDriverList32()
        {
            string[] driverNames = null;
            using (RegistryKey hklm = Registry.LocalMachine)
            {
                using (RegistryKey driversKey = hklm.OpenSubKey(@"SOFTWARE\Wow6432Node\ODBC\ODBCINST.INI\ODBC Drivers"))
                {
                    if (driversKey != null)
                    {
                        // Each installed driver is stored as a value name under this key, so the
                        // names alone make up the list.
                        driverNames = driversKey.GetValueNames();
                    }
                }
            }

            return driverNames;
        }

        public static string[] GetSystemDriverList64()
        {
            string[] driverNames = null;
            using (RegistryKey hklm = Registry.LocalMachine)
            {
                using (RegistryKey driversKey = hklm.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers"))
                {
                    if (driversKey != null)
                    {
                        driverNames = driversKey.GetValueNames();
                    }
                }
            }

            return driverNames;
        }

        public static string[] GetSystemDriverList()
        {
            string[] driverNames;

            // A 64-bit process reads the 64-bit key, and a 32-bit process reads the Wow6432Node
            // key.
            if (Environment.Is64BitProcess)
            {
                driverNames = GetSystemDriverList64();
            }
            else
            {
                driverNames = GetSystemDriverList32();
            }

            return driverNames;
        }

        public static bool CheckDBDriver(string driverName)
        {
            var driverNames = GetSystemDriverList();
            // A missing drivers key gives null, which counts as the driver not being installed.
            if (driverNames == null)
            {
                return false;
            }

            var list = driverNames.ToList();
            // The match is exact and case-sensitive, so "SQL Server" does not match "sql server".
            return list.Contains(driverName);
        }
    }
}
