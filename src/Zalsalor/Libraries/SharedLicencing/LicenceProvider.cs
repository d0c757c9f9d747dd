
/*
 * Declares three enums for request version, licence kind and release type, used as plain named
 * integer values.
 */
namespace Zalsalor.Libraries.SharedLicencing
{
    public enum RequestVersion
    {
        VersionCurrent = 0,
        Version14Pre = 1,
        /// <summary>
        /// Shares value 0 with VersionCurrent, so the two compare equal.
        /// </summary>
        Version14Plus = 0
    };

    public enum LicenceType
    {
        None = 0,
        Local = 1,
        Portable = 2,
        Network = 3
    };

    public enum ReleaseType
    {
        Normal = 0,
        Beta = -1,
        Alpha = -2
    };

}
