/*
 * Loads stored results by resolving object references in two passes per type. An EnsureIndex
 * method first creates blank instances under keys 1 to N. An EnsureData method then fills those
 * same instances in place, handing the shared data stream to a per-type reader. ReadClass methods
 * turn a uint key read from any stream into the shared instance. Because the blanks exist before
 * any field is read, a reader can link to an object whose own data is not loaded yet. The Location
 * key space is assembled from seven subtype indexes through separate mapping streams, and each
 * Ensure method is guarded by a field so its work runs once.
 */
using MineSched.Results.IO.V1.Impl;
using MineSched.Results.IO.V1.Types;
using MineSched.Results.IO.V1.Types.ActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.IO.V1.Types.LocationTypes;
using MineSched.Results.IO.V1.Types.MaterialTypes;
using MineSched.Results.IO.V1.Types.ResourceTypes;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using System.IO;
using System.Linq;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {
		/// <summary>
		/// Creates one empty LastBlockMined per stored record so references to them can be resolved
		/// before any of their fields are read; EnsureData for this type fills the same objects
		/// later.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined()
		{
			// A non-null index means the work is already done, even when the index is empty
			// because no stream existed.
			if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined != null)
			{
				return;
			}

			// The dictionary is assigned before the stream is checked, so when no stream exists
			// the empty index still marks this type as done and later calls return at once.
			index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined = new TwoWayDictionary<uint, LastBlockMined>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LastBlockMined)))
			{
				// A null stream means no items of this type were stored. The stream is opened here
				// only to test that it exists; the count comes from the fetcher and no bytes are
				// read.
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LastBlockMined));
					readingProgress.StartReading(typeof(LastBlockMined), itemCount);

					// Keys start at 1, so with an item count of 3 the blanks get keys 1, 2 and 3
					// and key 0 is never assigned; an item count of 0 leaves the index empty.
					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// Only a default instance is made here; its fields stay unset until
						// EnsureData runs.
						var value = new LastBlockMined();
						index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Add(index, value);
					}

					// Progress is reported for this type here and again by EnsureData, so the same
					// type is started and finished twice.
					readingProgress.DoneReading(typeof(LastBlockMined));
				}
			}
		}
		/// <summary>
		/// Needs EnsureIndex for LastBlockMined to have run first, since it fetches instances from
		/// that index without building it; with the index still null the Get call would fail.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined()
		{
            if (data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined) {return;}
			// The flag is set before reading begins, so a nested call for the same type made while
			// records are being read returns at once instead of reading the stream again.
			data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LastBlockMined)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LastBlockMined));
					readingProgress.StartReading(typeof(LastBlockMined), itemCount);
					// One reader instance serves every record of this type.
					var reader = new LastBlockMinedReader();

					// Records lie back to back in the stream in key order, so the k-th record
					// fills the object under key k; each Read call must consume exactly one record
					// or every later object gets shifted data.
					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Get(index);
						// Passing this lets the reader resolve fields that refer to other objects
						// through the ReadClass methods, which return the shared instances rather
						// than new copies.
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(LastBlockMined));
				}
			}
		}


        /// <summary>
        /// Reads a 4-byte key from the caller's stream and returns the shared Location under it.
        /// The key belongs to the Location key space built below, not to the key space of any one
        /// subtype.
        /// </summary>
        public Location ReadClass_MineSched_Results_Types_LocationTypes_Location(BinaryReader dataReader)
        {
            // Builds the index on first use, so callers need not order their index loading by
            // hand.
            this.EnsureIndex_MineSched_Results_Types_LocationTypes_Location();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_LocationTypes_Location.Get(index);
        }
		/// <summary>
		/// Builds the Location index as a union of the subtype indexes: each entry maps a Location
		/// key to an instance that already lives in one subtype's index, so both lookups return the
		/// same object.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_Location()
		{
			if (index_MineSched_Results_Types_LocationTypes_Location != null)
			{
				return;
			}

			// Assigned before the subtype indexes are built, so a repeat call made during that
			// work returns at once.
			index_MineSched_Results_Types_LocationTypes_Location = new TwoWayDictionary<uint, Location>();
			// All seven subtype indexes must exist before the mapping streams are read, because
			// each mapped entry is fetched from its subtype index by that index's own key.
			EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
			EnsureIndex_MineSched_Results_Types_LocationTypes_FillLocation();
			EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocation();
			EnsureIndex_MineSched_Results_Types_LocationTypes_Process();
			EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation();
			EnsureIndex_MineSched_Results_Types_LocationTypes_SpatialLocation();
			EnsureIndex_MineSched_Results_Types_LocationTypes_Stockpile();
			// Each subtype has its own mapping stream: an Int32 count, then count pairs of uint
			// values, the Location key followed by the key in the subtype index. A missing stream
			// adds no entries for that subtype.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(DevelopmentLocation)))
			{
				if (indexStream != null)
				{
					// The count is read as Int32 while the pairs are uint; a count of 0 or less
					// runs no iterations.
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						// For example, the pair (5, 1) makes Location key 5 return the
						// DevelopmentLocation stored under key 1 of its own index.
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for FillLocation; its Location keys are added to the same dictionary as
			// those of the other subtypes.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(FillLocation)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_FillLocation.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for MiningLocation, mapping Location keys to instances from the
			// MiningLocation index.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(MiningLocation)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for Process, whose instances are also reachable as Location through this
			// map.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(Process)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_Process.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for ProductionLocation.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(ProductionLocation)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for SpatialLocation.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(SpatialLocation)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
			// Same layout for Stockpile; after this last stream the Location index holds every
			// mapped entry from all seven subtypes.
			using (var indexStream = this.streamFetcher.GetIndexStream(typeof(Location), typeof(Stockpile)))
			{
				if (indexStream != null)
				{
					var count = indexStream.ReadInt32();
					for (var idx = 0; idx < count; idx++)
					{
						var key = indexStream.ReadUInt32();
						var value_index = indexStream.ReadUInt32();
						var value = this.index_MineSched_Results_Types_LocationTypes_Stockpile.Get(value_index);
						index_MineSched_Results_Types_LocationTypes_Location.Add(key, value);
					}

				}
			}
		}

        /// <summary>
        /// Reads a 4-byte key and returns the shared LocationActivityDateRange under it, building
        /// the index first if needed; the object may still be blank if EnsureData for this type has
        /// not run.
        /// </summary>
        public LocationActivityDateRange ReadClass_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(index);
        }
		/// <summary>
		/// Creates one blank LocationActivityDateRange per stored record under keys 1 to N; the
		/// data stream is only checked for presence.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange()
		{
			if (index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange != null)
			{
				return;
			}

			// Set before the stream check so that a missing stream still leaves a non-null, empty
			// index and the work is not repeated.
			index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange = new TwoWayDictionary<uint, LocationActivityDateRange>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationActivityDateRange)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationActivityDateRange));
					readingProgress.StartReading(typeof(LocationActivityDateRange), itemCount);

					// With 4 stored records the keys are 1, 2, 3 and 4, matching the order
					// EnsureData reads them in.
					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						var value = new LocationActivityDateRange();
						index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Add(index, value);
					}

					readingProgress.DoneReading(typeof(LocationActivityDateRange));
				}
			}
		}
		/// <summary>
		/// Fills the LocationActivityDateRange blanks in place; relies on EnsureIndex for this type
		/// having run, as it only fetches from that index.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange()
		{
            if (data_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange) {return;}
			// Flag set first so a nested request for this type during reading does not reread the
			// stream.
			data_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationActivityDateRange)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationActivityDateRange));
					readingProgress.StartReading(typeof(LocationActivityDateRange), itemCount);
					// The reader consumes one record per call from the shared stream, so the
					// record order must match key order.
					var reader = new LocationActivityDateRangeReader();

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(index);
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(LocationActivityDateRange));
				}
			}
		}


        /// <summary>
        /// Returns the shared LocationAncillaryActivity for a 4-byte key read from the caller's
        /// stream, building the index on first use.
        /// </summary>
        public LocationAncillaryActivity ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Get(index);
        }
		/// <summary>
		/// Creates blank LocationAncillaryActivity objects under keys 1 to N so other records can
		/// refer to them before their own fields are loaded.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity()
		{
			if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity != null)
			{
				return;
			}

			index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity = new TwoWayDictionary<uint, LocationAncillaryActivity>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationAncillaryActivity)))
			{
				// No stream means no stored items; the index stays empty but counts as built.
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationAncillaryActivity));
					readingProgress.StartReading(typeof(LocationAncillaryActivity), itemCount);

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						var value = new LocationAncillaryActivity();
						index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Add(index, value);
					}

					readingProgress.DoneReading(typeof(LocationAncillaryActivity));
				}
			}
		}
		/// <summary>
		/// Reads each LocationAncillaryActivity record into the blank already stored under the
		/// matching key; EnsureIndex for this type must have run first.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity()
		{
            if (data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity) {return;}
			// Setting the flag before reading means a failure partway through is not retried by a
			// later call.
			data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationAncillaryActivity)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationAncillaryActivity));
					readingProgress.StartReading(typeof(LocationAncillaryActivity), itemCount);
					var reader = new LocationAncillaryActivityReader();

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Get(index);
						// The reader gets this ValueReader so fields that reference other types
						// come back as the shared instances from their indexes.
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(LocationAncillaryActivity));
				}
			}
		}


        /// <summary>
        /// Same key-to-instance lookup for LocationAncillaryActivityWork; the returned object is
        /// shared, so changes made through it are seen by every holder of the reference.
        /// </summary>
        public LocationAncillaryActivityWork ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Get(index);
        }
		/// <summary>
		/// Builds blank LocationAncillaryActivityWork entries, keyed from 1 in stream order.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork()
		{
			if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork != null)
			{
				return;
			}

			index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork = new TwoWayDictionary<uint, LocationAncillaryActivityWork>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationAncillaryActivityWork)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationAncillaryActivityWork));
					readingProgress.StartReading(typeof(LocationAncillaryActivityWork), itemCount);

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						var value = new LocationAncillaryActivityWork();
						index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Add(index, value);
					}

					readingProgress.DoneReading(typeof(LocationAncillaryActivityWork));
				}
			}
		}
		/// <summary>
		/// Fills LocationAncillaryActivityWork objects from their data stream, in key order, using
		/// one reader for all records.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork()
		{
            if (data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork) {return;}
			data_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationAncillaryActivityWork)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationAncillaryActivityWork));
					readingProgress.StartReading(typeof(LocationAncillaryActivityWork), itemCount);
					var reader = new LocationAncillaryActivityWorkReader();

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Get(index);
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(LocationAncillaryActivityWork));
				}
			}
		}


        /// <summary>
        /// Returns the shared LocationTable for a 4-byte key, building the index first if needed.
        /// </summary>
        public LocationTable ReadClass_MineSched_Results_Tables_Implementation_LocationTable(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Tables_Implementation_LocationTable();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Tables_Implementation_LocationTable.Get(index);
        }
		/// <summary>
		/// Creates one blank LocationTable per stored record under keys 1 to N.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_LocationTable()
		{
			if (index_MineSched_Results_Tables_Implementation_LocationTable != null)
			{
				return;
			}

			index_MineSched_Results_Tables_Implementation_LocationTable = new TwoWayDictionary<uint, LocationTable>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationTable)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationTable));
					readingProgress.StartReading(typeof(LocationTable), itemCount);

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						var value = new LocationTable();
						index_MineSched_Results_Tables_Implementation_LocationTable.Add(index, value);
					}

					readingProgress.DoneReading(typeof(LocationTable));
				}
			}
		}
		/// <summary>
		/// Reads each LocationTable record into the blank with the same position-derived key; the
		/// index for this type must already exist.
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_LocationTable()
		{
            if (data_MineSched_Results_Tables_Implementation_LocationTable) {return;}
			data_MineSched_Results_Tables_Implementation_LocationTable = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(LocationTable)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(LocationTable));
					readingProgress.StartReading(typeof(LocationTable), itemCount);
					var reader = new LocationTableReader();

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Tables_Implementation_LocationTable.Get(index);
						// Any reference to another type inside a table record is resolved through
						// this reader, which may build that type's index on demand.
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(LocationTable));
				}
			}
		}


        /// <summary>
        /// Returns the shared MaterialClass for a 4-byte key, building the index first if needed.
        /// </summary>
        public MaterialClass ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialClass();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_MaterialTypes_MaterialClass.Get(index);
        }
		/// <summary>
		/// Creates blank MaterialClass objects under keys 1 to N from the stored item count.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialClass()
		{
			if (index_MineSched_Results_Types_MaterialTypes_MaterialClass != null)
			{
				return;
			}

			index_MineSched_Results_Types_MaterialTypes_MaterialClass = new TwoWayDictionary<uint, MaterialClass>();
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialClass)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialClass));
					readingProgress.StartReading(typeof(MaterialClass), itemCount);

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						var value = new MaterialClass();
						index_MineSched_Results_Types_MaterialTypes_MaterialClass.Add(index, value);
					}

					readingProgress.DoneReading(typeof(MaterialClass));
				}
			}
		}
		/// <summary>
		/// Fills the MaterialClass blanks in stream order; EnsureIndex for this type must have run
		/// first.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_MaterialClass()
		{
            if (data_MineSched_Results_Types_MaterialTypes_MaterialClass) {return;}
			data_MineSched_Results_Types_MaterialTypes_MaterialClass = true;
			// Get the item data stream
			using (var dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialClass)))
			{
				if (dataReader != null)
				{
					var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialClass));
					readingProgress.StartReading(typeof(MaterialClass), itemCount);
					var reader = new MaterialClassReader();

					for (var dataIdx = 0; dataIdx < itemCount; dataIdx++)
					{
						// Create an index for the item
						var index = (uint)(dataIdx + 1);
						// fetch the stored object
						var value = this.index_MineSched_Results_Types_MaterialTypes_MaterialClass.Get(index);
						reader.Read(value, dataReader, this);
					}

					readingProgress.DoneReading(typeof(MaterialClass));
				}
			}
		}


        /// <summary>
        /// Enums are stored inline as an Int32 rather than by key, so no index or Ensure step is
        /// involved.
        /// </summary>
        public MaterialClassOptions ReadEnum_MineSched_Results_Types_MaterialTypes_MaterialClassOptions(BinaryReader dataReader)
        {
            // The cast does not check the value, so a stored number with no matching
            // MaterialClassOptions member comes back as that raw value.
            return (MaterialClassOptions)dataReader.ReadInt32();
        }

        /// <summary>
        /// Returns the shared MaterialMeasure for a 4-byte key, using the same lazy index pattern
        /// as the other class types.
        /// </summary>
        public MaterialMeasure ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(BinaryReader dataReader)
        {
            this.EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure();
            // Get the index from the block data reader
            var index = dataReader.ReadUInt32();
            // Load the value
            return this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(index);
        }
    }
}
