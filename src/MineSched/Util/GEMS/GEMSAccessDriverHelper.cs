/*
 * Decides whether an Access-format GEMS database can be opened from this process by comparing the
 * process bitness with the bitness of the installed Access database engine and of installed
 * Office. CheckForAccessDatabaseCompatabilityError is the entry point. It first asks the geometry
 * model whether the path is an Access database, then GetAccessDatabasebaseCompatability combines
 * the driver and Office probes into one state, and each state other than a correct match is thrown
 * as a localized GeometryException. Both probes read HKEY_LOCAL_MACHINE through advapi32 using the
 * WOW64 32-bit or 64-bit view flags. The Office probe also asks kernel32 for the binary type of
 * each registered server executable.
 */
using System;
using MineSched.Util.Localization;
using MineSched.Util.Properties;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq.Expressions;

namespace MineSched.Util.GEMS
{
    //This class is to support Access as a GEMS format (read/write)
    public class GEMSAccessDriverHelper
    {
        /// <summary>
        /// Result of the driver probe: which registry views hold a readable in-process server key
        /// for the provider's CLSID.
        /// </summary>
        public enum AccessDbVariant { AccessDb_32Bit, AccessDb_64Bit, AccessDb_Both, AccessDb_None };
        /// <summary>
        /// Result of the Office probe: which bitnesses were found among the registered Office
        /// server executables.
        /// </summary>
        public enum OfficeVariant { Office_32Bit, Office_64Bit, Office_Both, Office_None };
        /// <summary>
        /// Outcome of comparing this process's bitness with both probes; only
        /// DriverAndMineschedCorrect lets the check pass.
        /// </summary>
        public enum AccessDbMineschedState
        {
            AccessNotInstalled, Office32BitMinesched64Bit,
            Driver32BitMinesched64Bit, Office64BitMinesched32Bit,
            Driver64BitMinesched32Bit, NoDriverOfficeAndMineschedMatches,
            DriverAndMineschedCorrect
        };
        public enum Bitness { Bitness_Unknown, Bitness_32Bit, Bitness_64Bit };

        //Need to pull this data in from ADVAPI32.dll
        private const int KEY_QUERY_VALUE = 0x0001;
        private const int KEY_SET_VALUE = 0x0002;
        private const int KEY_CREATE_SUB_KEY = 0x0004;
        private const int KEY_ENUMERATE_SUB_KEYS = 0x0008;
        private const int KEY_NOTIFY = 0x0010;
        private const int KEY_CREATE_LINK = 0x0020;
        /// <summary>
        /// These view flags are OR'd into the access mask so that one query reads the 32-bit or the
        /// 64-bit registry view, whatever this process's own bitness.
        /// </summary>
        private const int KEY_WOW64_32KEY = 0x0200;
        private const int KEY_WOW64_64KEY = 0x0100;
        private const int KEY_WOW64_RES = 0x0300;

        private const int ERROR_SUCCESS = 0x0;

        private const int REG_NONE = 0; // No value type
        private const int REG_SZ = 1; // Unicode nul terminated string
        private const int REG_EXPAND_SZ = 2; // Unicode nul terminated string
        private const int REG_BINARY = 3; // Free form binary
        private const int REG_DWORD = 4; // 32-bit number
        private const int REG_DWORD_LITTLE_ENDIAN = 4; // 32-bit number (same as REG_DWORD)
        private const int REG_DWORD_BIG_ENDIAN = 5; // 32-bit number
        private const int REG_LINK = 6; // Symbolic Link (unicode)
        private const int REG_MULTI_SZ = 7; // Multiple Unicode strings

        /// <summary>
        /// Kinds reported by GetBinaryType; only the 32-bit and 64-bit Windows kinds are mapped to
        /// a bitness.
        /// </summary>
        private const int SCS_32BIT_BINARY = 0; // A Win32 based application
        private const int SCS_64BIT_BINARY = 6; // A Win64 based application
        private const int SCS_DOS_BINARY = 1; // An MS-Dos based application
        private const int SCS_OS216_BINARY = 5; // A 16-bit OS/2 based application
        private const int SCS_PIF_BINARY = 3; // A PIF file that executes an MS-Dos based application
        private const int SCS_POSIX_BINARY = 4; // A POSIX based application
        private const int SCS_WOW_BINARY = 2; // A 16-bit Windows based application

        /// <summary>
        /// Opens a key under a predefined root handle with an access mask that may include a WOW64
        /// view flag, and returns a Win32 status code.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);

