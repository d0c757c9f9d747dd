/*
 * Lazily loads result objects of several types from per-type binary streams in two phases, so that
 * objects can refer to one another before any of them is filled in. Each EnsureIndex method
 * creates one blank instance per stored record and files it under a 1-based id. The matching
 * EnsureData method then walks the same type's stream and lets a per-type reader fill each
 * pre-created instance in id order, passing it this object so that nested references resolve
 * through the ReadClass and ReadValue methods. Those methods read a 4-byte id from whatever stream
 * the caller is positioned on and return the indexed instance. For the material factor interfaces,
 * the index is instead a translation table that maps interface ids onto instances already indexed
 * under another type. Each phase is guarded by a null index field or a boolean data flag, so
 * repeat calls return at once.
 */
using System.IO;
using MineSched.Exceptions;
using MineSched.Results.Helpers.Material;
using MineSched.Results.IO;
using MineSched.Results.IO.V1;
using MineSched.Results.IO.V1.Impl;
using MineSched.Results.IO.V1.Materials;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Util;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
        /// <summary>
        /// Builds the id map for geological model tables without reading any record bytes. The
        /// stream is opened only to see whether it exists, and the fetcher's item count decides how
        /// many blank instances are created. With a count of 3, ids 1, 2 and 3 each get a new empty
        /// table; with a missing stream the map stays empty. EnsureData later fills these same
        /// instances in place.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Tables_Implementation_GeologicalModelTable()
        {
            // A non-null map means the index was already built, or is being built further up the
            // call stack, so the call returns without touching any stream.
            if (index_MineSched_Results_Tables_Implementation_GeologicalModelTable != null)
            {
                return;
            }
            // The map is assigned before the stream is opened so that the null check above sees it
            // at once. A missing stream therefore leaves an empty but non-null map, and this
            // method never rebuilds it.
            index_MineSched_Results_Tables_Implementation_GeologicalModelTable = new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.GeologicalModelTable>();
            // A using block over a null reader is legal in C#, so no separate null guard is needed
            // before disposal.
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable)))
            {
                if (indexReader != null)
                {
                    // The count comes from the fetcher, not from the stream bytes. It is the same
                    // count EnsureData reads, which keeps the ids made here in line with the
                    // records read there.
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
                    readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Ids are 1-based: loop position 0 becomes id 1, so the last of N records
                        // gets id N. The data method must use the same formula or records land on
                        // the wrong instances.
                        uint id = (uint)(count + 1);
                        // Blank instance. Its fields are set only in EnsureData, so anything that
                        // resolves this id before then gets an unpopulated object.
                        var value = new MineSched.Results.Tables.Implementation.GeologicalModelTable();
                        index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Add(
                            id, value);
                    }
                    // Start and done calls bracket the loop so progress is reported per type with
                    // the item count given above.
                    readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
                }
            }
        }

        /// <summary>
        /// Fills the geological model tables created by the index method, reading the type's stream
        /// from its start in record order. It does not build the index itself, so the index method
        /// has to have run first, or the lookup below has no map to read from.
        /// </summary>
        public void EnsureData_MineSched_Results_Tables_Implementation_GeologicalModelTable()
        {
            if (data_MineSched_Results_Tables_Implementation_GeologicalModelTable)
            {
                return;
            }
            // The flag is raised before reading, not after. If a reader, which receives this
            // object, triggers another load of the same type mid-read, that call returns
            // immediately instead of reopening the stream. The flag also stays set if reading
            // throws, so a failed load is not retried.
            data_MineSched_Results_Tables_Implementation_GeologicalModelTable = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
                    readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable), structureCount);
                    // One reader instance serves every record. It is given the stream and this
                    // object so that references inside a record can be resolved through the
                    // ReadClass and ReadValue methods.
                    var reader = new Impl.GeologicalModelTableReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        // Record k in stream order is matched with id k+1, the same mapping the
                        // index method used. For example, the third record (index 2) fills the
                        // instance at id 3, so records must be stored in id order.
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Get(id);
                        // Fills the existing instance in place, so references handed out before
                        // this point see the data once it is read.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
                }
            }
        }

        /// <summary>
        /// Resolves a date-range reference stored inside another record. It reads a 4-byte unsigned
        /// id from the caller's stream, advancing that stream by four bytes, and returns the
        /// pre-created instance under that id. Only the index is ensured here, so the returned
        /// object may still be blank until the data method has run.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.GroupActivityDateRange ReadClass_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(id);
        }

        /// <summary>
        /// Same two-phase scheme as the geological model tables: one blank date range per item
        /// reported for this type's stream, under ids 1 to N, and an empty map when the stream is
        /// missing.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange()
        {
            if (index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange != null)
            {
                return;
            }
            // Assigned before any stream work so that re-entrant calls see a built index and
            // return.
            index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange = new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.GroupActivityDateRange>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Must match the id formula in the data method below. Ids that other
                        // records write, and that ReadClass reads back, refer to these numbers.
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Types.ActivityTypes.GroupActivityDateRange();
                        index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
                }
            }
        }

        /// <summary>
        /// Fills each date range in stream order. It calls Get on the index without building it, so
        /// the index must already exist.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange()
        {
            if (data_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange)
            {
                return;
            }
            // Set before reading so a nested request for date-range data during the loop does not
            // restart it.
            data_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange), structureCount);
                    // The reader comes from the V1 activity-types namespace and is shared across
                    // all records of this type.
                    var reader = new IO.V1.Types.ActivityTypes.GroupActivityDateRangeReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        // Stream position k fills id k+1, mirroring the index loop.
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte id from the caller's stream and returns the matching group ancillary
        /// activity, building the index first if needed. The data may not be loaded yet.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Get(id);
        }

        /// <summary>
        /// Creates one blank group ancillary activity per item counted for its stream, ids running
        /// from 1, so references resolve before any data is read.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity()
        {
            if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity != null)
            {
                return;
            }
            // Set first so a call that re-enters during the loop returns early rather than
            // building a second map.
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity = new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Loop position 0 maps to id 1. With five items the ids are 1 to 5, the
                        // same range the data method fills.
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity();
                        index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
                }
            }
        }

        /// <summary>
        /// Populates the group ancillary activities in stream order. Like the other data loaders,
        /// it needs the index built beforehand.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity()
        {
            if (data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity)
            {
                return;
            }
            // Raised before reading. A repeat or nested call sees it and skips the stream, even if
            // this pass later fails.
            data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity), structureCount);
                    // One reader for all records. It gets this object so that fields which refer
                    // to other types go through their own ReadClass or ReadValue method.
                    var reader = new IO.V1.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        // Ids follow stream order, so the n-th record must belong to id n.
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
                }
            }
        }

        /// <summary>
        /// Resolves a group ancillary activity work reference by its 4-byte id from the caller's
        /// stream. Only the index is guaranteed on return, not the filled-in data.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Get(id);
        }

        /// <summary>
        /// Builds blank work instances under ids 1 to N, N being the fetcher's item count. An
        /// absent stream leaves the map empty.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork()
        {
            if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork != null)
            {
                return;
            }
            // Early assignment makes the null guard above effective for calls made while this loop
            // runs.
            index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork = new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Same 1-based id formula as the data method.
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork();
                        index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
                }
            }
        }

        /// <summary>
        /// Fills the work instances created by the index method, one record per id in ascending
        /// order.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork()
        {
            if (data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork)
            {
                return;
            }
            // Marks the data as loaded before the first read, so re-entry during the loop does not
            // read the stream twice.
            data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork), structureCount);
                    // Reader for this type; it reads one record into the instance it is given.
                    var reader = new IO.V1.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWorkReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte id from the caller's stream and returns the haulage route expression
        /// filed under it, building the index on first use.
        /// </summary>
        public MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression ReadClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Get(id);
        }

        /// <summary>
        /// Index builder for haulage route expressions: the item count alone sets how many blank
        /// instances exist, and no record bytes are read here.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression()
        {
            if (index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression != null)
            {
                return;
            }
            // Set before the stream is touched, so the map exists, even if empty, from this point
            // on.
            index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression = new TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Position 0 becomes id 1, so a count of 2 gives ids 1 and 2.
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression();
                        index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
                }
            }
        }

        /// <summary>
        /// Reads haulage route expression records in order and fills each indexed instance. The
        /// index must be built first.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression()
        {
            if (data_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression)
            {
                return;
            }
            // Raised up front to block a second pass if a record's reader asks for this type's
            // data again.
            data_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression), structureCount);
                    // One reader is reused for every record in the stream.
                    var reader = new IO.V1.Types.MaterialMovementTypes.HaulageRouteExpressionReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
                }
            }
        }

        /// <summary>
        /// Returns the heading mining method whose id is read, as a 4-byte unsigned value, from the
        /// caller's stream. The instance may be blank until its data is loaded.
        /// </summary>
        public MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(id);
        }

        /// <summary>
        /// Creates one blank heading mining method per item counted for its stream, so ids 1 to N
        /// can be handed out before any data is read.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod()
        {
            if (index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod != null)
            {
                return;
            }
            // Early assignment keeps the null guard effective during re-entrant calls.
            index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod();
                        index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
                }
            }
        }

        /// <summary>
        /// Fills heading mining methods from their stream in id order. It does not build the index
        /// itself.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod()
        {
            if (data_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod)
            {
                return;
            }
            // Flag set before reading, so nested or repeat calls skip the stream.
            data_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod), structureCount);
                    // Reader shared by all records. It receives this object so cross-type
                    // references in a record can be resolved.
                    var reader = new IO.V1.Types.MiningMethodTypes.HeadingMiningMethodReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
                }
            }
        }

        /// <summary>
        /// Returns the combined quantity whose 4-byte id is read from the caller's stream, after
        /// making sure the index exists.
        /// </summary>
        public MineSched.Results.Helpers.Material.ImmutableCombinedQuantity ReadClass_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Get(id);
        }

        /// <summary>
        /// Blank combined-quantity instances are made here and filled later by the data method, so
        /// references can resolve before the data arrives.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity()
        {
            if (index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity != null)
            {
                return;
            }
            // Set before reading the count, so a call that re-enters sees a built map.
            index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity = new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.ImmutableCombinedQuantity>();
            using (BinaryReader indexReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity)))
            {
                if (indexReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
                    readingProgress.StartReading(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity), structureCount);
                    for (int count = 0; count < structureCount; ++count)
                    {
                        // Id equals loop position plus one, so the ids match those the data method
                        // assigns.
                        uint id = (uint)(count + 1);
                        var value = new MineSched.Results.Helpers.Material.ImmutableCombinedQuantity();
                        index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Add(
                            id, value);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
                }
            }
        }

        /// <summary>
        /// Reads combined-quantity records in order into the instances the index method created.
        /// </summary>
        public void EnsureData_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity()
        {
            if (data_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity)
            {
                return;
            }
            // Raised first, so this data is read at most once even if a reader asks for it again
            // mid-loop.
            data_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity = true;
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity)))
            {
                if (dataReader != null)
                {
                    int structureCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
                    readingProgress.StartReading(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity), structureCount);
                    // The reader for this type lives in the V1 materials namespace rather than the
                    // types namespaces used above.
                    var reader = new IO.V1.Materials.ImmutableCombinedQuantityReader();
                    for (int structureIndex = 0; structureIndex < structureCount; ++structureIndex)
                    {
                        uint id = (uint)(structureIndex + 1);
                        var value = index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Get(id);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
                }
            }
        }

        /// <summary>
        /// Resolves an interface-typed reference like the ReadClass methods do: a 4-byte id from
        /// the caller's stream, looked up in this interface's own map. That id uses the interface's
        /// numbering, which the index method translates onto process-factor instances.
        /// </summary>
        public IReadOnlyMaterialClassAndMeasureSpecificFactors ReadValue_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Get(id);
        }

        /// <summary>
        /// Builds this interface's id map as a translation table instead of creating instances.
        /// Each entry points at an object already held in the process-factors map, so the same
        /// object can be reached through either numbering.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors()
        {
            if (index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors != null)
            {
                return;
            }
            // Assigned before the dependency and the stream are touched, so a re-entrant call
            // returns instead of rebuilding.
            index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors = new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyMaterialClassAndMeasureSpecificFactors>();
            // The target map has to exist before the pairs below can be looked up in it.
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors();
            // The index stream is keyed by both the interface and the implementing type. Unlike
            // the per-type data streams, it carries its own entry count in its first four bytes.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(IReadOnlyMaterialClassAndMeasureSpecificFactors), typeof(IReadOnlyProcessFactors)))
            {
                if (indexReader != null)
                {
                    // Layout: a 32-bit signed count, then that many pairs of 32-bit unsigned ids.
                    // With a count of 2 followed by (1, 4) and (2, 7), interface id 1 maps to
                    // process-factors id 4 and interface id 2 maps to id 7.
                    int indexMapCount = indexReader.ReadInt32();
                    for (int indexMapIndex = 0; indexMapIndex < indexMapCount; ++indexMapIndex)
                    {
                        // The first value of a pair is the id that references to the interface
                        // carry; the second is the key in the process-factors map.
                        uint actual = indexReader.ReadUInt32();
                        uint id = indexReader.ReadUInt32();
                        var value = index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.Get(id);
                        // No progress is reported for this translation, unlike the per-type loads.
                        index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Add(actual, value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte interface id from the caller's stream and looks it up in the
        /// class-specific factors map, which is built from swell-factor entries.
        /// </summary>
        public IReadOnlyMaterialClassSpecificFactors ReadValue_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Get(id);
        }

        /// <summary>
        /// Same translation scheme as the measure-specific factors, but the targets are looked up
        /// in the swell-factors map. A null index stream leaves the map empty.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors()
        {
            if (index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors != null)
            {
                return;
            }
            index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors = new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyMaterialClassSpecificFactors>();
            // The swell-factors map must exist before its ids are looked up below.
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlySwellFactors();
            using (BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(IReadOnlyMaterialClassSpecificFactors), typeof(IReadOnlySwellFactors)))
            {
                if (indexReader != null)
                {
                    // A 32-bit count, then pairs of interface id and swell-factors id; e.g. a pair
                    // (3, 1) files the swell-factors object at id 1 under interface id 3.
                    int indexMapCount = indexReader.ReadInt32();
                    for (int indexMapIndex = 0; indexMapIndex < indexMapCount; ++indexMapIndex)
                    {
                        uint actual = indexReader.ReadUInt32();
                        uint id = indexReader.ReadUInt32();
                        var value = index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.Get(id);
                        index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Add(actual, value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte id from the caller's stream and returns the entry under it in the
        /// process-factors map.
        /// </summary>
        public IReadOnlyProcessFactors ReadValue_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.Get(id);
        }

        /// <summary>
        /// Only creates the process-factors map. This method reads no stream and adds no entries.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors()
        {
            if (index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors != null)
            {
                return;
            }
            index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors = new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlyProcessFactors>();
        }

        /// <summary>
        /// Reads a 4-byte id from the caller's stream and returns the entry under it in the
        /// swell-factors map.
        /// </summary>
        public IReadOnlySwellFactors ReadValue_MineSched_Results_Helpers_Material_IReadOnlySwellFactors(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlySwellFactors();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.Get(id);
        }

        /// <summary>
        /// Like the process-factors index, this only creates an empty map; it opens no stream and
        /// adds nothing.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Helpers_Material_IReadOnlySwellFactors()
        {
            if (index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors != null)
            {
                return;
            }
            index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors = new TwoWayDictionary<uint, MineSched.Results.Helpers.Material.IReadOnlySwellFactors>();
        }

        /// <summary>
        /// Resolves a last-block-mined reference by a 4-byte unsigned id read from the caller's
        /// stream, building that type's index first if it is not there yet.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined();
            uint id = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Get(id);
        }
    }
}
