/*
 * Loads support regions and their member countries once, from an XML resource embedded in this
 * assembly, and answers lookups by region name and by country geo ID. SupportRegionsXmlHelper
 * builds each SupportRegion with its SupportCountry members, each pointing back to its region; the
 * static constructor then indexes regions by name and countries by geo ID. Unmatched geo IDs fall
 * back to the region named Unknown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.ErrorHandling
{
    public static class SupportRegions
    {
        public static readonly string UnknownRegionName = "Unknown";
        /// <summary>
        /// {0} receives the region name when no localised helpdesk text is found.
        /// </summary>
        public static readonly string DefaultSupportRegionHelpdesk_Format = "Contoso {0} Helpdesk";

        /// <summary>
        /// Set from the loaded XML, so the embedded resource must contain a region whose name is
        /// exactly UnknownRegionName.
        /// </summary>
        public static readonly SupportRegion UnknownRegion;

        private static IDictionary<string, SupportRegion> supportRegions;

        private static IDictionary<long, SupportCountry> geoIdToCountryLookup = new Dictionary<long, SupportCountry>();

        static SupportRegions()
        {
            var thisAssembly = Assembly.GetExecutingAssembly();
            using (var streamReader = new StreamReader(thisAssembly.GetManifestResourceStream("MineSched.UI.ErrorHandling.SupportRegions.xml")))
            {
                var doc = XDocument.Parse(streamReader.ReadToEnd());
                // Regions come from the regions element under the document root; if that is
                // missing, ReadAllRegions receives null and returns no regions.
                var root = doc != null && doc.Root != null ? doc.Root.Element("regions") : null;
                var readRegions = SupportRegionsXmlHelper.ReadAllRegions(root);
                supportRegions = readRegions.SafeToDictionary(r => r.Name);
            }
            UnknownRegion = supportRegions[UnknownRegionName];
            var allCountries = supportRegions.Values.SelectMany(r => r.Members).ToArray();
            geoIdToCountryLookup.SafeAddRange(allCountries, c => c.GeoID, c => c);
        }

        /// <summary>
        /// Each call returns a new array, so callers cannot change the stored regions.
        /// </summary>
        public static SupportRegion[] Regions { get { return supportRegions.Values.ToArray(); } }
        public static long[] CountryGeoIDs { get { return geoIdToCountryLookup.Keys.ToArray(); } }

        public static SupportRegion GetRegion(string name)
        {
            SupportRegion region;
            if (!supportRegions.TryGetValue(name, out region))
            {
                return null;
            }

            return region;
        }

        public static SupportCountry GetCountry(long geoId)
        {
            // An unknown geo ID yields a new country tied to UnknownRegion that is not added to
            // the lookup; for geo ID 999 its name is "Unrecognised country, geoid = 999".
            if (!geoIdToCountryLookup.ContainsKey(geoId)) return new SupportCountry(geoId, string.Format("Unrecognised country, geoid = {0}", geoId), UnknownRegion);
            return geoIdToCountryLookup[geoId];
        }

        public static string GetLocalisedSupportRegionHelpdeskText(SupportRegion supportRegion)
        {
            // For a region named Unknown the key is
            // ErrorHandling_SupportRegionHelpDeskName_Unknown; a null or empty result falls back
            // to DefaultSupportRegionHelpdesk_Format.
            var resourceKey = string.Format("ErrorHandling_SupportRegionHelpDeskName_{0}", supportRegion.Name);
            var localised = Localizer.Format(typeof(Resources), resourceKey);
            if (string.IsNullOrEmpty(localised))
            {
                return string.Format(DefaultSupportRegionHelpdesk_Format, supportRegion.Name);
            }

            return localised;
        }
    }

    public class SupportRegion
    {
        public SupportRegion(string name, string email)
        {
            Name = name;
            Email = email;
        }

        public string Name { get; private set; }
        public string Email { get; private set; }
        private List<SupportCountry> members = new List<SupportCountry>();
        /// <summary>
        /// Returns a copy, so members change only through SetMembers.
        /// </summary>
        public SupportCountry[] Members { get { return members.ToArray(); } }

        public void SetMembers(IEnumerable<SupportCountry> countries)
        {
            members.Clear();
            // Replaces the whole member list; a null sequence leaves the region with no members.
            members.AddRange(countries ?? new SupportCountry[]{});
        }
    }

    public class SupportCountry
    {
        public SupportCountry(long id, string name, SupportRegion region)
        {
            GeoID = id;
            Name = name;
            Region = region;
        }

        public long GeoID { get; private set; }
        public string Name { get; private set; }
        public SupportRegion Region { get; private set; }
    }
}
