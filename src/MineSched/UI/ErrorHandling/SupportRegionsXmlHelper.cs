/*
 * Converts the support-regions XML into SupportRegion and SupportCountry objects: ReadAllRegions
 * walks each region element, RegionFromXml builds the region and its countries, and CountryFromXml
 * reads each country element. The Read helpers turn absent or unparseable attributes into null or
 * a caller-given default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MineSched.UI.ErrorHandling
{
    internal static class SupportRegionsXmlHelper
    {
        public static SupportRegion[] ReadAllRegions(XElement root)
        {
            var regions = new List<SupportRegion>();
            if (root != null)
            {
                foreach (var element in root.Elements("region"))
                {
                    regions.Add(RegionFromXml(element));
                }
            }

            // Region elements without a name attribute give null and are dropped here; a null root
            // gives an empty array.
            return regions.Where(r => r != null).ToArray();
        }

        public static SupportRegion RegionFromXml(XElement x)
        {
            if (x != null)
            {
                var name = ReadString(x.Attribute("name"));
                var email = ReadString(x.Attribute("email"));
                if (name != null)
                {
                    var region = new SupportRegion(name, email);
                    var countries =
                        x.Elements("country").Select(node => CountryFromXml(node, region));
                    region.SetMembers(countries);
                    return region;
                }
            }
            return null;
        }

        public static SupportCountry CountryFromXml(XElement x, SupportRegion region)
        {
            if (x != null)
            {
                var name = ReadString(x.Attribute("name"));
                var geoIdAttr = x.Attribute("geoid");
                if (name != null && geoIdAttr != null)
                {
                    // A geoid attribute whose value is not a valid long, such as "abc", gives -1.
                    var geoId = ReadLong(geoIdAttr, -1);
                    return new SupportCountry(geoId, name, region);
                }
            }
            return null;
        }

        internal static string ReadString(XAttribute x)
        {
            if (x == null) return null;
            return x.Value;
        }

        internal static long ReadLong(XAttribute x, long defaultValue)
        {
            if (x == null) return defaultValue;
            return ReadLong(x.Value, defaultValue);
        }

        internal static long ReadLong(string x, long defaultValue)
        {
            long value;
            // A null string is parsed as empty, which fails and returns the default.
            if (!long.TryParse(x ?? "", out value)) return defaultValue;
            return value;
        }
    }
}
