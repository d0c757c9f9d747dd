/*
 * Reads the version of the loaded DevExpress assembly and throws when it is later than a version
 * the caller names, so calling code can refuse to run against a newer DevExpress build.
 */
using System;
using MineSched.Util;

namespace MineSched.UI.Core.DX
{
    public static class VersionUtils
    {
        private static Version DXVersion
        {
            get
            {
                return typeof(DevExpress.Utils.About.ProductInfo).Assembly.GetName().Version;
            }
        }

        public static void AssertDXVersionNoLaterThan(int major, int minor, int build)
        {
            AssertDXVersionNoLaterThan(major, minor, build, 0);
        }

        public static void AssertDXVersionNoLaterThan(int major, int minor, int build, int revision)
        {
            string installed = DXVersion.ToString();
            string required = new Version(major, minor, build, revision).ToString();
            if (new NaturalComparer().Compare(installed, required) > 0)
            {
                throw new InvalidOperationException(string.Format("The installed DevExpress version {0} is later than required version {1}.", installed, required));
            }
        }
    }
}
