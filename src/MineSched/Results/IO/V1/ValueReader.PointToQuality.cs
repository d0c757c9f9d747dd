/*
 * Loads keyed object records from a binary results stream and resolves references to them, for a
 * run of types from points and polygons through processes, production locations and qualities.
 * Each type goes through two passes. An index pass creates one empty instance per record and keys
 * them 1 to count in a two-way dictionary. A data pass walks the type's stream in the same order
 * and has a type-specific reader fill each of those instances. The ReadClass methods read a 32-bit
 * key from the caller's stream and return the matching instance, building the index first if it is
 * missing, so an object can be referenced before its own fields are read. The index fields and the
 * data flags are the shared state: a non-null index or a true flag makes its pass a no-op, and
 * every data pass needs its index to exist already.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
        /// <summary>
        /// Fills the Point instances already held in the point index. This method does not build
        /// that index, so the index field must be non-null beforehand, or the Get call below throws
        /// NullReferenceException.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_SpatialTypes_Point()
        {
            // Once the flag is set, later calls return here without touching the fetcher. That
            // includes calls made after an earlier call found no stream at all.
            if (data_MineSched_Results_Types_SpatialTypes_Point) return;
            // The flag is set before any record is read. If a PointReader call reaches this method
            // again through the ValueReader it is given, the call returns at once instead of
            // reopening the stream and reading every point a second time.
            data_MineSched_Results_Types_SpatialTypes_Point = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Point));
            // A null stream means there are no point records. The flag stays true, so the pass
            // counts as done and nothing is read.
            if (dataReader != null)
                using (dataReader)
                {
                    // The fetcher supplies the record count, not the stream. The loop trusts it to
                    // match the number of records actually stored.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Point));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Point), count);
                    var reader = new MineSched.Results.IO.V1.Types.SpatialTypes.PointReader();
                    for (int i = 0; i < count; ++i)
                    {
                        // Keys are 1-based to match the ones the index pass gave out. With count 4
                        // the loop visits keys 1, 2, 3 and 4, so the nth record in the stream
                        // fills the instance stored under key n.
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_SpatialTypes_Point.Get(key);
                        // Every record shares dataReader. A record reader that consumes too few or
                        // too many bytes shifts every point read after it.
                        reader.Read(value, dataReader, this);
                    }
                    // DoneReading is reached only after the whole loop has run without throwing.
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Point));
                }
        }
        /// <summary>
        /// Resolves a polygon reference by reading the 4-byte key written in its place and
        /// returning the shared instance. It only ensures the index, so the polygon returned may
        /// still have default fields if its data pass has not run yet.
        /// </summary>
        public MineSched.Results.Types.SpatialTypes.Polygon ReadClass_MineSched_Results_Types_SpatialTypes_Polygon(BinaryReader dataReader)
        {
            // The index is built first, so a key can be resolved even when it is met in another
            // type's stream before any polygon has been loaded.
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Polygon();
            // Reads four bytes as a little-endian unsigned integer and advances the caller's
            // stream past them.
            var key = dataReader.ReadUInt32();
            // Two references carrying the same key get the same object, which keeps shared
            // identity across the loaded graph.
            return index_MineSched_Results_Types_SpatialTypes_Polygon.Get(key);
        }

        /// <summary>
        /// Creates placeholder polygons only. No bytes are read from the stream; it is opened here
        /// just to learn whether polygon records exist at all.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_SpatialTypes_Polygon()
        {
            // A non-null index means this pass already ran, even when that run produced an empty
            // dictionary.
            if (index_MineSched_Results_Types_SpatialTypes_Polygon != null) return;
            // The dictionary is assigned before the stream is checked. A missing stream therefore
            // leaves an empty but non-null index, and later calls do not retry.
            index_MineSched_Results_Types_SpatialTypes_Polygon = new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polygon>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
            if(dataReader != null)
            using (dataReader)
            {
                // The count alone decides how many placeholders are made. A count of 0 leaves the
                // dictionary empty, and the loop below does not run.
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
                readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Polygon), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    // The parameterless constructor leaves every field at its default until the
                    // data pass fills it.
                    var value = new MineSched.Results.Types.SpatialTypes.Polygon();
                    // Each iteration uses a new key, 1 more than the last, so Add never receives
                    // the same key twice here.
                    index_MineSched_Results_Types_SpatialTypes_Polygon.Add(key, value);
                }
                // The index pass reports its own start and end, so progress sees polygons twice:
                // once here and once in the data pass.
                readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
            }
        }

        /// <summary>
        /// This is the second pass for polygons. It looks instances up instead of creating them, so
        /// EnsureIndex_MineSched_Results_Types_SpatialTypes_Polygon must have run first.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_SpatialTypes_Polygon()
        {
            if (data_MineSched_Results_Types_SpatialTypes_Polygon) return;
            // Setting the flag before the loop stops the polygon data from being read again if a
            // nested call reaches this method while the loop is still running.
            data_MineSched_Results_Types_SpatialTypes_Polygon = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
            if (dataReader != null)
                using (dataReader)
                {
                    // This count is fetched again rather than reused from the index pass. Keys 1
                    // to count exist only if the index pass made at least this many placeholders.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Polygon), count);
                    // One PolygonReader is created per pass and reused for every record.
                    var reader = new MineSched.Results.IO.V1.Types.SpatialTypes.PolygonReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_SpatialTypes_Polygon.Get(key);
                        // The ValueReader itself is passed along, so the record reader can reach
                        // the ReadClass and Ensure methods for any keyed reference inside a
                        // polygon record.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Polygon));
                }
        }

        /// <summary>
        /// Maps a stored key to its PolygonMiningMethod instance. Because the key lookup happens
        /// after EnsureIndex, even the first reference in a file resolves to a placeholder instead
        /// of failing on a null index.
        /// </summary>
        public MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod();
            // This consumes exactly four bytes from whichever stream is being read. The caller's
            // next field starts right after them.
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(key);
        }

        /// <summary>
        /// Builds the key-to-instance map for polygon mining methods. It creates one
        /// default-constructed object per record the fetcher reports.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod()
        {
            // The dictionary being non-null is the only "already built" marker for this type.
            if (index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod != null) return;
            index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
            // Without a stream, the empty index created above is kept. Any ReadClass lookup for
            // this type then finds no entries.
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
                readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod), count);
                for (int i = 0; i < count; ++i)
                {
                    // With a count of 3, the keys are 1, 2 and 3. Key 0 is never assigned to an
                    // instance.
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod();
                    index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
            }
        }

        /// <summary>
        /// Reads each polygon mining method's fields into the placeholder of the same key. It
        /// relies on the index pass having run, since it never creates objects.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod()
        {
            if (data_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod) return;
            // The flag is set first, so a reentrant call for this type during the loop returns
            // without reading.
            data_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod), count);
                    // A single PolygonMiningMethodReader handles every record in sequence on the
                    // shared stream.
                    var reader = new MineSched.Results.IO.V1.Types.MiningMethodTypes.PolygonMiningMethodReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        // The object filled here is the same one any earlier ReadClass call handed
                        // out for this key. References resolved before this pass therefore see the
                        // loaded data once the pass finishes.
                        var value = index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
                }
        }

        /// <summary>
        /// Resolves a polygon subset reference from a 4-byte key. It may return an instance whose
        /// fields are still unread if its data pass has not happened yet.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset(BinaryReader dataReader)
        {
            // The subset index is built on demand here if no caller has built it already.
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(key);
        }

        /// <summary>
        /// Lazily builds placeholders for polygon subsets, keyed by 1-based record position in the
        /// subset stream.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset()
        {
            if (index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset != null) return;
            // The index is stored before the stream lookup, so a missing stream still marks this
            // pass as finished.
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
            if(dataReader != null)
            using (dataReader)
            {
                // A count that disagrees with the stored records is not detected here. This pass
                // only makes placeholders and reads no record bytes.
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
                readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset();
                    index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
            }
        }

        /// <summary>
        /// Second pass for polygon subsets. Calling it before the index exists fails at Get,
        /// because the index field would still be null.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset()
        {
            if (data_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset) return;
            // An early flag guards against reading the subset stream twice if the record reader
            // re-enters this method.
            data_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset), count);
                    // Unlike the index pass, this pass consumes the stream, one record per key in
                    // key order.
                    var reader = new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.PolygonSubsetReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(key);
                        // Record n fills the placeholder with key n, the same object that earlier
                        // key-n references already hold.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
                }
        }

        /// <summary>
        /// Resolves a polyhedron reference. The returned object is shared with every other
        /// reference that carries the same key.
        /// </summary>
        public MineSched.Results.Types.SpatialTypes.Polyhedron ReadClass_MineSched_Results_Types_SpatialTypes_Polyhedron(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Polyhedron();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_SpatialTypes_Polyhedron.Get(key);
        }

        /// <summary>
        /// Creates default polyhedra for keys 1 to count, so references can bind to them before any
        /// polyhedron data is read.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_SpatialTypes_Polyhedron()
        {
            // A repeated call returns here, which keeps the first set of instances and the
            // references already bound to them.
            if (index_MineSched_Results_Types_SpatialTypes_Polyhedron != null) return;
            index_MineSched_Results_Types_SpatialTypes_Polyhedron = new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Polyhedron>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
            // When there is no polyhedron stream, the index stays empty, and
            // StartReading/DoneReading are never reported for this pass.
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
                readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.SpatialTypes.Polyhedron();
                    index_MineSched_Results_Types_SpatialTypes_Polyhedron.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
            }
        }

        /// <summary>
        /// Fills polyhedra in stream order. The index pass must have created them first, because
        /// this method only looks them up.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_SpatialTypes_Polyhedron()
        {
            if (data_MineSched_Results_Types_SpatialTypes_Polyhedron) return;
            // The flag is set before reading. A nested call for polyhedra during the loop becomes
            // a no-op instead of restarting the stream.
            data_MineSched_Results_Types_SpatialTypes_Polyhedron = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron), count);
                    var reader = new MineSched.Results.IO.V1.Types.SpatialTypes.PolyhedronReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_SpatialTypes_Polyhedron.Get(key);
                        // Each call reads one polyhedron record and may resolve keyed references
                        // through this ValueReader while doing so.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Polyhedron));
                }
        }

        /// <summary>
        /// Resolves a precedence table reference from the 4-byte key at the current stream
        /// position.
        /// </summary>
        public MineSched.Results.Tables.Implementation.PrecedenceTable ReadClass_MineSched_Results_Tables_Implementation_PrecedenceTable(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Tables_Implementation_PrecedenceTable();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Tables_Implementation_PrecedenceTable.Get(key);
        }

        /// <summary>
        /// Builds precedence table placeholders. It is the same scheme as the other types: 1-based
        /// keys over a default-constructed instance per record.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Tables_Implementation_PrecedenceTable()
        {
            if (index_MineSched_Results_Tables_Implementation_PrecedenceTable != null) return;
            // Assigning the dictionary first means both a repeat call and a nested call see a
            // non-null index and return.
            index_MineSched_Results_Tables_Implementation_PrecedenceTable = new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PrecedenceTable>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
                readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Tables.Implementation.PrecedenceTable();
                    index_MineSched_Results_Tables_Implementation_PrecedenceTable.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
            }
        }

        /// <summary>
        /// Second pass for precedence tables. It fills each placeholder from the table stream in
        /// key order.
        /// </summary>
        public void EnsureData_MineSched_Results_Tables_Implementation_PrecedenceTable()
        {
            if (data_MineSched_Results_Tables_Implementation_PrecedenceTable) return;
            // Marked as loaded before reading, so re-entry during the loop does not reread the
            // tables.
            data_MineSched_Results_Tables_Implementation_PrecedenceTable = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
                    readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable), count);
                    // The record reader for this type comes from the V1.Impl namespace rather than
                    // V1.Types. It is used in exactly the same way as the other readers.
                    var reader = new MineSched.Results.IO.V1.Impl.PrecedenceTableReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Tables_Implementation_PrecedenceTable.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.PrecedenceTable));
                }
        }

        /// <summary>
        /// Resolves a process reference. If a record holds key 2 and the stream has two processes,
        /// this returns the second placeholder, which the data pass fills second.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.Process ReadClass_MineSched_Results_Types_LocationTypes_Process(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_Process();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_Process.Get(key);
        }

        /// <summary>
        /// Creates one empty Process per record the fetcher reports. Existing references keep
        /// pointing at these same objects after the data pass.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_Process()
        {
            // The early return keeps the identity of processes that earlier ReadClass calls
            // already handed out.
            if (index_MineSched_Results_Types_LocationTypes_Process != null) return;
            index_MineSched_Results_Types_LocationTypes_Process = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.Process>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.Process));
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.Process));
                readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.Process), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.LocationTypes.Process();
                    index_MineSched_Results_Types_LocationTypes_Process.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.Process));
            }
        }

        /// <summary>
        /// Loads process fields into the indexed placeholders. It needs
        /// EnsureIndex_MineSched_Results_Types_LocationTypes_Process to have run first.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_Process()
        {
            if (data_MineSched_Results_Types_LocationTypes_Process) return;
            // The flag goes up before any record is read, which stops the process stream from
            // being read twice through re-entry.
            data_MineSched_Results_Types_LocationTypes_Process = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.Process));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.Process));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.Process), count);
                    var reader = new MineSched.Results.IO.V1.Types.LocationTypes.ProcessReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_LocationTypes_Process.Get(key);
                        // The reader receives the placeholder, the shared stream and this
                        // ValueReader. It must leave the stream at the start of the next process
                        // record.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.Process));
                }
        }

        /// <summary>
        /// Resolves a process factor reference from its 4-byte key. It builds the factor index
        /// first if needed.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.ProcessFactor ReadClass_MineSched_Results_Types_LocationTypes_ProcessFactor(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessFactor();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_ProcessFactor.Get(key);
        }

        /// <summary>
        /// Builds process factor placeholders under keys 1 to count. A zero count gives an empty
        /// index.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessFactor()
        {
            if (index_MineSched_Results_Types_LocationTypes_ProcessFactor != null) return;
            // A non-null but empty index here still counts as built, so later calls skip the
            // fetcher.
            index_MineSched_Results_Types_LocationTypes_ProcessFactor = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessFactor>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
                readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.LocationTypes.ProcessFactor();
                    index_MineSched_Results_Types_LocationTypes_ProcessFactor.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
            }
        }

        /// <summary>
        /// Fills process factors in key order from their stream. Every object it fills must already
        /// exist in the index.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_ProcessFactor()
        {
            if (data_MineSched_Results_Types_LocationTypes_ProcessFactor) return;
            // This guard makes repeated and reentrant calls no-ops once reading has begun.
            data_MineSched_Results_Types_LocationTypes_ProcessFactor = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor), count);
                    var reader = new MineSched.Results.IO.V1.Types.LocationTypes.ProcessFactorReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_LocationTypes_ProcessFactor.Get(key);
                        // Record i+1 in the stream is applied to the factor keyed i+1. The records
                        // must be stored in the same order the index pass counted them.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProcessFactor));
                }
        }

        /// <summary>
        /// Resolves a process maximum rate reference. The object returned may still hold defaults
        /// until its data pass runs.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.ProcessMaximumRate ReadClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRate(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessMaximumRate();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Get(key);
        }

        /// <summary>
        /// Creates maximum-rate placeholders. The stream is opened only to test whether any records
        /// exist, and it is disposed straight away.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_ProcessMaximumRate()
        {
            if (index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate != null) return;
            // Storing the dictionary before the stream test makes a missing stream a final, empty
            // result.
            index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProcessMaximumRate>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
                readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.LocationTypes.ProcessMaximumRate();
                    index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
            }
        }

        /// <summary>
        /// Second pass for process maximum rates. It reads each record into the instance already
        /// stored under the same key.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_ProcessMaximumRate()
        {
            if (data_MineSched_Results_Types_LocationTypes_ProcessMaximumRate) return;
            // The flag is set first, so a maximum-rate read reached again through the record
            // reader returns immediately.
            data_MineSched_Results_Types_LocationTypes_ProcessMaximumRate = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate), count);
                    var reader = new MineSched.Results.IO.V1.Types.LocationTypes.ProcessMaximumRateReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Get(key);
                        // All records share dataReader. A short or long read here misaligns every
                        // later maximum rate.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
                }
        }

        /// <summary>
        /// Resolves a production location reference by key. Repeated keys yield one shared
        /// instance.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.ProductionLocation ReadClass_MineSched_Results_Types_LocationTypes_ProductionLocation(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation();
            var key = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(key);
        }

        /// <summary>
        /// Creates empty production locations so that references read from any stream can bind to
        /// them before their data is loaded.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation()
        {
            if (index_MineSched_Results_Types_LocationTypes_ProductionLocation != null) return;
            // The index is assigned before the stream lookup, so this pass runs at most once
            // whether or not records exist.
            index_MineSched_Results_Types_LocationTypes_ProductionLocation = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.ProductionLocation>();
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
            if(dataReader != null)
            using (dataReader)
            {
                int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
                readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation), count);
                for (int i = 0; i < count; ++i)
                {
                    var key = (uint)(i + 1);
                    var value = new MineSched.Results.Types.LocationTypes.ProductionLocation();
                    index_MineSched_Results_Types_LocationTypes_ProductionLocation.Add(key, value);
                }
                readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
            }
        }

        /// <summary>
        /// Loads production location fields into the placeholders made by the index pass. It does
        /// not build that index itself.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_ProductionLocation()
        {
            if (data_MineSched_Results_Types_LocationTypes_ProductionLocation) return;
            // An early flag prevents a second read of the location stream during a nested call.
            data_MineSched_Results_Types_LocationTypes_ProductionLocation = true;
            var dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
            if (dataReader != null)
                using (dataReader)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation), count);
                    var reader = new MineSched.Results.IO.V1.Types.LocationTypes.ProductionLocationReader();
                    for (int i = 0; i < count; ++i)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(key);
                        // Fills the placeholder for this key in place. Objects already handed out
                        // by ReadClass therefore receive the loaded fields without being replaced.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
                }
        }

        /// <summary>
        /// Resolves a quality reference from the next 4 bytes of the caller's stream. It ensures
        /// the quality index first, so it works before any quality data has been read.
        /// </summary>
        public MineSched.Results.Types.MaterialTypes.Quality ReadClass_MineSched_Results_Types_MaterialTypes_Quality(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MaterialTypes_Quality();
            var key = dataReader.ReadUInt32();
            // Lookup happens only after the index call above, so the index field is set by the
            // time Get runs.
            return index_MineSched_Results_Types_MaterialTypes_Quality.Get(key);
        }
    }
}
