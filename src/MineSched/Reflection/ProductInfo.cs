/*
 * Gathers version, product, company, release and build metadata from an assembly's file version
 * resource and its assembly-level attributes, then formats that metadata into version strings. The
 * constructor reads everything once into private-set properties, and the string properties
 * recompute on each access from those values. The configuration text picks a ReleaseTypes value.
 * That value decides whether VersionString and VersionWithPlatformString use the four-part or the
 * three-part number, and which suffix GetVersionSuffix appends. A missing company, branch,
 * build-type, URL or configuration-id attribute leaves its property at null or zero, while a
 * missing configuration attribute gives General.
 */
using System;
using System.Diagnostics;
using System.Reflection;
namespace MineSched.Reflection
{
    public class ProductInfo
    {

        /// <summary>
        /// GetCallingAssembly returns the assembly of the method that called this one, so the
        /// metadata describes the caller's assembly and not necessarily the one holding
        /// ProductInfo.
        /// </summary>
        public static ProductInfo FromCallingAssembly()
        {
            return new ProductInfo(Assembly.GetCallingAssembly());
        }

        public ProductInfo(Assembly assembly)
        {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            MajorVersion = versionInfo.FileMajorPart;
            MinorVersion = versionInfo.FileMinorPart;
            RevisionVersion = versionInfo.FilePrivatePart;
            BuildVersion = versionInfo.FileBuildPart;

            AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute), inherit: false);
            ProductName = productAttribute.Product;