        /// <summary>
        /// Reads a value into a caller-sized StringBuilder; lpcbData holds the buffer size in bytes
        /// on entry and the data size on return.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(
                        UIntPtr hKey,
                        string lpValueName,
                        int lpReserved,
                        out uint lpType,
                        StringBuilder lpData,
                        ref uint lpcbData);

        [DllImport("kernel32.dll")]
        private static extern bool GetBinaryType(string lpApplicationName, out uint lpBinaryType); //This function tells us if the exe file (including path for Access application) is 32 or 64-bit

        /// <summary>
        /// Loads the shared geometry model before building a Connection for the path. Only a
        /// database type of Access returns true.
        /// </summary>
        public static bool IsAccessDatabaseConnection(string databasePath)
        {
            GeometryModelManager.Initialize(); //Make sure that the shared unmanaged mitt is loaded            
            var pathConnection = new Connection(databasePath);
            return pathConnection.GetDatabaseType() == DatabaseType.DATABASETYPE_ACCESS;
        }

        //This is the top level function to call to kick off the Driver checks and throws an error if the setup is incompatable
        public static void CheckForAccessDatabaseCompatabilityError(string databasePath)
        {
            // Paths that are not Access databases return without any registry checks.
            if (IsAccessDatabaseConnection(databasePath))
            {
                AccessDbMineschedState state = GetAccessDatabasebaseCompatability();
                // DriverAndMineschedCorrect passes silently and every other state throws; the two
                // no-driver states share the AccessNotPresent message.
                switch (state)
                {
                    case AccessDbMineschedState.DriverAndMineschedCorrect: break;
                    case AccessDbMineschedState.AccessNotInstalled: throw new GeometryException(Localizer.Format(() => Resources.AccessNotPresent));
                    case AccessDbMineschedState.Office32BitMinesched64Bit: throw new GeometryException(Localizer.Format(() => Resources.Office32bitWith64bitAccess));
                    case AccessDbMineschedState.Driver32BitMinesched64Bit: throw new GeometryException(Localizer.Format(() => Resources.AccessDriver32bitWith64BitAccess));
                    case AccessDbMineschedState.Office64BitMinesched32Bit: throw new GeometryException(Localizer.Format(() => Resources.Office64bitWith32bitAccess));
                    case AccessDbMineschedState.Driver64BitMinesched32Bit: throw new GeometryException(Localizer.Format(() => Resources.AccessDriver64bitWith32BitAccess));
                    case AccessDbMineschedState.NoDriverOfficeAndMineschedMatches: throw new GeometryException(Localizer.Format(() => Resources.AccessNotPresent));
                }
            }
        }

        /// <summary>
        /// Combines both probes with Environment.Is64BitProcess. A driver of the process's own
        /// bitness, or of both bitnesses, is correct, while a driver of only the other bitness is a
        /// mismatch. With no driver, the Office result decides. For example, a 64-bit process with
        /// no driver and 32-bit Office gives Office32BitMinesched64Bit.
        /// </summary>
        public static AccessDbMineschedState GetAccessDatabasebaseCompatability()
        {
            OfficeVariant office = GetOffice32Bit64BitSupport();
            AccessDbVariant accessDriver = GetAccessDriver32Bit64BitSupport();
            
            if (Environment.Is64BitProcess)
            {
                switch (accessDriver)
                {
                    case AccessDbVariant.AccessDb_None:
                        // With no driver, missing Office means nothing is installed, and Office of
                        // only the other bitness is named as the cause. Office of the matching
                        // bitness or of both bitnesses falls to NoDriverOfficeAndMineschedMatches.
                        switch (office)
                        {
                            case OfficeVariant.Office_None: return AccessDbMineschedState.AccessNotInstalled;
                            case OfficeVariant.Office_32Bit: return AccessDbMineschedState.Office32BitMinesched64Bit;
                            default: return AccessDbMineschedState.NoDriverOfficeAndMineschedMatches; //NOTE: Previously thought that it is impossible to get to here. But do just in case
                        }
                    case AccessDbVariant.AccessDb_32Bit: return AccessDbMineschedState.Driver32BitMinesched64Bit;
                    default: return AccessDbMineschedState.DriverAndMineschedCorrect;
                }
            }
            else
            {
                switch (accessDriver)
                {
                    case AccessDbVariant.AccessDb_None:
                        switch (office)
                        {
                            case OfficeVariant.Office_None: return AccessDbMineschedState.AccessNotInstalled;
                            case OfficeVariant.Office_64Bit: return AccessDbMineschedState.Office64BitMinesched32Bit;
                            default: return AccessDbMineschedState.NoDriverOfficeAndMineschedMatches; //NOTE: Previously thought that it is impossible to get to here. But do just in case
                        }
                    case AccessDbVariant.AccessDb_64Bit: return AccessDbMineschedState.Driver64BitMinesched32Bit;
                    default: return AccessDbMineschedState.DriverAndMineschedCorrect;
                }
            }
        }

