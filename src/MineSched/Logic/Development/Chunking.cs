/*
 * Turns development headings into chunks, optionally trims chunk ends where headings meet, and
 * writes the chunks out as a CSV table, closed wall strings and solids. For each heading, uncut
 * chunks from ChunkingUncut.CreateUncutChunks are shortened at the start and then at the end,
 * split so none is longer than its profile allows, and renumbered, and StringID is then set per
 * heading. Shortening sorts the headings met at each end into those starting there, ending there
 * or passing through, then either puts a mitre cutting plane on the end point or cuts the chunks
 * back to where they leave the other heading's profile. SplitChunk does every cut.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Maths;
using MineSched.Logic.Scheduling;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using SharedGeometryModelWrapper;
using System.Globalization;
using System.Diagnostics;

namespace MineSched.Logic.Development
{
    /// <summary>
    /// Static helpers only; no state is kept between calls, so each pass rebuilds whatever it needs
    /// from the headings and parameters it is given.
    /// </summary>
    public static class Chunking
    {
        /// <summary>
        /// Records a neighbouring heading together with the distance along that heading where it
        /// meets the one being shortened. A default value has a null Heading, which is how
        /// FindMajorHeadings reports that no pair was found.
        /// </summary>
        private struct LengthAlongHeading
        {
            public readonly Heading Heading;
            public readonly double LengthAlong;

            public LengthAlongHeading(Heading heading, double lengthAlong)
            {
                Heading = heading;
                LengthAlong = lengthAlong;
            }
        }

        /// <summary>
        /// Writes nothing when the design has no headings, so no output files are created or
        /// overwritten in that case.
        /// </summary>
        public static void WriteAllChunkedHeadings(Scenario scenario)
        {
            if (scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings.Any())
            {
                WriteChunkedHeadings(scenario, scenario.ScheduleDefinition.DevelopmentSetup.Design.Headings);
            }
        }

        /// <summary>
        /// Runs the whole pipeline for the given headings and writes three outputs into the
        /// scenario's trash folder. Shortening is used only when the scenario's ShortenHeadings
        /// flag is set, and chunks are always limited to their profile's maximum length.
        /// </summary>
        public static void WriteChunkedHeadings(Scenario scenario , IEnumerable<Heading> headings)
        {
            var sd = scenario.ScheduleDefinition;

            var path = SchedulingHelper.EnsureTrashPath(scenario);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            DevelopmentHelper.ReloadAllProfilePoints(scenario);
            var centrelineCache = new CentrelineCache();
            // ToArray runs the lazy CreateChunks iterator once. Without it, each of the three
            // writers would enumerate it again, rebuilding and re-trimming every chunk and
            // reassigning StringIDs each time.
            var chunks = CreateChunks(headings, scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters, ChunkSizing.UseProfileSize, scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ? HeadingShortenMethod.Simple : HeadingShortenMethod.None, centrelineCache).ToArray();

            // The CSV gets every chunk. Walls get only chunks whose geological source is a string
            // or grid model, and solids get only block model chunks, so a chunk with no source
            // appears only in the CSV.
            WriteChunkFile(chunks, Path.Combine(path, "heading_chunks.csv"));
            WriteChunkWalls(scenario, GetChunksWithStringOrGridModel(chunks), Path.Combine(path, "heading_chunks_walls.str"), GeometrySourceTypeInfoManager.DratatoStringFileTypeInfo);
            WriteChunkSolids(scenario, GetChunksWithBlockModel(chunks), Path.Combine(path, "heading_chunks_solids"), null);
            sw.Stop();
            // The time reported covers the profile reload, chunk creation and all three writes,
            // not just wall generation.
            Console.WriteLine("{0:f3} ms generating walls", sw.ElapsedMilliseconds);
        }

        private static Chunk[] GetChunksWithBlockModel(Chunk[] chunks)
        {
            return chunks.Where(c => c.GeologicalSource != null && c.GeologicalSource is BlockModelSource).ToArray();
        }

        private static IEnumerable<Chunk> GetChunksWithStringOrGridModel(Chunk[] chunks)
        {
            return chunks.Where(c => c.GeologicalSource != null && (c.GeologicalSource is StringModelSource || c.GeologicalSource is GridModelSource)).ToArray();
        }


        /// <summary>
        /// Returns the midpoint of the centreline segment that ends at pointIndex, with the index
        /// clamped to the range 1 to last. For example, index 0 becomes 1 and gives the midpoint of
        /// points 0 and 1, and any index past the end gives the midpoint of the last segment. The
        /// centreline needs at least two points.
        /// </summary>
        public static Vector3 GetChunkLocation(Heading h, int pointIndex)
        {
            pointIndex = Math.Max(1, pointIndex);
            pointIndex = Math.Min(h.Centreline.Points.Length - 1, pointIndex);
            return 0.5 * (h.Centreline[pointIndex] + h.Centreline[pointIndex - 1]);
        }

        #region Chunking Heading Creation

        /// <summary>
        /// Builds one solid per chunk and adds it under the chunk's StringID, SegmentID, extra info
        /// and heading name. The optional mapChunk callback receives each chunk with the handle the
        /// writer returned, so a caller can link chunks to the objects written for them.
        /// </summary>
        internal static void PopulateChunkSolids(GeometryFileWriter geometryFileWriter, Scenario scenario, IEnumerable<Chunk> chunks, Action<Chunk, TriobjectHelper> mapChunk = null)
        {

            foreach (var chunk in chunks)
            {
                var solid = WallGeneration.CreateSolid(scenario, chunk);
                var extraInfos = chunk.ExtraInfo;

                var result = geometryFileWriter.AddSolid(solid, chunk.StringID, chunk.SegmentID, extraInfos, chunk.Heading.Name);

                if (mapChunk != null)
                {
                    mapChunk(chunk, result);
                }
            }
        }

        /// <summary>
        /// Adds all solids first and saves once at the end, then disposes the writer. A null
        /// typeInfo is passed on to Save unchanged.
        /// </summary>
        public static void WriteChunkSolids(Scenario scenario, IEnumerable<Chunk> chunks, string pathWithExtension, GeometrySourceTypeInfo typeInfo)
        {
            using (var geometryFileWriter = new GeometryFileWriter("myDataSet"))
            {
                PopulateChunkSolids(geometryFileWriter, scenario, chunks);

                geometryFileWriter.Save(pathWithExtension, typeInfo);
            }
        }



        /// <summary>
        /// Groups chunks by their Heading. Each heading's chunks keep their input order.
        /// </summary>
        private static Dictionary<Heading, Chunk[]> GetChunksByHeading(IEnumerable<Chunk> chunks)
        {
            return chunks.GroupBy(c => c.Heading).ToDictionary(i => i.Key, i => i.ToArray());
        }

        /// <summary>
        /// Returns the first chunk whose end distance (start plus length) matches the given
        /// distance within the Within005 tolerance, or null when none does.
        /// </summary>
        private static Chunk GetChunkEndingOn(this IEnumerable<Chunk> chunks, double distance)
        {
            foreach (var chunk in chunks)
            {
                if (Smidgen.Within005.Equals(chunk.StartDistanceAlongHeading + chunk.Length, distance))
                {
                    return chunk;
                }
            }
            return null;
        }

        /// <summary>
        /// Assigns StringID by heading position, starting at 1. The counter goes up after every
        /// heading, even one that yields no chunks, so three headings where the second is empty
        /// give IDs 1 and 3. Enumeration is lazy, so IDs are set only as the result is read.
        /// </summary>
        public static IEnumerable<Chunk> CreateChunks(IEnumerable<Heading> headings, HeadingParametersBindingList parameters, ChunkSizing size, HeadingShortenMethod method, CentrelineCache lineCleaner)
        {
            int? startingStringId = 1;

            foreach (var h in headings)
            {
                foreach (var c in CreateChunks(h, parameters, size, method, lineCleaner))
                {
                    c.StringID = startingStringId;
                    yield return c;
                }

                ++startingStringId;
            }
        }

        /// <summary>
        /// Order matters here. Trimming runs on the long uncut chunks, and the length limit then
        /// splits what is left. RenumberChunks must run last because split pieces copy the
        /// SegmentID of the chunk they came from.
        /// </summary>
        public static IEnumerable<Chunk> CreateChunks(Heading h, HeadingParametersBindingList parameters, ChunkSizing size, HeadingShortenMethod method, CentrelineCache lineCleaner)
        {
            var chunks = ChunkingUncut.CreateUncutChunks(h, parameters, lineCleaner).ToList();

            ShortenChunksForHeading(chunks, h, parameters, method, lineCleaner);

            if (size == ChunkSizing.UseProfileSize)
            {
                LimitChunksToLength(chunks);
            }

            RenumberChunks(chunks);

            return chunks;
        }

        /// <summary>
        /// Sets SegmentID to 1, 2, 3 and so on in list order, which leaves the IDs gap-free after
        /// chunks are removed or split.
        /// </summary>
        private static void RenumberChunks(List<Chunk> chunks)
        {
            for (int chunkNumber = 0; chunkNumber < chunks.Count; ++chunkNumber)
            {
                chunks[chunkNumber].SegmentID = chunkNumber + 1;
            }
        }


        /// <summary>
        /// Finds the path frame and profile at a distance along another heading. It rebuilds that
        /// heading's uncut chunks, so any trimming of that heading is ignored. It walks their
        /// running lengths until the distance fits: with chunks of 10, 10 and 5, a distance of 14
        /// picks the second chunk at 4 into it. A distance beyond the total falls back to the end
        /// of the last chunk. A heading with no chunks throws on the index.
        /// </summary>
        private static void GetPointOnPathAndProfile(LengthAlongHeading heading, HeadingParametersBindingList parameters, CentrelineCache lineCleaner, out PointOnPath point, out Profile profile)
        {
            var chunksForHeading = ChunkingUncut.CreateUncutChunks(heading.Heading, parameters, lineCleaner).ToArray();
            var relevantChunk = chunksForHeading[chunksForHeading.Length - 1];
            double start = relevantChunk.Length;

            double totalSoFar = 0d;
            foreach (var chunk in chunksForHeading)
            {
                var totalPlusThis = totalSoFar + chunk.Length;

                if (DistanceHelpers.Smidgen.LessOrEqual(heading.LengthAlong, totalPlusThis))
                {
                    relevantChunk = chunk;
                    start = heading.LengthAlong - totalSoFar;
                    break;
                }

                totalSoFar = totalPlusThis;
            }

            point = GetPointAlong(relevantChunk, start);
            profile = relevantChunk.Profile;
        }

        /// <summary>
        /// Distances at or before zero return the first point, and distances at or past the chunk
        /// length return the last point. Otherwise it walks the segments, adding up their lengths
        /// until the distance falls inside one, then interpolates the position within that segment.
        /// The final return covers rounding that leaves the loop without a match.
        /// </summary>
        private static PointOnPath GetPointAlong(Chunk chunk, double lengthInChunk)
        {
            if (DistanceHelpers.Smidgen.LessOrEqual(lengthInChunk, 0))
            {
                return chunk.Points[0];
            }
            else if (DistanceHelpers.Smidgen.GreaterOrEqual(lengthInChunk, chunk.Length))
            {
                return chunk.Points[chunk.Points.Length - 1];
            }

            double total = 0d;
            for (int i = 0; i + 1 < chunk.Points.Length; ++i)
            {
                var this_ = chunk.Points[i];
                var next = chunk.Points[i + 1];

                var dist = (next.Position - this_.Position).Length;
                var newTotal = total + dist;

                if (DistanceHelpers.Smidgen.LessOrEqual(lengthInChunk, newTotal))
                {
                    var fraction = ((lengthInChunk - total) / (newTotal - total));
                    var pos = Vector3.Mix(fraction, this_.Position, next.Position);

                    // Within 1% of either end of the segment, the new position almost coincides
                    // with an existing point. That point's frame is reused there instead of being
                    // derived from three nearly coincident positions.
                    if (fraction < 0.01)
                    {
                        return new PointOnPath()
                        {
                            Position = pos,
                            Up = this_.Up,
                            Forward = this_.Forward,
                            Right = this_.Right,
                            MitreFactor = this_.MitreFactor
                        };
                    }
                    if (fraction > 0.99)
                    {
                        return new PointOnPath()
                        {
                            Position = pos,
                            Up = next.Up,
                            Forward = next.Forward,
                            Right = next.Right,
                            MitreFactor = next.MitreFactor
                        };
                    }


                    // Away from the segment ends, the frame is derived from the segment's two end
                    // points and the new position.
                    return PointOnPath.FromPoints(this_.Position, pos, next.Position);
                }

                total = newTotal;
            }

            return chunk.Points[chunk.Points.Length - 1];
        }

        /// <summary>
        /// Walks backwards so that replacing a chunk with several pieces does not shift the indices
        /// still to be visited. The maximum is floored at 1 so that a zero or tiny profile limit
        /// cannot produce huge piece counts. For example, length 23 with a maximum of 10 gives
        /// ceil(2.3) = 3 pieces of about 7.67 each.
        /// </summary>
        internal static void LimitChunksToLength(List<Chunk> chunks)
        {
            for (int i = chunks.Count - 1; i >= 0; --i)
            {
                var chunk = chunks[i];
                var profileMaxLength = Math.Max(1d, (double)chunk.Profile.MaximumChunkLength);
                if (DistanceHelpers.Smidgen.Greater(chunk.Length, profileMaxLength))
                {
                    var newChunkCount = (int)Math.Ceiling(chunk.Length / profileMaxLength);

                    var replacementChunks = SplitChunk(chunk, newChunkCount).ToArray();

                    chunks.RemoveAt(i);
                    chunks.InsertRange(i, replacementChunks);
                }
            }
        }

        /// <summary>
        /// Builds cut positions at equal fractions of the length. For a length of 30 and 3 pieces,
        /// the array is [0, 10, 20]. The leading 0 is skipped by the splitter because it leaves
        /// nothing to cut. Half the chunk width is used as the tolerance for snapping a cut to an
        /// existing vertex.
        /// </summary>
        internal static IEnumerable<Chunk> SplitChunk(Chunk src, int pieces)
        {
            double[] lengths = new double[pieces];
            for (int i = 1; i < pieces; ++i)
            {
                lengths[i] = i * (src.Length / pieces);
            }
            return SplitChunk(src, lengths, src.Width / 2.0);
        }

        /// <summary>
        /// Cuts a chunk at cumulative distances from its own start, taken in the order given, and
        /// yields one piece per gap plus the remainder. Each piece starts with the last point of
        /// the previous one. A cut within the tolerance of a vertex moves onto that vertex instead
        /// of adding a new point. The tolerance is floored at 0.005. Results are produced lazily,
        /// which is why callers use ToArray.
        /// </summary>
        public static IEnumerable<Chunk> SplitChunk(Chunk src, double[] lengths, double tolerance)
        {
            tolerance = Math.Max(tolerance, 0.005);
            var within = Smidgen.Within0005;

            var points = new List<PointOnPath>();
            points.Add(src.Points[0]);

            int j = 0;
            double total = 0;

            var lassen = new Smidgen(tolerance);

            bool done = false;
            for (int i = 0; i < (lengths.Length + 1); ++i)
            {
                // Gives the distance still to go before the next cut, or for the final pass the
                // rest of the chunk. A repeated cut, or one lower than the cut before it, gives
                // zero or less and is skipped.
                var target = i < lengths.Length ? lengths[i] - total : src.Length - total;

                if (within.LessOrEqual(target, 0d))
                {
                    continue;
                }

                var chunk = new Chunk();

                // Every piece copies the source chunk's identity, profile and size. SegmentID is
                // therefore duplicated across pieces until the list is renumbered.
                chunk.ExtraInfo = src.ExtraInfo;
                chunk.GeologicalSource = src.GeologicalSource;
                chunk.Heading = src.Heading;
                chunk.Height = src.Height;
                chunk.Profile = src.Profile;
                chunk.SegmentID = src.SegmentID;
                chunk.StringID = src.StringID;
                chunk.Width = src.Width;
                chunk.DevelopmentProgressInfo = src.DevelopmentProgressInfo;
                chunk.StartDistanceAlongHeading = total + src.StartDistanceAlongHeading;

                // Keeps only the boundary point left by the previous piece, so that it becomes
                // this piece's first point.
                points.RemoveRange(0, points.Count - 1);

                var nextTotal = total + target;
                // Once this piece reaches the end of the source, done stops any further cutting,
                // and every remaining vertex is appended.
                if (lassen.Equals(nextTotal, src.Length))
                {
                    done = true;
                }

                // Half marks the middle of this piece, measured from the source start. The piece's
                // Centre is set on the segment that straddles it.
                double half = total + target / 2.0;

                for (int k = j + 1; k < src.Points.Length; ++k)
                {
                    var this_ = points[points.Count - 1];
                    var next = src.Points[k];
                    // Total and newTotal are distances from the source chunk's start, measured
                    // along the points actually kept.
                    var newTotal = total + (next.Position - this_.Position).Length;

                    if (within.Less(total, half) && within.LessOrEqual(half, newTotal))
                    {
                        var fraction = ((half - total) / (newTotal - total));
                        chunk.Centre = Vector3.Mix(fraction, this_.Position, next.Position);
                    }

                    // Snapping to the vertex means the piece ends at the vertex distance, not
                    // exactly at the requested cut, so piece lengths can differ from the request
                    // by up to the tolerance.
                    if (!done && lassen.Equals(newTotal, nextTotal))
                    {
                        points.Add(next);
                        total = newTotal;
                        j = k;

                        break;
                    }
                    else if (!done && (lassen.Greater(newTotal, nextTotal)))
                    {
                        var fraction = ((nextTotal - total) / (newTotal - total));
                        // A cut inside a segment stands square to that segment.
                        points.Add(PointOnPath.FromPoints(this_.Position, Vector3.Mix(fraction, this_.Position, next.Position), next.Position));

                        total = nextTotal;
                        // Setting j to k minus one makes the next piece resume on this same source
                        // segment, starting from the new cut point.
                        j = k - 1;
                        break;
                    }
                    else
                    {
                        // This vertex lies before the cut, so it belongs wholly to this piece.
                        points.Add(next);
                        total = newTotal;
                    }
                }

                chunk.Points = points.ToArray();

                // Subtracts this piece's start offset from the running distance to get its length.
                chunk.Length = total - chunk.StartDistanceAlongHeading + src.StartDistanceAlongHeading;
                // Mass and volume are shared out by length. A 5 m piece of a 20 m chunk with mass
                // 100 gets 25.
                chunk.Mass = (chunk.Length * src.Mass) / src.Length;
                chunk.Volume = (chunk.Length * src.Volume) / src.Length;

                yield return chunk;
            }
        }

        /// <summary>
        /// Cuts chunks at distances measured along the whole heading. Only distances strictly
        /// inside a chunk are used, and they are converted to distances from that chunk's start.
        /// The tolerance of 0 is raised to 0.005 by SplitChunk, so cuts land almost exactly. Pieces
        /// keep their source SegmentID, and this method does not renumber them.
        /// </summary>
        internal static void SliceChunksIntoPieces(this List<Chunk> chunks, double[] lengths)
        {
            var result = new List<Chunk>();

            foreach (var chunk in chunks)
            {
                double chunkStartLength = chunk.StartDistanceAlongHeading;
                double chunkEndLength = chunk.StartDistanceAlongHeading + chunk.Length;
                var lengthsInThisChunk = lengths
                    .Where(l => l > chunkStartLength && l < chunkEndLength)
                    .Select(l => l - chunkStartLength).ToArray();

                if (lengthsInThisChunk.Length > 0)
                {
                    var pieces = SplitChunk(chunk, lengthsInThisChunk, 0);
                    result.AddRange(pieces);
                }
                else
                {
                    result.Add(chunk);
                }
            }

            // Replaces the list contents in place, so callers holding this list see the sliced
            // chunks.
            chunks.Clear();
            chunks.AddRange(result);
        }

        /// <summary>
        /// Selects chunks by their midpoint, in a half-open range with tolerance. A chunk starting
        /// at 8 with length 4 has its middle at 10, so it belongs to [10, 20) and not to [0, 10).
        /// </summary>
        internal static IEnumerable<Chunk> FindChunksBetweenLengths(this List<Chunk> chunks, double from, double to)
        {
            foreach (var chunk in chunks)
            {
                var middle = chunk.StartDistanceAlongHeading + chunk.Length / 2.0;

                if (DistanceHelpers.Smidgen.GreaterOrEqual(middle, from) && DistanceHelpers.Smidgen.Less(middle, to))
                {
                    yield return chunk;
                }
            }
        }

        #endregion Chunking Heading Creation

        #region Writing Format

        /// <summary>
        /// Each wall outline is closed by repeating its first point. A chunk whose wall comes back
        /// empty is skipped and not passed to mapChunk. A null StringID is written as 0.
        /// </summary>
        internal static void PopulateChunkWalls(StringFileWriter writer, Scenario scenario, IEnumerable<Chunk> chunks, Action<Chunk, StringHelper> mapChunk = null)
        {
            foreach (var chunk in chunks)
            {
                var wall = WallGeneration.CreateWall(scenario, chunk).ToList();
                if (wall.Any())
                {
                    wall.Add(wall.First());

                    var extraInfos = chunk.ExtraInfo;
                    var result = writer.AddString(chunk.StringID.GetValueOrDefault(), wall, extraInfos: extraInfos);

                    if (mapChunk != null)
                    {
                        mapChunk(chunk, result);
                    }
                }
            }
        }

        /// <summary>
        /// All walls are added before the single save, and the writer is disposed afterwards.
        /// </summary>
        public static void WriteChunkWalls(Scenario scenario, IEnumerable<Chunk> chunks, string path, GeometrySourceTypeInfo geometrySourceType)
        {
            using (var writer = new StringFileWriter("wallchunkwriter"))
            {
                PopulateChunkWalls(writer, scenario, chunks);

                writer.Save(path, geometrySourceType);
            }
        }

        /// <summary>
        /// The format arguments are X, Y, Z, but the placeholders emit them in the order id, Y, X,
        /// Z.
        /// </summary>
        private static void WritePoint(TextWriter f, int? stringId, Vector3 pos)
        {
            f.WriteLine("{0}, {2:f3}, {1:f3}, {3:f3}, ", stringId, pos.X, pos.Y, pos.Z);
        }

        /// <summary>
        /// Uses the same column order as the other overload and appends the description fields
        /// joined by a comma and a space.
        /// </summary>
        private static void WritePoint(TextWriter f, int? stringId, Vector3 pos, string[] descriptionFields)
        {
            f.WriteLine("{0}, {2:f3}, {1:f3}, {3:f3}, {4}", stringId, pos.X, pos.Y, pos.Z, String.Join(", ", descriptionFields));
        }

        /// <summary>
        /// Overwrites the file as UTF-8 without a byte order mark and writes no header. Columns are
        /// heading name, a running index from 1 across all headings, centre X, Y and Z, start,
        /// length, volume, mass, StringID, SegmentID, source name, profile minimum and maximum
        /// height, and extra info. Extra info is joined with commas, so rows can have different
        /// numbers of fields.
        /// </summary>
        private static void WriteChunkFile(IEnumerable<Chunk> chunks, string path)
        {
            using (var f = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                int i = 0;
                foreach (var c in chunks)
                {
                    // Coordinates, start and length are fixed to three decimals. Volume and mass
                    // use default formatting, while the profile heights use the invariant culture.
                    f.WriteLine("{0},{1},{2:f3},{3:f3},{4:f3},{5:f3},{6:f3},{7},{8},{9},{10},{11},{12},{13},{14}",
                        c.Heading.Name,
                        ++i,
                        c.Centre.X, c.Centre.Y, c.Centre.Z,
                        c.StartDistanceAlongHeading, c.Length,
                        c.Volume, c.Mass,
                        c.StringID,
                        c.SegmentID,
                        c.GeologicalSource != null ? c.GeologicalSource.Name : string.Empty,
                        c.Profile.MinHeight.HasValue ? c.Profile.MinHeight.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
                        c.Profile.MaxHeight.HasValue ? c.Profile.MaxHeight.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
                        c.ExtraInfo != null? String.Join(", ", c.ExtraInfo) : String.Empty);
                }
            }
        }

        #endregion Writing Format

        #region Writing Chunk Centelines

        /// <summary>
        /// Writes each chunk's own points as an open string, without repeating the first point.
        /// Every chunk is written, even one with no points.
        /// </summary>
        internal static void PopulateChunkCentrelines(StringFileWriter writer, IEnumerable<Chunk> chunks, Action<Chunk, StringHelper> mapChunk = null)
        {
            foreach (var chunk in chunks)
            {
                var wall = chunk.Points.Select(s => s.Position);

                var extraInfos = chunk.ExtraInfo;
                var result = writer.AddString(chunk.StringID.GetValueOrDefault(), wall, extraInfos: extraInfos);

                if (mapChunk != null)
                {
                    mapChunk(chunk, result);
                }
            }
        }

        public static void WriteChunkCentreline(Scenario scenario, IEnumerable<Chunk> chunks, string path, GeometrySourceTypeInfo geometrySourceType)
        {
            using (var writer = new StringFileWriter("writecenterline"))
            {
                PopulateChunkCentrelines(writer, chunks);

                writer.Save(path, geometrySourceType);
            }
        }

        #endregion Writing Chunks

        #region Shorten Chunks To Butt Headings

        /// <summary>
        /// Shortens the start before the end. Renumbering always runs, even when the method is None
        /// and nothing is trimmed.
        /// </summary>
        public static void ShortenChunksForHeading(this List<Chunk> chunks, Heading h, HeadingParametersBindingList parameters, HeadingShortenMethod method, CentrelineCache lineCleaner)
        {

            if (method != HeadingShortenMethod.None)
            {
                ModifyStartOfHeading(chunks, h, parameters, lineCleaner);
                
                ModifyEndOfHeading(chunks, h, parameters, lineCleaner);
            }

            RenumberChunks(chunks);
        }

        /// <summary>
        /// Picks one treatment for the end of h from what meets it. With one heading passing
        /// through, h is trimmed back to that heading's profile. With one heading starting there
        /// and no other heading ending there, h gets a mitre plane. With a single touch, the two
        /// headings either butt or one of them is trimmed. Junctions of up to four headings mitre
        /// or trim against the best-aligned pair. Anything else is left untouched.
        /// </summary>
        internal static void ModifyEndOfHeading(this List<Chunk> chunks, Heading h, HeadingParametersBindingList parameters, CentrelineCache lineCleaner)
        {
            List<LengthAlongHeading> startingHeadings;
            List<LengthAlongHeading> endingHeadings;
            List<LengthAlongHeading> passingThrough;

            // Get which headings are passing through this one
            GetHeadingsAtEnd(h, out startingHeadings, out endingHeadings, out passingThrough);

            // If one heading passes through then this the miter between that heading and this one, there is no juncture
            if (passingThrough.Count == 1)
            {
                PointOnPath pointForSelectedHeading;
                Profile profileForSelectedprofile;

                GetPointOnPathAndProfile(passingThrough[0], parameters, lineCleaner, out pointForSelectedHeading, out profileForSelectedprofile);
                TrimEndOfChunks(chunks, pointForSelectedHeading, profileForSelectedprofile);
            }
            // If only one heading is on either side then this is just a simple miter
            else if (startingHeadings.Count == 1 && endingHeadings.Count == 1)
            {
                PointOnPath pointForStartingHeading;
                PointOnPath pointForEndingHeading;
                Profile profileForStartingHeading;

                GetPointOnPathAndProfile(startingHeadings[0], parameters, lineCleaner, out pointForStartingHeading, out profileForStartingHeading);

                var endingChunk = chunks[chunks.Count - 1];
                pointForEndingHeading = endingChunk.Points[endingChunk.Points.Length - 1];

                // Only a bend gentler than 60 degrees gets a mitre. A sharper meeting at a single
                // start leaves the end of h unchanged.
                if (ShouldMiterStraight(ref pointForStartingHeading, ref pointForEndingHeading) && endingChunk.AllowTrimming())
                {
                    chunks[chunks.Count - 1].Points[chunks[chunks.Count - 1].Points.Length - 1].CuttingPlane = CheckPlane(CalculateHalfPlane(pointForStartingHeading, endingChunk.Points[endingChunk.Points.Length - 1]));
                }
            }
            else if (h.TouchingAtEnd.Count == 1) //end joins to end
            {
                Heading headingToTrim;

                // Two ending headings means the touching heading also ends here (h plus the other
                // one). Otherwise h meets the other heading's start or middle and is the one
                // trimmed.
                if (endingHeadings.Count == 2) //headings actually join ends of h and other heading
                {
                    var headingA = h;
                    var headingB = h.TouchingAtEnd[0].First;

                    if (AreButtingAtEnds(headingA, headingB))
                    {
                        // We should miter the end of this heading because it joins with the tail end of another heading.
                        PointOnPath otherPoint;
                        Profile otherProfile;

                        // Takes the frame at the very end of the other heading, which is the point
                        // where the two headings butt.
                        GetPointOnPathAndProfile(new LengthAlongHeading(headingB, headingB.Length), parameters, lineCleaner, out otherPoint, out otherProfile);
                        var endingChunk = chunks[chunks.Count - 1];
                        var point = endingChunk.Points[endingChunk.Points.Length - 1];

                        if (endingChunk.AllowTrimming())
                        {
                            // Flipping the other heading's end frame makes it look like a heading
                            // leaving the joint, which is the form CalculateHalfPlane expects for
                            // its first argument. The plane then bisects the two ends.
                            otherPoint.Forward *= -1;
                            otherPoint.Right *= -1;
                            chunks[chunks.Count - 1].Points[chunks[chunks.Count - 1].Points.Length - 1].CuttingPlane = CheckPlane(CalculateHalfPlane(otherPoint, endingChunk.Points[endingChunk.Points.Length - 1]));
                        }

                        // A null heading here means the butting ends were mitred, and nothing more
                        // is trimmed.
                        headingToTrim = null;
                    }
                    else
                        headingToTrim = GetWhichHeadingToTrim(a: headingA, b: headingB);
                }
                else
                    headingToTrim = h;

                // Only h is trimmed in this pass. If the other heading was chosen, its own pass
                // trims it.
                if (ReferenceEquals(headingToTrim, h))
                {
                    PointOnPath point;
                    Profile profile;

                    // The trim uses the other heading's frame and profile at the distance where h
                    // touches it.
                    GetPointOnPathAndProfile(new LengthAlongHeading(h.TouchingAtEnd[0].First, h.TouchingAtEnd[0].Second), parameters, lineCleaner, out point, out profile);
                    TrimEndOfChunks(chunks, point, profile);
                }
            }
            else if (startingHeadings.Count > 1 || endingHeadings.Count > 1)
            {
                // Junctions with more than four headings in total are left as they are.
                if (startingHeadings.Count + endingHeadings.Count <= 4)
                {
                    LengthAlongHeading majorEnding, majorStarting;
                    FindMajorHeadings(endingHeadings, startingHeadings, out majorEnding, out majorStarting);

                    if (majorStarting.Heading != null)
                    {
                        PointOnPath pointForMajorHeading;
                        Profile profileForMajorHeading;

                        GetPointOnPathAndProfile(majorStarting, parameters, lineCleaner, out pointForMajorHeading, out profileForMajorHeading);

                        var endingChunk = chunks[chunks.Count - 1];
                        var pointForEndingHeading = endingChunk.Points[endingChunk.Points.Length - 1];
                        
                        // When h is the major ending heading and bends less than 135 degrees into
                        // the major starting heading, it gets a mitre. Any other heading ending at
                        // this junction is trimmed back to the major starting heading instead.
                        if (ReferenceEquals(h, majorEnding.Heading) && ShouldMiterMultiple(ref pointForEndingHeading, ref pointForMajorHeading))
                        {
                            if (endingChunk.AllowTrimming())
                            {
                                chunks[chunks.Count - 1].Points[chunks[chunks.Count - 1].Points.Length - 1].CuttingPlane = CheckPlane(CalculateHalfPlane(pointForMajorHeading, endingChunk.Points[endingChunk.Points.Length - 1]));
                            }
                        }
                        else if (!ReferenceEquals(h, majorEnding.Heading))
                        {
                            TrimEndOfChunks(chunks, pointForMajorHeading, profileForMajorHeading);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Discards a plane with any NaN component and returns null, so the point is left without a
        /// cutting plane instead of carrying an invalid one.
        /// </summary>
        private static Plane? CheckPlane(Plane? plane)
        {
            if (plane != null)
            {
                var bad = double.IsNaN(plane.Value.X) || double.IsNaN(plane.Value.Y) || double.IsNaN(plane.Value.Z) || double.IsNaN(plane.Value.D);
                if (bad)
                {
                    return null;
                }
            }

            return plane;
        }

        /// <summary>
        /// Mirrors ModifyEndOfHeading for the first point of the first chunk. One difference: when
        /// the single pair bends by 60 degrees or more, or trimming is not allowed, the start of h
        /// is trimmed back to the heading ending there instead of being left unchanged.
        /// </summary>
        internal static void ModifyStartOfHeading(this List<Chunk> chunks, Heading h, HeadingParametersBindingList parameters, CentrelineCache lineCleaner)
        {
            List<LengthAlongHeading> startingHeadings;
            List<LengthAlongHeading> endingHeadings;
            List<LengthAlongHeading> passingThrough;

            // Get which headings are passing through this one
            GetHeadingsAtStart(h, out endingHeadings, out startingHeadings, out passingThrough);

            // If one heading passes through then this the miter between that heading and this one, there is no juncture
            if (passingThrough.Count == 1)
            {
                PointOnPath pointForSelectedHeading;
                Profile profileForSelectedprofile;

                GetPointOnPathAndProfile(passingThrough[0], parameters, lineCleaner, out pointForSelectedHeading, out profileForSelectedprofile);
                TrimStartOfChunks(chunks, pointForSelectedHeading, profileForSelectedprofile);
            }
            // If only one heading is on either side then this is just a simple miter
            else if (endingHeadings.Count == 1 && startingHeadings.Count == 1)
            {
                PointOnPath pointForEndingHeading;
                Profile profileForEndingHeading;

                GetPointOnPathAndProfile(endingHeadings[0], parameters, lineCleaner, out pointForEndingHeading, out profileForEndingHeading);
                // The dot product takes the first frame of h, and the frame at the end of the
                // heading ending here.
                if (ShouldMiterStraight(ref chunks[0].Points[0], ref pointForEndingHeading) && chunks[0].AllowTrimming())
                {
                    chunks[0].Points[0].CuttingPlane = CheckPlane(CalculateHalfPlane(pointForEndingHeading, chunks[0].Points[0]));
                }
                else
                    TrimStartOfChunks(chunks, pointForEndingHeading, profileForEndingHeading);
            }
            else if (h.AutoPredecessors.Count == 1 && endingHeadings.Count <= 1 && startingHeadings.Count == 1) //start joins to end
            {
                var otherHeading = h.AutoPredecessors[0];

                PointOnPath otherPoint;
                Profile otherProfile;

                GetPointOnPathAndProfile(new LengthAlongHeading(otherHeading.First, otherHeading.Second), parameters, lineCleaner, out otherPoint, out otherProfile);
                TrimStartOfChunks(chunks, otherPoint, otherProfile);
            }
            else if (startingHeadings.Count > 1 || endingHeadings.Count > 1)
            {
                if (startingHeadings.Count + endingHeadings.Count <= 4)
                {
                    LengthAlongHeading majorEnding, majorStarting;
                    FindMajorHeadings(endingHeadings, startingHeadings, out majorEnding, out majorStarting);

                    // MajorEnding is null only when no pair was found, and then the start of h is
                    // left untouched.
                    if (majorEnding.Heading != null)
                    {
                        PointOnPath pointForMajorHeading;
                        Profile profileForMajorHeading;

                        GetPointOnPathAndProfile(majorEnding, parameters, lineCleaner, out pointForMajorHeading, out profileForMajorHeading);
                        // If h is the major starting heading and the bend is under 135 degrees,
                        // the start is mitred. Every other case trims the start back to the major
                        // ending heading.
                        if (ReferenceEquals(h, majorStarting.Heading) && ShouldMiterMultiple(ref chunks[0].Points[0], ref pointForMajorHeading) && chunks[0].AllowTrimming())
                        {
                            var endingChunk = chunks[0];
                            chunks[0].Points[0].CuttingPlane = CheckPlane(CalculateHalfPlane(pointForMajorHeading, endingChunk.Points[0]));
                        }
                        else
                            TrimStartOfChunks(chunks, pointForMajorHeading, profileForMajorHeading);
                    }
                }

            }
        }

        /// <summary>
        /// Matches by reference, so two distinct Heading objects never count as the same entry.
        /// </summary>
        private static bool Contains(this IEnumerable<LengthAlongHeading> elems, Heading h)
        {

            foreach (var elem in elems)
            {

                if (ReferenceEquals(elem.Heading, h))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps the first distance recorded for a heading. Later entries for the same heading are
        /// ignored.
        /// </summary>
        private static void AddUnique(this List<LengthAlongHeading> list, Heading h, double lengthAlong)
        {
            if (!list.Contains(h))
            {
                list.Add(new LengthAlongHeading(h, lengthAlong));
            }
        }
         
        /// <summary>
        /// Classifies headings at the end of h. Second is a distance along the predecessor of each
        /// pair. A successor attached at the length of h starts here. A predecessor of such a
        /// successor that is attached at its own length ends here. For TouchingAtEnd, Second is the
        /// distance along the other heading: at its length it ends here, at 0 it starts here, and
        /// anything else passes through.
        /// </summary>
        private static void GetHeadingsAtEnd(Heading h, out List<LengthAlongHeading> startingHeadings, out List<LengthAlongHeading> endingHeadings, out List<LengthAlongHeading> passingThrough)
        {
            startingHeadings = new List<LengthAlongHeading>();
            endingHeadings = new List<LengthAlongHeading>();
            passingThrough = new List<LengthAlongHeading>();

            // Get all the headings that are connated at the end of this heading
            foreach (var accross in h.AutoSuccesors)
            {
                if (DistanceHelpers.Smidgen.Equals(accross.Second, h.Length))
                {
                    startingHeadings.AddUnique(accross.First, 0);
                }
            }

            // Get all the headings that are connates at the end and middle of other headings
            if (startingHeadings.Count >= 1)
            {
                foreach (var heading in startingHeadings)
                {

                    foreach (var accross in heading.Heading.AutoPredecessors)
                    {
                        if (DistanceHelpers.Smidgen.Equals(accross.Second, accross.First.Length))
                        {
                            endingHeadings.AddUnique(accross.First, accross.First.Length);
                        }
                    }
                }
            }

            // Other touching points
            foreach (var accross in h.TouchingAtEnd)
            {
                if (DistanceHelpers.Smidgen.Equals(accross.Second, accross.First.Length))
                {
                    endingHeadings.AddUnique(accross.First, accross.First.Length);
                }
                else if (DistanceHelpers.Smidgen.Equals(accross.Second, 0.0))
                {
                    startingHeadings.AddUnique(accross.First, accross.Second);
                }
                else
                {
                    passingThrough.AddUnique(accross.First, accross.Second);
                }
            }

            // Adds h last, so that the ending list always contains it and junction code can
            // compare h against the other headings that end here.
            endingHeadings.AddUnique(h, h.Length);
        }

        /// <summary>
        /// Compares the dot product of the two forward vectors with cos 60 degrees, which is 0.5,
        /// assuming unit vectors. A 45 degree bend gives about 0.707 and is mitred; a 90 degree
        /// bend gives 0 and is not.
        /// </summary>
        private static bool ShouldMiterStraight(ref PointOnPath pointForStartingHeading, ref PointOnPath pointForEndingHeading)
        {
            return (pointForEndingHeading.Forward.Dot(pointForStartingHeading.Forward) > Math.Cos(60.0 * Math.PI / 180.0));
        }

        /// <summary>
        /// The threshold is cos 135 degrees, about -0.707, so any bend under 135 degrees qualifies.
        /// </summary>
        private static bool ShouldMiterMultiple(ref PointOnPath pointForStartingHeading, ref PointOnPath pointForEndingHeading)
        {
            return pointForEndingHeading.Forward.Dot(pointForStartingHeading.Forward) > Math.Cos(135.0 * Math.PI / 180.0);
        }

        /// <summary>
        /// Chooses which of two meeting headings to trim, and returns null when neither should be.
        /// The incline is taken from the first centreline segment of each heading and needs at
        /// least two points.
        /// </summary>
        private static Heading GetWhichHeadingToTrim(Heading a, Heading b)
        {
            // Always trim the shaft
            if (a.IsShaft() && !b.IsShaft())
            {
                return a;
            }
            else if (b.IsShaft() && !a.IsShaft())
            {
                return b;
            }

            // Check for back to back battens - dont trim anything
            if (AreButtingAtEnds(a, b))
            {
                return null;
            }

            double inclineA, inclineB;

            inclineA = (a.Centreline.Points[1] - a.Centreline.Points[0]).InclineDegrees;
            inclineB = (b.Centreline.Points[1] - b.Centreline.Points[0]).InclineDegrees;

            // Trim either the steeper one, or the smallest
            if (Smidgen.Within05.Less(Math.Abs(inclineA), Math.Abs(inclineB)))
            {
                return b;
            }
            else if (Smidgen.Within05.Equals(Math.Abs(inclineA), Math.Abs(inclineB)))
            {
                if (a.Length > b.Length || a.Name.CompareTo(b.Name) > 0)
                {
                    return b;
                }
                else
                {
                    return a;
                }
            }

            return a;
        }

        /// <summary>
        /// Compares the directions of the last segments of the two centrelines, which need at least
        /// two points each. The headings count as butting when the angle between those directions
        /// is over 120 degrees; exactly opposite directions give 180, and 180 minus 180 is 0, which
        /// is under 60. A shaft never counts as butting.
        /// </summary>
        private static bool AreButtingAtEnds(Heading a, Heading b)
        {

            // Check for back to back battens - dont trim anything
            if (a.IsShaft() || b.IsShaft())
            {
                return false;
            }

            var aPoint = a.Centreline.Points[a.Centreline.Points.Length - 1];

            // Get the last forward vector of the A line
            var aForward = ((aPoint - a.Centreline.Points[a.Centreline.Points.Length - 2])).Normalised();

            // Get the last forward vector of the B line
            var bForward = ((b.Centreline.Points[b.Centreline.Points.Length - 1] - b.Centreline.Points[b.Centreline.Points.Length - 2])).Normalised();


            return (180.0 - Vector3.AngleBetween(aForward, bForward)) < 60.0;
        }

        /// <summary>
        /// Picks the ending and starting pair whose end and start forward vectors are most closely
        /// aligned. The first pair found wins a tie. Because a pair must beat an initial -1,
        /// exactly opposite pairs are never chosen, and empty lists leave both outputs at their
        /// default with a null Heading.
        /// </summary>
        private static void FindMajorHeadings(List<LengthAlongHeading> endingHeadings, List<LengthAlongHeading> startingHeadings, out LengthAlongHeading majorEnding, out LengthAlongHeading majorStarting)
        {
            majorEnding = new LengthAlongHeading();
            majorStarting = new LengthAlongHeading();

            var globalLargestDotProduct = -1d;

            foreach (var endHeading in endingHeadings)
            {
                var a = PointOnPath.FromPoints(endHeading.Heading).Last();
                foreach (var beginHeading in startingHeadings)
                {
                    var b = PointOnPath.FromPoints(beginHeading.Heading).First();

                    var dotProduct = a.Forward.Dot(b.Forward);
                    if (dotProduct > globalLargestDotProduct)
                    {

                        majorStarting = beginHeading;
                        majorEnding = endHeading;
                        globalLargestDotProduct = dotProduct;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies headings at the start of h. A predecessor attached at its own length ends
        /// here, and one attached part way along is passing through. Only the first ending
        /// heading's successors are scanned for other headings that start at its end. H itself is
        /// then added as a starting heading.
        /// </summary>
        private static void GetHeadingsAtStart(Heading h, out List<LengthAlongHeading> endingHeadings, out List<LengthAlongHeading> startingHeadings, out List<LengthAlongHeading> passingThrough)
        {
            endingHeadings = new List<LengthAlongHeading>();
            startingHeadings = new List<LengthAlongHeading>();
            passingThrough = new List<LengthAlongHeading>();

            // Get all the headings that are connated at the front of this heading
            foreach (var accross in h.AutoPredecessors)
            {
                if (DistanceHelpers.Smidgen.Equals(accross.Second, accross.First.Length))
                {
                    endingHeadings.AddUnique(accross.First, accross.First.Length);
                }
                else
                {
                    passingThrough.AddUnique(accross.First, accross.Second);
                }
            }

            if (endingHeadings.Count >= 1)
            {
                foreach (var accross in endingHeadings[0].Heading.AutoSuccesors)
                {
                    if (DistanceHelpers.Smidgen.Equals(accross.Second, endingHeadings[0].Heading.Length))
                    {
                        startingHeadings.AddUnique(accross.First, 0);
                    }
                }
            }

            startingHeadings.AddUnique(h, 0);
        }

        /// <summary>
        /// Builds the cut plane through the position of startPoint. When the two directions
        /// continue straight on (the reversed forward is at 180 degrees to the other), the plane
        /// stands square to the direction. When both up vectors are near vertical, the directions
        /// are flattened onto the horizontal, giving a vertical cut. Example: outgoing north
        /// (0,1,0) and h heading east (1,0,0) give the bisector (0.707,-0.707,0) and the normal
        /// (-0.707,-0.707,0), which is a 45 degree mitre.
        /// </summary>
        private static Plane? CalculateHalfPlane(PointOnPath endPoint, PointOnPath startPoint)
        {
            var _startDirection = -1d * endPoint.Forward;
            var _endDirection = startPoint.Forward;

            var axis = new Vector3(0.0, 0.0, 0.0);
            var angle = Vector3.AngleBetween(_startDirection, _endDirection);

            if (Smidgen.Within05.Equals(180, angle))
            {
                return new Plane(_endDirection, startPoint.Position);
            }

            if (endPoint.Up.Z > 0.9 && startPoint.Up.Z > 0.9)
            {
                axis = new Vector3(0, 0, 1);

                _startDirection.Z = 0;
                _endDirection.Z = 0;

                _startDirection = _startDirection.Normalised();
                _endDirection = _endDirection.Normalised();
            }
            else
            {
                axis = Vector3.Cross(_startDirection, _endDirection);
            }

            // The angle is measured again because flattening can bring the two directions into
            // line.
            angle = Vector3.AngleBetween(_startDirection, _endDirection);

            if (Smidgen.Within05.Equals(180, angle))
            {
                return new Plane(_endDirection, startPoint.Position);
            }

            var result = (_startDirection + _endDirection).Normalised();

            var normal = Vector3.Cross(result, axis);

            return new Plane(normal, startPoint.Position);
        }

        /// <summary>
        /// A segment lies on the plane when its start is within 0.001 of it and its direction is 86
        /// to 94 degrees from the normal. The trimming code exempts a chunk whose run lies on a
        /// face, so it is not treated as lying outside that face.
        /// </summary>
        internal static bool IsOnAndAlong(Plane plane, Segment segment)
        {
            bool retn = false;

            var on = Math.Abs(plane.Distance(segment.P0)) < 0.001;

            if (on)
            {
                var angle = Math.Abs(Vector3.AngleBetween(plane.Normal, segment.Direction));

                if (Smidgen.Within00005.GreaterOrEqual(angle, 90 - 4.0)
                    && Smidgen.Within00005.LessOrEqual(angle, 90 + 4.0))
                {
                    retn = true;
                }
            }

            return on && retn;
        }

        /// <summary>
        /// Trims the start of the chunk list back to where it leaves the other heading's profile.
        /// Four planes bound that profile's cross-section around point, running along its
        /// direction: sideways at PointsMin.X and PointsMax.X along the cross product of Forward
        /// and Up, and vertically at PointsMin.Y and PointsMax.Y along Up. Distance is negative
        /// inside and zero or positive on or outside each plane.
        /// </summary>
        private static void TrimStartOfChunks(List<Chunk> chunks, PointOnPath point, Profile profile)
        {
            if (profile == null)
                return;

            var forwards = Vector3.Cross(point.Forward, point.Up).Normalised();
            var backwards = -1 * forwards;

            var width = profile.PointsMin;
            var height = profile.PointsMax;

            var left = new Plane(backwards, point.Position - width.X * backwards);
            var right = new Plane(forwards, point.Position + height.X * forwards);
            var top = new Plane(Vector3.Cross(point.Right, point.Forward), point.Position + height.Y * point.Up);
            var bottom = new Plane(-1 * Vector3.Cross(point.Right, point.Forward), point.Position + width.Y * point.Up);

            // Throws when the side planes are not PointsMin.X and PointsMax.X from point, within
            // 0.1. Nothing in this class catches the exception.
            if (!Smidgen.Within(0.1).Equals(width.X, left.Distance(point.Position))
                || !Smidgen.Within(0.1).Equals(height.X, -right.Distance(point.Position)))
                throw new Exception("Invalid point, point must be in middle of left and right plane.");

            for (int i = 0; i < chunks.Count; ++i)
            {
                var chunk = chunks[i];

                // Stops at the first chunk whose profile shape does not allow trimming, leaving it
                // and every later chunk as they are.
                if (!chunk.AllowTrimming())
                {
                    return;
                }

                var p = chunk.Points[0];
                var m = p.Position;

                // M is the centre of this chunk's profile at its first point, offset by the
                // midpoint of PointsMin and PointsMax in the local Right and Up axes.
                var diff = 0.5 * (chunk.Profile.PointsMin + chunk.Profile.PointsMax);

                m += diff.X * p.Right + diff.Y * p.Up;

                var segment = new Segment(m, m + chunk.Points[0].Forward);
                var leftPlaneOn = IsOnAndAlong(left, segment);
                var rightPlaneOn = IsOnAndAlong(right, segment);
                var topPlaneOn = IsOnAndAlong(top, segment);
                var bottomPlaneOn = IsOnAndAlong(bottom, segment);

                // If the profile centre already sits outside a side or the top, this chunk starts
                // clear of the other heading and nothing more is cut. Sitting below the bottom
                // ends the trim without cutting.
                if ((!leftPlaneOn && left.Distance(m) >= 0.0) || (!rightPlaneOn && right.Distance(m) >= 0.0) || (!topPlaneOn && top.Distance(m) >= 0.0))
                {
                    break;
                }
                if ((!bottomPlaneOn && bottom.Distance(m) >= 0.0))
                {
                    return;
                }

                bool leftAndRight = !leftPlaneOn && !rightPlaneOn;
                bool topAndBottom = !topPlaneOn && !bottomPlaneOn;

                // Exit distances are measured along the offset profile centre, and only through
                // plane pairs that the chunk does not lie along.
                var loc = leftAndRight ? FindIntersection(left, right, chunk.Points, diff) : null;
                var loc2 = topAndBottom ? FindIntersection(top, bottom, chunk.Points, diff) : null;

                if (loc != null || loc2 != null)
                {
                    // The same exits are measured again along the bare centreline. Those distances
                    // are used for the cut whenever they exist, and the offset ones are the
                    // fallback.
                    var loc1Distance = leftAndRight ? FindIntersection(left, right, chunk.Points, new Vector3()) : null;
                    var loc2Distance = topAndBottom ? FindIntersection(top, bottom, chunk.Points, new Vector3()) : null;

                    double length;
                    Vector3 normal;

                    if (loc != null)
                    {
                        length = (loc1Distance ?? loc).Value;
                        normal = right.Normal;
                    }
                    else
                    {
                        length = (loc2Distance ?? loc2).Value;
                        normal = top.Normal;
                    }

                    // A top or bottom exit that comes before the side exit decides the cut, and
                    // the cutting plane then takes the top plane's normal.
                    if (loc2 != null && loc2 < length)
                    {
                        normal = top.Normal;
                        length = loc2Distance ?? loc2 ?? loc ?? 0;
                    }

                    var splittedChunks = SplitChunk(chunk, new[] { length }, chunk.Width / 5.0).ToArray();

                    // Chunks before this one lie inside the other heading and are dropped. The
                    // last split piece then takes the place of the chunk that was cut.
                    chunks.RemoveRange(0, i);

                    chunks[0] = splittedChunks[splittedChunks.Length - 1];

                    chunks[0].Points[0].CuttingPlane = CheckPlane(new Plane(normal, chunks[0].Points[0].Position));

                    break;
                }
            }
        }

        /// <summary>
        /// Returns false as soon as the point lies outside any plane by more than tolerance.
        /// Otherwise it reports, among planes the point lies on, the one whose normal has the
        /// largest product with direction above 0.05. Planes after an early stop are not examined.
        /// </summary>
        private static bool GetOnOrInside(Vector3 point, Vector3 direction, out Plane? onPlane, params Plane[] planes)
        {
            bool none = false;
            onPlane = new Plane?();

            var largest = 0.05;

            foreach (var plane in planes)
            {
                var dot = plane.Normal * direction;

                if (dot > 0.05 &&
                    Smidgen.Within00005.Equals(0, plane.Distance(point)))
                {
                    if (dot > largest)
                    {
                        onPlane = plane;
                        largest = dot;
                    }
                }
                else if (Smidgen.Within00005.Greater(plane.Distance(point), 0))
                {
                    none = true;
                    break;
                }
            }

            return !none;
        }

        /// <summary>
        /// A chunk with no profile never allows trimming.
        /// </summary>
        private static bool AllowTrimming(this Chunk chunk)
        {
            if (chunk.Profile != null)
                return chunk.Profile.AllowTrimming();

            return false;
        }

        /// <summary>
        /// Allows trimming only when width divided by height is between 0.2 and 5, ends included. A
        /// 5 by 4 profile passes; a 6 by 1 profile, ratio 6, does not.
        /// </summary>
        private static bool AllowTrimming(this Profile profile)
        {
            var width = profile.Width;
            var height = profile.Height;

            if (((width / height) > 5.0) || ((width / height) < 0.2))
                return false;

            return true;
        }

        /// <summary>
        /// Mirrors TrimStartOfChunks from the far end. It walks chunks backwards, tests the profile
        /// centre at each chunk's last point with no exemption for lying along a face, and measures
        /// exits on the reversed points. The cut keeps the first piece of the chunk and drops every
        /// later chunk.
        /// </summary>
        private static void TrimEndOfChunks(List<Chunk> chunks, PointOnPath point, Profile profile)
        {
            if (profile == null)
                return;

            var forwards = Vector3.Cross(point.Forward, point.Up).Normalised();
            var backwards = -1 * forwards;

            var width = profile.PointsMin;
            var height = profile.PointsMax;

            var left = new Plane(backwards, point.Position - width.X * backwards);
            var right = new Plane(forwards, point.Position + height.X * forwards);
            var top = new Plane(Vector3.Cross(point.Right, point.Forward), point.Position + height.Y * point.Up);
            var bottom = new Plane(-1 * Vector3.Cross(point.Right, point.Forward), point.Position + width.Y * point.Up);

            if (!Smidgen.Within(0.1).Equals(width.X, left.Distance(point.Position))
                || !Smidgen.Within(0.1).Equals(height.X, -right.Distance(point.Position)))
                throw new Exception("Invalid point, point must be in middle of left and right plane.");

            for (int i = chunks.Count - 1; i >= 0; --i)
            {
                var chunk = chunks[i];

                if (!chunk.AllowTrimming())
                {
                    return;
                }

                var p = chunk.Points[chunk.Points.Length - 1];
                var m = p.Position;

                var diff = 0.5 * (chunk.Profile.PointsMin + chunk.Profile.PointsMax);

                m += diff.X * p.Right + diff.Y * p.Up;

                if (left.Distance(m) >= 0.0 || right.Distance(m) >= 0.0 || top.Distance(m) >= 0.0)
                {
                    break;
                }
                if (bottom.Distance(m) >= 0.0)
                {
                    return;
                }

                var reversedPoints = chunk.Points.AsEnumerable().Reverse().ToArray();
                var loc = FindIntersection(left, right, reversedPoints, diff);
                var loc2 = FindIntersection(top, bottom, reversedPoints, diff);

                if (loc != null || loc2 != null)
                {
                    var loc1Distance = FindIntersection(left, right, reversedPoints, new Vector3());
                    var loc2Distance = FindIntersection(top, bottom, reversedPoints, new Vector3());

                    double length;
                    Vector3 normal;

                    if (loc != null)
                    {
                        length = (loc1Distance ?? loc).Value;
                        normal = right.Normal;
                    }
                    else
                    {
                        length = (loc2Distance ?? loc2).Value;
                        normal = top.Normal;
                    }

                    if (loc2 != null && loc2 < length)
                    {
                        normal = top.Normal;
                        length = loc2Distance ?? loc2 ?? loc ?? 0;
                    }

                    // Converts the distance measured from the chunk end into the distance from its
                    // start that SplitChunk needs.
                    length = chunk.Length - length;

                    var splittedChunks = SplitChunk(chunk, new[] { length }, chunk.Width / 5.0).ToArray();

                    if (splittedChunks.Length <= 0)
                    {
                        continue;
                    }

                    // A cut point whose forward vector is almost within the cut plane runs along
                    // the face. Such a cut is rejected and the previous chunk is tried instead.
                    if (Math.Abs(splittedChunks[0].Points[splittedChunks[0].Points.Length - 1].Forward.Dot(normal)) <= 0.01)
                    {
                        continue;
                    }

                    chunks.RemoveRange(i + 1, chunks.Count - i - 1);

                    chunks[i] = splittedChunks[0];

                    chunks[i].Points[chunks[i].Points.Length - 1].CuttingPlane = CheckPlane(new Plane(normal, chunks[i].Points[chunks[i].Points.Length - 1].Position));

                    return;
                }

            }
        }

        /// <summary>
        /// Walks the points from the first one, each shifted by offset in its own Right and Up
        /// axes. It looks for the first segment whose earlier point is inside both planes, within
        /// 0.005, and whose later point is outside one of them, checking left first. It returns the
        /// interpolated distance along the points. Example: left distances of -2 then +1 over a 3 m
        /// segment starting 5 m along give r = 2/3 and return 7. It returns null when the points
        /// never leave.
        /// </summary>
        private static double? FindIntersection(Plane left, Plane right, PointOnPath[] points, Vector3 offset)
        {
            var total = 0.0;
            for (int i = 1; i < points.Length; ++i)
            {
                var this_ = points[i];
                var other = points[i - 1];
                var dist = (this_.Position - other.Position).Length;
                var nextTotal = total + dist;

                var pos = this_.Position;
                var pos2 = other.Position;

                pos += this_.Right * offset.X + this_.Up * offset.Y;
                pos2 += other.Right * offset.X + other.Up * offset.Y;

                var d1 = left.Distance(pos2);
                var d2 = right.Distance(pos2);

                double r1, r2;

                if (Smidgen.Within0005.LessOrEqual(left.Distance(pos2), 0) && Smidgen.Within0005.LessOrEqual(right.Distance(pos2), 0))
                {
                    if (Smidgen.Within0005.Greater(left.Distance(pos), 0))
                    {
                        r1 = -left.Distance(pos2) / (left.Distance(pos) - left.Distance(pos2));

                        return r1 * (nextTotal - total) + total;
                    }
                    if (Smidgen.Within0005.Greater(right.Distance(pos), 0))
                    {
                        r2 = -right.Distance(pos2) / (right.Distance(pos) - right.Distance(pos2));

                        return r2 * (nextTotal - total) + total;
                    }
                }

                total = nextTotal;
            }

            return null;
        }
        #endregion Shorten Chunks To Butt Headings
    }
}
