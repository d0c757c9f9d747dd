/*
 * Represents one development heading as a centreline polyline plus the scheduling data attached to
 * it: a travel direction, automatically found predecessor and successor headings, and a set of
 * initial parameters. The geometric length is computed lazily from the centreline and cached until
 * the centreline is replaced; the grade and elevation helpers fill that cache before scanning for
 * the longest segment. The setters for name, direction and centreline clear IsPrepareModelCurrent,
 * but only while MonitorPrepareModelStatus is on. The indexer and the sequence-node views present
 * points in travel order and neighbours without repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Model.Development
{
    public class Heading : IPointsArray, ICloneable, IDXDataErrorInfo, ISequenceNode, INamedObject, IComparable
    {
        /// <summary>
        /// Cached delegates used by TextParameters to pick text-type user parameters and key them
        /// by lower-cased code.
        /// </summary>
        private static readonly Func<UserDefinedParameterDefinition, bool> cacheIsUserTextParameter = defn => defn.Type == UserDefinedParameterType.Text;
        private static readonly Func<UserDefinedParameterDefinition, string> cacheGetUserTextParameterNameLower = defn => defn.Code.ToLower();

        private string name;
        private LineDirection direction;
        private double? length;
        private Centreline centreline;

        /// <summary>
        /// Neighbour lists pair a heading with a number per entry, so one heading may appear
        /// several times; the ISequenceNode views below collapse the repeats.
        /// </summary>
        private readonly List<Pair<Heading, double>> autoPredecessors = new List<Pair<Heading, double>>();
        private readonly List<Pair<Heading, double>> autoSuccesors = new List<Pair<Heading, double>>();
        private readonly List<Pair<Heading, double>> touchingAtEnd = new List<Pair<Heading, double>>();
        private DevelopmentDefinition collection;
        private HeadingParameter initialParameters = new HeadingParameter();

        public Heading()
        {
            IsPrepareModelCurrent = false;
            // Back-links the default parameter set so it can reach its owning heading;
            // SetInitialParameter keeps the same link when the set is replaced.
            initialParameters.Heading = this;
        }

        public string Name
        {
            get { return name ?? String.Empty; }
            set
            {
                name = value;
                InvalidatePrepareModelStatus();
            }
        }

        public DevelopmentDefinition Collection
        {
            // An unassigned collection reads as the shared default definition, so callers never
            // get null here.
            get { return collection ?? DevelopmentDefinition.Default; }
            set { collection = value; }
        }

        public LineDirection Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                InvalidatePrepareModelStatus();
            }
        }

        public Centreline Centreline
        {
            get { return centreline; }
            set
            {
                centreline = value;
                OnCentrelineChanged();
            }
        }

        public Vector3[] Points => Centreline.Points;

        public Vector3[] Positions => Points;

        public List<Pair<Heading, double>> AutoPredecessors => autoPredecessors;
        public List<Pair<Heading, double>> AutoSuccesors => autoSuccesors;
        public List<Pair<Heading, double>> TouchingAtEnd => touchingAtEnd;

        /// <summary>
        /// The first read computes the length and later reads serve the cache. When the centreline
        /// has no point array the cached length is zero, but the centreline itself must already be
        /// set.
        /// </summary>
        public double Length
        {
            get
            {
                CalculateLength();
                return length != null ? length.Value : 0;
            }
        }

        public int PointCount => centreline.Points.Count();

        public string DratatoStringId => centreline.ID ?? String.Empty;
        public string DratatoSegmentId => centreline.SubID ?? String.Empty;

        /// <summary>
        /// Coordinates of the stored first point regardless of Direction, falling back to 0 when
        /// there are no points.
        /// </summary>
        public double FirstPointX => PointCount > 0 ? centreline.Points[0].X : 0;
        public double FirstPointY => PointCount > 0 ? centreline.Points[0].Y : 0;
        public double FirstPointZ => PointCount > 0 ? centreline.Points[0].Z : 0;

        public HeadingParameter InitialParameters => initialParameters;

        public bool MonitorPrepareModelStatus { get; set; }
        public bool IsPrepareModelCurrent { get; set; }

        public int CompareTo(object otherObject)
        {
            // Any sequence node compares by name, ordinal and case-insensitive, so "drive1" and
            // "DRIVE1" sort as equal. Anything else, including null, makes this heading sort
            // before it.
            var otherHeading = otherObject as ISequenceNode;
            if (otherHeading != null)
            {
                return String.Compare(Name, otherHeading.Name, StringComparison.OrdinalIgnoreCase);
            }
            return -1;
        }

        /// <summary>
        /// Returns the start Z of the longest single segment, not a true length-weighted average.
        /// With fewer than two points, this is the Z of a default vector.
        /// </summary>
        public double GetLengthWeightedElevation()
        {
            Vector3 firstPoint;
            Vector3 secondPoint;
            GetLongestHeadingLine(out firstPoint, out secondPoint);
            return firstPoint.Z;
        }

        /// <summary>
        /// Uses the longest segment as the representative slope, taking rise over horizontal run.
        /// For a longest segment from (0,0,0) to (30,40,5) the run is 50 and the grade is 5/50 =
        /// 0.1; normalising first does not change the ratio.
        /// </summary>
        public double GetLengthWeightedGrade()
        {
            Vector3 firstPoint;
            Vector3 secondPoint;
            GetLongestHeadingLine(out firstPoint, out secondPoint);
            var gradeVector = (secondPoint - firstPoint).Normalised();
            return gradeVector.Z/gradeVector.LengthXY;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// With monitoring off the current flag is left untouched, so changes made then do not mark
        /// the model as stale.
        /// </summary>
        public void InvalidatePrepareModelStatus()
        {
            if (MonitorPrepareModelStatus)
            {
                IsPrepareModelCurrent = false;
            }
        }

        /// <summary>
        /// Built fresh on each read. Two text parameter codes that differ only in case map to the
        /// same lower-case key and make ToDictionary throw.
        /// </summary>
        public Dictionary<string, string> TextParameters =>
            InitialParameters.StoredUserParameters.Where(
                cacheIsUserTextParameter).ToDictionary(cacheGetUserTextParameterNameLower,
                defn => (string) InitialParameters[defn]);

        private void GetLongestHeadingLine(out Vector3 point1, out Vector3 point2)
        {
            var maxDist = 0.0;
            point1 = new Vector3();
            point2 = new Vector3();
            // Makes sure the length is cached by CalculateLength before scanning. With no points
            // both points stay at default and the grade divides zero by zero.
            CalculateLength();
            if (length.HasValue && centreline.Points != null)
            {
                // Strict greater-than keeps the first of several equally long segments, and
                // zero-length segments are never picked.
                for (int i = 1; i < centreline.Points.Length; i++)
                {
                    var dist = (centreline.Points[i] - centreline.Points[i - 1]).Length;
                    if (dist > maxDist)
                    {
                        maxDist = dist;
                        point1 =  centreline.Points[i - 1];
                        point2 = centreline.Points[i];
                    }
                }
            }
        }

        private void CalculateLength()
        {
            if (length == null)
            {
                double dist = 0;
                if (centreline.Points != null)
                {
                
                    // Sums straight-line distances between consecutive points in stored order; for
                    // example, (0,0,0), (3,4,0), (3,4,12) gives 5 + 12 = 17.
                    for (int i = 1; i < centreline.Points.Length; i++)
                    {
                        dist += (centreline.Points[i] - centreline.Points[i - 1]).Length;
                    }
                }
                length = dist;
            }
        }

        private void OnCentrelineChanged()
        {
            // Clears the cache so the next Length read recomputes from the new points.
            length = null;
            InvalidatePrepareModelStatus();
        }

        public object Clone()
        {
            throw new NotSupportedException();
        }

        public virtual void GetError(ErrorInfo info)
        {
        }

        public virtual void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Only the Name property is checked; any other property name reports no error.
            info.ErrorType = ErrorType.None;
            // Checks run in order and stop at the first hit: an empty name, then invalid
            // characters (with a separate message when whitespace is present), then a name that
            // parses as a number, such as "12" or "3.5".
            if (propertyName == "Name")
            {
                if (String.IsNullOrEmpty(Name))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }                
                else if (ScheduleDefinition.InvalidLocationNameCharacters.IsMatch(name))
                {
                    if (Regex.IsMatch(Name, @"\s"))
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_FieldHasSpaces);
                    }
                    else
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_FieldHasInvalidNameChars);
                    }
                }
                else
                {
                    double parsedNumber;
                    if (double.TryParse(Name, out parsedNumber))
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidHeadingNumericName);
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface member that reports the vertex count, not the geometric Length above.
        /// </summary>
        int IPointsArray.Length => PointCount;

        public Vector3 this[int index]
        {
            get
            {
                // Reversal happens before clamping. With 5 points and Backwards, index 0 maps to
                // 4, while index -2 maps to 6 and is then clamped to 4. Clamping relies on at
                // least one point being present.
                if (Direction == LineDirection.Backwards)
                {
                    // Reverse the index because its moving backwards
                    index = PointCount - 1 - index;
                }

                // Clamp the index
                if (index < 0) index = 0;
                if (index >= PointCount) index = PointCount - 1;

                return Centreline[index];
            }
        }

        public void Reverse()
        {
            // Goes through the Direction setter, so it also invalidates the prepare-model status.
            Direction = Direction == LineDirection.Forwards ? LineDirection.Backwards : LineDirection.Forwards;
        }

        System.Collections.Generic.IEnumerable<ISequenceNode> ISequenceNode.Predecessors
        {
            get
            {
                // Lazy iterator, so the list is re-read on each enumeration. Null entries are
                // skipped, and a heading listed more than once is yielded only at its first
                // appearance, compared by reference because Heading does not override equality.
                var touched = new Dictionary<Heading, bool>();
                foreach (var p in AutoPredecessors)
                {
                    if (p.First == null || touched.ContainsKey(p.First))
                        continue;
                    touched[p.First] = true;
                    yield return p.First;
                }
            }
        }

        System.Collections.Generic.IEnumerable<ISequenceNode> ISequenceNode.Succesors
        {
            get
            {
                // Same de-duplication as Predecessors, applied to the successor list.
                var touched = new Dictionary<Heading, bool>();
                foreach (var p in AutoSuccesors)
                {
                    if (p.First == null || touched.ContainsKey(p.First))
                        continue;
                    touched[p.First] = true;
                    yield return p.First;
                }
            }
        }

        internal void SetInitialParameter(HeadingParameter p)
        {
            // Replaces the parameter set and points it back at this heading, as the constructor
            // does.
            initialParameters = p;
            p.Heading = this;
        }
    }
}