        /// <summary>
        /// Reads the default value of the ACE OLEDB 12.0 ProgID's CLSID key. It then checks whether
        /// InprocServer or InprocServer32 under that CLSID can be opened and read in the 32-bit and
        /// the 64-bit registry views. The two resulting flags map to the four AccessDbVariant
        /// values.
        /// </summary>
        private static AccessDbVariant GetAccessDriver32Bit64BitSupport()
        {
            string tmpKey = "";
            string tmpValue = "";
            string tmpData = "";
            Boolean SupportsX86 = false;
            Boolean SupportsX64 = false;

            // MS Access 2016+ defines IID_Provider class ID with out Access version, for previous version it has "90" at the end ...
            //  ... we make transition to 2016 driven by GEMSBrowser to have settings suitable if every user, both on 64 and 32-bit version:
                tmpKey = "SOFTWARE\\Classes\\Microsoft.ACE.OLEDB.12.0\\CLSID";  // {3BE786A0-0366-4F5C-9434-25CF162E475E}
                // The ProgID lookup passes no view flag, so it reads this process's own registry
                // view. If it fails, both flags stay false and the result is AccessDb_None.
                if (GetRegistryKeyValue(tmpKey, null, out tmpValue) == ERROR_SUCCESS)
                {
                    tmpKey = "SOFTWARE\\Classes\\CLSID\\" + tmpValue + "\\InprocServer";
                    SupportsX86 |= GetRegistryKeyValue(tmpKey, null, out tmpData, KEY_WOW64_32KEY) == ERROR_SUCCESS;
                    SupportsX64 |= GetRegistryKeyValue(tmpKey, null, out tmpData, KEY_WOW64_64KEY) == ERROR_SUCCESS;

                    tmpKey = "SOFTWARE\\Classes\\CLSID\\" + tmpValue + "\\InprocServer32";
                    SupportsX86 |= GetRegistryKeyValue(tmpKey, null, out tmpData, KEY_WOW64_32KEY) == ERROR_SUCCESS;
                    SupportsX64 |= GetRegistryKeyValue(tmpKey, null, out tmpData, KEY_WOW64_64KEY) == ERROR_SUCCESS;
                }

            // For example, a CLSID whose server key exists only in the 32-bit view gives
            // AccessDb_32Bit.
            if (SupportsX86 && !SupportsX64) return AccessDbVariant.AccessDb_32Bit;
            if (SupportsX64 && !SupportsX86) return AccessDbVariant.AccessDb_64Bit;
            if (SupportsX64 && SupportsX86) return AccessDbVariant.AccessDb_Both;
            return AccessDbVariant.AccessDb_None;
        }

        /// <summary>
        /// Reads the default value of keyPath in the requested registry view, treats it as a server
        /// command line and checks that executable's binary type. Returns true only when the type
        /// matches the requested bitness; an unreadable key or an Unknown type gives false.
        /// </summary>
        private static Boolean IsBitnessSet(string keyPath, Bitness bitness)
        {
            Boolean isSet = false;
            var exePath = "";
            // Any requested bitness other than 32-bit, including Unknown, selects the 64-bit view.
            int hiveOverride = bitness == Bitness.Bitness_32Bit ? KEY_WOW64_32KEY : KEY_WOW64_64KEY;
            if (GetRegistryKeyValue(keyPath, null, out exePath, hiveOverride) == ERROR_SUCCESS)
            {
                Bitness excutableBitness = CheckExecutableBitness(exePath);
                isSet = excutableBitness == bitness;
            }

            return isSet;
        }

