/*
 * Resolves object references in a binary results file in two lazy phases per type. An EnsureIndex
 * method creates one empty instance per item and registers it under a uint key in a
 * TwoWayDictionary field. An EnsureData method later fills those same instances by handing the
 * data stream to a per-type instance reader together with this ValueReader. ReadClass methods read
 * a uint key from whatever stream is being read and return the pre-created instance, building the
 * index first, so references resolve even before the target's data is loaded; ReadEnum methods
 * read an Int32 and cast it. Most types are keyed by data-stream position plus one, while
 * ActivityDateRange takes its keys from index streams and also maps keys onto instances of its
 * three subtypes.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.PrecedenceTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
        /// <summary>
        /// Builds the key space for ActivityDateRange references, which holds both direct
        /// ActivityDateRange items and instances of the bench, group and location subtypes. Direct
        /// items take their keys from the type's own uint index stream rather than from their
        /// position, so their keys need not run 1, 2, 3. The subtype loops then add further keys to
        /// the same dictionary, each pointing at an instance already created in that subtype's own
        /// dictionary.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange()
        {
            // A non-null dictionary means the index is already built, or is being built further up
            // the call stack, so returning here keeps every key from being added a second time.
            if (index_MineSched_Results_Types_ActivityTypes_ActivityDateRange != null)
                return;

            // Both collections are assigned before any stream is opened, so a nested call that
            // reaches this method again sees a non-null dictionary and returns at once.
            index_MineSched_Results_Types_ActivityTypes_ActivityDateRange = new TwoWayDictionary<uint, ActivityDateRange>();
            // Holds the keys of direct ActivityDateRange items in the order their records appear
            // in the data stream;
            // EnsureData_MineSched_Results_Types_ActivityTypes_ActivityDateRange walks this list
            // by position, so it stays in the field after this method returns.
            specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange = new List<uint>();

            // The index stream holds an Int32 count followed by that many uint keys; when the
            // fetcher returns no such stream the list stays empty.
            using (BinaryReader reader = streamFetcher.GetIndexStream(typeof(ActivityDateRange),
                typeof(uint)))
            {
                if (reader != null)
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        // Example: a stream holding the count 2, then 5 and 9, gives the list [5,
                        // 9], so the first record in the data stream is later keyed 5 and the
                        // second 9.
                        uint index = reader.ReadUInt32();
                        specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index);
                    }
                }
            }

            // Only the presence of the data stream and its item count matter here; no bytes are
            // read from it, because this phase just creates empty objects.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(ActivityDateRange)))
            {
                if (reader != null)
                {
                    // The count comes from the fetcher, not from the index stream above, so the
                    // key list must hold at least this many entries, one per data record and in
                    // the same order.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityDateRange));
                    readingProgress.StartReading(typeof(ActivityDateRange), count);
                    for (int i = 0; i < count; i++)
                    {
                        uint index = specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange[i];
                        // The new instance holds only what its constructor sets until the data
                        // phase fills it; references resolved to it in the meantime get this same
                        // object.
                        ActivityDateRange value = new ActivityDateRange();
                        index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(ActivityDateRange));
                }
            }

            // The subtype dictionaries must exist before the mapping loops below call Get on them;
            // each of these calls returns at once if that index is already built.
            EnsureIndex_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange();
            EnsureIndex_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange();

            // Each subtype mapping stream holds an Int32 count followed by pairs of uint values:
            // first the key under ActivityDateRange, then the key of the subtype instance in its
            // own dictionary.
            using (BinaryReader reader = streamFetcher.GetIndexStream(typeof(ActivityDateRange),
                typeof(BenchActivityDateRange)))
            {
                if (reader != null)
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        uint index = reader.ReadUInt32();
                        uint instanceIndex = reader.ReadUInt32();
                        // Example: the pair (12, 3) makes ActivityDateRange key 12 return the
                        // BenchActivityDateRange under bench key 3, which is the third record of
                        // the bench data stream because bench keys are position plus one. The
                        // object is not copied, so the same instance is reachable through both
                        // dictionaries.
                        BenchActivityDateRange instance = index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(instanceIndex);
                        index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index, instance);
                    }
                }
            }

            using (BinaryReader reader = streamFetcher.GetIndexStream(typeof(ActivityDateRange),
                typeof(GroupActivityDateRange)))
            {
                if (reader != null)
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        uint index = reader.ReadUInt32();
                        uint instanceIndex = reader.ReadUInt32();
                        // A group instance added under an ActivityDateRange key is the same object
                        // the group dictionary returns for its own key, so filling it through the
                        // group's data phase is seen through both keys.
                        GroupActivityDateRange instance = index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(instanceIndex);
                        index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index, instance);
                    }
                }
            }

            using (BinaryReader reader = streamFetcher.GetIndexStream(typeof(ActivityDateRange),
                typeof(LocationActivityDateRange)))
            {
                if (reader != null)
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        uint index = reader.ReadUInt32();
                        uint instanceIndex = reader.ReadUInt32();
                        // Keys read here share one dictionary with the direct keys and the bench
                        // and group keys, so across all four sources each ActivityDateRange key is
                        // expected to appear once.
                        LocationActivityDateRange instance = index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(instanceIndex);
                        index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index, instance);
                    }
                }
            }
        }

        /// <summary>
        /// Fills only the direct ActivityDateRange items; subtype instances registered under
        /// ActivityDateRange keys are filled by their own EnsureData methods. It reads the key list
        /// and the dictionary without building them, so
        /// EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange must have run first.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_ActivityDateRange()
        {
            if (data_MineSched_Results_Types_ActivityTypes_ActivityDateRange)
                return;

            // The flag is set before reading, so if an instance reader, which receives this
            // ValueReader, leads back into this method, it returns instead of reading the stream
            // again. If reading throws part way, the flag stays set and later calls skip this
            // type's data.
            data_MineSched_Results_Types_ActivityTypes_ActivityDateRange = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(ActivityDateRange)))
            {
                if (dataReader != null)
                {
                    // Record i of the stream belongs to the key at position i of the specific-type
                    // list, so records must appear in the same order as the keys in the index
                    // stream.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityDateRange));
                    readingProgress.StartReading(typeof(ActivityDateRange), count);
                    // One instance reader serves every record; each Read call is expected to
                    // consume exactly one record, since the next iteration continues from wherever
                    // the previous one stopped in dataReader.
                    Types.ActivityTypes.ActivityDateRangeReader instanceReader = new Types.ActivityTypes.ActivityDateRangeReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange[i];
                        ActivityDateRange instance = index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(index);
                        // Passing this lets the instance reader resolve fields that refer to other
                        // objects through the ReadClass and ReadEnum methods while it reads.
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(ActivityDateRange));
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte little-endian uint key from the caller's stream and returns the matching
        /// pre-created ActivityPrecedence. Example: with keys assigned as position plus one, a
        /// stored key 2 returns the second item of the ActivityPrecedence data stream. The object
        /// may still be empty if this type's data phase has not run yet.
        /// </summary>
        public ActivityPrecedence ReadClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence(BinaryReader dataReader)
        {
            // Building the index first lets the reference resolve no matter which type's data is
            // being read when it is met.
            EnsureIndex_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence()
        {
            if (index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence != null)
                return;

            // Assigned before the stream is opened, so a call nested inside this one sees a
            // non-null dictionary and stops.
            index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence = new TwoWayDictionary<uint, ActivityPrecedence>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(ActivityPrecedence)))
            {
                if (reader != null)
                {
                    // Keys are implicit: an item's key is its position in the data stream plus
                    // one, so three items get keys 1, 2 and 3 and no key 0 is created.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityPrecedence));
                    readingProgress.StartReading(typeof(ActivityPrecedence), count);
                    for (int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        ActivityPrecedence value = new ActivityPrecedence();
                        index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(ActivityPrecedence));
                }
            }
        }

        /// <summary>
        /// Loads the field values of every ActivityPrecedence that the index phase created; it uses
        /// the dictionary without building it, so
        /// EnsureIndex_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence must have run
        /// first.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence()
        {
            if (data_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence)
                return;

            // Set before reading so that a call reached again through the instance reader returns
            // at once.
            data_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(ActivityPrecedence)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityPrecedence));
                    readingProgress.StartReading(typeof(ActivityPrecedence), count);
                    Types.PrecedenceTypes.ActivityPrecedenceReader instanceReader = new Types.PrecedenceTypes.ActivityPrecedenceReader();
                    for(int i = 0; i < count; i++)
                    {
                        // This key formula must match the one in
                        // EnsureIndex_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence
                        // exactly, or records would be read into the wrong objects.
                        uint index = (uint)(i + 1);
                        ActivityPrecedence instance = index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Get(index);
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(ActivityPrecedence));
                }
            }
        }

        /// <summary>
        /// Reads a 4-byte signed integer and casts it straight to the enum. C# enum casts do not
        /// check range, so a stored value with no named member comes back as that raw number; no
        /// index is needed because the value is stored inline.
        /// </summary>
        public ActivityPrecedenceType ReadEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(BinaryReader dataReader)
        {
            int index = dataReader.ReadInt32();
            return (ActivityPrecedenceType)index;
        }

        /// <summary>
        /// Resolves an ActivityTable reference by reading its uint key, after making sure the table
        /// index exists.
        /// </summary>
        public ActivityTable ReadClass_MineSched_Results_Tables_Implementation_ActivityTable(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Tables_Implementation_ActivityTable();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Tables_Implementation_ActivityTable.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Tables_Implementation_ActivityTable()
        {
            if (index_MineSched_Results_Tables_Implementation_ActivityTable != null)
                return;

            index_MineSched_Results_Tables_Implementation_ActivityTable = new TwoWayDictionary<uint, ActivityTable>();

            // When the fetcher returns no data stream, the dictionary stays empty but non-null, so
            // the type counts as indexed and no keys exist for later reads.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(ActivityTable)))
            {
                if (reader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityTable));
                    readingProgress.StartReading(typeof(ActivityTable), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Example: a stream with four tables yields keys 1 to 4, and a reference
                        // stored as 4 resolves to the last table.
                        uint index = (uint)(i + 1);
                        ActivityTable value = new ActivityTable();
                        index_MineSched_Results_Tables_Implementation_ActivityTable.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(ActivityTable));
                }
            }
        }

        /// <summary>
        /// Walks the same keys as the index phase, position plus one, and hands each pre-created
        /// table to its instance reader. Like every EnsureData method here it does not build the
        /// index itself, so the dictionary must already exist.
        /// </summary>
        public void EnsureData_MineSched_Results_Tables_Implementation_ActivityTable()
        {
            if (data_MineSched_Results_Tables_Implementation_ActivityTable)
                return;

            data_MineSched_Results_Tables_Implementation_ActivityTable = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(ActivityTable)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityTable));
                    // Progress is reported in each phase, so a type whose index and data are both
                    // loaded reports a start and a finish twice.
                    readingProgress.StartReading(typeof(ActivityTable), count);
                    Impl.ActivityTableReader instanceReader = new Impl.ActivityTableReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        ActivityTable instance = index_MineSched_Results_Tables_Implementation_ActivityTable.Get(index);
                        // Each table is filled in place, so references resolved earlier through
                        // ReadClass_MineSched_Results_Tables_Implementation_ActivityTable see the
                        // loaded values without being looked up again.
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(ActivityTable));
                }
            }
        }

        /// <summary>
        /// Resolves an ActivityType reference; the returned object is shared by every reader that
        /// stored the same key.
        /// </summary>
        public ActivityType ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityType();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_ActivityType.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_ActivityType()
        {
            if (index_MineSched_Results_Types_ActivityTypes_ActivityType != null)
                return;

            // Assigned before the stream is opened, so nested index calls for this type return at
            // once.
            index_MineSched_Results_Types_ActivityTypes_ActivityType = new TwoWayDictionary<uint, ActivityType>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(ActivityType)))
            {
                if (reader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityType));
                    readingProgress.StartReading(typeof(ActivityType), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Position plus one again; ActivityType keys start at 1, and any stored
                        // key above the item count has no entry.
                        uint index = (uint)(i + 1);
                        ActivityType value = new ActivityType();
                        index_MineSched_Results_Types_ActivityTypes_ActivityType.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(ActivityType));
                }
            }
        }

        public void EnsureData_MineSched_Results_Types_ActivityTypes_ActivityType()
        {
            // Skips the whole data phase once it has started, whether it finished or not.
            if (data_MineSched_Results_Types_ActivityTypes_ActivityType)
                return;

            data_MineSched_Results_Types_ActivityTypes_ActivityType = true;

            // The data phase opens its own reader instead of reusing the one from the index phase;
            // each reader is disposed when its using block ends.
            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(ActivityType)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(ActivityType));
                    readingProgress.StartReading(typeof(ActivityType), count);
                    Types.ActivityTypes.ActivityTypeReader instanceReader = new Types.ActivityTypes.ActivityTypeReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        ActivityType instance = index_MineSched_Results_Types_ActivityTypes_ActivityType.Get(index);
                        // The reader consumes the record for key i + 1 and fills that instance, so
                        // the stream must hold the records in key order with no gaps.
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(ActivityType));
                }
            }
        }

        /// <summary>
        /// Uses the same unchecked Int32-to-enum cast as
        /// ReadEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType; a value outside
        /// the named members is returned unchanged.
        /// </summary>
        public AggregationType ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(BinaryReader dataReader)
        {
            int index = dataReader.ReadInt32();
            return (AggregationType)index;
        }

        /// <summary>
        /// Resolves an AncillaryActivityMeasure reference by key, creating all measure instances on
        /// the first lookup.
        /// </summary>
        public AncillaryActivityMeasure ReadClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure()
        {
            if (index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure != null)
                return;

            index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure = new TwoWayDictionary<uint, AncillaryActivityMeasure>();

            // Only the item count is used in this phase; the measure data itself is read later by
            // EnsureData_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityMeasure)))
            {
                if (reader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityMeasure));
                    readingProgress.StartReading(typeof(AncillaryActivityMeasure), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Example: two measures get keys 1 and 2, matching the order of their
                        // records in the data stream.
                        uint index = (uint)(i + 1);
                        AncillaryActivityMeasure value = new AncillaryActivityMeasure();
                        index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityMeasure));
                }
            }
        }

        /// <summary>
        /// Fills every measure created by the index phase, reading one record per key in key order
        /// from a single data reader.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure()
        {
            if (data_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure)
                return;

            data_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityMeasure)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityMeasure));
                    readingProgress.StartReading(typeof(AncillaryActivityMeasure), count);
                    Types.MaterialTypes.AncillaryActivityMeasureReader instanceReader = new Types.MaterialTypes.AncillaryActivityMeasureReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        // Get runs on the dictionary built by the index phase; if that phase has
                        // not run, the dictionary field is still null here.
                        AncillaryActivityMeasure instance = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(index);
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityMeasure));
                }
            }
        }

        /// <summary>
        /// Resolves an AncillaryActivityResource reference; building the index on demand means the
        /// resource need not be loaded before the object that refers to it.
        /// </summary>
        public AncillaryActivityResource ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource()
        {
            if (index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource != null)
                return;

            // Assigned before any reading so that repeated or nested calls find it non-null and
            // return.
            index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource = new TwoWayDictionary<uint, AncillaryActivityResource>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityResource)))
            {
                if (reader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityResource));
                    readingProgress.StartReading(typeof(AncillaryActivityResource), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Key is the item's position plus one, the same scheme the data phase
                        // repeats below.
                        uint index = (uint)(i + 1);
                        AncillaryActivityResource value = new AncillaryActivityResource();
                        index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityResource));
                }
            }
        }

        /// <summary>
        /// Fills the resource instances in place; callers that already hold a reference see the
        /// loaded values afterwards.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource()
        {
            if (data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource)
                return;

            data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityResource)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityResource));
                    readingProgress.StartReading(typeof(AncillaryActivityResource), count);
                    // A single instance reader is reused for all records, each call advancing the
                    // shared data reader past one record.
                    Types.ResourceTypes.AncillaryActivityResourceReader instanceReader = new Types.ResourceTypes.AncillaryActivityResourceReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        AncillaryActivityResource instance = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(index);
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityResource));
                }
            }
        }

        /// <summary>
        /// Resolves an AncillaryActivityResourceCapacity reference by its uint key.
        /// </summary>
        public AncillaryActivityResourceCapacity ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(index);
        }

        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity()
        {
            if (index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity != null)
                return;

            index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity = new TwoWayDictionary<uint, AncillaryActivityResourceCapacity>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityResourceCapacity)))
            {
                if (reader != null)
                {
                    // If this count is larger than the number of records actually in the stream,
                    // the data phase below reads past the last record.
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityResourceCapacity));
                    readingProgress.StartReading(typeof(AncillaryActivityResourceCapacity), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Example: with five capacities the keys run 1 to 5; a reference stored as
                        // 1 returns the first record's instance.
                        uint index = (uint)(i + 1);
                        AncillaryActivityResourceCapacity value = new AncillaryActivityResourceCapacity();
                        index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityResourceCapacity));
                }
            }
        }

        /// <summary>
        /// Sets the loaded flag first, then reads one capacity record per key in key order.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity()
        {
            if (data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity)
                return;

            data_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(AncillaryActivityResourceCapacity)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(AncillaryActivityResourceCapacity));
                    readingProgress.StartReading(typeof(AncillaryActivityResourceCapacity), count);
                    Types.ResourceTypes.AncillaryActivityResourceCapacityReader instanceReader = new Types.ResourceTypes.AncillaryActivityResourceCapacityReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        AncillaryActivityResourceCapacity instance = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(index);
                        // The instance reader gets this ValueReader so that capacity fields
                        // referring to other types resolve through their ReadClass methods.
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(AncillaryActivityResourceCapacity));
                }
            }
        }

        /// <summary>
        /// Resolves a reference typed directly as the bench subtype using bench keys, which are
        /// separate from any ActivityDateRange key that may point at the same object.
        /// </summary>
        public BenchActivityDateRange ReadClass_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(index);
        }

        /// <summary>
        /// Bench keys are positional and are the subtype keys that the second value of each pair in
        /// the ActivityDateRange bench mapping stream refers to.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange()
        {
            if (index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange != null)
                return;

            index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange = new TwoWayDictionary<uint, BenchActivityDateRange>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(BenchActivityDateRange)))
            {
                if (reader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(BenchActivityDateRange));
                    readingProgress.StartReading(typeof(BenchActivityDateRange), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Example: with three bench records the keys are 1, 2 and 3; a mapping
                        // pair (12, 3) elsewhere makes ActivityDateRange key 12 share the third
                        // instance.
                        uint index = (uint)(i + 1);
                        BenchActivityDateRange value = new BenchActivityDateRange();
                        index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Add(index, value);
                    }
                    readingProgress.DoneReading(typeof(BenchActivityDateRange));
                }
            }
        }

        /// <summary>
        /// Fills every bench instance, including those also reachable through ActivityDateRange
        /// keys, which EnsureData_MineSched_Results_Types_ActivityTypes_ActivityDateRange leaves
        /// untouched.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange()
        {
            if (data_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange)
                return;

            data_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange = true;

            using (BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(BenchActivityDateRange)))
            {
                if (dataReader != null)
                {
                    int count = streamFetcher.GetTypeDataStreamItemCount(typeof(BenchActivityDateRange));
                    readingProgress.StartReading(typeof(BenchActivityDateRange), count);
                    Types.ActivityTypes.BenchActivityDateRangeReader instanceReader = new Types.ActivityTypes.BenchActivityDateRangeReader();
                    for(int i = 0; i < count; i++)
                    {
                        uint index = (uint)(i + 1);
                        BenchActivityDateRange instance = index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(index);
                        // The filled object is the same one registered under ActivityDateRange
                        // keys, so those references see the bench data once this loop has run.
                        instanceReader.Read(instance, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(BenchActivityDateRange));
                }
            }
        }

        /// <summary>
        /// Resolves a BenchesMiningMethod reference by reading its uint key after making sure that
        /// type's index exists.
        /// </summary>
        public BenchesMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod();
            uint index = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(index);
        }
    }
}
