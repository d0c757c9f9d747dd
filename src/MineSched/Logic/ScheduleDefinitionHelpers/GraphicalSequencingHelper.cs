/*
 * Builds a scenario's graphical sequencing objects from a location's geometry files, and keeps
 * their sequence numbers, colours and visibility up to date. RebuildSequencedObjectsForLocation
 * picks a path by mining method. The polygon path reads closed polylines per string, turns bench
 * heights and elevations into BenchSpec lists, and makes one SequencedPolygon per string. The
 * solid path adds one SequencedSolid per cached mesh key. Both paths replace the contents of
 * ScheduleDefinition.SequencedObjects inside an update block and reset bindings afterwards. The
 * remaining extensions work on any collection of SequencedObject, where a sequence number above
 * zero means sequenced.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Logic.DataPresentation;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;

#endregion

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    /// <summary>
    /// Helper methods for creating graphical sequencing views/entities.
    /// </summary>
    public static class GraphicalSequencingHelper
    {
        #region Exceptions
        /// <summary>
        /// Thrown by GenerateBenches when a bench range would need more than 10000 benches.
        /// RebuildLocationPolygonsFromStringFile clears the sequenced objects before letting it
        /// propagate.
        /// </summary>
        public class InvalidBenchElevationsException : Exception
        {
        }
        #endregion

        #region Public interfaces

        /// <summary>
        /// Shrinkage stopes and pillar benches get polygons built from the string file, while
        /// pillar stopes and cable-bolted stopes get solids. Any other method only logs a message
        /// and leaves the existing sequenced objects untouched. A null scenario or location does
        /// nothing.
        /// </summary>
        public static void RebuildSequencedObjectsForLocation(this Scenario scenario, LocationDefinition location)
        {
            if (scenario != null && location != null)
            {
                switch(location.MiningMethod)
                {
                    case LocationDefinition.MiningMethods.ShrinkageStope:
                    case LocationDefinition.MiningMethods.PillarBench:
                        scenario.RebuildLocationPolygonsFromStringFile(location);
                        break;

                    case LocationDefinition.MiningMethods.PillarStope:
                    case LocationDefinition.MiningMethods.CableBolted:
                        scenario.RebuildLocationSolidsFromStringFile(location);
                        break;

                    default:
                        MSLog.Message("Unable to graphically sequence location with mining method '{0}'.", location.MiningMethod.ToString());
                        break;
                }
            }
        }

        #endregion

        #region Private interface

        /// <summary>
        /// Returns the closed polylines of the location's string file, keyed by string number, and
        /// leaves out strings with no closed polyline. Any exception while reading is logged and
        /// the map gathered so far is returned, so a read failure gives an empty or partial map
        /// rather than an error.
        /// </summary>
        private static IDictionary<Int32, IList<Polyline>> LoadPolylinesFromLocation(this Scenario scenario, LocationDefinition location)
        {
            Dictionary<Int32, IList<Polyline>> polys = new Dictionary<int, IList<Polyline>>();

            try
            {
                // The sequenced objects are cleared even when the source is missing; the caller
                // also clears them inside its update block.
                scenario.ScheduleDefinition.SequencedObjects.Clear();

                if (location.StringGeometrySource != null && location.StringGeometrySource.Exists())
                {
                    Layer layer = StringFileReader.Read(location.StringGeometrySource, null);

                    if (layer != null && layer.PolylineGroups.Count > 0)
                    {
                        List<int> groupKeys = layer.PolylineGroups.Keys.ToList();
                        var gemsGeometrySource = location.StringGeometrySource as GemsGeometrySource;
                        if (gemsGeometrySource != null && gemsGeometrySource.Filters != null)
                        {
                            // For a GEMS source with filters, only string numbers whose
                            // invariant-culture text is in the filter list are kept. For example,
                            // filters "3" and "7" keep strings 3 and 7 and drop all others.
                            groupKeys = layer.PolylineGroups.Keys.Where(p => gemsGeometrySource.Filters.Contains(p.ToString(System.Globalization.CultureInfo.InvariantCulture))).ToList();
                        }

                        foreach (Int32 n in groupKeys)
                        {
                            var polyGroup = layer.PolylineGroups[n];

                            // Open polylines are dropped, because only closed ones can become
                            // sequenced polygons.
                            List<Polyline> finalPolylineList = polyGroup.Polylines.Where(p => p.IsClosed).ToList();
                            if (finalPolylineList.Count > 0)
                            {
                                polys.Add(n, finalPolylineList);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MSLog.Error("Error while reading string file for location " + location.Name, ex.ToString(), string.Empty);
            }

            return polys;
        }

        /// <summary>
        /// Replaces all sequenced objects with one polygon per string from the string file,
        /// skipping strings for which CreateSequencedPolygon returns null.
        /// </summary>
        public static void RebuildLocationPolygonsFromStringFile(this Scenario scenario, LocationDefinition location)
        {
            try
            {
                using (scenario.ScheduleDefinition.SequencedObjects.UpdateBlock(true))
                {
                    scenario.ScheduleDefinition.SequencedObjects.Clear();

                    var polyDict = LoadPolylinesFromLocation(scenario, location);
                    foreach (var key in polyDict.Keys)
                    {
                        var poly = CreateSequencedPolygon(location, polyDict[key], key);

                        if (poly != null)
                        {
                            scenario.ScheduleDefinition.SequencedObjects.Add(poly);
                        }
                    }
                }

                // Bindings are reset only after the update block has been disposed.
                scenario.ScheduleDefinition.SequencedObjects.ResetBindings();
            }
            catch (InvalidBenchElevationsException)
            {
                // A bench generation failure is thrown inside the using block, so the block is
                // disposed first and the partial list is cleared here before rethrowing. Other
                // exceptions pass through without clearing.
                scenario.ScheduleDefinition.SequencedObjects.Clear();
                throw;
            }
        }

        /// <summary>
        /// Replaces the sequenced objects with one SequencedSolid per triangle mesh key of the
        /// location's solids source, taken through TriangleMeshCache. The entry keyed -1 is
        /// skipped.
        /// </summary>
        public static void RebuildLocationSolidsFromStringFile(this Scenario scenario, LocationDefinition location)
        {
            using (scenario.ScheduleDefinition.SequencedObjects.UpdateBlock(true))
            {
                scenario.ScheduleDefinition.SequencedObjects.Clear();

                foreach (var kvp in TriangleMeshCache.GetOrCreateTriangleMeshes(location.SolidsGeometrySource))
                {
                    if (kvp.Key != -1)
                    {
                        scenario.ScheduleDefinition.SequencedObjects.Add(new SequencedSolid(location, kvp.Key));
                    }
                }
            }

            scenario.ScheduleDefinition.SequencedObjects.ResetBindings();
        }

        //For 'Shrinkage stope' mining method only
        //attempts to deterime the constrained height of the polygon for a bench of the given string
        //a height of 0 is returned if that could not be determined
        private static decimal GetConstrainedPolygonHeight(LocationDefinition location, Polyline polyLine, int stringNumber, out decimal upper, out decimal lower)
        {
            // MaxValue for lower and MinValue for upper mark each limit as unset; every later
            // check tests for these sentinels.
            lower = decimal.MaxValue;
            upper = decimal.MinValue;
            decimal benchHeight = 0;
            bool benchHeightCalculated = false;

            //Get upper and lower elevations for string from constraints
            foreach (var constraintRef in location.Constraints)
            {
                //look for plane constraints. Take any constraint over the most restrictive any existing constraints
                var planeConstraint = constraintRef.Constraint as SimplePlaneConstraint;
                if (planeConstraint != null)
                {
                    // Planes with Above false feed the upper limit and planes with Above true feed
                    // the lower limit. With several planes, upper keeps the highest value and
                    // lower the lowest; for example, non-Above planes at 120 and 130 give upper
                    // 130.
                    if (planeConstraint.Above == false)
                    {
                        upper = Math.Max(upper, planeConstraint.Value);
                    }
                    else
                    {
                        lower = Math.Min(lower, planeConstraint.Value);
                    }
                }
            }

            // When both limits are known, the height is their difference, so upper 130 and lower
            // 100 give 30. If the constraints put upper at or below lower, the result is zero or
            // negative and the caller treats it as no height.
            if (lower < decimal.MaxValue && lower > decimal.MinValue && upper > decimal.MinValue && upper < decimal.MaxValue) //if upper lower constrained use these limits
            {
                benchHeight = upper - lower;
                benchHeightCalculated = true;
            }
            else if (decimal.TryParse(location.BenchHeight, out benchHeight)) //else look at bench height to see if we can constrain from here
            {
                // When only one limit is known, BenchHeight (parsed in the current culture)
                // supplies the height and the missing limit is derived from it. For example, lower
                // 100 and BenchHeight "15" give upper 115. A failed parse leaves benchHeight at 0.
                if (lower < decimal.MaxValue && lower > decimal.MinValue)
                {
                    upper = lower + benchHeight;
                    benchHeightCalculated = true;
                }
                else if (upper > decimal.MinValue && upper < decimal.MaxValue)
                {
                    lower = upper - benchHeight;
                    benchHeightCalculated = true;
                }
            }
            // Reached when BenchHeight parsed to a positive value but neither limit came from
            // constraints; the first point's Z then becomes the upper elevation. For example, Z
            // 250 and height 10 give upper 250 and lower 240. When no height was found, 0 is
            // returned and upper and lower keep their sentinels.
            if (benchHeight > 0 && !benchHeightCalculated)
            {
                MSLog.Message("Could not determine bench upper/lower elevations when creating polygon graphics for location '{0}', string {1}. Defaulting to polygon elevation.", location.Name, stringNumber);
                upper = (decimal)polyLine.Points[0].Z;
                lower = upper - benchHeight;
            }
            return benchHeight;
        }

        /// <summary>
        /// Reads the bench height list for a pillar-bench polygon from BenchHeight, tried in this
        /// order: a single number, the name of an attribute on the polyline's first point, or a
        /// semicolon-separated list such as "5;10" giving [5, 10]. Null or blank text, an
        /// unparsable attribute value or any bad list entry gives an empty list.
        /// </summary>
        private static List<decimal> GetBenchPolygonHeights(LocationDefinition location, Polyline polyLine)
        {
            var benchHeights = new List<decimal>();

            // The text is trimmed and upper-cased first, so the attribute lookup below uses the
            // upper-cased name.
            string benchHeightString = location.BenchHeight != null ? location.BenchHeight.Trim().ToUpper() : string.Empty;
            if (!string.IsNullOrEmpty(benchHeightString))
            {
                Decimal singleHeight;

                if (decimal.TryParse(benchHeightString, out singleHeight))
                {
                    // trivial bench height
                    benchHeights.Add(singleHeight);
                }
                // is it a dfield?
                else if (polyLine.Points[0].Attributes.ContainsKey(benchHeightString))
                {
                    string valueString = polyLine.Points[0][benchHeightString] ?? string.Empty;
                    if (decimal.TryParse(valueString, out singleHeight))
                    {
                        benchHeights.Add(singleHeight);
                    }
                    else
                    {
                        // failure!
                        MSLog.Message("Could not determine bench height from dfield value: '{0}'.", valueString);
                    }
                }
                else
                {
                    foreach (string heightString in benchHeightString.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // does it have a valid bench height?
                        if (decimal.TryParse(heightString, out singleHeight))
                        {
                            benchHeights.Add(singleHeight);
                        }
                        else
                        {
                            MSLog.Message("Could not determine bench height from invalid height field value: '{0}'.", benchHeightString);
                            // One bad entry discards the whole list, so "5;x;10" returns an empty
                            // list rather than [5, 10].
                            benchHeights.Clear();
                            break;
                        }
                    }
                }
            }

            return benchHeights;
        }

        /// <summary>
        /// Expands the height pattern into bench specs, stepping from the first elevation towards
        /// the last and cycling through the heights. Each bench gets the height at its index modulo
        /// the pattern length.
        /// </summary>
        private static List<BenchSpec> GenerateBenches(LocationDefinition location, decimal[] heights, decimal first, decimal last)
        {
            // build up the full list of benches to make
            if (location.BenchElevation == LocationDefinition.BenchElevations.Bottom)
            {
                // For Bottom the step uses the next bench's height, so the height list is
                // reversed to keep the pattern in the same order when walking from the other end.
                heights = Enumerable.Reverse(heights).ToArray();
            }
            // sign makes the loop step towards last: it is 1 when descending or equal, and -1 when
            // ascending so that subtracting a positive step raises current.
            decimal sign = first >= last ? 1 : -1;

            var benches = new List<BenchSpec>();
            decimal current = first;
            // Loop runs from first towards last, one bench per step. With first == last it makes
            // exactly one bench per height in the list. With first above last, current falls by
            // the step; with first below last, sign is -1 so current rises. Example: heights
            // {5,10}, Top, first 100, last 80 gives benches at 100, 95, 85 and 80, then stops
            // because 70 < 80.
            while ((first == last && benches.Count < heights.Length) || (first > last && current >= last) || (first < last && current <= last))
            {
                // lower is this bench's own height; upper is the next height in the pattern, which
                // the Bottom and Middle steps use.
                decimal lower = heights[benches.Count % heights.Length];
                decimal upper = heights[(benches.Count + 1) % heights.Length];
                benches.Add(new BenchSpec(current, lower, location.BenchElevation, null));
                switch (location.BenchElevation)
                {
                    case LocationDefinition.BenchElevations.Top:
                        current -= lower*sign;
                        break;

                    case LocationDefinition.BenchElevations.Bottom:
                        current -= upper*sign;
                        break;

                    case LocationDefinition.BenchElevations.Middle:
                    default:
                        // Middle steps by half of this bench's height plus half of the next
                        // one. Example: heights 4 and 6 give a step of 5.
                        current -= (upper + lower)*sign/2;
                        break;
                }

                // Guards very long runs: first 20000, last 0 and a single height of 1 would need
                // more than 10000 benches. The list is emptied before throwing.
                if (benches.Count > 10000)
                {
                    benches.Clear();
                    throw new InvalidBenchElevationsException();
                }
            }

            return benches;
        }

        /// <summary>
        /// Builds the polygon for one string. The first polyline supplies attributes and the
        /// reference elevation, and all polylines are cleaned of coincident points and passed on as
        /// Vector3 arrays. Returns null, after logging, when no usable height is found, and for
        /// methods other than shrinkage stope and pillar bench.
        /// </summary>
        private static SequencedPolygon CreateSequencedPolygon(LocationDefinition location, IList<Polyline> polylines, Int32 stringNumber)
        {
            Polyline polyLine = polylines[0];

            SequencedPolygon poly = null;

            var polys = polylines.Select(polyline => PointHelpers.RemoveCoincidentPoints(polyline.Points, true))
                       .Select(listPoints => listPoints.Select(p => new Vector3(p.X, p.Y, p.Z)).ToArray()).ToList();

            if (location.MiningMethod == LocationDefinition.MiningMethods.ShrinkageStope)
            {
                decimal lower, upper;
                decimal benchHeight = GetConstrainedPolygonHeight(location, polyLine, stringNumber, out upper, out lower);

                if (benchHeight > 0)
                {
                    // A shrinkage stope gets one bench at the upper elevation with the derived
                    // height, and the first point's Z is passed as the last argument.
                    BenchSpec bench = new BenchSpec(upper, benchHeight, location.BenchElevation, (decimal)polyLine.Points[0].Z);
                    poly = new SequencedPolygon(location, stringNumber, new[] { bench }, polys);
                }
                else
                {
                    MSLog.Message("Could not determine bench height when creating polygon graphics for location '{0}', string {1}.", location.Name, stringNumber);
                }
            }
            else if (location.MiningMethod == LocationDefinition.MiningMethods.PillarBench)
            {
                var heights = GetBenchPolygonHeights(location, polyLine);
                if (heights.Count == 0)
                {
                    MSLog.Message("Could not create polygon graphics for string '{0}', no bench height set.", stringNumber);
                }
                else if (heights.Any(h => h < 1) )
                {
                    MSLog.Message("Could not create polygon graphics for string '{0}', bench heights must be >= 1.", stringNumber);
                }
                else
                {
                    // we know the heights here, but what about the elevation?
                    decimal firstElevation, lastElevation;
                    string firstBenchElevationText = location.FirstBenchElevation ?? string.Empty;
                    string lastBenchElevationText = location.LastBenchElevation ?? string.Empty;
                    // Elevation texts are parsed as numbers first and, failing that, looked up as
                    // attribute names on the first point, without upper-casing. A failed TryParse
                    // sets the value to 0, so when only the first elevation resolves, the benches
                    // run from it to elevation 0.
                    bool parsedFirst = decimal.TryParse(firstBenchElevationText, out firstElevation);
                    bool parsedLast = decimal.TryParse(lastBenchElevationText, out lastElevation);
                    // this can have dfield/attributes and can override the other elevation data
                    if (!parsedFirst && polyLine.Points[0].Attributes.ContainsKey(firstBenchElevationText))
                    {
                        parsedFirst = decimal.TryParse(polyLine.Points[0][firstBenchElevationText], out firstElevation);
                    }
                    if (!parsedLast && polyLine.Points[0].Attributes.ContainsKey(lastBenchElevationText))
                    {
                        parsedLast = decimal.TryParse(polyLine.Points[0][lastBenchElevationText], out lastElevation);
                    }
                    // parsing failure, try the polygon
                    if (!parsedFirst)
                    {
                        // Without a first elevation, both ends take the polygon's Z, so
                        // GenerateBenches makes exactly one bench per listed height starting
                        // there.
                        firstElevation = lastElevation = (decimal) polyLine.Points[0].Z;
                        if (parsedLast)
                        {
                            MSLog.Message("Ignored value for last elevation, first elevation is not set.");
                        }
                    }

                    // generate the benches from the specifications
                    var benches = GenerateBenches(location, heights.ToArray(), firstElevation, lastElevation);

                    poly = new SequencedPolygon(location, stringNumber, benches.ToArray(), polys);
                }
            }

            return poly;
        }

        #endregion

        #region Public interfaces

        /// <summary>
        /// Returns the items with a positive sequence number as a new list, ordered by
        /// SequencedPolygonComparer. When sorted is false, enumeration order is kept instead.
        /// </summary>
        public static IList<SequencedObject> GetSequenced(this IEnumerable<SequencedObject> items, bool sorted = true)
        {
            var sequenced = items.Where(p => p.SequenceNumber > 0).ToList();

            if (sorted)
            {
                sequenced.Sort(new SequencedPolygonComparer());
            }

            return sequenced;
        }

        public static Boolean IsSequenceComplete(this IEnumerable<SequencedObject> items)
        {
            var sequenced = GetSequenced(items);

            // An empty set is never complete; otherwise the sorted numbers must read 1, 2, 3 and
            // so on by position. For example, {1, 2, 2} fails at the third item and {2, 3} fails
            // at the first.
            Boolean complete = sequenced.Count > 0;

            if (complete)
            {
                int sNum = 1;
                foreach (SequencedObject poly in sequenced)
                {
                    if (poly.SequenceNumber != sNum)
                    {
                        complete = false;
                        break;
                    }
                    sNum++;
                }
            }

            return complete;
        }

        // renumber sequenced objects - sort sequenced objects by number - update their sequence numbers to match their new ordering
        public static List<SequencedObject> RenumberSequence(this IEnumerable<SequencedObject> items, bool allowDuplicates = false)
        {
            if (!allowDuplicates)
            {
                return RenumberSequenceNoDuplicates(items);
            }

            return RenumberSequenceAllowDuplicates(items);
        }

        // renumber sequenced objects - update their sequence numbers according to their order in the list
        public static List<SequencedObject> RenumberSequenceByListOrder(this IEnumerable<SequencedObject> items)
        {
            // Passing false skips sorting, so the numbers 1..n follow enumeration order rather
            // than the current numbers.
            return RenumberSequenceNoDuplicates(items, false);
        }

        /// <summary>
        /// Compacts the sorted numbers into a gapless run while keeping equal numbers equal, so 3,
        /// 3, 7 becomes 1, 1, 2. lastSeq holds the original number of the last claimed item, so a
        /// following item with that same original number reuses nextSeq - 1.
        /// </summary>
        private static List<SequencedObject> RenumberSequenceAllowDuplicates(this IEnumerable<SequencedObject> items)
        {
            var sequenced = GetSequenced(items).ToList();
            if (sequenced.Count > 0)
            {
                int nextSeq = 1;
                int lastSeq = -1;
                foreach (var item in sequenced)
                {
                    // different from last poly
                    // or 'already allocated' which means this is a duplicate sequence number
                    if (item.SequenceNumber == lastSeq)
                    {
                        // re-use the sequence number
                        item.SequenceNumber = nextSeq - 1;
                    }
                    else
                    {
                        if (item.SequenceNumber >= nextSeq)
                        {
                            // claim the sequence number for this item
                            lastSeq = item.SequenceNumber;
                            item.SequenceNumber = nextSeq;
                        }
                        nextSeq++;
                    }
                }
            }

            return sequenced;
        }

        /// <summary>
        /// Assigns 1..n in list order, which splits duplicates: 2, 2, 5 becomes 1, 2, 3.
        /// </summary>
        private static List<SequencedObject> RenumberSequenceNoDuplicates(this IEnumerable<SequencedObject> items, bool sortBySequence = true)
        {
            var sequenced = GetSequenced(items, sortBySequence).ToList();

            int nextSeq = 1;
            foreach (var item in sequenced)
            {
                item.SequenceNumber = nextSeq++;
            }

            return sequenced;
        }

        /// <summary>
        /// Colours each sequenced item by mixing red and gold in ColorHelper.Mix, using its number
        /// divided by the highest number as the factor; for example, highest 4 and item 2 give 0.5.
        /// Unsequenced items become light grey. An empty collection defaults the divisor to 1.
        /// </summary>
        public static void SetColourBySequence(this IEnumerable<SequencedObject> items)
        {
            int total = items.Count() > 0 ? items.Max(p => p.SequenceNumber) : 1;
            foreach (var item in items)
            {
                if (item.SequenceNumber > 0)
                {
                    var c = item.SequenceNumber / (float)total;
                    item.Color = ColorHelper.Mix(Color.Red, Color.Gold, c);
                }
                else
                {
                    item.Color = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Sequenced items are shown or hidden according to showSequenced, while unsequenced items
        /// are always made visible.
        /// </summary>
        public static void UpdateSequencedVisibility(this IEnumerable<SequencedObject> items, bool showSequenced)
        {
            //Update visibility of objects
            ListTools.SplitByCondition(items, p => p.SequenceNumber > 0, out var sequenced, out var nonSequenced);

            foreach (SequencedObject poly in sequenced)
            {
                poly.Visible = showSequenced;
            }

            foreach (SequencedObject poly in nonSequenced)
            {
                poly.Visible = true;
            }
        }

        /// <summary>
        /// Sorts a copy by number and walks it until a number jumps more than 1 above the previous
        /// one, then returns the previous number plus one. For example, {1, 2, 4} gives 3, {3, 4}
        /// gives 1 and {0, 1, 1, 2} gives 3. Null or empty input gives 1.
        /// </summary>
        public static Int32 FindNextSequenceNumber(this IEnumerable<SequencedObject> items)
        {
            int seqNumber = 0, seqPrev = 0;

            List<SequencedObject> seqList = items != null ? items.ToList() : new List<SequencedObject>();

            if (seqList.Count > 0)
            {
                seqList.Sort((p1, p2) => p1.SequenceNumber.CompareTo(p2.SequenceNumber));

                for (; seqNumber < seqList.Count; seqNumber++)
                {
                    int cur = seqList[seqNumber].SequenceNumber;
                    if (cur - seqPrev > 1)
                        break;
                    seqPrev = cur;
                }
            }

            return seqPrev + 1;
        }

        #endregion
    }
}