        /// <summary>
        /// Predefined root handle values for RegOpenKeyEx; GetRegistryKeyValue opens its keys under
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);

        /// <summary>
        /// For Excel, Word, Access and Outlook, looks up each Application ProgID's CLSID and checks
        /// the LocalServer and LocalServer32 executables in both registry views by binary type. Any
        /// one app with a 32-bit server sets 32-bit support, and likewise for 64-bit. So 32-bit
        /// Excel alone gives Office_32Bit, and apps of mixed bitness give Office_Both.
        /// </summary>
        private static OfficeVariant GetOffice32Bit64BitSupport()
        {
            var keyPath = "";
            var lookupKey = "";
            var clsId = "";
            string[] officeApps = { "Excel", "Word", "Access", "Outlook" };

            Boolean SupportsX86 = false;
            Boolean SupportsX64 = false;

            foreach (string app in officeApps)
            {
                    keyPath = "SOFTWARE\\Classes\\" + app + ".Application";
                    lookupKey = keyPath + "\\CLSID";
                    clsId = "";
                    // An app whose ProgID CLSID value cannot be read adds nothing to either flag.
                    if (GetRegistryKeyValue(lookupKey, null, out clsId) == ERROR_SUCCESS)
                    {
                        keyPath = "SOFTWARE\\Classes\\CLSID\\" + clsId + "\\LocalServer";
                        SupportsX86 |= IsBitnessSet(keyPath, Bitness.Bitness_32Bit);
                        SupportsX64 |= IsBitnessSet(keyPath, Bitness.Bitness_64Bit);

                        keyPath = "SOFTWARE\\Classes\\CLSID\\" + clsId + "\\LocalServer32";
                        SupportsX86 |= IsBitnessSet(keyPath, Bitness.Bitness_32Bit);
                        SupportsX64 |= IsBitnessSet(keyPath, Bitness.Bitness_64Bit);
                    }
            }
            if (SupportsX86 && !SupportsX64) return OfficeVariant.Office_32Bit;
            if (SupportsX64 && !SupportsX86) return OfficeVariant.Office_64Bit;
            if (SupportsX64 && SupportsX86) return OfficeVariant.Office_Both;
            return OfficeVariant.Office_None;
        }

        /// <summary>
        /// Extracts the executable path from a registered server command line and asks
        /// GetBinaryType for its kind. Returns Unknown when the call fails or when the file is
        /// neither a 32-bit nor a 64-bit Windows binary.
        /// </summary>
        private static GEMSAccessDriverHelper.Bitness CheckExecutableBitness(string exePath)
        {
            Bitness bitness = Bitness.Bitness_Unknown;
            string exeFile = "";
            // The server path may be quoted, or followed by command-line arguments, for example
            // "C:\x\EXCEL.EXE /automation", so the text up to the closing quote or the end of
            // ".exe" is taken as the file name; failing that, the text before the first space.
            string path = exePath.Trim();
            int i;
            // If a path opens with a quote but has no closing one, everything after the opening
            // quote is kept as the file name.
            if (path.StartsWith("\""))
            {
                i = path.IndexOf('"', 1);
                exeFile = i > 0 ? path.Substring(1, i - 1) : path.Substring(1);
            }
            else
            {
                // The .exe match ignores case and keeps the four extension characters, so
                // C:\x\A.EXE /y yields C:\x\A.EXE. Without .exe, the first space ends the name,
                // and a path with no space is used whole.
                i = path.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                if (i >= 0)
                    exeFile = path.Substring(0, i + 4);
                else
                {
                    i = path.IndexOf(" ");
                    exeFile = i > 0 ? path.Substring(0, i) : path;
                }
            }

            uint binType;
            if (GetBinaryType(exeFile, out binType))
            {
                if (binType == SCS_32BIT_BINARY) 
                    bitness = Bitness.Bitness_32Bit;

                else if (binType == SCS_64BIT_BINARY) 
                    bitness = Bitness.Bitness_64Bit;
                else 
                    bitness = Bitness.Bitness_Unknown;
            }
            return bitness;
        }

        /// <summary>
        /// Opens keyPath under HKEY_LOCAL_MACHINE for query access plus any WOW64 view flag and
        /// reads valueName, where null reads the key's default value, with a 1024-byte data size.
        /// Returns the Win32 status code, so ERROR_SUCCESS means both the open and the query
        /// succeeded. keyData stays empty when the open fails.
        /// </summary>
        private static int GetRegistryKeyValue(string keyPath, string valueName, out string keyData, int hiveOverride = 0)
        {            
            int retVal = 0;
            keyData = "";

            UIntPtr hkResult;
            retVal = RegOpenKeyEx(HKEY_LOCAL_MACHINE, keyPath, 0, KEY_QUERY_VALUE | hiveOverride, out hkResult);
            if (retVal != ERROR_SUCCESS)
                return retVal;

            uint dataSize = 1024;
            StringBuilder sbData = new StringBuilder(1024);

            uint dataType = 0;
            retVal = RegQueryValueEx(hkResult, valueName, 0, out dataType, sbData, ref dataSize);
            keyData = sbData.ToString();

            return retVal;
        }
    }
}
