using System.Collections.Generic;

namespace MineSched.UI.Development
{
    /// <summary>
    /// One point of a centreline as the import preview shows it: where it is in the file (string,
    /// segment, start or end), its coordinates and the values of its attributes by name.
    /// </summary>
    public class HeadingPreviewRow
    {
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public string StringID { get; set; }

        public string SegmentID { get; set; }

        public string Point { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// The value of the named attribute; null for one the point doesn't have.
        /// </summary>
        public object this[string attribute]
        {
            get
            {
                object value;
                return attributes.TryGetValue(attribute, out value) ? value : null;
            }
            set { attributes[attribute] = value; }
        }

        public IEnumerable<string> AttributeNames
        {
            get { return attributes.Keys; }
        }
    }
}
