/*
 * Rebuilds result objects from per-type binary streams in two passes per type. EnsureIndex methods
 * create empty instances and register them in a TwoWayDictionary under uint keys. EnsureData
 * methods later walk the same keys and let a per-type reader fill each instance from that type's
 * data stream. ReadClass methods turn a serialized reference, a uint read from the caller's
 * BinaryReader, into the object registered under that key; they build only the index, so a
 * reference can resolve before its target's data is read. Guard fields (a null index or a false
 * data flag) make repeated Ensure calls return early, and all methods share streamFetcher and
 * readingProgress.
 */
using System.Collections.Generic;
using System.IO;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
        /// <summary>
        /// Builds the BenchesMiningMethod index with one blank object per record in the type's data
        /// stream, keyed 1 to n in stream order. It reads no field values;
        /// EnsureData_..._BenchesMiningMethod fills them later, looking the objects up by the same
        /// keys.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod()
        {
            // A non-null index means this pass already ran, so the method returns before touching
            // any stream a second time.
            if (index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod != null)
            {
                return;
            }
            // The index is assigned before any stream is opened, so a nested call that arrives
            // while this one runs sees a non-null field and returns. If the stream is absent, the
            // index stays empty but is still non-null, and later calls do not retry.
            index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod>();
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod)))
            {
                // With no data stream for this type, nothing is registered and the loop and
                // progress reporting are skipped.
                if (indexReader != null)
                {
                    // The item count comes from the fetcher rather than from the stream, because
                    // this pass only needs how many objects to create, not their contents.
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // Keys start at 1, not 0. With three records the keys are 1, 2 and 3, and
                        // EnsureData derives the same keys in the same order.
                        var internalIndex = (uint)(i + 1);
                        // The object stays blank until EnsureData runs, so anything that resolved
                        // a reference to it through ReadClass holds a live object whose fields
                        // appear once the data pass completes.
                        var item = new MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod();
                        index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
                }
            }
        }

        /// <summary>
        /// Fills the BenchesMiningMethod objects that EnsureIndex created, reading their data
        /// stream once, in record order. It reads from the index field without building it, so
        /// EnsureIndex_..._BenchesMiningMethod must have run first and registered the same number
        /// of records.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod()
        {
            // A true flag means the data pass has already started or finished, so the stream is
            // not read a second time.
            if (data_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod)
            {
                return;
            }
            // The flag is set before reading, so a nested call reached through reader.Read while
            // this loop runs returns at once.
            data_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod), numberOfItems);
                    // One reader serves every record of the pass, and the records are read one
                    // after another from the same open stream.
                    var reader = new global::MineSched.Results.IO.V1.Types.MiningMethodTypes.BenchesMiningMethodReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // The key is recomputed exactly as in EnsureIndex, so record i (from 0)
                        // lands on the object stored under i + 1. The order of records in the
                        // stream therefore fixes which object gets which values.
                        var internalIndex = (uint)(i + 1);
                        MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(internalIndex);
                        // Passing this lets the type reader resolve references inside a record
                        // through this class's ReadClass methods, which rely on indexes rather
                        // than on data already being read.
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
                }
            }
        }

        /// <summary>
        /// Resolves a stored reference to a BenchPolygonsMiningMethod by reading a 4-byte key from
        /// the caller's stream and looking it up. The object returned may still be blank if its
        /// data pass has not run yet.
        /// </summary>
        public MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod(BinaryReader dataReader)
        {
            // The index is built before the key is read, so a reference can be resolved the first
            // time it is met in any stream.
            this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod();
            // The key uses the numbering from EnsureIndex, so a stored value of 1 names the first
            // record in the type's data stream.
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(itemIndex);
        }

        /// <summary>
        /// Same index pass as for BenchesMiningMethod: one blank BenchPolygonsMiningMethod per data
        /// record, keyed 1 to n in stream order.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod()
        {
            if (index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod != null)
            {
                return;
            }
            index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod>();
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        var item = new MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod();
                        index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
                }
            }
        }

        /// <summary>
        /// Fills the BenchPolygonsMiningMethod objects in record order. It expects the index built
        /// by EnsureIndex_..._BenchPolygonsMiningMethod, because it looks each object up by key i +
        /// 1.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod()
        {
            if (data_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod)
            {
                return;
            }
            // Set before the stream is opened, so re-entry through reader.Read finds the flag
            // already true.
            data_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod), numberOfItems);
                    var reader = new global::MineSched.Results.IO.V1.Types.MiningMethodTypes.BenchPolygonsMiningMethodReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(internalIndex);
                        // The reader consumes this record's bytes from the shared stream, so
                        // records must be read strictly in order for the next one to start at the
                        // right place.
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte key from the caller's stream and returns the BenchPolygonSubset
        /// registered under it, building that type's index first if needed.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(itemIndex);
        }

        /// <summary>
        /// Creates one blank BenchPolygonSubset per record of its data stream, under keys 1 to n,
        /// so ReadClass can hand out objects before their data is loaded.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset()
        {
            if (index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset != null)
            {
                return;
            }
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset>();
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        var item = new MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset();
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
                }
            }
        }

        /// <summary>
        /// Fills the BenchPolygonSubset objects from their data stream in record order. It depends
        /// on EnsureIndex_..._BenchPolygonSubset having created the objects under keys 1 to n.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset()
        {
            if (data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset)
            {
                return;
            }
            data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset), numberOfItems);
                    var reader = new global::MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchPolygonSubsetReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset item = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(internalIndex);
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
                }
            }
        }

        /// <summary>
        /// Resolves a serialized BenchSubset reference, which is a 4-byte key from the caller's
        /// stream, against the lazily built index.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(itemIndex);
        }

        /// <summary>
        /// Builds the BenchSubset index of blank objects, one per data record, keyed from 1 upward.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset()
        {
            if (index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset != null)
            {
                return;
            }
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset>();
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        var item = new MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset();
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
                }
            }
        }

        /// <summary>
        /// Loads the BenchSubset field values into the objects under keys 1 to n, one stream record
        /// per object, in order.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset()
        {
            if (data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset)
            {
                return;
            }
            data_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset), numberOfItems);
                    // The reader is created only when the stream exists, so an absent stream costs
                    // nothing beyond the flag being set.
                    var reader = new global::MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.BenchSubsetReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset item = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(internalIndex);
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
                }
            }
        }

        /// <summary>
        /// Resolves a Block reference by key. The object returned is a FillBlock or MiningBlock
        /// instance, because the Block index is filled only from those two subtype indexes.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.BlockTypes.Block ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_Block();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Get(itemIndex);
        }

        /// <summary>
        /// Builds the Block index without creating any objects of its own. It registers the
        /// FillBlock and MiningBlock objects under Block keys read from two pair streams, so a
        /// single Block key space covers both subtypes.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_Block()
        {
            if (index_MineSched_Results_Types_LocationTypes_BlockTypes_Block != null)
            {
                return;
            }
            // The index is assigned before the subtype indexes are built, so a nested request for
            // the Block index during that work returns early.
            index_MineSched_Results_Types_LocationTypes_BlockTypes_Block = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.Block>();
            // Both subtype indexes must exist before the pair streams are read, because each pair
            // looks its target up in a subtype index by key.
            EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock();
            EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock();
            // The index stream for the Block and FillBlock pair holds a count followed by (Block
            // key, FillBlock key) pairs.
            using (var indexReader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.Block), typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock)))
            {
                if (indexReader != null)
                {
                    // Unlike data streams, an index stream carries its own item count as a leading
                    // 32-bit integer.
                    var numberOfItems = indexReader.ReadInt32();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // Each pair maps a key in Block numbering to a key in FillBlock numbering.
                        // For example, the pair (4, 1) makes Block key 4 return the object stored
                        // as FillBlock key 1.
                        var selfIndex = indexReader.ReadUInt32();
                        var targetIndex = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock item = index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(targetIndex);
                        // The same object is now reachable under two keys, one in the Block index
                        // and one in the FillBlock index, so data loaded through either path shows
                        // up in both.
                        index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Add(selfIndex, item);
                    }
                }
            }
            // The same mapping is repeated for MiningBlock. Its Block keys are added to the same
            // index, so they are expected not to repeat keys already taken by FillBlock pairs.
            using (var indexReader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.Block), typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = indexReader.ReadInt32();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var selfIndex = indexReader.ReadUInt32();
                        var targetIndex = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock item = index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(targetIndex);
                        index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Add(selfIndex, item);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte key and returns the BlockFraction registered under it. That may be a
        /// plain BlockFraction, a FillBlockFraction or a MiningBlockFraction, since all three share
        /// this index.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(itemIndex);
        }

        /// <summary>
        /// Builds a BlockFraction index that mixes objects of the type itself with objects of two
        /// subtypes. Plain BlockFraction objects get keys taken from a stored list, and subtype
        /// objects are mapped in through pair streams, as for Block.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction()
        {
            if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction != null)
            {
                return;
            }
            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction = new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction>();
            // The list records which BlockFraction keys belong to plain BlockFraction records.
            // EnsureData reads it too, so both passes must agree on it.
            specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction = new List<uint>();
            // This index stream holds a count followed by bare uint keys, one per plain
            // BlockFraction record, in data stream order.
            using (var indexReader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction), typeof(uint)))
            {
                if (indexReader != null)
                {
                    // The count is read from the stream itself. If the stream is absent, the list
                    // stays empty.
                    var numberOfItems = indexReader.ReadInt32();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var selfIndex = indexReader.ReadUInt32();
                        specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(selfIndex);
                    }
                }
            }
            // Plain BlockFraction objects are created here, one per record of the type's own data
            // stream.
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // Unlike the other types, the key is not i + 1 but the i-th stored key.
                        // With a list of [2, 5], the first data record becomes key 2 and the
                        // second becomes key 5, leaving other keys free for subtype objects. The
                        // list is indexed by position, so it is expected to hold at least as many
                        // keys as the data stream has records.
                        uint internalIndex = specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction[i];
                        var item = new MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction();
                        index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
                }
            }
            // The subtype indexes are built only after the plain objects are registered, and
            // before the pair streams look up their targets.
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction();
            // Pairs map BlockFraction keys to FillBlockFraction keys, following the same format
            // and meaning as the Block and FillBlock pairs.
            using (var indexReader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction), typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = indexReader.ReadInt32();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var selfIndex = indexReader.ReadUInt32();
                        var targetIndex = indexReader.ReadUInt32();
                        MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction item = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(targetIndex);
                        // The subtype keys are added to the same index as the plain keys, so
                        // together they should form one set without duplicates.
                        index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(selfIndex, item);
                    }
                }
            }
            // Same mapping for MiningBlockFraction, added into the shared BlockFraction key space.
            using (var indexReader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction), typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = indexReader.ReadInt32();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var selfIndex = indexReader.ReadUInt32();
                        var targetIndex = indexReader.ReadUInt32();
                        MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction item = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(targetIndex);
                        index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(selfIndex, item);
                    }
                }
            }
        }

        /// <summary>
        /// Fills only the plain BlockFraction objects, in record order, using the key list that
        /// EnsureIndex_..._BlockFraction stored. Subtype objects in this index are not read here.
        /// EnsureIndex must have run first, or the list and index fields it uses will not be ready.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction()
        {
            if (data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction)
            {
                return;
            }
            // Set before the stream is opened, so a recursive request through reader.Read returns
            // without reading.
            data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction), numberOfItems);
                    var reader = new global::MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes.BlockFractionReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // The same position-to-key list as in EnsureIndex is used, so the i-th
                        // data record is written into the object created for it there. For
                        // example, with [2, 5], record 1 fills key 5.
                        uint internalIndex = specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction[i];
                        MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction item = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(internalIndex);
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
                }
            }
        }

        /// <summary>
        /// Resolves a BlockModel reference: builds the index if needed, then looks up the 4-byte
        /// key read from the caller's stream.
        /// </summary>
        public MineSched.Results.Types.GeologicalModelTypes.BlockModel ReadClass_MineSched_Results_Types_GeologicalModelTypes_BlockModel(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_BlockModel();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(itemIndex);
        }

        /// <summary>
        /// Creates one blank BlockModel per data record under keys 1 to n. Values are loaded later
        /// by EnsureData_..._BlockModel.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_BlockModel()
        {
            if (index_MineSched_Results_Types_GeologicalModelTypes_BlockModel != null)
            {
                return;
            }
            index_MineSched_Results_Types_GeologicalModelTypes_BlockModel = new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.BlockModel>();
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel), numberOfItems);
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        var item = new MineSched.Results.Types.GeologicalModelTypes.BlockModel();
                        index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Add(internalIndex, item);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel));
                }
            }
        }

        /// <summary>
        /// Reads each BlockModel record into the object under key i + 1. It relies on the index
        /// already built by EnsureIndex_..._BlockModel.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_GeologicalModelTypes_BlockModel()
        {
            if (data_MineSched_Results_Types_GeologicalModelTypes_BlockModel)
            {
                return;
            }
            data_MineSched_Results_Types_GeologicalModelTypes_BlockModel = true;
            using (var indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel)))
            {
                if (indexReader != null)
                {
                    var numberOfItems = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel), numberOfItems);
                    var reader = new global::MineSched.Results.IO.V1.Types.GeologicalModelTypes.BlockModelReader();
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        var internalIndex = (uint)(i + 1);
                        MineSched.Results.Types.GeologicalModelTypes.BlockModel item = index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(internalIndex);
                        // Passing this lets references inside a BlockModel record be resolved
                        // through the ReadClass methods while the stream is being read.
                        reader.Read(item, indexReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel));
                }
            }
        }

        /// <summary>
        /// Returns the BlockSubset under the 4-byte key read from the caller's stream, building the
        /// BlockSubset index first so the key can be resolved even before that type's data is
        /// loaded.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset();
            var itemIndex = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(itemIndex);
        }
    }
}
