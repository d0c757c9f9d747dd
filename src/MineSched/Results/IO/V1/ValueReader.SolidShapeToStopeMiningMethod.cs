/*
 * Builds lazily created lookup tables that map numeric ids to object instances for several result
 * types, then fills those instances from per-type binary data streams. Loading runs in two phases.
 * The EnsureIndex methods create empty instances and register their keys, so references between
 * objects can be resolved before any fields exist. The EnsureData methods then reopen the same
 * data stream and fill each instance in the same order. The ReadClass methods read a 4-byte id
 * from a caller's stream and return the registered instance, building its table first if needed.
 * All state lives in the shared index fields (null until built), data flags, key lists,
 * streamFetcher and readingProgress.
 */
using System.Collections.Generic;
using MineSched.Results.Types.SpatialTypes;
using System.IO;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
        /// <summary>
        /// Builds the SolidShape table at most once; a non-null table field marks it as built. Only
        /// the item count is used here, so every instance is empty until EnsureData_..._SolidShape
        /// runs. Keys are 1-based positions: with three items the keys are 1, 2 and 3, and no key 0
        /// is added.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_SpatialTypes_SolidShape()
        {
            if (this.index_MineSched_Results_Types_SpatialTypes_SolidShape != null)
            {
                return;
            }
            // The table is assigned before the stream is opened. When no stream exists, the table
            // stays empty but non-null, so later calls return early instead of retrying.
            this.index_MineSched_Results_Types_SpatialTypes_SolidShape = new TwoWayDictionary<uint, SolidShape>();
            // The if statement is the body of the using. A null reader means the type has no data,
            // which using tolerates by skipping disposal, and the loop is skipped.
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidShape)))
            if (dataReader != null)
            {
                // The count comes from the fetcher, not from the stream, so no bytes are consumed
                // in this pass.
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidShape));
                this.readingProgress.StartReading(typeof(SolidShape), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    // Position i becomes key i + 1. EnsureData must derive keys the same way so
                    // that item i's bytes land in the object created here.
                    uint key = (uint)(i + 1);
                    SolidShape item = new SolidShape();
                    this.index_MineSched_Results_Types_SpatialTypes_SolidShape.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(SolidShape));
            }
        }
        /// <summary>
        /// Fills the SolidShape instances created by the index pass, so EnsureIndex_..._SolidShape
        /// must have run first; otherwise the table field is null and Get cannot be called on it.
        /// Each item's reader receives this object, which lets it resolve references to other types
        /// through the ReadClass methods.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_SpatialTypes_SolidShape()
        {
            if (this.data_MineSched_Results_Types_SpatialTypes_SolidShape)
            {
                return;
            }
            // The flag is set before any reading. A nested call that reaches this method again
            // while items are being read returns at once instead of rereading. A missing stream or
            // a failed read is not retried either.
            this.data_MineSched_Results_Types_SpatialTypes_SolidShape = true;
            // This is a fresh stream for the same type. The index pass read nothing from it, so
            // this reader starts at the first item's bytes.
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidShape)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidShape));
                this.readingProgress.StartReading(typeof(SolidShape), itemCount);
                // A single reader instance serves all items and consumes the data stream
                // sequentially. Each Read call must consume exactly one item's bytes, or every
                // later item is misaligned.
                MineSched.Results.IO.V1.Types.SpatialTypes.SolidShapeReader valueReader = new MineSched.Results.IO.V1.Types.SpatialTypes.SolidShapeReader();
                for (int i = 0; i < itemCount; i++)
                {
                    // Uses the same i + 1 rule as the index pass. For example, the bytes at
                    // position 0 fill the object registered under key 1.
                    uint key = (uint)(i + 1);
                    SolidShape item = this.index_MineSched_Results_Types_SpatialTypes_SolidShape.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(SolidShape));
            }
        }
        /// <summary>
        /// Reads a 4-byte id from the caller's stream and returns the instance already registered
        /// under that id. No fields are read, so the returned object may still be empty until the
        /// matching EnsureData runs. For example, id 2 yields the second object created by the
        /// index pass.
        /// </summary>
        public SolidsMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(dataId);
        }
        /// <summary>
        /// Unlike the 1-based tables, this table draws entries from two sources. Its own data items
        /// are keyed by explicit keys from an index stream. Items from the SlopingFacesMiningMethod
        /// table are then linked in through key/id pairs, so those objects are reachable from both
        /// tables.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod()
        {
            if (this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod = new TwoWayDictionary<uint, SolidsMiningMethod>();
            // Holds the key for each data position in stream order.
            // EnsureData_..._SolidsMiningMethod reuses this list to find the object that each
            // item's bytes belong to.
            this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod = new List<uint>();
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SolidsMiningMethod), typeof(uint)))
            if (indexReader != null)
            {
                // The stream layout is an int32 count followed by that many uint32 keys, one per
                // data item in order.
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint specificTypeIdx = indexReader.ReadUInt32();
                    this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add(specificTypeIdx);
                }
            }
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidsMiningMethod)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidsMiningMethod));
                this.readingProgress.StartReading(typeof(SolidsMiningMethod), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    // Position i takes its key from the list rather than from i + 1. The index
                    // stream must therefore list at least itemCount keys, or indexing the list
                    // throws.
                    uint key = this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod[i];
                    SolidsMiningMethod item = new SolidsMiningMethod();
                    this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(SolidsMiningMethod));
            }
            // The SlopingFacesMiningMethod table must exist before ids are looked up in it below,
            // so it is built here if needed.
            this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod();
            // The stream layout is an int32 count followed by pairs of uint32 values: a key in
            // this table, then an id in the SlopingFacesMiningMethod table. For example, the pair
            // (7, 3) makes key 7 here return the same object as id 3 there.
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SolidsMiningMethod), typeof(SlopingFacesMiningMethod)))
            if (indexReader != null)
            {
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint key = indexReader.ReadUInt32();
                    uint id = indexReader.ReadUInt32();
                    SlopingFacesMiningMethod item = this.index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(id);
                    this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add(key, item);
                }
            }
        }
        /// <summary>
        /// Fills only the objects this type created from its own data stream, following the key
        /// list in stream order. Objects linked in from SlopingFacesMiningMethod are not read here.
        /// EnsureIndex_..._SolidsMiningMethod must run first, because both the key list and the
        /// table come from it.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod()
        {
            if (this.data_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod)
            {
                return;
            }
            this.data_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidsMiningMethod)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidsMiningMethod));
                this.readingProgress.StartReading(typeof(SolidsMiningMethod), itemCount);
                MineSched.Results.IO.V1.Types.MiningMethodTypes.SolidsMiningMethodReader valueReader = new MineSched.Results.IO.V1.Types.MiningMethodTypes.SolidsMiningMethodReader();
                for (int i = 0; i < itemCount; i++)
                {
                    // The key list gives position i the same key the index pass used, so each
                    // item's bytes go to the matching object.
                    uint key = this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod[i];
                    SolidsMiningMethod item = this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(SolidsMiningMethod));
            }
        }
        /// <summary>
        /// Resolves a 4-byte id to a SolidSubset instance from the 1-based table, building that
        /// table first if needed. The returned object's fields are filled only by
        /// EnsureData_..._SolidSubset.
        /// </summary>
        public SolidSubset ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(dataId);
        }
        /// <summary>
        /// Uses the same scheme as SolidShape: one empty instance per data item, keyed 1 to
        /// itemCount. A missing stream leaves an empty, non-null table.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset()
        {
            if (this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset = new TwoWayDictionary<uint, SolidSubset>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidSubset)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidSubset));
                this.readingProgress.StartReading(typeof(SolidSubset), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    SolidSubset item = new SolidSubset();
                    this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(SolidSubset));
            }
        }
        /// <summary>
        /// Reads SolidSubset fields sequentially into the objects keyed 1 to itemCount, in the
        /// order the index pass created them. The flag is set first, so nested or repeated calls do
        /// nothing.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset()
        {
            if (this.data_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset)
            {
                return;
            }
            this.data_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SolidSubset)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SolidSubset));
                this.readingProgress.StartReading(typeof(SolidSubset), itemCount);
                MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.SolidSubsetReader valueReader = new MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes.SolidSubsetReader();
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    SolidSubset item = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(SolidSubset));
            }
        }
        /// <summary>
        /// Reads a 4-byte id and returns whichever location object was registered under it. The
        /// result may be any of the four location types that EnsureIndex_..._SpatialLocation links
        /// in.
        /// </summary>
        public SpatialLocation ReadClass_MineSched_Results_Types_LocationTypes_SpatialLocation(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocation();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(dataId);
        }
        /// <summary>
        /// Creates no objects of its own and reads no data stream. Every entry is an existing
        /// object from the DevelopmentLocation, FillLocation, MiningLocation or ProductionLocation
        /// table, linked in through one index stream per type. All four streams write keys into
        /// this single table.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocation()
        {
            if (this.index_MineSched_Results_Types_LocationTypes_SpatialLocation != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_LocationTypes_SpatialLocation = new TwoWayDictionary<uint, SpatialLocation>();
            // The four source tables are built before any pair is resolved, so each Get(id) below
            // finds a populated table.
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_FillLocation();
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocation();
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation();
            // Each stream holds an int32 count and then (key, id) pairs, where the key is in this
            // table and the id is in the source table. For example, the pair (4, 1) maps key 4
            // here to the first DevelopmentLocation. A null stream adds no entries from that type.
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(DevelopmentLocation)))
            if (indexReader != null)
            {
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint key = indexReader.ReadUInt32();
                    uint id = indexReader.ReadUInt32();
                    DevelopmentLocation item = this.index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(id);
                    this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add(key, item);
                }
            }
            // Same pair layout, resolved against the FillLocation table.
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(FillLocation)))
            if (indexReader != null)
            {
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint key = indexReader.ReadUInt32();
                    uint id = indexReader.ReadUInt32();
                    FillLocation item = this.index_MineSched_Results_Types_LocationTypes_FillLocation.Get(id);
                    this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add(key, item);
                }
            }
            // Same pair layout, resolved against the MiningLocation table.
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(MiningLocation)))
            if (indexReader != null)
            {
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint key = indexReader.ReadUInt32();
                    uint id = indexReader.ReadUInt32();
                    MiningLocation item = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(id);
                    this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add(key, item);
                }
            }
            // Same pair layout, resolved against the ProductionLocation table.
            using (BinaryReader indexReader = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(ProductionLocation)))
            if (indexReader != null)
            {
                int indexSize = indexReader.ReadInt32();
                for (int i = 0; i < indexSize; i++)
                {
                    uint key = indexReader.ReadUInt32();
                    uint id = indexReader.ReadUInt32();
                    ProductionLocation item = this.index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(id);
                    this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add(key, item);
                }
            }
        }
        /// <summary>
        /// Resolves a 4-byte id against the 1-based SpatialLocationDescription table and builds the
        /// table on first use. Fields are filled separately by
        /// EnsureData_..._SpatialLocationDescription.
        /// </summary>
        public SpatialLocationDescription ReadClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocationDescription();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Get(dataId);
        }
        /// <summary>
        /// Creates one empty SpatialLocationDescription per data item, keyed by position plus one.
        /// Only the count from the fetcher is used.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocationDescription()
        {
            if (this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription = new TwoWayDictionary<uint, SpatialLocationDescription>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SpatialLocationDescription)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SpatialLocationDescription));
                this.readingProgress.StartReading(typeof(SpatialLocationDescription), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    SpatialLocationDescription item = new SpatialLocationDescription();
                    this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(SpatialLocationDescription));
            }
        }
        /// <summary>
        /// Fills SpatialLocationDescription objects in stream order. It depends on the index pass
        /// having created the table with matching 1-based keys.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SpatialLocationDescription()
        {
            if (this.data_MineSched_Results_Types_LocationTypes_SpatialLocationDescription)
            {
                return;
            }
            this.data_MineSched_Results_Types_LocationTypes_SpatialLocationDescription = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(SpatialLocationDescription)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(SpatialLocationDescription));
                this.readingProgress.StartReading(typeof(SpatialLocationDescription), itemCount);
                MineSched.Results.IO.V1.Types.LocationTypes.SpatialLocationDescriptionReader valueReader = new MineSched.Results.IO.V1.Types.LocationTypes.SpatialLocationDescriptionReader();
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    SpatialLocationDescription item = this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(SpatialLocationDescription));
            }
        }
        /// <summary>
        /// Resolves a 4-byte id to a StandardMeasure instance from the 1-based table, building the
        /// table on first use without reading fields.
        /// </summary>
        public StandardMeasure ReadClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MaterialTypes_StandardMeasure();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(dataId);
        }
        /// <summary>
        /// Creates empty StandardMeasure instances keyed 1 to itemCount. This makes references to
        /// them resolvable before their data is read.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MaterialTypes_StandardMeasure()
        {
            if (this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure = new TwoWayDictionary<uint, StandardMeasure>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StandardMeasure)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StandardMeasure));
                this.readingProgress.StartReading(typeof(StandardMeasure), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    StandardMeasure item = new StandardMeasure();
                    this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(StandardMeasure));
            }
        }
        /// <summary>
        /// Reads StandardMeasure fields sequentially into the objects keyed by position plus one.
        /// The flag is set before reading, so re-entry during reading is a no-op.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MaterialTypes_StandardMeasure()
        {
            if (this.data_MineSched_Results_Types_MaterialTypes_StandardMeasure)
            {
                return;
            }
            this.data_MineSched_Results_Types_MaterialTypes_StandardMeasure = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StandardMeasure)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StandardMeasure));
                this.readingProgress.StartReading(typeof(StandardMeasure), itemCount);
                MineSched.Results.IO.V1.Types.MaterialTypes.StandardMeasureReader valueReader = new MineSched.Results.IO.V1.Types.MaterialTypes.StandardMeasureReader();
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    StandardMeasure item = this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(StandardMeasure));
            }
        }
        /// <summary>
        /// Resolves a 4-byte id to a StartingSockpileBalance instance from the 1-based table,
        /// building that table first if needed.
        /// </summary>
        public StartingSockpileBalance ReadClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Get(dataId);
        }
        /// <summary>
        /// Creates one empty StartingSockpileBalance per data item under keys 1 to itemCount. A
        /// null stream leaves the table empty but marks it as built.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance()
        {
            if (this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance = new TwoWayDictionary<uint, StartingSockpileBalance>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StartingSockpileBalance)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StartingSockpileBalance));
                this.readingProgress.StartReading(typeof(StartingSockpileBalance), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    StartingSockpileBalance item = new StartingSockpileBalance();
                    this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(StartingSockpileBalance));
            }
        }
        /// <summary>
        /// Fills StartingSockpileBalance objects in stream order. This requires the index pass to
        /// have produced the table these keys are looked up in.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance()
        {
            if (this.data_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance)
            {
                return;
            }
            this.data_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StartingSockpileBalance)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StartingSockpileBalance));
                this.readingProgress.StartReading(typeof(StartingSockpileBalance), itemCount);
                MineSched.Results.IO.V1.Types.MaterialMovementTypes.StartingSockpileBalanceReader valueReader = new MineSched.Results.IO.V1.Types.MaterialMovementTypes.StartingSockpileBalanceReader();
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    StartingSockpileBalance item = this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(StartingSockpileBalance));
            }
        }
        /// <summary>
        /// Resolves a 4-byte id to a Stockpile instance from the 1-based table, building the table
        /// on first use.
        /// </summary>
        public Stockpile ReadClass_MineSched_Results_Types_LocationTypes_Stockpile(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_Stockpile();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_LocationTypes_Stockpile.Get(dataId);
        }
        /// <summary>
        /// Creates empty Stockpile instances keyed by position plus one. Only the fetcher's item
        /// count drives this pass.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_Stockpile()
        {
            if (this.index_MineSched_Results_Types_LocationTypes_Stockpile != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_LocationTypes_Stockpile = new TwoWayDictionary<uint, Stockpile>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(Stockpile)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(Stockpile));
                this.readingProgress.StartReading(typeof(Stockpile), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    Stockpile item = new Stockpile();
                    this.index_MineSched_Results_Types_LocationTypes_Stockpile.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(Stockpile));
            }
        }
        /// <summary>
        /// Reads Stockpile fields into the objects keyed 1 to itemCount, in order. The item reader
        /// gets this object so it can resolve references through the ReadClass methods.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_Stockpile()
        {
            if (this.data_MineSched_Results_Types_LocationTypes_Stockpile)
            {
                return;
            }
            this.data_MineSched_Results_Types_LocationTypes_Stockpile = true;
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(Stockpile)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(Stockpile));
                this.readingProgress.StartReading(typeof(Stockpile), itemCount);
                MineSched.Results.IO.V1.Types.LocationTypes.StockpileReader valueReader = new MineSched.Results.IO.V1.Types.LocationTypes.StockpileReader();
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    Stockpile item = this.index_MineSched_Results_Types_LocationTypes_Stockpile.Get(key);
                    valueReader.Read(item, dataReader, this);
                }
                this.readingProgress.DoneReading(typeof(Stockpile));
            }
        }
        /// <summary>
        /// Reads an int32 and casts it directly to the enum. No table or lookup is involved, and an
        /// integer with no named member still becomes that numeric enum value.
        /// </summary>
        public StockpileVisibility ReadEnum_MineSched_Results_Types_LocationTypes_StockpileVisibility(BinaryReader dataReader)
        {
            return (StockpileVisibility)dataReader.ReadInt32();
        }
        /// <summary>
        /// Resolves a 4-byte id to a StopeMiningMethod instance from the 1-based table, building it
        /// on first use. The object's fields are not read here.
        /// </summary>
        public StopeMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod();
            uint dataId = dataReader.ReadUInt32();
            return this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(dataId);
        }
        /// <summary>
        /// Creates empty StopeMiningMethod instances keyed 1 to itemCount from the fetcher's count.
        /// Unlike SolidsMiningMethod, this table uses no key list and links in no other type.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod()
        {
            if (this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod != null)
            {
                return;
            }
            this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod = new TwoWayDictionary<uint, StopeMiningMethod>();
            using (BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StopeMiningMethod)))
            if (dataReader != null)
            {
                int itemCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StopeMiningMethod));
                this.readingProgress.StartReading(typeof(StopeMiningMethod), itemCount);
                for (int i = 0; i < itemCount; i++)
                {
                    uint key = (uint)(i + 1);
                    StopeMiningMethod item = new StopeMiningMethod();
                    this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Add(key, item);
                }
                this.readingProgress.DoneReading(typeof(StopeMiningMethod));
            }
        }
    }
}
