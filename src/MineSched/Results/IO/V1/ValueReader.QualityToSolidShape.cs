/*
 * Rebuilds object graphs from a binary results store, one type at a time, in two passes per type.
 * EnsureIndex methods create empty instances and register them in a per-type TwoWayDictionary
 * under uint keys. Those keys are either numbered 1..n from the item count or taken from a
 * separately stored key list, and for base types the map also receives instances already built for
 * subtypes. EnsureData methods then walk the same data stream in the same order and hand each
 * existing instance to a type-specific reader, passing this ValueReader along. ReadClass methods
 * read a uint key from a stream and return the indexed instance, building the index first if
 * needed.
 */
#pragma warning disable 1591

namespace MineSched.Results.IO.V1
{
	using global::MineSched.Exceptions;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.IO;
	
	
	internal partial class ValueReader
	{
	    #region MineSched.Results.Types.MaterialTypes.Quality

		/// <summary>
		/// Builds the Quality key-to-instance map in three steps. It reads the list of keys for
		/// plain Quality records, creates one blank Quality per data-stream item under those keys,
		/// then adds the AncillaryActivityMeasure instances that the stored cross-index files under
		/// Quality keys. For example, a key list of [5, 9], an item count of 2 and one cross-index
		/// pair (12, 3) give a map with new Qualities at 5 and 9 and the AncillaryActivityMeasure
		/// with key 3 at 12.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_Quality()
		{
		    // The non-null field marks the index as built. It is assigned before any reading, so a
		    // nested call that reaches this method while the index is still being filled returns
		    // at once and sees a partial map.
		    if (index_MineSched_Results_Types_MaterialTypes_Quality != null)
                return;

		    index_MineSched_Results_Types_MaterialTypes_Quality =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.MaterialTypes.Quality>();

		    // The list keeps keys in data-stream order: entry i is the key of the i-th Quality
		    // record, which EnsureData relies on to match records to instances.
		    specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality =
                new List<uint>();

            // The index stream for (Quality, uint) holds an Int32 count followed by that many
            // UInt32 keys; a null reader leaves the list empty. The reader is disposed when the
            // block ends.
            using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.MaterialTypes.Quality), typeof(uint)))
            {
                if (indexReader != null)
                {
                    //reading the index
                    var specificTypeIndexLength = indexReader.ReadInt32();
                    // A zero or negative count skips the loop, so no keys are added.
                    for (int i = 0; i < specificTypeIndexLength; i++)
                    {
                        var key = indexReader.ReadUInt32();
                        specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality.Add(key);
                    }
                }
            }

			// The data stream is opened here only to test that records exist. Its contents are not
			// read in this pass, and the count comes from GetTypeDataStreamItemCount instead.
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.MaterialTypes.Quality)))
            {
                if (dataReader != null)
                {
                    // If this count is larger than the key list, indexing the list below throws
                    // ArgumentOutOfRangeException.
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.MaterialTypes.Quality));
                    // Progress is reported around the loop for this type; EnsureData reports the
                    // same type again when it fills the instances.
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.MaterialTypes.Quality), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        //read the key first
                        var key = specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality[i];

                        //then create the value
                        var value = new global::MineSched.Results.Types.MaterialTypes.Quality();

                        //does not read the data -> this is done in another Ensure method
                        index_MineSched_Results_Types_MaterialTypes_Quality.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.MaterialTypes.Quality));
                }
            }
            
			// The subtype index must be built before the cross-index is read, because its
			// instances are looked up by key below.
			EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
			
			// The (Quality, AncillaryActivityMeasure) index stream stores an Int32 count followed
			// by pairs of UInt32 values: the key to use in the Quality map, then the key of the
			// existing AncillaryActivityMeasure.
			using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.MaterialTypes.Quality), typeof(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure)))
            {
                if (indexReader != null)
                {
                    var valueLength = indexReader.ReadInt32();
                    for (int i = 0; i < valueLength; i++)
                    {
                        // Each pair takes eight bytes. A stream shorter than the count implies
                        // ends in an EndOfStreamException from BinaryReader.
                        uint key = indexReader.ReadUInt32();
                        uint value = indexReader.ReadUInt32();
                        // The lookup uses the subtype's own key space. The object is then
                        // registered a second time in the Quality map, so a Quality reference with
                        // that key resolves to the same instance.
                        var valueReference = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(value);
                        index_MineSched_Results_Types_MaterialTypes_Quality.Add(key, valueReference);
                    }
                }
            }


		    
		}
		
		/// <summary>
		/// Fills the blank Quality instances created by EnsureIndex from the data stream, reading
		/// records in key-list order. It does not build the index itself, so EnsureIndex must have
		/// run first, or the null list or map throws. Subtype instances registered through the
		/// cross-index are not touched here.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_Quality()
		{
			if (data_MineSched_Results_Types_MaterialTypes_Quality)
				return;

		    // The flag is set before any reading, so a nested call back into this method returns
		    // immediately instead of re-reading the stream. If reading fails partway, the flag
		    // stays set and later calls do nothing.
		    data_MineSched_Results_Types_MaterialTypes_Quality = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.MaterialTypes.Quality)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.MaterialTypes.Quality));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.MaterialTypes.Quality), valueLength);

                    // One reader instance is shared across all records of this type.
                    var reader = new global::MineSched.Results.IO.V1.Types.MaterialTypes.QualityReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        //read the key first
                        var key = specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality[i];
                        
                        //then fetch the existing value
                        var value = index_MineSched_Results_Types_MaterialTypes_Quality.Get(key);
                        
                        // The record is read into the existing object rather than a new one, so
                        // references already handed out by ReadClass calls see the filled values.
                        // Passing this gives the reader access to this ValueReader's lookups.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.MaterialTypes.Quality));
                }
            }
		}
		
		#endregion
	
	    #region MineSched.Results.Types.TargetTypes.QualityTarget

		/// <summary>
		/// Resolves a reference stored in another record: the UInt32 read from the caller's stream
		/// is a key into the QualityTarget map. The index is built on demand, but the returned
		/// object may still be blank until EnsureData for QualityTarget has run.
		/// </summary>
		public global::MineSched.Results.Types.TargetTypes.QualityTarget ReadClass_MineSched_Results_Types_TargetTypes_QualityTarget(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Types_TargetTypes_QualityTarget();
			
			uint key = dataReader.ReadUInt32();
			
			// The key is used as read, with no range check here, so a key outside the map is left
			// to TwoWayDictionary.Get.
			return index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(key);
		}

		/// <summary>
		/// QualityTarget has no stored key list, so keys are assigned by position: n records get
		/// keys 1 through n, and 3 records give keys 1, 2 and 3.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_TargetTypes_QualityTarget()
		{
		    if (index_MineSched_Results_Types_TargetTypes_QualityTarget != null)
                return;

		    index_MineSched_Results_Types_TargetTypes_QualityTarget =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.TargetTypes.QualityTarget>();


			// A missing data stream leaves the map empty but non-null, so the type counts as
			// indexed and is not retried.
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget)))
            {
                if (dataReader != null)
                {
                    // The item count, not the stream length, decides how many instances exist.
                    // EnsureData reads the same count, so both passes agree on the number of keys.
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        // Keys start at 1, not 0; EnsureData uses the same i + 1 rule to find each
                        // instance again.
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Types.TargetTypes.QualityTarget();
                        index_MineSched_Results_Types_TargetTypes_QualityTarget.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget));
                }
            }
		}
		
		/// <summary>
		/// Reads every QualityTarget record in stream order into the instance created for key i +
		/// 1. It relies on EnsureIndex having built the map first.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_TargetTypes_QualityTarget()
		{
			if (data_MineSched_Results_Types_TargetTypes_QualityTarget)
				return;

		    // Set before reading, so reentrant calls end here and a failed read is not repeated.
		    data_MineSched_Results_Types_TargetTypes_QualityTarget = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Types.TargetTypes.QualityTargetReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(key);
                        // Each call advances the shared data stream, so the loop assumes one
                        // record per Read and must follow the order in which EnsureIndex assigned
                        // keys.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.TargetTypes.QualityTarget));
                }
            }
		}
		
		#endregion
	
	    #region MineSched.Results.Helpers.Material.Quantity

		/// <summary>
		/// Reads the UInt32 key of a Quantity reference from the given stream and returns the
		/// shared instance for it, building the Quantity index first if needed.
		/// </summary>
		public global::MineSched.Results.Helpers.Material.Quantity ReadClass_MineSched_Results_Helpers_Material_Quantity(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Helpers_Material_Quantity();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Helpers_Material_Quantity.Get(key);
		}

		/// <summary>
		/// Creates one empty Quantity per stored record, keyed 1..n by position. No cross-index is
		/// read for Quantity, so only its own records appear in the map.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Helpers_Material_Quantity()
		{
		    if (index_MineSched_Results_Helpers_Material_Quantity != null)
                return;

		    index_MineSched_Results_Helpers_Material_Quantity =
                new TwoWayDictionary<uint, global::MineSched.Results.Helpers.Material.Quantity>();


			// Only the item count is used here; the stream itself is closed again without being
			// read.
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Helpers.Material.Quantity)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Helpers.Material.Quantity));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Helpers.Material.Quantity), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Helpers.Material.Quantity();
                        index_MineSched_Results_Helpers_Material_Quantity.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Helpers.Material.Quantity));
                }
            }
		}
		
		/// <summary>
		/// Second pass for Quantity: populates the instances created by EnsureIndex with a
		/// QuantityReader, in record order.
		/// </summary>
		public void EnsureData_MineSched_Results_Helpers_Material_Quantity()
		{
			if (data_MineSched_Results_Helpers_Material_Quantity)
				return;

		    // Marking the type as read first keeps nested lookups from starting this pass again.
		    data_MineSched_Results_Helpers_Material_Quantity = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Helpers.Material.Quantity)))
            {
                if (dataReader != null)
                {
                    // The count is fetched again rather than stored, so it matches the one that
                    // sized the index as long as the fetcher returns the same value for the type.
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Helpers.Material.Quantity));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Helpers.Material.Quantity), valueLength);

                    // A single reader handles every record, and each Read call consumes the next
                    // record from the data stream.
                    var reader = new global::MineSched.Results.IO.V1.Materials.QuantityReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Helpers_Material_Quantity.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Helpers.Material.Quantity));
                }
            }
		}
		
		#endregion
	
	    #region MineSched.Results.Types.TargetTypes.RatioTarget

		/// <summary>
		/// Turns a stored UInt32 key into the RatioTarget instance registered under it, so several
		/// references with the same key share one object.
		/// </summary>
		public global::MineSched.Results.Types.TargetTypes.RatioTarget ReadClass_MineSched_Results_Types_TargetTypes_RatioTarget(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Types_TargetTypes_RatioTarget();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(key);
		}

		/// <summary>
		/// Uses the same positional scheme as QualityTarget: blank RatioTargets are registered
		/// under keys 1 to the stream's item count.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_TargetTypes_RatioTarget()
		{
		    // Returning early on a non-null map keeps repeated calls cheap, including the one made
		    // on every ReadClass call.
		    if (index_MineSched_Results_Types_TargetTypes_RatioTarget != null)
                return;

		    index_MineSched_Results_Types_TargetTypes_RatioTarget =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.TargetTypes.RatioTarget>();


			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        // This is a positional key, so the first record gets 1.
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Types.TargetTypes.RatioTarget();
                        index_MineSched_Results_Types_TargetTypes_RatioTarget.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget));
                }
            }
		}
		
		/// <summary>
		/// Fills RatioTarget instances from the data stream in key order 1..n. The index must
		/// already exist, since Get is called on the map without building it.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_TargetTypes_RatioTarget()
		{
			if (data_MineSched_Results_Types_TargetTypes_RatioTarget)
				return;

		    data_MineSched_Results_Types_TargetTypes_RatioTarget = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Types.TargetTypes.RatioTargetReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.TargetTypes.RatioTarget));
                }
            }
		}
		
		#endregion
	
    #region MineSched.Results.Types.ResourceTypes.Resource

		/// <summary>
		/// EnsureIndex fills the Resource map purely from subtype cross-indexes, so a Resource
		/// reference resolves to an AncillaryActivityResource or MiningResource instance. A key
		/// that neither cross-index registered is not in the map.
		/// </summary>
		public global::MineSched.Results.Types.ResourceTypes.Resource ReadClass_MineSched_Results_Types_ResourceTypes_Resource(global::System.IO.BinaryReader dataReader)
		{
		    EnsureIndex_MineSched_Results_Types_ResourceTypes_Resource();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_ResourceTypes_Resource.Get(key);
		}

		/// <summary>
		/// Builds the Resource map solely from the AncillaryActivityResource and MiningResource
		/// indexes. There is no key list here and no blank Resource instances are created.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ResourceTypes_Resource()
		{
		    if (index_MineSched_Results_Types_ResourceTypes_Resource != null)
                return;

		    index_MineSched_Results_Types_ResourceTypes_Resource =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.ResourceTypes.Resource>();


			// Both subtype maps must exist before their instances can be looked up by key below.
			EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource();
			EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResource();

			// Each cross-index stream holds an Int32 count and then pairs of UInt32 values: the
			// Resource key, then the subtype key. Entries from the AncillaryActivityResource
			// stream are added before those from the MiningResource stream, and both kinds share
			// one Resource key space.
			using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.ResourceTypes.Resource), typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResource)))
            {
                if (indexReader != null)
                {
                    // A zero or negative count adds nothing from this stream.
                    var valueLength = indexReader.ReadInt32();
                    for (int i = 0; i < valueLength; i++)
                    {
                        uint key = indexReader.ReadUInt32();
                        uint value = indexReader.ReadUInt32();
                        var valueReference = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(value);
                        index_MineSched_Results_Types_ResourceTypes_Resource.Add(key, valueReference);
                    }
                }
            }

			// A null reader for either subtype simply contributes no entries.
			using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.ResourceTypes.Resource), typeof(global::MineSched.Results.Types.ResourceTypes.MiningResource)))
            {
                if (indexReader != null)
                {
                    var valueLength = indexReader.ReadInt32();
                    for (int i = 0; i < valueLength; i++)
                    {
                        uint key = indexReader.ReadUInt32();
                        uint value = indexReader.ReadUInt32();
                        var valueReference = index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(value);
                        index_MineSched_Results_Types_ResourceTypes_Resource.Add(key, valueReference);
                    }
                }
            }
		}
		
		#endregion
	
	    #region MineSched.Results.Types.ResourceTypes.ResourceCapacity

		/// <summary>
		/// The returned object may be a plain ResourceCapacity or a subtype instance, depending on
		/// which part of EnsureIndex registered the key.
		/// </summary>
		public global::MineSched.Results.Types.ResourceTypes.ResourceCapacity ReadClass_MineSched_Results_Types_ResourceTypes_ResourceCapacity(global::System.IO.BinaryReader dataReader)
		{
		    EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(key);
		}

		/// <summary>
		/// Combines both index schemes. Plain ResourceCapacity records get keys from the stored key
		/// list, and AncillaryActivityResourceCapacity and MiningResourceCapacity instances are
		/// added through their cross-indexes, so all three kinds are reachable through one map.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity()
		{
		    if (index_MineSched_Results_Types_ResourceTypes_ResourceCapacity != null)
                return;

		    index_MineSched_Results_Types_ResourceTypes_ResourceCapacity =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.ResourceTypes.ResourceCapacity>();

		    // Kept as a field because EnsureData needs the same key order later to match records
		    // to instances.
		    specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity =
                new List<uint>();

            using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity), typeof(uint)))
            {
                if (indexReader != null)
                {
                    //reading the index
                    var specificTypeIndexLength = indexReader.ReadInt32();
                    // The key list is read in full before any instance is created, since instance
                    // i takes key-list entry i.
                    for (int i = 0; i < specificTypeIndexLength; i++)
                    {
                        var key = indexReader.ReadUInt32();
                        specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(key);
                    }
                }
            }

			// As with Quality, the data stream's existence gates instance creation, and the stored
			// item count decides how many instances are made.
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity), valueLength);

                    // With a key list [2, 7, 8] and an item count of 3, blank ResourceCapacity
                    // objects are added under 2, 7 and 8. Keys used by the subtypes come later,
                    // from the cross-index streams.
                    for (int i = 0; i < valueLength; i++)
                    {
                        //read the key first
                        var key = specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity[i];

                        //then create the value
                        var value = new global::MineSched.Results.Types.ResourceTypes.ResourceCapacity();

                        //does not read the data -> this is done in another Ensure method
                        index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity));
                }
            }
            
			// Subtype maps are built here, after the plain instances and before their cross-index
			// streams are read.
			EnsureIndex_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity();
			EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity();
			
			// Pairs are (ResourceCapacity key, AncillaryActivityResourceCapacity key); the subtype
			// object is looked up by the second value and stored under the first.
			using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity), typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity)))
            {
                if (indexReader != null)
                {
                    var valueLength = indexReader.ReadInt32();
                    for (int i = 0; i < valueLength; i++)
                    {
                        uint key = indexReader.ReadUInt32();
                        uint value = indexReader.ReadUInt32();
                        var valueReference = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(value);
                        index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(key, valueReference);
                    }
                }
            }

			// The MiningResourceCapacity cross-index is read the same way and adds to the same
			// map.
			using (global::System.IO.BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity), typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceCapacity)))
            {
                if (indexReader != null)
                {
                    var valueLength = indexReader.ReadInt32();
                    for (int i = 0; i < valueLength; i++)
                    {
                        uint key = indexReader.ReadUInt32();
                        uint value = indexReader.ReadUInt32();
                        var valueReference = index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(value);
                        index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(key, valueReference);
                    }
                }
            }
		}
		
		/// <summary>
		/// Fills only the plain ResourceCapacity instances, in key-list order; subtype instances in
		/// the map are left for their own types' data passes. EnsureIndex must have run, since both
		/// the key list and the map are used without a null check.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ResourceTypes_ResourceCapacity()
		{
			if (data_MineSched_Results_Types_ResourceTypes_ResourceCapacity)
				return;

		    // Set first, so reentry through the reader, or a failure partway, leaves the pass
		    // marked done.
		    data_MineSched_Results_Types_ResourceTypes_ResourceCapacity = true;

			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Types.ResourceTypes.ResourceCapacityReader();

                    // The i-th record in the stream belongs to the i-th key in the list; with the
                    // list [2, 7, 8], the third record fills key 8.
                    for (int i = 0; i < valueLength; i++)
                    {
                        //read the key first
                        var key = specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity[i];
                        
                        //then fetch the existing value
                        var value = index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(key);
                        
                        // Reads into the instance already registered, which keeps references
                        // resolved earlier through ReadClass pointing at the filled object.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceCapacity));
                }
            }
		}
		
		#endregion
	
	    #region MineSched.Results.Tables.Implementation.ResourceTable

		/// <summary>
		/// Resolves a ResourceTable reference by its stored UInt32 key, after making sure the
		/// ResourceTable map exists.
		/// </summary>
		public global::MineSched.Results.Tables.Implementation.ResourceTable ReadClass_MineSched_Results_Tables_Implementation_ResourceTable(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Tables_Implementation_ResourceTable();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Tables_Implementation_ResourceTable.Get(key);
		}

		/// <summary>
		/// ResourceTable instances are created blank and keyed by position, 1 to the item count;
		/// their contents arrive in EnsureData.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_ResourceTable()
		{
		    if (index_MineSched_Results_Tables_Implementation_ResourceTable != null)
                return;

		    index_MineSched_Results_Tables_Implementation_ResourceTable =
                new TwoWayDictionary<uint, global::MineSched.Results.Tables.Implementation.ResourceTable>();


			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Tables.Implementation.ResourceTable();
                        index_MineSched_Results_Tables_Implementation_ResourceTable.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable));
                }
            }
		}
		
		/// <summary>
		/// Populates each ResourceTable, with record i going to key i + 1. The reader receives
		/// this, so it has access to this ValueReader's lookups while reading.
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_ResourceTable()
		{
			if (data_MineSched_Results_Tables_Implementation_ResourceTable)
				return;

		    // Marked before reading, so a second call returns without touching the stream.
		    data_MineSched_Results_Tables_Implementation_ResourceTable = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Impl.ResourceTableReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        // Uses the same positional rule as EnsureIndex, so record 1 fills key 1.
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Tables_Implementation_ResourceTable.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Tables.Implementation.ResourceTable));
                }
            }
		}
		
		#endregion

        #region MineSched.Results.Types.ResourceTypes.ResourceWorkingTime

        /// <summary>
        /// Reads a UInt32 key and returns the ResourceWorkingTime registered under it. Keys are
        /// positional, so key k names the k-th stored record.
        /// </summary>
        public global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime ReadClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Get(key);
		}

		/// <summary>
		/// Positional index for ResourceWorkingTime: n records in the data stream yield blank
		/// instances under keys 1..n.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime()
		{
		    if (index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime != null)
                return;

		    index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime>();


			// If the stream fetcher has no data for this type, no instances are created and no
			// progress is reported.
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime();
                        index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
                }
            }
		}
		
		/// <summary>
		/// Populates ResourceWorkingTime instances in the same 1..n order used by EnsureIndex.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime()
		{
			if (data_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime)
				return;

		    data_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime = true;

			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Types.ResourceTypes.ResourceWorkingTimeReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Get(key);
                        // The loop assumes each Read consumes one record from the shared stream,
                        // so reading must stay in key order.
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
                }
            }
		}
		
		#endregion

        #region MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod

		/// <summary>
		/// Returns the shared SlopingFacesMiningMethod for the stored key, building the positional
		/// index first if this is the first lookup.
		/// </summary>
		public global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod(global::System.IO.BinaryReader dataReader)
		{
			EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod();
			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(key);
		}

		/// <summary>
		/// Creates one blank SlopingFacesMiningMethod per record under keys 1..n; the data pass
		/// fills them later.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod()
		{
		    if (index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod != null)
                return;

		    index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod =
                new TwoWayDictionary<uint, global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod>();


			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod), valueLength);

                    for (int i = 0; i < valueLength; i++)
                    {
                        // Using i + 1 means key 0 is never assigned in this map.
                        var key = (uint)(i + 1);
                        var value = new global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod();
                        index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Add(key, value);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
                }
            }
		}
		
		/// <summary>
		/// Fills SlopingFacesMiningMethod instances from the data stream with a dedicated reader,
		/// one record per key in ascending order.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod()
		{
			if (data_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod)
				return;

		    data_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod = true;
		    
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod)))
            {
                if (dataReader != null)
                {
                    var valueLength = streamFetcher.GetTypeDataStreamItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
                    readingProgress.StartReading(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod), valueLength);

                    var reader = new global::MineSched.Results.IO.V1.Types.MiningMethodTypes.SlopingFacesMiningMethodReader();

                    for (int i = 0; i < valueLength; i++)
                    {
                        var key = (uint)(i + 1);
                        var value = index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(key);
                        reader.Read(value, dataReader, this);
                    }
                    readingProgress.DoneReading(typeof(global::MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
                }
            }
		}
		
		#endregion

        #region MineSched.Results.Types.SpatialTypes.SolidShape

        /// <summary>
        /// Resolves a SolidShape reference: it builds the SolidShape index if needed, then reads a
        /// UInt32 key from the caller's stream and returns the instance stored under it.
        /// </summary>
        public global::MineSched.Results.Types.SpatialTypes.SolidShape ReadClass_MineSched_Results_Types_SpatialTypes_SolidShape(global::System.IO.BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_SpatialTypes_SolidShape();
            			
			uint key = dataReader.ReadUInt32();
			
			return index_MineSched_Results_Types_SpatialTypes_SolidShape.Get(key);
		}
		#endregion
	}
}
#pragma warning restore 1591
