#region

using System.Collections.Generic;
using System.Linq;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;

#endregion

namespace MineSched.GanttChartConverter.ResultsImpl.Utilities {
    /// <summary>
    /// Caches loaded string files by path so repeated description lookups read each file once.
    /// </summary>
    public class GanttChartStringFileCache {
        // Dictionary with string file path as key and string file contents as value.
        private readonly IDictionary<string, Layer> stringFiles =
            new Dictionary<string, Layer>(System.StringComparer.OrdinalIgnoreCase);

        public string GetDescriptionFieldValue(string stringFilePath, string stringName, string fieldName) {
            // stringName can be a number as a string, or a name as a string
            // If it is a number as a string, then we attempt to grab a polygon by index where index == stringName
            // This will be the case for the old results files
            int stringNumber;
            // Only numeric string names are looked up; any non-numeric name returns an empty
            // string.
            if (int.TryParse(stringName, out stringNumber)) {
                Layer stringFile = GetStringFile(stringFilePath);
                if (stringFile == null)
                    return string.Empty; // If the file didn't load, return an empty string.

                // If it was able to load the stringfile, then attempt to get the PolylineGroup at index == stringNumber
                var polylineGroup = stringFile.PolylineGroups[stringNumber];
                // If that worked, grab the first point
                if (polylineGroup != null) {
                    var polyline = polylineGroup.Polylines.FirstOrDefault();
                    if (polyline != null) {
                        var point = polyline.Points.FirstOrDefault();
                        // The description is taken from the first point of the first polyline;
                        // missing polylines, points or fields give an empty string.
                        if (point != null && point.Attributes.ContainsKey(fieldName)) {
                            // Return the string value stored keyed by the fieldName column name in the polyline point, or empty string
                            return point.Attributes[fieldName];
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads a string file to grab names of polygons and description from. 
        /// </summary>
        public Layer GetStringFile(string stringFilePath) {
            // A load that returns null is not cached, so a missing or unreadable file is retried
            // on every call.
            Layer stringFile;
            if (IsStringFileCached(stringFilePath)) {
                stringFile = stringFiles[stringFilePath];
            }
            else {

                IGeometrySource source = GeometrySourceFactory.FromAbsolutePathSerialized(stringFilePath);

                stringFile = StringFileReader.TryRead(source);
                if (stringFile != null)
                    stringFiles.Add(stringFilePath, stringFile);
            }
            return stringFile;
        }

        private bool IsStringFileCached(string stringFilePath) {
            return stringFiles.ContainsKey(stringFilePath);
        }
    }
}