            AssemblyCompanyAttribute companyAttribute = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute), inherit: false);
            if (companyAttribute != null)
            {
                CompanyName = companyAttribute.Company;
            }

            AssemblyConfigurationAttribute configurationAttribute = (AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyConfigurationAttribute), inherit: false);
            // GetReleaseType maps the configuration text. With no configuration attribute at all
            // the build counts as General, whereas unrecognised text counts as Interim.
            ReleaseType = configurationAttribute != null ? GetReleaseType(configurationAttribute.Configuration) : ReleaseTypes.General;

            SourceCodeBranchAttribute branchAttribute = (SourceCodeBranchAttribute)Attribute.GetCustomAttribute(assembly, typeof(SourceCodeBranchAttribute), inherit: false);
            if (branchAttribute != null)
            {
                SourceCodeBranch = branchAttribute.Text;
            }

            BuildTypeAttribute buildTypeAttribute = (BuildTypeAttribute)Attribute.GetCustomAttribute(assembly, typeof(BuildTypeAttribute), inherit: false);
            if (buildTypeAttribute != null)
            {
                BuildType = buildTypeAttribute.Type;
            }

            AssemblyCompanyUrlAttribute CompanyUrlAttribute = (AssemblyCompanyUrlAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyUrlAttribute), inherit: false);
            if (CompanyUrlAttribute != null)
            {
                CompanyURL = CompanyUrlAttribute.Url;
            }

            AssemblyConfigurationIdAttribute configurationIdAttribute = (AssemblyConfigurationIdAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyConfigurationIdAttribute), inherit: false);
            // ConfigurationId keeps its default of 0 unless the attribute parsed a non-negative
            // number.
            if (configurationIdAttribute != null && configurationIdAttribute.ConfigurationId != null)
            {
                ConfigurationId = configurationIdAttribute.ConfigurationId.Value;
            }
        }

        #region Public Properties

        public string ProductName { get; private set; }
        /// <summary>
        /// Fixed constant that does not depend on the assembly's product attribute.
        /// </summary>
        public string ShortProductName { get { return "MineSched"; } }

        public string CompanyName { get; private set; }
        public string ShortCompanyName { get { return "ZALSALOR"; } }

        public string CompanyURL { get; private set; }

        public ReleaseTypes ReleaseType { get; private set; }
        public string ReleaseTypeName { get { return GetReleaseTypeName(ReleaseType); } }

        public string SourceCodeBranch { get; private set; }
        public string BuildType { get; private set; }

        public int MajorVersion { get; private set; }
        public int MinorVersion { get; private set; }
        public int RevisionVersion { get; private set; }
        public int BuildVersion { get; private set; }

        public int ConfigurationId { get; private set; }

        /// <summary>
        /// Interim builds show the four-part number including the build part; every other release
        /// type shows the three-part number.
        /// </summary>
        public string VersionString
        {
            get
            {
                if (ReleaseType == ReleaseTypes.Interim)
                {
                    return FullVersionString;
                }
                else
                {
                    return ShortVersionString;
                }
            }
        }

        public string VersionWithPlatformString
        {
            get
            {
                if (ReleaseType == ReleaseTypes.Interim)
                {
                    return FullVersionWithPlatformString;
                }
                else
                {
                    return ShortVersionWithPlatformString;
                }
            }
        }

        public string FullVersionString
        {
            get
            {
                string versionNumber = string.Format("{0}.{1}.{2}.{3}", MajorVersion, MinorVersion, BuildVersion, RevisionVersion);
                string suffix = GetVersionSuffix(ReleaseType, BuildType, SourceCodeBranch);
                return string.Join(" ", versionNumber, suffix);
            }
        }

        public string FullVersionWithPlatformString
        {
            get
            {
                string versionNumber = string.Format("{0}.{1}.{2}.{3}", MajorVersion, MinorVersion, BuildVersion, RevisionVersion);
                // The full form labels 32-bit processes x86, whereas
                // ShortVersionWithPlatformString gives them no platform label.
                string platform = Environment.Is64BitProcess ? "x64" : "x86";
                string suffix = GetVersionSuffix(ReleaseType, BuildType, SourceCodeBranch);
                return string.Join(" ", versionNumber, platform, suffix);
            }
        }

        /// <summary>
        /// General and Internal have no display name and yield an empty string.
        /// </summary>
        private string GetReleaseTypeName(ReleaseTypes releaseType)
        {
            switch (releaseType)
            {
                case ReleaseTypes.Interim:
                    return "Interim";
                case ReleaseTypes.Alpha:
                    return "Alpha";
                case ReleaseTypes.Beta:
                    return "Beta";
                default:
                    return string.Empty;
            }
        }
        public string ShortVersionNumber
        {
            get
            {
                return string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, RevisionVersion);
            }
        }

        public string ShortVersionString
        {
            get
            {
                string versionNumber = string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, RevisionVersion);
                string suffix = GetVersionSuffix(ReleaseType, BuildType, SourceCodeBranch);
                return string.Join(" ", versionNumber, suffix);
            }
        }

        public string ShortVersionWithPlatformString
        {
            get
            {
                string versionNumber = string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, RevisionVersion);
                string platform = Environment.Is64BitProcess ? "x64" : string.Empty;
                string suffix = GetVersionSuffix(ReleaseType, BuildType, SourceCodeBranch);
                return string.Join(" ", versionNumber, platform, suffix);
            }
        }
        #endregion

        #region Enums

        /// <summary>
        /// Only Interim, Alpha and Beta produce a suffix or display name, so General and Internal
        /// format identically.
        /// </summary>
        public enum ReleaseTypes
        {
            Interim,
            Alpha,
            Beta,
            General,
            Internal
        }
        #endregion

        #region Private Methods

        private ReleaseTypes GetReleaseType(string configuration)
        {
            // Matching ignores case through ToLowerInvariant and treats null as empty. So Release
            // and RELEASE both give General, while Debug, null and empty all give Interim.
            switch ((configuration ?? string.Empty).ToLowerInvariant())
            {
                case "general":
                case "release":
                case "normal":
                    return ReleaseTypes.General;

                case "alpha":
                    return ReleaseTypes.Alpha;

                case "beta":
                    return ReleaseTypes.Beta;

                case "internal":
                    return ReleaseTypes.Internal;

                default:
                    return ReleaseTypes.Interim;
            }
        }

        private static string GetVersionSuffix(ReleaseTypes releaseType, string buildType, string branch)
        {
            switch (releaseType)
            {
                case ReleaseTypes.Interim:
                    // An Interim suffix names the build type and branch only when both are
                    // non-empty and contain no "%%" sequence. Otherwise it falls back to the
                    // developer label: an empty build type, or a branch containing "%%", both give
                    // "[DEVELOPER build]".
                    return string.IsNullOrEmpty(buildType) || buildType.Contains("%%") || string.IsNullOrEmpty(branch) || branch.Contains("%%")
                        ? "[DEVELOPER build]"
                        : string.Format("[{0} - {1}]", buildType, branch);

                case ReleaseTypes.Alpha:
                    return "Alpha";

                case ReleaseTypes.Beta:
                    return "Beta";

                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
