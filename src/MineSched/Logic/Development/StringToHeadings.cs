/*
 * Turns the segments of design strings into headings, their parameter tables, new profiles and
 * manual precedences. Each segment pushed to OnNext becomes a heading with a centreline built from
 * its points, and the heading's first point supplies its initial parameters. Later points add
 * parameter rows placed by their distance along the heading, with values that did not change
 * cleared. Manual next and previous fields are only collected while segments arrive, and
 * OnCompleted then pairs them across all headings. Callers construct the object, push every
 * segment, call OnCompleted and then read Headings, Parameters, InitialParameters,
 * ManualPrecedences and NewProfiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Logic.IO;
using MineSched.Logic.Properties;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.Development
{
    // Some kind of text representation that contains LWH (where applicable)
    public class StringToHeadings : IObserver<SegmentReference>
    {
        #region Private fields

        private FieldMappings mappings;
        private Profile[] profiles;
        private GeologicalModelSource defaultModel;
        private ImportLogger logger;

        private List<Profile> newProfiles = new List<Profile>();
        /// <summary>
        /// Profiles that have a geometry source, keyed by its absolute address and compared
        /// case-insensitively; FindProfile adds to it when a point names a file not yet known.
        /// </summary>
        private Dictionary<string, Profile> filenameToProfile = new Dictionary<string, Profile>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Rectangular profiles without a geometry source, keyed by the (width, height) pair, so
        /// two points with the same dimensions share one profile.
        /// </summary>
        private Dictionary<Pair<decimal, decimal>, Profile> sizeToProfile = new Dictionary<Pair<decimal, decimal>, Profile>();

        private List<Heading> headings = new List<Heading>();

        private List<ManualPrecedence> newManualPrecedences = new List<ManualPrecedence>();
        /// <summary>
        /// Heading names map to headings so the wildcards in manual precedence fields can be
        /// resolved; names are compared case-sensitively here.
        /// </summary>
        private Dictionary<string, Heading> nameToHeadings = new Dictionary<string, Heading>();

        /// <summary>
        /// Raw MANUAL_PREVIOUS and MANUAL_NEXT entries per heading, kept until OnCompleted, because
        /// a wildcard may name headings that have not been read yet.
        /// </summary>
        private Dictionary<Heading, List<LegeacyPrecedence>> manualPrevious = new Dictionary<Heading, List<LegeacyPrecedence>>();
        private Dictionary<Heading, List<LegeacyPrecedence>> manualNext = new Dictionary<Heading, List<LegeacyPrecedence>>();

        /// <summary>
        /// Links a mapped field to the user-defined parameter whose Code equals the field's name,
        /// so its value can be copied from each point.
        /// </summary>
        private Dictionary<Field, UserDefinedParameterDefinition> userParamMappings = new Dictionary<Field, UserDefinedParameterDefinition>();
        /// <summary>
        /// Rows along the heading: it exposes only DEFAULT-type user parameters, while the initial
        /// table exposes all of them.
        /// </summary>
        private HeadingParametersBindingList parametersTable = new HeadingParametersBindingList();
        private HeadingParametersBindingList initialParametersTable = new HeadingParametersBindingList();
        public HeadingParametersBindingList Parameters
        {
            get { return parametersTable; }
        }
        public HeadingParametersBindingList InitialParameters
        {
            get { return initialParametersTable; }
        }

        #endregion

        /// <summary>
        /// Uses no logger and an empty working directory; the main constructor then creates a fresh
        /// ImportLogger.
        /// </summary>
        public StringToHeadings(FieldMappings mappings, IEnumerable<Profile> profiles, IEnumerable<UserDefinedParameterDefinition> userParameters, GeologicalModelSource defaultModel)
            : this(mappings, profiles, userParameters,defaultModel, null, string.Empty) { }
        public StringToHeadings(FieldMappings mappings, IEnumerable<Profile> profiles, IEnumerable<UserDefinedParameterDefinition> userParameters, GeologicalModelSource defaultModel, ImportLogger logger, string defaultWorkingDirectory)
        {
            this.defaultModel = defaultModel;
            this.mappings = mappings;
            // A null profile list becomes empty, so the map-building loop below still runs without
            // checks.
            this.profiles = profiles != null ? profiles.ToArray() : new Profile[0];

            if (userParameters != null)
            {
                // DEFAULT-type parameters are the ones parsed as numbers in ProcessParameters;
                // only they become columns of the along-heading table.
                var initParams = userParameters.Where(p => p.Type == UserDefinedParameterType.DEFAULT).ToArray();
                initialParametersTable.SetVirtualProperties(userParameters);
                parametersTable.SetVirtualProperties(initParams);

                // If several mappings or parameters share a name, the last match wins for each
                // field.
                foreach (var mapping in mappings.Mappings)
                {
                    foreach (var converted in userParameters)
                    {
                        if (mapping.To.Name == converted.Code)
                        {
                            userParamMappings[mapping.To] = converted;
                        }
                    }
                }
            }

            // Construct profile maps using the other profiles
            foreach (var profile in this.profiles)
            {
                // When two existing profiles share a key, the later one replaces the earlier in
                // the map.
                if (profile.GeometrySource != null)
                {
                    filenameToProfile[profile.GeometrySource.AbsoluteAddress] = profile;
                }
                else
                {
                    sizeToProfile[Pair.Make(profile.RectangleWidth, profile.RectangleHeight)] = profile;
                }
            }

            this.logger = logger ?? new ImportLogger();

            this.defaultWorkingDirectory = defaultWorkingDirectory;
        }

        public IEnumerable<Heading> Headings { get { return headings; } }

        public List<ManualPrecedence> ManualPrecedences { get { return newManualPrecedences; } }

        public List<Profile> NewProfiles { get { return newProfiles; } }

        /// <summary>
        /// Called after the last segment. A precedence is created only when both sides agree: a
        /// MANUAL_NEXT entry on one heading must match another heading, and that heading must have
        /// a MANUAL_PREVIOUS entry whose wildcard matches the first. Each resulting link carries
        /// both distances along.
        /// </summary>
        public void OnCompleted()
        {
            foreach (var head in manualNext.Keys)
            {
                foreach (var legPrec in manualNext[head])
                {
                    var distAlongPred = legPrec.LengthAlong;
                    var others = legPrec.OtherHeadings;

                    // Empty wildcard text matches no heading, so an entry with no names produces
                    // no links.
                    var otherFilter = FilterHelper.WildcardToFilter<Heading>(others, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, nameToHeadings, true);

                    foreach (var other in FilterHelper.Filter(headings, otherFilter))
                    {
                        // Null means the other heading has no MANUAL_PREVIOUS entry that accepts
                        // this heading, and the pair is skipped.
                        var distAlongSucc = GetLengthAlongSuccessor(head, other);

                        if (distAlongSucc.HasValue)
                        {
                            AddManualPrecedence(head, distAlongPred, other, distAlongSucc.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The predecessor is stored as Primary and the successor as Secondary, each with the
        /// distance along it at which the link applies.
        /// </summary>
        private void AddManualPrecedence(Heading predecessor, double lengthAlongPredecessor, Heading successor, double lengthAlongSucessor)
        {
            var manPrec = new ManualPrecedence();
            manPrec.Primary = predecessor;
            manPrec.PrimaryDistanceAlong = lengthAlongPredecessor;
            manPrec.Secondary = successor;
            manPrec.SecondaryDistanceAlong = lengthAlongSucessor;

            newManualPrecedences.Add(manPrec);
        }

        /// <summary>
        /// Scans the successor's MANUAL_PREVIOUS entries in the order they were read and returns
        /// the distance of the first whose wildcard accepts the predecessor.
        /// </summary>
        private double? GetLengthAlongSuccessor(Heading predecessor, Heading successor)
        {
            var all = manualPrevious.ToArray();

            if (manualPrevious.ContainsKey(successor))
            {
                foreach (var legPrec in manualPrevious[successor])
                {
                    var distAlongSucc = legPrec.LengthAlong;
                    var others = legPrec.OtherHeadings;

                    var otherFilter = FilterHelper.WildcardToFilter<Heading>(others, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, nameToHeadings, true);

                    if (otherFilter.AcceptItem(predecessor))
                    {
                        return distAlongSucc;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Errors from the source are ignored; no state changes here.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Segments with fewer than two distinct points or with near-zero 3D length are dropped
        /// without a log entry.
        /// </summary>
        public void OnNext(SegmentReference value)
        {
            // Near-duplicate consecutive points are removed before the count check, so a segment
            // of two points 0.005 apart yields one point and is skipped.
            var points = ToPoints(value.Segment);
            if (points.Length >= 2 && DistanceHelpers.Smidgen.Greater(value.Segment.Length3D, 0))
            {
                var heading = new Heading();
                // The segment number in the centreline and in messages is one-based, while
                // SegmentIndex is zero-based.
                heading.Centreline = new Centreline(value.StringId, (value.SegmentIndex + 1).ToString(), points, value.GemsIndexPk);
                var pt = value.Segment[0];

                // Name problems are only logged; the heading is still added, and a duplicate name
                // replaces the earlier heading in the name map.
                if (mappings.HasInternalField(Field.NAME))
                {
                    heading.Name = GetValue(pt, Field.NAME, string.Empty);

                    if (string.IsNullOrEmpty(heading.Name))
                    {
                        logger.Log(ErrorLevel.Warning, Localizer.Format(() => Resources.LoadDesign_Error_HeadingNameEmpty, value.StringId, value.SegmentIndex + 1));
                    }
                    else if (nameToHeadings.ContainsKey(heading.Name))
                    {
                        logger.Log(ErrorLevel.Error, Localizer.Format(() => Resources.LoadDesign_Error_HeadingNameDuplicated, value.StringId, value.SegmentIndex + 1, heading.Name));
                    }
                    else if (ScheduleDefinition.InvalidLocationNameCharacters.IsMatch(heading.Name))
                    {
                        logger.Log(ErrorLevel.Warning, Localizer.Format(() => Resources.LoadDesign_Error_HeadingNameInvalidChars, value.StringId, value.SegmentIndex + 1, heading.Name));
                    }
                }

                nameToHeadings[heading.Name] = heading;

                headings.Add(heading);

                // Parameters are read from the segment's original points, not the filtered
                // centreline points, so distances include near-duplicate points.
                ProcessParameters(heading, value.Segment.Points, value.StringId, value.SegmentIndex);
            }
        }

        /// <summary>
        /// Walks the points, adding up 3D distance along the heading. The first point fills the
        /// heading's initial parameters, and every later point makes a row at its distance along.
        /// lastWidth and lastHeight carry dimensions forward, so a point giving only one of them
        /// still finds a full-size profile.
        /// </summary>
        private void ProcessParameters(Heading heading, List<Point3D> points, string stringID, int segmentIndex)
        {
            var lengthAlong = 0d;
            decimal? lastWidth = null, lastHeight = null;
            ParametersSnapshot lastParameters = new ParametersSnapshot();


            for (int i = 0; i < points.Count; i++)
            {
                // With this option, interior points contribute no values, only their distance.
                if (mappings.ImportOnlyFromFirstAndLastPoints && i > 0 && i < (points.Count - 1))
                {
                    // Safe because this branch only runs when i is below the last index; it keeps
                    // lengthAlong correct for the last point.
                    lengthAlong += points[i].DistanceTo(points[i + 1]);
                    continue;
                }
                var point = points[i];
                IHeadingParameter parameters;
                IList parametersTable;
                // Only the initial parameters get the default geological model; later rows leave
                // the model unset.
                if (i == 0)
                {
                    // Start-of-heading values are initial values
                    var initialParams = heading.InitialParameters;
                    initialParams.Heading = heading;
                    initialParams.Model = defaultModel;
                    parameters = initialParams;
                    parametersTable = this.initialParametersTable;
                }
                else
                {
                    // Distance is truncated to three decimals, e.g. 12.34567 m becomes 12.345.
                    parameters = new HeadingParameter { LengthAlong = ToDecimal(lengthAlong), Heading = heading };
                    parametersTable = this.parametersTable;
                }

                // Unparsable width, height or density text is logged as a warning and treated as
                // missing.
                var width = mappings.HasInternalField(Field.WIDTH) ? GetValueValidated(point, Field.WIDTH, null, ErrorLevel.Warning, stringID, segmentIndex) : null;
                var height = mappings.HasInternalField(Field.HEIGHT) ? GetValueValidated(point, Field.HEIGHT, null, ErrorLevel.Warning, stringID, segmentIndex) : null;
                string profileName = mappings.HasInternalField(Field.PROFILE) ? GetValue(point, Field.PROFILE, string.Empty) : null;
                if (mappings.HasInternalField(Field.DENSITY))
                {
                    parameters.Density = GetValueValidated(point, Field.DENSITY, null, ErrorLevel.Warning, stringID, segmentIndex);
                }

                // Uses the previous point's dimensions, since lastWidth and lastHeight are only
                // updated at the end of this iteration.
                parameters.Profile = FindProfile(width, height, lastWidth, lastHeight, profileName);

                {
                    if (mappings.HasInternalField(Field.MANUAL_NEXT))
                    {
                        string manNext = GetValue(point, Field.MANUAL_NEXT, string.Empty);

                        if (!string.IsNullOrEmpty(manNext))
                        {
                            // The distance recorded is the distance to this point, taken before
                            // the step to the next point is added below.
                            EnsureList(manualNext, heading).Add(new LegeacyPrecedence { LengthAlong = lengthAlong, OtherHeadings = manNext });
                        }
                    }

                    if (mappings.HasInternalField(Field.MANUAL_PREVIOUS))
                    {
                        string manPrev = GetValue(point, Field.MANUAL_PREVIOUS, string.Empty);

                        if (!string.IsNullOrEmpty(manPrev))
                        {
                            EnsureList(manualPrevious, heading).Add(new LegeacyPrecedence { LengthAlong = lengthAlong, OtherHeadings = manPrev });
                        }
                    }

                    // An empty value leaves that parameter unset on this row.
                    foreach (var pair in userParamMappings)
                    {
                        var value = GetValue(point, pair.Key, string.Empty);

                        if (!string.IsNullOrEmpty(value))
                        {
                            // DEFAULT-type values are parsed as numbers, with invalid text logged;
                            // other types keep the trimmed text.
                            if (pair.Value.Type == UserDefinedParameterType.DEFAULT)
                            {
                                parameters[pair.Value] = GetValueValidated(point, pair.Key, null, ErrorLevel.Warning, stringID, segmentIndex);
                            }
                            else
                            {
                                parameters[pair.Value] = value;
                            }
                        }
                    }

                    // If this row is the same as the last one (sucessfuly imported), clear 
                    // the parameter set (but still keep connectivity information)
                    bool sameAsLast = ClearIdenticalValues(lastParameters, parameters);
                    // The flag is true when at least one value differs from the running snapshot;
                    // only then is the row added and merged into the snapshot. A row where nothing
                    // changed is not added to the table.
                    if (sameAsLast)
                    {
                        parametersTable.Add(parameters);
                        lastParameters = lastParameters.CombineWith(parameters);
                        parameters = null;
                    }

                    // Advances the running distance for the next point; the last point adds
                    // nothing.
                    if (i + 1 < points.Count)
                    {
                        Point3D nextPoint = points[i + 1];
                        lengthAlong += point.DistanceTo(nextPoint);
                    }

                    // A point without a width keeps the earlier width in effect for later points.
                    if (width.HasValue)
                        lastWidth = width;

                    if (height.HasValue)
                        lastHeight = height;
                }
            }
        }

        /// <summary>
        /// Compares the snapshot with the snapshot combined with the new parameters, field by field
        /// (density, model, profile and each mapped user parameter). Fields that match are set to
        /// null on the new parameters so the row only holds changes. Returns true if any field
        /// differs.
        /// </summary>
        private bool ClearIdenticalValues(ParametersSnapshot lastParameters, IHeadingParameter parameters)
        {
            bool identical = false;

            var combined = lastParameters.CombineWith(parameters);

            if (lastParameters.Density != combined.Density)
            {
                identical = true;
            }
            else
            {
                parameters.Density = null;
            }

            if (!ReferenceEquals(lastParameters.Model, combined.Model))
            {
                identical = true;
            }
            else
            {
                parameters.Model = null;
            }

            if (!ReferenceEquals(lastParameters.Profile, combined.Profile))
            {
                identical = true;
            }
            else
            {
                parameters.Profile = null;
            }

            foreach (var uddef in userParamMappings.Values)
            {
                if (!Object.Equals(lastParameters[uddef], combined[uddef]))
                {
                    identical = true;
                }
                else
                {
                    parameters[uddef] = null;
                }
            }

            return identical;
        }

        /// <summary>
        /// Returns the heading's list, creating and storing an empty one on first use.
        /// </summary>
        private List<LegeacyPrecedence> EnsureList(Dictionary<Heading, List<LegeacyPrecedence>> dictionary, Heading heading)
        {
            List<LegeacyPrecedence> list;
            if (!dictionary.TryGetValue(heading, out list))
            {
                list = new List<LegeacyPrecedence>();
                dictionary[heading] = list;
            }
            return list;
        }

        /// <summary>
        /// A non-empty file name wins over dimensions. Otherwise width and height are filled from
        /// the previous point's values. For example, width 4.5 with no height and a last height of
        /// 5 gives the key (4.5, 5) and a new profile named "4.5 x 5". With neither dimension nor
        /// file name, or with one dimension still missing, the result is null.
        /// </summary>
        private Profile FindProfile(decimal? width, decimal? height, decimal? lastWidth, decimal? lastHeight, string filename)
        {
            Profile profile;

            if (!string.IsNullOrEmpty(filename))
            {
                // The name is resolved against the working directory so different spellings of the
                // same file share one profile.
                var source = GeometrySourceFactory.FromSerialized(defaultWorkingDirectory, filename);
                if (!filenameToProfile.TryGetValue(source.AbsoluteAddress, out profile))
                {
                    profile = new Profile(defaultWorkingDirectory);
                    profile.Name = Path.GetFileNameWithoutExtension(filename);
                    profile.GeometrySource = source;
                    // Dimensions fall back to the previous point's, then to zero.
                    profile.RectangleWidth = width ?? lastWidth ?? new decimal(0);
                    profile.RectangleHeight = height ?? lastHeight ?? new decimal(0);
                    // A geometry address ending in .str, in any case, gives a MODEL profile; any
                    // other gives a TEMPLATE.
                    profile.Type = (profile.GeometrySource != null && profile.GeometrySource.AbsoluteAddress.EndsWith(".str", StringComparison.OrdinalIgnoreCase)
                        ? ProfileType.MODEL
                        : ProfileType.TEMPLATE);

                    filenameToProfile[source.AbsoluteAddress] = profile;

                    Console.WriteLine("Creating profile for {0}", filename);
                    newProfiles.Add(profile);
                }
                return profile;
            }
            else if (width.HasValue || height.HasValue)
            {
                // At least one W/H mapped, find the right dimensions from the last point we 
                // encountered
                width = width ?? lastWidth;
                height = height ?? lastHeight;

                // With only one dimension known even after the fallback, no profile is chosen.
                if (width.HasValue && height.HasValue)
                {
                    if (!sizeToProfile.TryGetValue(Pair.Make(width.Value, height.Value), out profile))
                    {
                        profile = new Profile(defaultWorkingDirectory);
                        profile.Name = string.Format("{0} x {1}", width.Value, height.Value);
                        profile.RectangleWidth = width.Value;
                        profile.RectangleHeight = height.Value;
                        sizeToProfile[Pair.Make(width.Value, height.Value)] = profile;
                        Console.WriteLine("Creating profile for {0}", profile.Name);
                        newProfiles.Add(profile);
                    }
                    return profile;
                }
            }
            // The result is null when no file name, width or height is given.
            return null;
        }

        /// <summary>
        /// Truncates toward zero at three decimals through an int: 2.0009 gives 2.000 and -0.0015
        /// gives -0.001.
        /// </summary>
        private static decimal ToDecimal(double value)
        {
            return (decimal)((int)(1000 * value)) / 1000;
        }

        /// <summary>
        /// An unmapped field gives the default. A mapped field gives the point's value for the
        /// external column name, falling back to the default, with surrounding whitespace removed.
        /// </summary>
        private string GetValue(Point3D point, Field field, string defaultValue)
        {
            if (mappings.HasInternalField(field))
            {
                return (point[mappings.GetExternalField(field)] ?? defaultValue).Trim();
            }
            else
            {
                return defaultValue;
            }
        }

        private decimal? GetValue(Point3D point, Field field, decimal? defaultValue)
        {
            return ToDecimal(GetValue(point, field, string.Empty), defaultValue);
        }

        /// <summary>
        /// Empty text yields null with no log entry; only non-empty text that fails to parse is
        /// logged, with the one-based segment number.
        /// </summary>
        private decimal? GetValueValidated(Point3D point, Field field, decimal? defaultValue, ErrorLevel errLevel, string stringID, int segmentIndex)
        {
            var stringValue = GetValue(point, field, string.Empty);
            var decimalValue = ToDecimal(stringValue, null);

            if (decimalValue == null && !string.IsNullOrEmpty(stringValue))
            {
                logger.Log(errLevel, Localizer.Format(()=>Resources.LoadDesign_Error_InvalidNumericFieldValue, stringID, (segmentIndex + 1), field.Name, stringValue));
            }

            return decimalValue;
        }


        /// <summary>
        /// Keeps a point only if it is more than 0.01 from the last kept point. For example,
        /// (0,0,0), (0,0,0.005), (1,0,0) become (0,0,0), (1,0,0).
        /// </summary>
        internal static Vector3[] ToPoints(Polyline polyline)
        {
            var list = new List<Vector3>();
            for (int i = 0; i < polyline.Count; i++)
            {
                var pt = polyline[i];
                var newVec = new Vector3(pt.X, pt.Y, pt.Z);
                if (list.Count == 0 || (list[list.Count - 1] - newVec).Length > 0.01)
                {
                    list.Add(newVec);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Uses the zero-based segment index, unlike the centreline name and log messages.
        /// </summary>
        string GetSegmentID(SegmentReference value)
        {
            return string.Format("{0}.{1}", value.StringId, value.SegmentIndex);
        }

        private readonly string defaultWorkingDirectory;

        private static decimal? ToDecimal(string p)
        {
            return ToDecimal(p, null);
        }

        /// <summary>
        /// Tries decimal first and then double, which also accepts forms such as "1e3"; a double
        /// result is truncated to three decimals. Returns null when neither parse succeeds.
        /// </summary>
        private static decimal? ToDecimal(string p, decimal? defaultValue)
        {
            decimal decimalValue;
            if (decimal.TryParse(p, out decimalValue))
            {
                return decimalValue;
            }

            double doubleValue;
            if (double.TryParse(p, out doubleValue))
            {
                return ToDecimal(doubleValue);
            }

            return null;
        }


        /// <summary>
        /// A MANUAL_NEXT or MANUAL_PREVIOUS value as read: the distance along the declaring heading
        /// and the unexpanded wildcard text naming the other headings.
        /// </summary>
        public class LegeacyPrecedence
        {
            public double LengthAlong { get; set; }
            public string OtherHeadings { get; set; }
        }
    }
}
