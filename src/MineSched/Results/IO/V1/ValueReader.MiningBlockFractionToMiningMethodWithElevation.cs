/*
 * Loads result objects of several types from per-type binary streams in two passes, and resolves
 * stored references to those objects. An EnsureIndex method fills a per-type TwoWayDictionary with
 * empty instances keyed by a uint index. An EnsureData method then opens the type's data stream
 * again and hands each record to a per-type reader, which fills those same instances in stream
 * order. A ReadClass method reads a four-byte index from a caller's stream and returns the
 * matching instance. For MiningLocation and MiningMethod, the dictionary also gathers subtype
 * instances through mapping streams of index pairs, so one object can be reached by its own type's
 * key and by its base type's key; the index fields, data flags, specific-type list, stream fetcher
 * and progress reporter are state shared across the partial class.
 */
using MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.IO.V1.Types.LocationTypes;
using MineSched.Results.IO.V1.Types.MiningMethodTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MiningMethodTypes;
using System;
using System.Collections.Generic;
using System.IO;

namespace MineSched.Results.IO.V1 {
	partial class ValueReader {
	
		
		/// <summary>
		/// Builds the MiningBlockFraction dictionary from the item count alone. No record bytes are
		/// read here, so every instance stays empty until the MiningBlockFraction data pass below
		/// fills it.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(){
			// A non-null dictionary means the index already exists, so repeated calls return at
			// once without building it twice. This includes calls that reach this method again
			// while it is still running.
			if(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction != null){ return; }
			// The field is assigned before any stream is opened. If a later step throws, the
			// partly filled dictionary stays in place, and later calls return early at the check
			// above.
			index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction = new TwoWayDictionary<uint, MiningBlockFraction>();
			// The stream is only tested for presence here and then disposed. When the fetcher has
			// no stream for the type, the dictionary stays empty but non-null.
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningBlockFraction));
			if(indexReader != null) {
				try {
					// The count comes from the fetcher, not from bytes in the stream. A count of
					// zero leaves the dictionary empty.
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningBlockFraction));
					this.readingProgress.StartReading(typeof(MiningBlockFraction), typeCount);
					for(int i = 0; i < typeCount; i++) {
						// Keys are one-based: a count of 3 creates keys 1, 2 and 3, and key 0 is
						// never added.
						uint index = (uint) (i + 1);
						MiningBlockFraction item = new MiningBlockFraction();
						// A ReadClass method only needs this index, so it can return this object
						// before its fields are set. The data pass later fills the same instance
						// in place, which means the earlier reference sees the data.
						index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Add(index, item);
					}
					// DoneReading is skipped if any step above throws, because only the Dispose in
					// the finally block is guaranteed to run.
					this.readingProgress.DoneReading(typeof(MiningBlockFraction));
				}
				finally { indexReader.Dispose(); }
			}
		}

		/// <summary>
		/// Fills the instances created by the index pass, reading records one after another from a
		/// freshly opened data stream. Record i goes into the instance with key i + 1, which
		/// matches the key scheme of the index pass.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(){
			// The flag is set before any reading starts. A nested call during the loop therefore
			// returns at once, and a call after a read that threw also returns without retrying.
			if(data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction){ return; }
			data_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction = true;
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningBlockFraction));
			if (indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningBlockFraction));
					this.readingProgress.StartReading(typeof(MiningBlockFraction), typeCount);
					// One reader object serves every record in this pass.
					MiningBlockFractionReader dataReader = new MiningBlockFractionReader();
					for (int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						// This lookup needs the dictionary built by the MiningBlockFraction index
						// pass. If that pass has not run, the field is still null and the lookup
						// fails.
						MiningBlockFraction item = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(index);
						// Each Read continues from the shared stream position. The records must
						// therefore lie in key order, and each one must be consumed in full for
						// the next to line up. This ValueReader is passed in along with the
						// stream.
						dataReader.Read(item, indexReader, this);
					}
					this.readingProgress.DoneReading(typeof(MiningBlockFraction));
				}
				finally {  indexReader.Dispose(); }
			}
		}
		
		/// <summary>
		/// Resolves a reference by reading a four-byte unsigned index from the caller's stream,
		/// which advances it by four bytes, and looking that index up in the MiningLocation
		/// dictionary. Only the index is ensured here, so the returned object may not be filled
		/// yet.
		/// </summary>
		public MineSched.Results.Types.LocationTypes.MiningLocation ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocation();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(Index);
		}
		
		/// <summary>
		/// MiningLocation gets no instances of its own in this pass. Its dictionary holds only
		/// DevelopmentLocation and ProductionLocation instances, keyed by MiningLocation indices
		/// read from two mapping streams.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocation(){
			if(index_MineSched_Results_Types_LocationTypes_MiningLocation != null){ return; }
			index_MineSched_Results_Types_LocationTypes_MiningLocation = new TwoWayDictionary<uint, MiningLocation>();
			// Both subtype dictionaries must exist before the mapping streams are read, because
			// every pair is resolved through them.
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_DevelopmentLocation();
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_ProductionLocation();
			// The mapping stream is looked up by the pair of base type and subtype. When it is
			// absent, no development locations are added.
			BinaryReader index_DevelopmentLocation_MiningLocation_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.MiningLocation), typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
			if(index_DevelopmentLocation_MiningLocation_Reader != null){
				try{
					// Layout: an Int32 pair count, followed by that many pairs of UInt32 values,
					// with the base index first and the subtype index second.
					int Count = index_DevelopmentLocation_MiningLocation_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningLocation_Index = index_DevelopmentLocation_MiningLocation_Reader.ReadUInt32();
						uint DevelopmentLocation_Index = index_DevelopmentLocation_MiningLocation_Reader.ReadUInt32();
						// Example: the pair (7, 2) takes the DevelopmentLocation stored at key 2
						// and adds that same object under MiningLocation key 7, so both indices
						// reach one instance.
						DevelopmentLocation item = index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(DevelopmentLocation_Index);
						index_MineSched_Results_Types_LocationTypes_MiningLocation.Add(MiningLocation_Index, item);
					}
				}
				finally { index_DevelopmentLocation_MiningLocation_Reader.Dispose();	}
			}
			// Uses the same layout and steps as the development mapping. Production locations go
			// into the same dictionary after the development ones.
			BinaryReader index_ProductionLocation_MiningLocation_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.MiningLocation), typeof(MineSched.Results.Types.LocationTypes.ProductionLocation));
			if(index_ProductionLocation_MiningLocation_Reader != null){
				try{
					int Count = index_ProductionLocation_MiningLocation_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningLocation_Index = index_ProductionLocation_MiningLocation_Reader.ReadUInt32();
						uint ProductionLocation_Index = index_ProductionLocation_MiningLocation_Reader.ReadUInt32();
						ProductionLocation item = index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(ProductionLocation_Index);
						index_MineSched_Results_Types_LocationTypes_MiningLocation.Add(MiningLocation_Index, item);
					}
				}
				finally { index_ProductionLocation_MiningLocation_Reader.Dispose();	}
			}
		}
		
		/// <summary>
		/// Same four-byte reference resolution as for MiningLocation, against the block-factor
		/// dictionary. The result may still be empty if the block-factor data pass has not run yet.
		/// </summary>
		public MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor ReadClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Get(Index);
		}
		
		/// <summary>
		/// Same one-based, count-only build as for MiningBlockFraction: a count of n gives keys 1
		/// to n, and the instances stay empty for the data pass.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(){
			if(index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor != null){ return; }
			index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor = new TwoWayDictionary<uint, MiningLocationBlockFactor>();
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationBlockFactor));
			if(indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationBlockFactor));
					this.readingProgress.StartReading(typeof(MiningLocationBlockFactor), typeCount);
					for(int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationBlockFactor item = new MiningLocationBlockFactor();
						index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Add(index, item);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationBlockFactor));
				}
				finally { indexReader.Dispose(); }
			}
		}

		/// <summary>
		/// Fills the block-factor instances in stream order, record i into key i + 1. It relies on
		/// the index pass having created the dictionary first.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(){
			if(data_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor){ return; }
			data_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor = true;
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationBlockFactor));
			if (indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationBlockFactor));
					this.readingProgress.StartReading(typeof(MiningLocationBlockFactor), typeCount);
					MiningLocationBlockFactorReader dataReader = new MiningLocationBlockFactorReader();
					for (int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationBlockFactor item = index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Get(index);
						dataReader.Read(item, indexReader, this);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationBlockFactor));
				}
				finally {  indexReader.Dispose(); }
			}
		}
		
		/// <summary>
		/// Resolves a numeric user parameter value reference by its four-byte index. Calling this
		/// does not trigger the matching data pass.
		/// </summary>
		public MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue ReadClass_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Get(Index);
		}
		
		/// <summary>
		/// Creates one empty numeric parameter value per counted item, with keys starting at 1. No
		/// record bytes are consumed.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue(){
			if(index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue != null){ return; }
			index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue = new TwoWayDictionary<uint, MiningLocationNumericUserParameterValue>();
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationNumericUserParameterValue));
			if(indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationNumericUserParameterValue));
					this.readingProgress.StartReading(typeof(MiningLocationNumericUserParameterValue), typeCount);
					for(int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationNumericUserParameterValue item = new MiningLocationNumericUserParameterValue();
						index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Add(index, item);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationNumericUserParameterValue));
				}
				finally { indexReader.Dispose(); }
			}
		}

		/// <summary>
		/// Reads the numeric parameter value records sequentially into the instances made by the
		/// index pass. Both passes must agree on the same one-based key order.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue(){
			if(data_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue){ return; }
			data_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue = true;
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationNumericUserParameterValue));
			if (indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationNumericUserParameterValue));
					this.readingProgress.StartReading(typeof(MiningLocationNumericUserParameterValue), typeCount);
					MiningLocationNumericUserParameterValueReader dataReader = new MiningLocationNumericUserParameterValueReader();
					for (int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationNumericUserParameterValue item = index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Get(index);
						dataReader.Read(item, indexReader, this);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationNumericUserParameterValue));
				}
				finally {  indexReader.Dispose(); }
			}
		}
		
		/// <summary>
		/// Resolves a text user parameter value reference. Only the index is ensured here; the text
		/// data pass runs separately.
		/// </summary>
		public MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue ReadClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Get(Index);
		}
		
		/// <summary>
		/// Creates empty text parameter value instances under keys 1 to the item count. A missing
		/// stream leaves the dictionary empty but non-null.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(){
			if(index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue != null){ return; }
			index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue = new TwoWayDictionary<uint, MiningLocationTextUserParameterValue>();
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationTextUserParameterValue));
			if(indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationTextUserParameterValue));
					this.readingProgress.StartReading(typeof(MiningLocationTextUserParameterValue), typeCount);
					for(int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationTextUserParameterValue item = new MiningLocationTextUserParameterValue();
						index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Add(index, item);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationTextUserParameterValue));
				}
				finally { indexReader.Dispose(); }
			}
		}

		/// <summary>
		/// Fills the text parameter value instances record by record. The data flag stops a second
		/// call from reading the stream again.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(){
			if(data_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue){ return; }
			data_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue = true;
			BinaryReader indexReader = this.streamFetcher.GetTypeDataStream(typeof(MiningLocationTextUserParameterValue));
			if (indexReader != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningLocationTextUserParameterValue));
					this.readingProgress.StartReading(typeof(MiningLocationTextUserParameterValue), typeCount);
					MiningLocationTextUserParameterValueReader dataReader = new MiningLocationTextUserParameterValueReader();
					for (int i = 0; i < typeCount; i++) {
						uint index = (uint) (i + 1);
						MiningLocationTextUserParameterValue item = index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Get(index);
						dataReader.Read(item, indexReader, this);
					}
					this.readingProgress.DoneReading(typeof(MiningLocationTextUserParameterValue));
				}
				finally {  indexReader.Dispose(); }
			}
		}
		
		/// <summary>
		/// Resolves a method reference by a four-byte global MiningMethod index. That index may
		/// name a concrete MiningMethod or any subtype instance added by the mapping streams.
		/// </summary>
		public MineSched.Results.Types.MiningMethodTypes.MiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_MiningMethod(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(Index);
		}
		
		/// <summary>
		/// Builds the MiningMethod dictionary in two parts. First come concrete MiningMethod
		/// instances, keyed by global indices from a separate list. Then instances of nine subtypes
		/// are added through mapping streams.
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod(){
			if(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod != null){ return; }
			index_MineSched_Results_Types_MiningMethodTypes_MiningMethod = new TwoWayDictionary<uint, MiningMethod>();
			// reset the specific type index
			specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod = new List<uint>();
			// This list stream is keyed by MiningMethod and UInt32. It holds an Int32 count
			// followed by that many UInt32 indices, and entry i gives the key for the i-th
			// concrete record in the type data stream.
			BinaryReader specificTypeIndexReader = streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(UInt32));
			// Without this stream the list stays empty. The loop below then fails with an
			// out-of-range list index as soon as the type data holds any record.
			if (specificTypeIndexReader != null) {
				try {
					int specificTypeCount = specificTypeIndexReader.ReadInt32();
					for (int i = 0; i < specificTypeCount; i++) {
						uint specificTypeIndex = specificTypeIndexReader.ReadUInt32();
						specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(specificTypeIndex);
					}
				}
				finally { specificTypeIndexReader.Dispose(); }
			}
			// Unlike the one-based types above, the keys for concrete instances come from the list
			// rather than from the loop counter.
			BinaryReader indexReader_MiningMethod = this.streamFetcher.GetTypeDataStream(typeof(MiningMethod));
			if(indexReader_MiningMethod != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningMethod));
					this.readingProgress.StartReading(typeof(MiningMethod), typeCount);
					for(int i = 0; i < typeCount; i++) {
						//get the global index linked to the index in the type stream
						uint globalIndex = specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod[i];
						MiningMethod item = new MiningMethod();
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(globalIndex, item);
					}
					this.readingProgress.DoneReading(typeof(MiningMethod));
				}
				finally { indexReader_MiningMethod.Dispose(); }
			}
			// All nine subtype dictionaries are ensured here, after the concrete instances are
			// registered, because every mapping pair below is resolved through them.
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod();
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod();
			// Each mapping stream has the same layout as the location mappings: an Int32 count,
			// then pairs of MiningMethod index and subtype index. Subtype objects are added in the
			// order of the blocks below, benches first and whole last.
			BinaryReader index_BenchesMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
			if(index_BenchesMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_BenchesMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_BenchesMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint BenchesMiningMethod_Index = index_BenchesMiningMethod_MiningMethod_Reader.ReadUInt32();
						BenchesMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(BenchesMiningMethod_Index);
						// Example: the pair (12, 1) adds the BenchesMiningMethod at key 1 of its
						// own dictionary under MiningMethod key 12.
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_BenchesMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for bench polygon methods; an absent stream adds nothing.
			BinaryReader index_BenchPolygonsMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
			if(index_BenchPolygonsMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_BenchPolygonsMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_BenchPolygonsMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint BenchPolygonsMiningMethod_Index = index_BenchPolygonsMiningMethod_MiningMethod_Reader.ReadUInt32();
						BenchPolygonsMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(BenchPolygonsMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_BenchPolygonsMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for heading methods, resolved through the heading dictionary
			// ensured above.
			BinaryReader index_HeadingMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
			if(index_HeadingMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_HeadingMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_HeadingMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint HeadingMiningMethod_Index = index_HeadingMiningMethod_MiningMethod_Reader.ReadUInt32();
						HeadingMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(HeadingMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_HeadingMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Maps elevation methods into the base dictionary. These objects are also reachable by
			// their own indices through the elevation ReadClass at the end of this part of the
			// class.
			BinaryReader index_MiningMethodWithElevation_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
			if(index_MiningMethodWithElevation_MiningMethod_Reader != null){
				try{
					int Count = index_MiningMethodWithElevation_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_MiningMethodWithElevation_MiningMethod_Reader.ReadUInt32();
						uint MiningMethodWithElevation_Index = index_MiningMethodWithElevation_MiningMethod_Reader.ReadUInt32();
						MiningMethodWithElevation item = index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(MiningMethodWithElevation_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_MiningMethodWithElevation_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for polygon methods.
			BinaryReader index_PolygonMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
			if(index_PolygonMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_PolygonMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_PolygonMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint PolygonMiningMethod_Index = index_PolygonMiningMethod_MiningMethod_Reader.ReadUInt32();
						PolygonMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(PolygonMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_PolygonMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for sloping-face methods.
			BinaryReader index_SlopingFacesMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
			if(index_SlopingFacesMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_SlopingFacesMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_SlopingFacesMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint SlopingFacesMiningMethod_Index = index_SlopingFacesMiningMethod_MiningMethod_Reader.ReadUInt32();
						SlopingFacesMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(SlopingFacesMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_SlopingFacesMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for solids methods.
			BinaryReader index_SolidsMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod));
			if(index_SolidsMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_SolidsMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_SolidsMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint SolidsMiningMethod_Index = index_SolidsMiningMethod_MiningMethod_Reader.ReadUInt32();
						SolidsMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(SolidsMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_SolidsMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Same pair-reading steps for stope methods.
			BinaryReader index_StopeMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod));
			if(index_StopeMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_StopeMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_StopeMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint StopeMiningMethod_Index = index_StopeMiningMethod_MiningMethod_Reader.ReadUInt32();
						StopeMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(StopeMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_StopeMiningMethod_MiningMethod_Reader.Dispose();	}
			}
			// Last mapping block, for whole methods. After it, the dictionary holds the concrete
			// instances plus every mapped subtype object.
			BinaryReader index_WholeMiningMethod_MiningMethod_Reader = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod), typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod));
			if(index_WholeMiningMethod_MiningMethod_Reader != null){
				try{
					int Count = index_WholeMiningMethod_MiningMethod_Reader.ReadInt32();
					for(int i = 0; i < Count; i++){
						uint MiningMethod_Index = index_WholeMiningMethod_MiningMethod_Reader.ReadUInt32();
						uint WholeMiningMethod_Index = index_WholeMiningMethod_MiningMethod_Reader.ReadUInt32();
						WholeMiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(WholeMiningMethod_Index);
						index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(MiningMethod_Index, item);
					}
				}
				finally { index_WholeMiningMethod_MiningMethod_Reader.Dispose();	}
			}
		}

		/// <summary>
		/// Fills only the concrete MiningMethod instances. Subtype objects in the same dictionary
		/// are left to their own data passes. It depends on both the dictionary and the
		/// specific-type list from the index pass.
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MiningMethodTypes_MiningMethod(){
			if(data_MineSched_Results_Types_MiningMethodTypes_MiningMethod){ return; }
			data_MineSched_Results_Types_MiningMethodTypes_MiningMethod = true;
			// The type data stream is opened again from the fetcher, so this pass reads from the
			// first record and not from wherever the index pass stopped.
			BinaryReader indexReader_MiningMethod = this.streamFetcher.GetTypeDataStream(typeof(MiningMethod));
			if (indexReader_MiningMethod != null) {
				try {
					int typeCount = this.streamFetcher.GetTypeDataStreamItemCount(typeof(MiningMethod));
					this.readingProgress.StartReading(typeof(MiningMethod), typeCount);
					MiningMethodReader dataReader = new MiningMethodReader();
					for (int i = 0; i < typeCount; i++) {
						// Record i goes to the key at list position i, the same mapping the index
						// pass used. A list shorter than typeCount fails here as well.
						uint globalIndex = specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod[i];
						MiningMethod item = index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(globalIndex);
						// Records are read back to back from one stream, so each per-record read
						// must consume exactly one record.
						dataReader.Read(item, indexReader_MiningMethod, this);
					}
					this.readingProgress.DoneReading(typeof(MiningMethod));
				}
				finally {  indexReader_MiningMethod.Dispose(); }
			}
		}
		
		/// <summary>
		/// Reads the enum as a four-byte signed integer and casts it without a range check. A
		/// number that matches no MiningMethodElevation member is still returned as that enum type.
		/// </summary>
		public MineSched.Results.Types.MiningMethodTypes.MiningMethodElevation ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(BinaryReader dataReader){
			int value = dataReader.ReadInt32();
			return (MiningMethodElevation)value;
		}
		
		/// <summary>
		/// Looks up the elevation method dictionary, whose keys are that type's own indices rather
		/// than global MiningMethod indices. The same object may also be returned by the
		/// MiningMethod reader under its mapped key.
		/// </summary>
		public MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation ReadClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation(BinaryReader dataReader){
			this.EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation();
			uint Index = dataReader.ReadUInt32();
			return index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(Index);
		}
	
		
	}
}
