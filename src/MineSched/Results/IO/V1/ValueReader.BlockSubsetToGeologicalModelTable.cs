/*
 * Builds result objects from per-type binary streams in two lazy passes per type. An EnsureIndex
 * method creates empty objects and registers each under a uint id in a TwoWayDictionary field. The
 * matching EnsureData method reads that type's data stream and passes each registered object, with
 * this ValueReader, to a type-specific reader that fills it. ReadClass methods read a uint id from
 * a caller's stream and return the registered object after ensuring only the index, so its fields
 * may still be empty. BlockSubset and GeologicalModel also gather objects of other types through
 * index streams of id pairs, so their index methods first ensure those types' indexes.
 */
using System.IO;
using MineSched.Results.IO;
using MineSched.Results.IO.V1;
using MineSched.Results.IO.V1.Types.LocationTypes;
using MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes;
using MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes;
using MineSched.Results.IO.V1.Types.GeologicalModelTypes;
using MineSched.Results.IO.V1.Types.DevelopmentTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.GeologicalModelTypes;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Tables;

namespace MineSched.Results.IO.V1
{
	internal partial class ValueReader
    {
        #region Indexes, Data Access - MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset
        
        /// <summary>
        /// Builds the BlockSubset id-to-object map in three steps. First it reads the ids of items
        /// stored as BlockSubset itself. Next it creates one empty BlockSubset per data stream item
        /// under those ids. Last it adds already created objects of four subset types under the
        /// BlockSubset ids their pair streams give. Once the map exists, later calls return at
        /// once.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset()
        {
            // A non-null map marks the index as built. The field is assigned before any stream is
            // read, so a call that re-enters during the build also returns here and sees a partly
            // filled map.
            if (index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset != null)
                return;

            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset>();
            // Holds the ids of directly stored BlockSubset items in data stream order. EnsureData
            // relies on position i in this list naming the object for the i-th data record.
            specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset = new System.Collections.Generic.List<uint>();

            // The index stream keyed by BlockSubset and uint holds an Int32 count followed by that
            // many UInt32 ids. When the fetcher returns null, the list stays empty.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), typeof(uint) )) {
                if (indexReader != null) {
                    // A count of zero or below skips the loop, so no ids are read.
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx = indexReader.ReadUInt32();
                        // Ids are appended in the order they are read, and that order is what ties
                        // each id to a data record in both passes.
                        specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx);
                    }
                }
            }

            // The data stream is opened in this pass only to check that it exists and to size the
            // loop. No bytes are read from it here.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset))) {
                if (reader != null) 
                {
                    // The loop below indexes the id list by position, so the list must hold at
                    // least this many entries, or the List indexer throws. For example, with 3
                    // items and ids 7, 2, 9, the objects are registered under keys 7, 2 and 9 in
                    // that order.
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
                    // Progress for BlockSubset is reported in this pass and again in EnsureData,
                    // so a type with data is started and finished twice across the two passes.
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), streamItemCount);

                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx = specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset[i];
                        // Each object is created empty. Its fields are filled later by
                        // BlockSubsetReader in EnsureData, from the record at the same position.
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset value = new MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset();
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
                }
            }

            // The four subset maps must exist before the lookups below, because each Get is called
            // directly on its map field.
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset();
            EnsureIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset();

            // Each entry in this stream is a pair: a BlockSubset id followed by a
            // BenchPolygonSubset id. The already created BenchPolygonSubset is looked up and
            // registered again under the BlockSubset id, so both maps point at the same instance.
            // For example, the pair (12, 3) makes BlockSubset id 12 resolve to BenchPolygonSubset
            // 3.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        // The base id comes first in each pair and the item id second. Reading
                        // them in the other order would register objects under the wrong keys.
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetItem 
                            = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetItemIdx);
                        // The value is added to the BlockSubset map, so users of that map get it
                        // as a BlockSubset without needing its concrete type.
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(typeRefIdx, MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetItem);
                    }
                }
            }

            // Same pair layout as the previous stream, for BenchSubset items. EnsureData for
            // BlockSubset walks only the ids read from the uint index stream, so objects added
            // here are not filled by it.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetItem 
                            = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetItemIdx);
                        // Stored under typeRefIdx, the BlockSubset id from the pair, not under the
                        // BenchSubset's own id.
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(typeRefIdx, MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetItem);
                    }
                }
            }

            // Pairs for PolygonSubset items. The order of the four pair streams only decides the
            // order of the Add calls on the BlockSubset map.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetItem 
                            = index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetItemIdx);
                        // As with the other subset types, the key is the first number of the pair,
                        // so a PolygonSubset can be found under a different id in each map.
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(typeRefIdx, MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetItem);
                    }
                }
            }

            // Last of the four pair streams. After it, the BlockSubset map holds the directly
            // stored items plus every subset item listed in these streams.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetItem 
                            = index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetItemIdx);
                        index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(typeRefIdx, MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetItem);
                    }
                }
            }

        }

        /// <summary>
        /// Fills the BlockSubset objects created by EnsureIndex from the type's data stream, one
        /// record per entry of the id list. It does not ensure the index itself, so EnsureIndex
        /// must run first. Otherwise the id list and the map are still null when the loop reaches
        /// them, provided the stream has items.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset() {
            if (data_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset)
                return;
            // The flag is set before reading, so a re-entrant call made while a record is being
            // read returns at once instead of reading the stream again. The flag also stays true
            // when the stream is missing, so a later call does not retry.
            data_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset), streamItemCount);

                    // One reader instance serves every record of this pass. Records are read back
                    // to back from the same stream, so the order of ids in the list must match the
                    // order of records in the stream.
                    BlockSubsetReader typeReader = new BlockSubsetReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        // Position i in the id list names the object for the i-th record. With ids
                        // 7, 2, 9, the first record fills the object under key 7 and the third
                        // fills the one under key 9.
                        uint index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx = specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset[i];
                        MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetItem = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetIdx);
                        // Read consumes one record from the shared stream, and it must read the
                        // whole record so the next iteration starts at the next record. Passing
                        // this gives the type reader access to this ValueReader while it fills the
                        // object.
                        typeReader.Read(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.GeologicalModelTypes.CSVModel
        
        /// <summary>
        /// Reads one 4-byte id from dataReader and returns the CSVModel registered under it. Only
        /// the index is ensured first, not the data, so the returned object may still have unfilled
        /// fields until EnsureData for CSVModel runs.
        /// </summary>
        public MineSched.Results.Types.GeologicalModelTypes.CSVModel ReadClass_MineSched_Results_Types_GeologicalModelTypes_CSVModel(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_CSVModel();
            uint index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx);
        }
        
        /// <summary>
        /// Creates one empty CSVModel per item of its data stream under ids 1 to n, in stream
        /// order. With 3 items, the keys are 1, 2 and 3. Unlike BlockSubset, no index stream is
        /// read: each item's id is its 1-based position.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_CSVModel() {
            if (index_MineSched_Results_Types_GeologicalModelTypes_CSVModel != null)
                return;

            // The map is assigned before any reading, so later calls stop at the null check above.
            index_MineSched_Results_Types_GeologicalModelTypes_CSVModel =
                new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.CSVModel>();

            // When the stream is missing, the map stays empty but non-null, so this method will
            // not try again.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel), streamItemCount);

                    
                    for (int i = 0; i < streamItemCount; i++) {
                        // Ids start at 1, so this loop never registers id 0.
                        uint index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx = (uint)(i + 1);
                        MineSched.Results.Types.GeologicalModelTypes.CSVModel value = new MineSched.Results.Types.GeologicalModelTypes.CSVModel();
                        index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Add(index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
                }
            }

        }

        /// <summary>
        /// Fills the CSVModel objects in stream order, recomputing each id as i + 1 so record i
        /// lands on the object EnsureIndex created for the same position. It reads the map without
        /// ensuring it, so the index pass must already have run.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_GeologicalModelTypes_CSVModel() {
            if (data_MineSched_Results_Types_GeologicalModelTypes_CSVModel)
                return;
            // Setting the flag first makes a call that re-enters from CSVModelReader return
            // immediately.
            data_MineSched_Results_Types_GeologicalModelTypes_CSVModel = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel), streamItemCount);

                    // CSVModelReader reads the records in the same order in which the index pass
                    // created the empty objects.
                    CSVModelReader typeReader = new CSVModelReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx = (uint)(i + 1);
                        MineSched.Results.Types.GeologicalModelTypes.CSVModel index_MineSched_Results_Types_GeologicalModelTypes_CSVModelItem = index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(index_MineSched_Results_Types_GeologicalModelTypes_CSVModelIdx);
                        typeReader.Read(index_MineSched_Results_Types_GeologicalModelTypes_CSVModelItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail
        
        /// <summary>
        /// Consumes one UInt32 from dataReader, so the caller's stream must be positioned at a
        /// DevelopmentDetail id. The id is resolved against the 1-based map built by EnsureIndex.
        /// </summary>
        public MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail ReadClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail();
            uint index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Get(index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx);
        }
        
        /// <summary>
        /// Uses the same 1-based scheme as CSVModel: the n-th DevelopmentDetail in the data stream
        /// gets id n.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail() {
            if (index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail != null)
                return;

            index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail =
                new TwoWayDictionary<uint, MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail>();

            // Here the data stream is opened only for its existence and item count. The records
            // themselves are read by the data pass.
            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail), streamItemCount);

                    
                    for (int i = 0; i < streamItemCount; i++) {
                        // i + 1 stays within the uint range because streamItemCount is an int.
                        uint index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx = (uint)(i + 1);
                        MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail value = new MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail();
                        index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Add(index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
                }
            }

        }

        /// <summary>
        /// Populates the DevelopmentDetail objects from their data stream. A missing stream leaves
        /// them empty and still sets the flag.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail() {
            if (data_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail)
                return;
            data_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail), streamItemCount);

                    // One DevelopmentDetailReader is shared by all records, which are read one
                    // after another from the same stream.
                    DevelopmentDetailReader typeReader = new DevelopmentDetailReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        // The key must match the one EnsureIndex used for position i, which is why
                        // both loops compute it the same way.
                        uint index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx = (uint)(i + 1);
                        MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailItem = index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Get(index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailIdx);
                        typeReader.Read(index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.LocationTypes.DevelopmentLocation
        
        /// <summary>
        /// Returns the same instance for the same id on every call, because objects are created
        /// once by the index pass and only looked up here.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.DevelopmentLocation ReadClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
            uint index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx);
        }
        
        /// <summary>
        /// Registers empty DevelopmentLocation objects under ids 1 to n. For example, a stream of 2
        /// items yields keys 1 and 2.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation() {
            if (index_MineSched_Results_Types_LocationTypes_DevelopmentLocation != null)
                return;

            index_MineSched_Results_Types_LocationTypes_DevelopmentLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.DevelopmentLocation>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation), streamItemCount);

                    
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.DevelopmentLocation value = new MineSched.Results.Types.LocationTypes.DevelopmentLocation();
                        index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Add(index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
                }
            }

        }

        /// <summary>
        /// Reads DevelopmentLocation records into the objects under ids 1 to n. If EnsureIndex has
        /// not run and the stream has items, the loop reaches a null map.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_DevelopmentLocation() {
            if (data_MineSched_Results_Types_LocationTypes_DevelopmentLocation)
                return;
            data_MineSched_Results_Types_LocationTypes_DevelopmentLocation = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation), streamItemCount);

                    // DevelopmentLocationReader is handed each object in turn, together with the
                    // shared stream and this ValueReader.
                    DevelopmentLocationReader typeReader = new DevelopmentLocationReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.DevelopmentLocation index_MineSched_Results_Types_LocationTypes_DevelopmentLocationItem = index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(index_MineSched_Results_Types_LocationTypes_DevelopmentLocationIdx);
                        typeReader.Read(index_MineSched_Results_Types_LocationTypes_DevelopmentLocationItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock
        
        /// <summary>
        /// Ensures the FillBlock index, reads one id and returns the matching object, possibly
        /// before the FillBlock data pass has filled it.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock();
            uint index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx);
        }
        
        /// <summary>
        /// Creates empty FillBlock objects keyed by their 1-based stream position.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock() {
            if (index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock != null)
                return;

            index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock), streamItemCount);

                    
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock value = new MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock();
                        index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Add(index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
                }
            }

        }

        /// <summary>
        /// Fills the FillBlock objects. Each record must be read completely by FillBlockReader so
        /// the next iteration starts at the first byte of the next record.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock() {
            if (data_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock)
                return;
            data_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock), streamItemCount);

                    FillBlockReader typeReader = new FillBlockReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        // Position i in the stream maps to id i + 1. For example, the fourth
                        // record, at i = 3, fills FillBlock 4.
                        uint index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockItem = index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockIdx);
                        typeReader.Read(index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction
        
        /// <summary>
        /// Resolves a FillBlockFraction id read from dataReader through the 1-based map. Only the
        /// index pass is ensured here.
        /// </summary>
        public MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction();
            uint index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx);
        }
        
        /// <summary>
        /// Registers one empty FillBlockFraction per data stream item. Its fields are set later by
        /// the data pass.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction() {
            if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction != null)
                return;

            index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction =
                new TwoWayDictionary<uint, MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction), streamItemCount);

                    
                    // With 5 items in the stream, this loop registers ids 1 through 5.
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx = (uint)(i + 1);
                        MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction value = new MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction();
                        index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Add(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
                }
            }

        }

        /// <summary>
        /// Fills FillBlockFraction objects in the order the index pass created them. The flag set
        /// below keeps a repeated or re-entrant call from reading the stream twice.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction() {
            if (data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction)
                return;
            data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction), streamItemCount);

                    // FillBlockFractionReader receives this ValueReader along with each object and
                    // the shared stream.
                    FillBlockFractionReader typeReader = new FillBlockFractionReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx = (uint)(i + 1);
                        MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionItem = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionIdx);
                        typeReader.Read(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.LocationTypes.FillLocation
        
        /// <summary>
        /// Ensures the FillLocation index, reads one UInt32 id from dataReader and returns the
        /// registered object.
        /// </summary>
        public MineSched.Results.Types.LocationTypes.FillLocation ReadClass_MineSched_Results_Types_LocationTypes_FillLocation(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_LocationTypes_FillLocation();
            uint index_MineSched_Results_Types_LocationTypes_FillLocationIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_LocationTypes_FillLocation.Get(index_MineSched_Results_Types_LocationTypes_FillLocationIdx);
        }
        
        /// <summary>
        /// Creates empty FillLocation objects under ids 1 to n. No index stream is involved for
        /// this type.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_LocationTypes_FillLocation() {
            if (index_MineSched_Results_Types_LocationTypes_FillLocation != null)
                return;

            index_MineSched_Results_Types_LocationTypes_FillLocation =
                new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.FillLocation>();

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.FillLocation))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.FillLocation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.FillLocation), streamItemCount);

                    
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_FillLocationIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.FillLocation value = new MineSched.Results.Types.LocationTypes.FillLocation();
                        index_MineSched_Results_Types_LocationTypes_FillLocation.Add(index_MineSched_Results_Types_LocationTypes_FillLocationIdx, value);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.FillLocation));
                }
            }

        }

        /// <summary>
        /// Reads FillLocation records into the objects created by the index pass, matching record i
        /// to id i + 1.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_LocationTypes_FillLocation() {
            if (data_MineSched_Results_Types_LocationTypes_FillLocation)
                return;
            data_MineSched_Results_Types_LocationTypes_FillLocation = true;

            using (BinaryReader reader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.FillLocation))) {
                if (reader != null) 
                {
                    int streamItemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.FillLocation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.FillLocation), streamItemCount);

                    // A single FillLocationReader reads every record of this pass from the one
                    // open stream.
                    FillLocationReader typeReader = new FillLocationReader();
                    for (int i = 0; i < streamItemCount; i++) {
                        uint index_MineSched_Results_Types_LocationTypes_FillLocationIdx = (uint)(i + 1);
                        MineSched.Results.Types.LocationTypes.FillLocation index_MineSched_Results_Types_LocationTypes_FillLocationItem = index_MineSched_Results_Types_LocationTypes_FillLocation.Get(index_MineSched_Results_Types_LocationTypes_FillLocationIdx);
                        typeReader.Read(index_MineSched_Results_Types_LocationTypes_FillLocationItem, reader, this);
                    }

                    readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.FillLocation));
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Types.GeologicalModelTypes.GeologicalModel
        
        /// <summary>
        /// Ensuring the GeologicalModel index also ensures the BlockModel and CSVModel indexes. The
        /// returned object is whichever of those two types the id was paired with.
        /// </summary>
        public MineSched.Results.Types.GeologicalModelTypes.GeologicalModel ReadClass_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel();
            uint index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModelIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Get(index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModelIdx);
        }

        
        /// <summary>
        /// Builds the GeologicalModel map entirely from two index streams of id pairs. No data
        /// stream for GeologicalModel itself is opened, so every entry is a BlockModel or CSVModel
        /// object already registered in its own map.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel() {
            if (index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel != null)
                return;

            // The map is assigned before the dependent indexes are ensured, so a call that
            // re-enters from them stops at the null check.
            index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel =
                new TwoWayDictionary<uint, MineSched.Results.Types.GeologicalModelTypes.GeologicalModel>();

            // Both dependent maps must exist before the Get calls in the loops below use them.
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_BlockModel();
            EnsureIndex_MineSched_Results_Types_GeologicalModelTypes_CSVModel();
            

            // Each pair holds a GeologicalModel id followed by a BlockModel id. For example, (1,
            // 4) makes GeologicalModel 1 the BlockModel registered under 4.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.GeologicalModelTypes.GeologicalModel), typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_GeologicalModelTypes_BlockModelItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.GeologicalModelTypes.BlockModel MineSched_Results_Types_GeologicalModelTypes_BlockModelItem 
                            = index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(MineSched_Results_Types_GeologicalModelTypes_BlockModelItemIdx);
                        index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Add(typeRefIdx, MineSched_Results_Types_GeologicalModelTypes_BlockModelItem);
                    }
                }
            }

            // The CSVModel ids here are the 1-based positions assigned by the CSVModel index pass.
            // So the pair (2, 1) maps GeologicalModel 2 to the first CSVModel in its data stream.
            using (BinaryReader indexReader = streamFetcher.GetIndexStream( typeof(MineSched.Results.Types.GeologicalModelTypes.GeologicalModel), typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel) )) {
                if (indexReader != null) {
                    int count = indexReader.ReadInt32();
                    for (int i = 0; i < count; i++) {
                        uint typeRefIdx = indexReader.ReadUInt32();
                        uint MineSched_Results_Types_GeologicalModelTypes_CSVModelItemIdx = indexReader.ReadUInt32();
                        MineSched.Results.Types.GeologicalModelTypes.CSVModel MineSched_Results_Types_GeologicalModelTypes_CSVModelItem 
                            = index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(MineSched_Results_Types_GeologicalModelTypes_CSVModelItemIdx);
                        // The key comes from the pair's first number, so BlockModel and CSVModel
                        // entries share one GeologicalModel id space.
                        index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Add(typeRefIdx, MineSched_Results_Types_GeologicalModelTypes_CSVModelItem);
                    }
                }
            }

        }
        #endregion
        #region Indexes, Data Access - MineSched.Results.Tables.Implementation.GeologicalModelTable
        
        /// <summary>
        /// Ensures the GeologicalModelTable index, then reads one UInt32 id from dataReader and
        /// returns the table registered under it, consuming 4 bytes of the caller's stream.
        /// </summary>
        public MineSched.Results.Tables.Implementation.GeologicalModelTable ReadClass_MineSched_Results_Tables_Implementation_GeologicalModelTable(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Tables_Implementation_GeologicalModelTable();
            uint index_MineSched_Results_Tables_Implementation_GeologicalModelTableIdx = dataReader.ReadUInt32();
            return index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Get(index_MineSched_Results_Tables_Implementation_GeologicalModelTableIdx);
        }
        #endregion

	}
}
