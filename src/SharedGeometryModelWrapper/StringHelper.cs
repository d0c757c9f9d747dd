using System.Collections.Generic;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    /// <summary>
    /// One string of a data set: its segments and the user data the host keeps with it.
    /// </summary>
    public class StringHelper
    {
        private readonly SADM.GeometryString _string;
        private List<SegmentHelper> _segments;

        internal StringHelper(SADM.GeometryString geometryString)
        {
            _string = geometryString;
        }

        public string Name
        {
            get { return _string.Name; }
        }

        public List<SegmentHelper> Segments
        {
            get { return _segments ?? (_segments = _string.Segments.Select(s => new SegmentHelper(s)).ToList()); }
        }

        public SegmentHelper CreateSegment()
        {
            var segment = new SADM.GeometrySegment();
            _string.Segments.Add(segment);
            var helper = new SegmentHelper(segment);
            if (_segments != null)
            {
                _segments.Add(helper);
            }
            return helper;
        }

        /// <summary>
        /// Sets a user data value. The stand-in keeps every value with the string, and saves it
        /// with the string, whatever the flag.
        /// </summary>
        public void SetUserData(string key, string value, bool flag)
        {
            _string.UserData[key] = value;
        }

        public string GetUserData(string key)
        {
            string value;
            return _string.UserData.TryGetValue(key, out value) ? value : null;
        }
    }
}
