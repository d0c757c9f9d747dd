using System;
using System.Linq;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Maths;

namespace MineSched.Model {
    /// <summary>An irregularly shaped polygon direct from CAD</summary>
    public class SequencedPolygon : SequencedObject, ICloneable {

        private readonly IList<Vector3[]> _polygons;
        private readonly BenchSpec[] benches;

        /// <summary>Contruct a new polygon</summary>
        /// <param name="location">Location</param>
        /// <param name="stringNumber">String number</param>
        /// <param name="benches">Array of bench spec. Must contain at least 1</param>
        /// <param name="polygons">List of polygons based on the specification. List must contain at least
        /// one polygon. Every polygon must contain at least one point.</param>
        public SequencedPolygon(LocationDefinition location, int stringNumber, BenchSpec[] benches, IList<Vector3[]> polygons)
            : base(location, stringNumber) {
            // Both checks throw ArgumentNullException even for an empty list, so callers catching
            // by type see the same exception for null and empty.
            if(polygons == null || polygons.Count == 0)
                throw new ArgumentNullException("polygons", "SequencedPolygon(): polygons collection must contain at least one polygon");
            // Every point array must be non-empty because the polygon is later read point by point
            // and cloned per array.
            if(polygons.Any(p => p == null || p.Length == 0))
                throw new ArgumentNullException("polygons", "SequencedPolygon(): every points array in polygons collection must not be null or empty");
            // At least one bench is required: Elevation, IsMinedTopDown and GetUpper index
            // benches[0] directly.
            if(benches == null || benches.Length == 0)
                throw new ArgumentNullException("benches", "SequencedPolygon(): benches array must not be null or empty");

            _polygons = polygons;
            this.benches = benches;
        }

        /// <summary>Construct a new simple polygon</summary>
        /// <param name="location">Location</param>
        /// <param name="stringNumber">String number</param>
        /// <param name="benches">Array of bench spec. Must contain at least 1</param>
        /// <param name="points">List of points defining the polygon</param>
        public SequencedPolygon(LocationDefinition location, int stringNumber, BenchSpec[] benches, Vector3[] points)
            : this(location, stringNumber, benches, new List<Vector3[]>() { points }) {
            // This check runs only after the chained constructor, which already rejects a null or
            // empty array inside the wrapping list, so it is reached only with valid points.
            if(points == null || points.Length == 0)
                throw new ArgumentNullException("points", "SequencedPolygon(): points array must not be null or empty");
        }

        public override string Name {
            // The name includes Elevation, so polygons of one location and string on different
            // benches get distinct names.
            get { return string.Format("{0}_{1}_{2}", LocationName, StringNumber, Elevation); }
        }

        public IList<Vector3[]> Polygons {
            get { return _polygons; }
        }

        public decimal Height {
            get { return benches.Sum(b => b.BenchHeight); }
        }

        /// <summary>
        /// True when this polygon is mined from top to bottom, false otherwise.
        /// </summary>
        public bool IsMinedTopDown {
            // A single bench counts as top-down; with several, top-down means the first bench's
            // mid elevation is above the last one's, e.g. 100 over 90.
            get { var n = benches.Count(); return n < 2 || benches[0].MidElevation > benches[n - 1].MidElevation; }
        }

        public decimal Elevation {
            // Elevation is that of the first bench only, relative to the location's bench
            // elevation.
            get { return benches[0].GetElevation(Location.BenchElevation); }
        }

        /// <summary>
        /// Returns the Benches array. This could be one bench or many.
        /// </summary>
        public BenchSpec[] Benches {
            get { return benches == null ? new BenchSpec[0] : benches; }
        }

        public decimal[] ResultElevations {
            get { return Benches.Select(b => b.ResultsElevation).ToArray(); }
        }

        /// <summary>
        /// Clones the polygon points at the specified elevation into a new array.
        /// </summary>
        public static Vector3[] GetPointsAtElevation(Vector3[] points, decimal elevation) {
            // A null array yields an empty result; each point keeps X and Y and takes the given
            // elevation as Z, e.g. (5, 7, 0) at 120 becomes (5, 7, 120).
            return (points ?? new Vector3[0]).Select(p => new Vector3(p.X, p.Y, (double)elevation)).ToArray();
        }

        public decimal GetUpper() {
            // Takes the higher top of the first and last bench so the result does not depend on
            // mining direction.
            return Math.Max(benches[0].TopElevation, benches[Benches.Count() - 1].TopElevation);
        }

        public decimal GetLower() {
            // Lower bound is the upper top minus the summed bench heights, e.g. upper 120 with
            // benches of 10 and 15 gives 95.
            return GetUpper() - Height;
        }

        public override string ToString() {
            return string.Format("{0}_{1}", base.ToString(), Elevation);
        }

        public override int GetHashCode() {
            return base.GetHashCode() ^ Elevation.GetHashCode();
        }

        public override bool Equals(object obj) {
            // Compares via the base string form, which here also ends with Elevation.
            return CompareTo(obj as SequencedPolygon) == 0;
        }

        object ICloneable.Clone() {
            return Clone();
        }

        private SequencedPolygon Clone() {
            var list = new List<Vector3[]>(_polygons.Count);
            // Each point array is copied so the clone's polygons can be edited without touching
            // this one; the bench array is copied too, but its elements are shared.
            list.AddRange(_polygons.Select(pointArray => pointArray.ToArray()));
            return new SequencedPolygon(this.Location, this.StringNumber, this.Benches.ToArray(), list);
        }
    }
}
