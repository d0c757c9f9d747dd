/*
 * Keeps named XML setting elements in a dictionary keyed by element local name. The indexer
 * creates and stores an empty element on first lookup, so callers can fill it in place, and Set
 * replaces any element that has the same local name.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

namespace MineSched.Model
{
    public class ApplicationSettings
    {
        private Dictionary<string, XElement> _Settings;
        public ApplicationSettings()
        {
            _Settings = new Dictionary<string, XElement>();
        }

        /// <summary>
        /// ToArray returns a snapshot, so later additions do not disturb a caller's loop over the
        /// values.
        /// </summary>
        public IEnumerable<XElement> AllSettings { get { return _Settings.Values.ToArray(); } }

        public XElement this[string name] { get { return EnsureElement(name); } }

        public void Set(XElement x)
        {
            // Only LocalName is used as the key, so elements that differ only by namespace
            // overwrite each other.
            _Settings[x.Name.LocalName] = x;
        }

        private XElement EnsureElement(string name)
        {
            XElement x;
            if (!_Settings.TryGetValue(name, out x))
            {
                x = new XElement(name);
                _Settings.Add(name, x);
            }
            return x;
        }
    }
}
