/*
 * Rebuilds schedule result objects from binary streams in two passes per type. An EnsureIndex
 * method creates an empty object for each stored record and keys it by a uint ID in a
 * TwoWayDictionary field, so references between objects can resolve before any fields are filled.
 * An EnsureData method then walks the same records in stream order and fills each object through a
 * type-specific reader that is handed this ValueReader. ReadClass methods read a UInt32 reference
 * from a caller's stream and return the object registered under it. For MaterialMeasure and
 * Measure, IDs come from a stored list, and objects of listed subtypes are also registered under
 * supertype IDs.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.IO.V1.Impl;
using MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.IO.V1.Types.LocationTypes;
using MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes;
using MineSched.Results.IO.V1.Types.MaterialMovementTypes;
using MineSched.Results.IO.V1.Types.MaterialTypes;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialTypes;
namespace MineSched.Results.IO.V1 {
	internal partial class ValueReader {
		/// <summary>
		/// Builds the MaterialMeasure index in two steps. First, records stored as plain
		/// MaterialMeasure get IDs from the (MaterialMeasure, uint) index stream, in record order.
		/// Then objects of four subtypes are added under supertype IDs read from one index stream
		/// per subtype. The index field is assigned before any reading, so a later or nested call
		/// returns at the null check, even if the index is not yet complete.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure() {
			if(index_MineSched_Results_Types_MaterialTypes_MaterialMeasure != null) {
				return;
			}
			index_MineSched_Results_Types_MaterialTypes_MaterialMeasure = new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.MaterialMeasure>();
			// Holds the class ID of each plain MaterialMeasure data record in stream order;
			// EnsureData walks this same list to match records to objects.
			specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure = new List<uint>();
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), typeof(uint))) {
				// With no index stream the list stays empty, which only works when the data stream
				// below is also missing or holds no records.
				if(indexReader != null) {
					// The stream starts with an Int32 count followed by that many UInt32 IDs; a
					// count of 2 followed by 7 and 9 gives the list [7, 9].
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint specificTypeID = indexReader.ReadUInt32();
						specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(specificTypeID);
					}
				}
			}
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure))) {
				if(dataReader != null) {
					// The data stream is opened here only to check that it exists; the count comes
					// from the fetcher, and no record bytes are read in this pass.
					int j_specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
					// Progress for this type is reported in both the index pass and the data pass,
					// each time with the full record count.
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), j_specificSize);
					for(int j = 0; j < j_specificSize; j++) {
						// Position j in the ID list names record j, so the list must hold at least
						// as many IDs as there are records, or the List indexer throws
						// ArgumentOutOfRangeException. With [7, 9], record 0 gets ID 7 and record
						// 1 gets ID 9.
						uint classID = specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure[j];
						var value = new MineSched.Results.Types.MaterialTypes.MaterialMeasure();
						index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(classID, value);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
				}
			}
			// The subtype indexes must exist before the lookups below read from them; each call
			// returns at once if its index is already built.
			EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_NumericUserParameter();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_Quality();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_StandardMeasure();
			// Each entry holds two UInt32 values: a MaterialMeasure ID, then an
			// AncillaryActivityMeasure ID. The value found under the second is registered under
			// the first, so entry (12, 3) makes the AncillaryActivityMeasure with ID 3 reachable
			// as MaterialMeasure 12.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), typeof(MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						// The lookup uses the subtype's own ID space, which is separate from the
						// MaterialMeasure IDs being added.
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(superClassID, supertypeValue);
					}
				}
			}
			// Same pairing for NumericUserParameter values: supertype ID first, then the
			// NumericUserParameter ID.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(superClassID, supertypeValue);
					}
				}
			}
			// Same pairing for Quality values.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), typeof(MineSched.Results.Types.MaterialTypes.Quality))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_Quality.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(superClassID, supertypeValue);
					}
				}
			}
			// Same pairing for StandardMeasure values, the last subtype mapped into this index.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(superClassID, supertypeValue);
					}
				}
			}
		}
		/// <summary>
		/// Fills the plain MaterialMeasure objects created by EnsureIndex. EnsureIndex must have
		/// run first, because this method reads the index and the class ID list without building
		/// them.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_MaterialMeasure() {
			if(data_MineSched_Results_Types_MaterialTypes_MaterialMeasure)
				return;
			// The flag is set before reading, so a repeat call returns at once, even one made
			// while records are still being read.
			data_MineSched_Results_Types_MaterialTypes_MaterialMeasure = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure), specificSize);
					var reader = new MaterialMeasureReader();
					for(int i = 0; i < specificSize; i++) {
						// Records are matched to objects by position in the class ID list, the
						// same order EnsureIndex used. Values registered from the subtype index
						// streams are not visited here.
						uint classID = specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure[i];
						MineSched.Results.Types.MaterialTypes.MaterialMeasure value = index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(classID);
						// All records share one stream, so each Read must consume exactly one
						// record, leaving the stream at the start of the next.
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
				}
			}
		}
		/// <summary>
		/// Resolves a stored reference only to an object created by the index pass; its fields stay
		/// unset until EnsureData for MaterialMovement has run.
		/// </summary>
		public MineSched.Results.Types.MaterialMovementTypes.MaterialMovement ReadClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Get(idIndex);
		}
		/// <summary>
		/// MaterialMovement has no class ID list: the record at position i gets ID i + 1.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement() {
			if(index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement != null) {
				return;
			}
			index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement = new TwoWayDictionary<uint, MineSched.Results.Types.MaterialMovementTypes.MaterialMovement>();
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement), specificSize);
					for(int i = 0; i < specificSize; i++) {
						// IDs start at 1, so the third record (i = 2) gets ID 3.
						uint IDIndex = (uint) (i + 1);
						MineSched.Results.Types.MaterialMovementTypes.MaterialMovement value = new MineSched.Results.Types.MaterialMovementTypes.MaterialMovement();
						index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Add(IDIndex, value);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
				}
			}
		}
		/// <summary>
		/// Recomputes each ID as i + 1 to find the object made for each record, so this rule must
		/// match the one in EnsureIndex.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement() {
			if(data_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement)
				return;
			// Set before the reads so that a nested request for this type's data returns instead
			// of reopening the stream.
			data_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement))) {
				if(dataReader != null) {
					int typeSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement), typeSize);
					var reader = new MaterialMovementReader();
					for(int i = 0; i < typeSize; i++) {
						uint idIndex = (uint) (i + 1);
						MineSched.Results.Types.MaterialMovementTypes.MaterialMovement value = index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Get(idIndex);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
				}
			}
		}
		/// <summary>
		/// Resolves a stored MaterialMovementTable reference. IDs created by EnsureIndex start at
		/// 1, so a stored 0 matches no object made there.
		/// </summary>
		public MaterialMovementTable ReadClass_MineSched_Results_Tables_Implementation_MaterialMovementTable(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Tables_Implementation_MaterialMovementTable();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Get(idIndex);
		}
		/// <summary>
		/// Creates one empty MaterialMovementTable per stored record, with IDs 1 to count. If the
		/// data stream is missing, the index stays empty but non-null, so it is not rebuilt.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_MaterialMovementTable() {
			if(index_MineSched_Results_Tables_Implementation_MaterialMovementTable != null) {
				return;
			}
			index_MineSched_Results_Tables_Implementation_MaterialMovementTable = new TwoWayDictionary<uint, MaterialMovementTable>();
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialMovementTable))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialMovementTable));
					readingProgress.StartReading(typeof(MaterialMovementTable), specificSize);
					for(int i = 0; i < specificSize; i++) {
						uint IDIndex = (uint) (i + 1);
						var value = new MaterialMovementTable();
						index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Add(IDIndex, value);
					}
					readingProgress.DoneReading(typeof(MaterialMovementTable));
				}
			}
		}
		/// <summary>
		/// Fills the tables in record order: record i goes into the object with ID i + 1, read with
		/// MaterialMovementTableReader.
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_MaterialMovementTable() {
			if(data_MineSched_Results_Tables_Implementation_MaterialMovementTable)
				return;
			data_MineSched_Results_Tables_Implementation_MaterialMovementTable = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialMovementTable))) {
				if(dataReader != null) {
					int typeSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialMovementTable));
					readingProgress.StartReading(typeof(MaterialMovementTable), typeSize);
					// One reader instance serves every record of this pass.
					var reader = new MaterialMovementTableReader();
					for(int i = 0; i < typeSize; i++) {
						uint idIndex = (uint) (i + 1);
						MaterialMovementTable value = index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Get(idIndex);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MaterialMovementTable));
				}
			}
		}
		/// <summary>
		/// Resolves a stored MaterialTable reference, building the MaterialTable index on first
		/// use.
		/// </summary>
		public MaterialTable ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Tables_Implementation_MaterialTable();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Tables_Implementation_MaterialTable.Get(idIndex);
		}
		/// <summary>
		/// Creates one empty MaterialTable per stored record, with IDs 1 to count, before any table
		/// data is read.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_MaterialTable() {
			if(index_MineSched_Results_Tables_Implementation_MaterialTable != null) {
				return;
			}
			index_MineSched_Results_Tables_Implementation_MaterialTable = new TwoWayDictionary<uint, MaterialTable>();
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialTable))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialTable));
					readingProgress.StartReading(typeof(MaterialTable), specificSize);
					for(int i = 0; i < specificSize; i++) {
						uint IDIndex = (uint) (i + 1);
						var value = new MaterialTable();
						index_MineSched_Results_Tables_Implementation_MaterialTable.Add(IDIndex, value);
					}
					readingProgress.DoneReading(typeof(MaterialTable));
				}
			}
		}
		/// <summary>
		/// Fills each MaterialTable from its record. The objects must already exist in the index,
		/// since Get is called without building it.
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_MaterialTable() {
			if(data_MineSched_Results_Tables_Implementation_MaterialTable)
				return;
			data_MineSched_Results_Tables_Implementation_MaterialTable = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MaterialTable))) {
				if(dataReader != null) {
					int typeSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MaterialTable));
					readingProgress.StartReading(typeof(MaterialTable), typeSize);
					var reader = new MaterialTableReader();
					for(int i = 0; i < typeSize; i++) {
						uint idIndex = (uint) (i + 1);
						MaterialTable value = index_MineSched_Results_Tables_Implementation_MaterialTable.Get(idIndex);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MaterialTable));
				}
			}
		}
		/// <summary>
		/// Resolves a stored Measure reference. Because of the subtype mapping, the result can be
		/// an object of any of the five subtypes as well as a plain Measure.
		/// </summary>
		public MineSched.Results.Types.MaterialTypes.Measure ReadClass_MineSched_Results_Types_MaterialTypes_Measure(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Types_MaterialTypes_Measure();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_MaterialTypes_Measure.Get(idIndex);
		}
		/// <summary>
		/// Builds the Measure index the same way as the MaterialMeasure one: first the plain
		/// Measure records by listed class ID, then five subtypes mapped in through paired IDs.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_Measure() {
			if(index_MineSched_Results_Types_MaterialTypes_Measure != null) {
				return;
			}
			index_MineSched_Results_Types_MaterialTypes_Measure = new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.Measure>();
			// Class IDs of the plain Measure records in stream order; EnsureData relies on this
			// order.
			specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure = new List<uint>();
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(uint))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint specificTypeID = indexReader.ReadUInt32();
						specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure.Add(specificTypeID);
					}
				}
			}
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.Measure))) {
				if(dataReader != null) {
					int j_specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.Measure));
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.Measure), j_specificSize);
					for(int j = 0; j < j_specificSize; j++) {
						// As with MaterialMeasure, the list must hold an ID for every record
						// counted in the data stream.
						uint classID = specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure[j];
						var value = new MineSched.Results.Types.MaterialTypes.Measure();
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(classID, value);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.Measure));
				}
			}
			// EnsureIndex for MaterialMeasure also builds the other four subtype indexes, so those
			// calls simply return at the null check.
			EnsureIndex_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_NumericUserParameter();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_Quality();
			EnsureIndex_MineSched_Results_Types_MaterialTypes_StandardMeasure();
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(superClassID, supertypeValue);
					}
				}
			}
			// The MaterialMeasure index can hold subtype values registered under MaterialMeasure
			// IDs, so an entry here can reach a Quality or other subtype value through two levels
			// of mapping.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(superClassID, supertypeValue);
					}
				}
			}
			// NumericUserParameter values keyed by Measure IDs.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(superClassID, supertypeValue);
					}
				}
			}
			// Quality values keyed by Measure IDs.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(MineSched.Results.Types.MaterialTypes.Quality))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_Quality.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(superClassID, supertypeValue);
					}
				}
			}
			// StandardMeasure values keyed by Measure IDs; this is the last of the five pairings.
			using(BinaryReader indexReader = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MaterialTypes.Measure), typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure))) {
				if(indexReader != null) {
					int indexedTypes = indexReader.ReadInt32();
					for(int i = 0; i < indexedTypes; i++) {
						uint superClassID = indexReader.ReadUInt32();
						uint indexedValueID = indexReader.ReadUInt32();
						var supertypeValue = index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(indexedValueID);
						index_MineSched_Results_Types_MaterialTypes_Measure.Add(superClassID, supertypeValue);
					}
				}
			}
		}
		/// <summary>
		/// Fills the plain Measure objects. Like the MaterialMeasure version, it needs EnsureIndex
		/// for Measure to have run so the index and the class ID list exist.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_Measure() {
			if(data_MineSched_Results_Types_MaterialTypes_Measure)
				return;
			// Marked done before reading, so the stream is read at most once per ValueReader.
			data_MineSched_Results_Types_MaterialTypes_Measure = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.Measure))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.Measure));
					readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.Measure), specificSize);
					var reader = new MeasureReader();
					for(int i = 0; i < specificSize; i++) {
						// Record i goes into the object whose ID is at position i of the class ID
						// list. With the list [4, 6], record 0 fills Measure 4 and record 1 fills
						// Measure 6.
						uint classID = specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure[i];
						MineSched.Results.Types.MaterialTypes.Measure value = index_MineSched_Results_Types_MaterialTypes_Measure.Get(classID);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.Measure));
				}
			}
		}
		/// <summary>
		/// Resolves a stored MemoryScheduleResults reference through its index, building the index
		/// on first use.
		/// </summary>
		public MemoryScheduleResults ReadClass_MineSched_Results_Tables_Implementation_MemoryScheduleResults(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Tables_Implementation_MemoryScheduleResults();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Get(idIndex);
		}
		/// <summary>
		/// Creates one empty MemoryScheduleResults per stored record, with IDs 1 to count.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_MemoryScheduleResults() {
			if(index_MineSched_Results_Tables_Implementation_MemoryScheduleResults != null) {
				return;
			}
			index_MineSched_Results_Tables_Implementation_MemoryScheduleResults = new TwoWayDictionary<uint, MemoryScheduleResults>();
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MemoryScheduleResults))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MemoryScheduleResults));
					readingProgress.StartReading(typeof(MemoryScheduleResults), specificSize);
					for(int i = 0; i < specificSize; i++) {
						uint IDIndex = (uint) (i + 1);
						var value = new MemoryScheduleResults();
						index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Add(IDIndex, value);
					}
					readingProgress.DoneReading(typeof(MemoryScheduleResults));
				}
			}
		}
		/// <summary>
		/// Fills each MemoryScheduleResults, in record order, through the reader from the Impl
		/// namespace.
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_MemoryScheduleResults() {
			if(data_MineSched_Results_Tables_Implementation_MemoryScheduleResults)
				return;
			data_MineSched_Results_Tables_Implementation_MemoryScheduleResults = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MemoryScheduleResults))) {
				if(dataReader != null) {
					int typeSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MemoryScheduleResults));
					readingProgress.StartReading(typeof(MemoryScheduleResults), typeSize);
					var reader = new Impl.MemoryScheduleResultsReader();
					for(int i = 0; i < typeSize; i++) {
						uint idIndex = (uint) (i + 1);
						MemoryScheduleResults value = index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Get(idIndex);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MemoryScheduleResults));
				}
			}
		}
		/// <summary>
		/// Resolves a stored MiningBlock reference; the block's fields are filled only once
		/// EnsureData for MiningBlock has run.
		/// </summary>
		public MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(idIndex);
		}
		/// <summary>
		/// Creates one empty MiningBlock per record, with IDs 1 to count; a missing data stream
		/// leaves the index empty.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock() {
			if(index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock != null) {
				return;
			}
			index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock = new TwoWayDictionary<uint, MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock>();
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock))) {
				if(dataReader != null) {
					int specificSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
					readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock), specificSize);
					for(int i = 0; i < specificSize; i++) {
						uint IDIndex = (uint) (i + 1);
						var value = new MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock();
						index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Add(IDIndex, value);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
				}
			}
		}
		/// <summary>
		/// Fills MiningBlock objects in record order; the record at position i goes into the block
		/// with ID i + 1.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock() {
			if(data_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock)
				return;
			data_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock = true;
			using(BinaryReader dataReader = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock))) {
				if(dataReader != null) {
					int typeSize = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
					readingProgress.StartReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock), typeSize);
					var reader = new MiningBlockReader();
					for(int i = 0; i < typeSize; i++) {
						uint idIndex = (uint) (i + 1);
						MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock value = index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(idIndex);
						reader.Read(value, dataReader, this);
					}
					readingProgress.DoneReading(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
				}
			}
		}
		/// <summary>
		/// Reads a UInt32 reference to a MiningBlockFraction and returns the object registered
		/// under it, building that type's index first if needed.
		/// </summary>
		public MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(BinaryReader dataReader) {
			EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction();
			uint idIndex = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(idIndex);
		}
	}
}
