/*
 * Loads scheduling result objects from per-type binary streams in two passes. An EnsureIndex
 * method creates one empty instance per stored item and keys it 1..count in a TwoWayDictionary.
 * The matching EnsureData method reopens the same type stream and fills each instance in key order
 * with a type-specific reader. ReadClass methods turn a UInt32 reference read from any stream into
 * the shared instance, building the index first when needed. Target has no stream of its own; its
 * index is assembled from three per-subtype mapping streams. The index must exist before the data
 * pass, because EnsureData fetches instances without building it.
 */
using System;
using System.IO;
using System.Reflection.Emit;
using MineSched.Results.IO.V1.Types.TargetTypes;
using MineSched.Results.Types.TargetTypes;
using MineSched.Results.IO.V1.Types.MaterialTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.IO.V1.Types.MiningMethodTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Maths;
using MineSched.Results.Tables;
using MineSched.Results.IO.V1.Impl;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1
{
	internal partial class ValueReader
	{
		#region Methods for Type: MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod()
		{
			// The data pass runs at most once per reader; a second pass would read the stream
			// again and re-apply every record onto objects that are already filled.
			if (this.data_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod == true)
			    return;
			// The flag is set before any reading, so a call back into this method from reader.Read
			// (which receives this ValueReader) returns at once instead of recursing. The flag
			// also stays true if reading throws partway.
			this.data_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod = true;
			// A null reader means there is no stream for this type; nothing is read, and the flag
			// set above still marks the data as done.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(StopeMiningMethod)))
			{
				if (dataReader != null)
				{
					// The item count comes from the stream fetcher, not from the stream bytes. It
					// has to equal the count used when the index was built, or Get below asks for
					// keys that were never added.
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(StopeMiningMethod));
					this.readingProgress.StartReading(typeof(StopeMiningMethod), c);
					var reader = new StopeMiningMethodReader();
					for (int i = 0; i < c; i++)
					{
						// Keys are 1-based positions in the stream: the record read when i is 2
						// fills the object stored under key 3. No key 0 is ever assigned.
						uint num_key = (uint)(i + 1);
						// This relies on EnsureIndex for StopeMiningMethod having already run;
						// this method does not build the index itself.
						var value = this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(num_key);
						// Records sit back to back in one stream, so each Read must consume
						// exactly one record's bytes; reading too few or too many shifts every
						// later record.
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(StopeMiningMethod));
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Types.TargetTypes.Target
		/// <summary>
		/// Reads a 4-byte key and returns the instance already stored under it, so repeated
		/// references to one key yield the same object.
		/// </summary>
		public MineSched.Results.Types.TargetTypes.Target ReadClass_MineSched_Results_Types_TargetTypes_Target(BinaryReader dataReader)
		{
			//ensure that the index has been loaded
			EnsureIndex_MineSched_Results_Types_TargetTypes_Target();
			// The key is read from the caller's stream position, advancing it by four bytes; it is
			// not taken from the Target index stream.
			uint num_key = dataReader.ReadUInt32();
			return this.index_MineSched_Results_Types_TargetTypes_Target.Get(num_key);
		}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Types.TargetTypes.Target has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_TargetTypes_Target()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Types_TargetTypes_Target != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Types_TargetTypes_Target = new TwoWayDictionary<UInt32, Target>();
			// The three subtype indexes are built first, because each Target entry is resolved by
			// looking up an object that already exists in its subtype index.
			EnsureIndex_MineSched_Results_Types_TargetTypes_QualityTarget();
			EnsureIndex_MineSched_Results_Types_TargetTypes_RatioTarget();
			EnsureIndex_MineSched_Results_Types_TargetTypes_UserCalculationTarget();
			// Each subtype mapping stream holds an Int32 count followed by pairs of (Target key,
			// subtype key). For example, count 2 with pairs (1,5) and (2,1) makes Target key 1
			// point to the QualityTarget stored under key 5.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetIndexStream(typeof(Target), typeof(QualityTarget)))
			{
				if (dataReader != null)
				{
					// Unlike the type data streams, mapping streams carry their own count as the
					// first four bytes.
					var c = dataReader.ReadInt32();
					for (int i = 0; i < c; i++)
					{
						uint num_key = dataReader.ReadUInt32();
						uint num = dataReader.ReadUInt32();
						// The Target index stores the same object reference as the subtype index,
						// so a Target read by key and the matching subtype read by its own key are
						// one instance.
						var value = this.index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(num);
						this.index_MineSched_Results_Types_TargetTypes_Target.Add(num_key, value);
					}
				}
			}
			// RatioTarget entries go into the same Target index as the QualityTarget entries, so
			// the Target keys in both streams share one key space.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetIndexStream(typeof(Target), typeof(RatioTarget)))
			{
				if (dataReader != null)
				{
					var c = dataReader.ReadInt32();
					for (int i = 0; i < c; i++)
					{
						uint num_key = dataReader.ReadUInt32();
						uint num = dataReader.ReadUInt32();
						var value = this.index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(num);
						this.index_MineSched_Results_Types_TargetTypes_Target.Add(num_key, value);
					}
				}
			}
			// UserCalculationTarget mappings are added last; a missing stream for any one subtype
			// leaves only that subtype's Target keys absent.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetIndexStream(typeof(Target), typeof(UserCalculationTarget)))
			{
				if (dataReader != null)
				{
					var c = dataReader.ReadInt32();
					for (int i = 0; i < c; i++)
					{
						uint num_key = dataReader.ReadUInt32();
						uint num = dataReader.ReadUInt32();
						var value = this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(num);
						this.index_MineSched_Results_Types_TargetTypes_Target.Add(num_key, value);
					}
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Tables.Implementation.TargetTable
		/// <summary>
		/// Returns the TargetTable registered under the key read from the stream, building the
		/// TargetTable index on first use.
		/// </summary>
		public MineSched.Results.Tables.Implementation.TargetTable ReadClass_MineSched_Results_Tables_Implementation_TargetTable(BinaryReader dataReader)
		{
			//ensure that the index has been loaded
			EnsureIndex_MineSched_Results_Tables_Implementation_TargetTable();
			uint num_key = dataReader.ReadUInt32();
			return this.index_MineSched_Results_Tables_Implementation_TargetTable.Get(num_key);
		}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Tables.Implementation.TargetTable has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Tables_Implementation_TargetTable()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Tables_Implementation_TargetTable != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Tables_Implementation_TargetTable = new TwoWayDictionary<UInt32, TargetTable>();
			// The stream is opened here only to check whether it exists; no bytes are read from it
			// in this pass, and EnsureData opens it again to read the contents.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(TargetTable)))
			{
				if (dataReader != null)
				{
					// StartReading and DoneReading bracket this pass, and the data pass brackets
					// itself again, so progress is reported twice for the same type. DoneReading
					// is not reached if an exception is thrown in between.
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(TargetTable));
					this.readingProgress.StartReading(typeof(TargetTable), c);
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						// Empty objects are created before any contents are read, so references
						// from other types, including circular ones, can resolve to these
						// instances before they are filled.
						var value = new TargetTable();
						this.index_MineSched_Results_Tables_Implementation_TargetTable.Add(num_key, value);
					}
					this.readingProgress.DoneReading(typeof(TargetTable));
				}
			}
		}
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Tables.Implementation.TargetTable has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Tables_Implementation_TargetTable()
		{
			if (this.data_MineSched_Results_Tables_Implementation_TargetTable == true)
			    return;
			this.data_MineSched_Results_Tables_Implementation_TargetTable = true;
			// The data pass reopens the type stream from its start, since the index pass consumed
			// none of it.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(TargetTable)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(TargetTable));
					this.readingProgress.StartReading(typeof(TargetTable), c);
					// One reader instance is reused for every record of the type.
					var reader = new TargetTableReader();
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						// Get returns the object EnsureIndex created for this position; the reader
						// fills that object in place rather than creating a new one.
						var value = this.index_MineSched_Results_Tables_Implementation_TargetTable.Get(num_key);
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(TargetTable));
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Types.MaterialTypes.TextUserParameter
		/// <summary>
		/// Looks up a TextUserParameter by a stream key, building the index on first use.
		/// </summary>
		public MineSched.Results.Types.MaterialTypes.TextUserParameter ReadClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(BinaryReader dataReader)
		{
			//ensure that the index has been loaded
			EnsureIndex_MineSched_Results_Types_MaterialTypes_TextUserParameter();
			uint num_key = dataReader.ReadUInt32();
			return this.index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Get(num_key);
		}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Types.MaterialTypes.TextUserParameter has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_TextUserParameter()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Types_MaterialTypes_TextUserParameter != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Types_MaterialTypes_TextUserParameter = new TwoWayDictionary<UInt32, TextUserParameter>();
			// Builds TextUserParameter placeholders from the item count alone; their fields stay
			// at defaults until EnsureData runs.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(TextUserParameter)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(TextUserParameter));
					this.readingProgress.StartReading(typeof(TextUserParameter), c);
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						// Each placeholder is made with the parameterless constructor, so the type
						// needs one for this pass.
						var value = new TextUserParameter();
						this.index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Add(num_key, value);
					}
					this.readingProgress.DoneReading(typeof(TextUserParameter));
				}
			}
		}
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Types.MaterialTypes.TextUserParameter has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_TextUserParameter()
		{
			if (this.data_MineSched_Results_Types_MaterialTypes_TextUserParameter == true)
			    return;
			this.data_MineSched_Results_Types_MaterialTypes_TextUserParameter = true;
			// Record i of this stream is applied to the parameter under key i + 1, keeping stream
			// order and key order aligned.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(TextUserParameter)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(TextUserParameter));
					this.readingProgress.StartReading(typeof(TextUserParameter), c);
					var reader = new TextUserParameterReader();
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = this.index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Get(num_key);
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(TextUserParameter));
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Types.MaterialTypes.UserCalculation
		/// <summary>
		/// Returns the UserCalculation stored under the key read from the stream.
		/// </summary>
		public MineSched.Results.Types.MaterialTypes.UserCalculation ReadClass_MineSched_Results_Types_MaterialTypes_UserCalculation(BinaryReader dataReader)
	{
		//ensure that the index has been loaded
		EnsureIndex_MineSched_Results_Types_MaterialTypes_UserCalculation();
		uint num_key = dataReader.ReadUInt32();
		return this.index_MineSched_Results_Types_MaterialTypes_UserCalculation.Get(num_key);
	}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Types.MaterialTypes.UserCalculation has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MaterialTypes_UserCalculation()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Types_MaterialTypes_UserCalculation != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Types_MaterialTypes_UserCalculation = new TwoWayDictionary<UInt32, UserCalculation>();
			// Placeholders for UserCalculation are created here; a UserCalculationTarget can
			// reference them by key before their contents are loaded.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(UserCalculation)))
			{
				if (dataReader != null)
				{
					// A count of zero creates no objects but still reports start and finish to
					// readingProgress.
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(UserCalculation));
					this.readingProgress.StartReading(typeof(UserCalculation), c);
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = new UserCalculation();
						this.index_MineSched_Results_Types_MaterialTypes_UserCalculation.Add(num_key, value);
					}
					this.readingProgress.DoneReading(typeof(UserCalculation));
				}
			}
		}
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Types.MaterialTypes.UserCalculation has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MaterialTypes_UserCalculation()
		{
			if (this.data_MineSched_Results_Types_MaterialTypes_UserCalculation == true)
			    return;
			this.data_MineSched_Results_Types_MaterialTypes_UserCalculation = true;
			// Fills each UserCalculation in key order; the readingProgress calls repeat the ones
			// made in the index pass.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(UserCalculation)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(UserCalculation));
					this.readingProgress.StartReading(typeof(UserCalculation), c);
					// UserCalculationReader receives this ValueReader, so while filling one object
					// it can resolve references through the other ReadClass methods.
					var reader = new UserCalculationReader();
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = this.index_MineSched_Results_Types_MaterialTypes_UserCalculation.Get(num_key);
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(UserCalculation));
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Types.TargetTypes.UserCalculationTarget
		/// <summary>
		/// Returns the UserCalculationTarget for a stream key; the same objects are also reachable
		/// through the Target index.
		/// </summary>
		public MineSched.Results.Types.TargetTypes.UserCalculationTarget ReadClass_MineSched_Results_Types_TargetTypes_UserCalculationTarget(BinaryReader dataReader)
		{
			//ensure that the index has been loaded
			EnsureIndex_MineSched_Results_Types_TargetTypes_UserCalculationTarget();
			uint num_key = dataReader.ReadUInt32();
			return this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(num_key);
		}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Types.TargetTypes.UserCalculationTarget has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_TargetTypes_UserCalculationTarget()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget = new TwoWayDictionary<UInt32, UserCalculationTarget>();
			// This index is also built from EnsureIndex for Target, whichever of the two is called
			// first.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(UserCalculationTarget)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(UserCalculationTarget));
					this.readingProgress.StartReading(typeof(UserCalculationTarget), c);
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						// These instances are the ones the Target index later points to through
						// its mapping stream.
						var value = new UserCalculationTarget();
						this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Add(num_key, value);
					}
					this.readingProgress.DoneReading(typeof(UserCalculationTarget));
				}
			}
		}
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Types.TargetTypes.UserCalculationTarget has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Types_TargetTypes_UserCalculationTarget()
		{
			if (this.data_MineSched_Results_Types_TargetTypes_UserCalculationTarget == true)
			    return;
			this.data_MineSched_Results_Types_TargetTypes_UserCalculationTarget = true;
			// Filling these objects also updates the Targets that map to them, as both indexes
			// hold the same references.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(UserCalculationTarget)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(UserCalculationTarget));
					this.readingProgress.StartReading(typeof(UserCalculationTarget), c);
					// The reader fills the shared instance in place, so the values become visible
					// through the Target index as well.
					var reader = new UserCalculationTargetReader();
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(num_key);
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(UserCalculationTarget));
				}
			}
		}
		#endregion
		#region Methods for Type: MineSched.Results.Types.MiningMethodTypes.VerticalDirection
		/// <summary>
		/// The enum is stored as a 4-byte Int32 and cast directly; the value is not checked against
		/// the defined members of VerticalDirection.
		/// </summary>
		public MineSched.Results.Types.MiningMethodTypes.VerticalDirection ReadEnum_MineSched_Results_Types_MiningMethodTypes_VerticalDirection(BinaryReader dataReader)
	{
		// Any Int32 becomes a VerticalDirection here, including numbers that match no named
		// member.
		return (VerticalDirection)dataReader.ReadInt32();
	}
		#endregion
		#region Methods for Type: MineSched.Results.Types.MaterialTypes.WeightingType
		/// <summary>
		/// WeightingType uses the same storage as the other enums: an Int32 cast with no lookup
		/// table.
		/// </summary>
		public MineSched.Results.Types.MaterialTypes.WeightingType ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(BinaryReader dataReader)
	{
		return (WeightingType)dataReader.ReadInt32();
	}
		#endregion
		#region Methods for Type: MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod
		/// <summary>
		/// Resolves a WholeMiningMethod reference by key, building the index on first use.
		/// </summary>
		public MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod ReadClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod(BinaryReader dataReader)
		{
			//ensure that the index has been loaded
			EnsureIndex_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod();
			uint num_key = dataReader.ReadUInt32();
			return this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(num_key);
		}
		/// <summary>
		/// Ensure that the reference index for type MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod has been loaded
		/// </summary>
		public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod()
		{
			//check if this index has already been loaded?
			if (this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod != null)
			    return;
			//there is no data, load it
			this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod = new TwoWayDictionary<UInt32, WholeMiningMethod>();
			// Creates empty WholeMiningMethod objects keyed by position; their contents come from
			// the data pass below.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(WholeMiningMethod)))
			{
				if (dataReader != null)
				{
					// The count from the fetcher fixes the key range at 1 to c.
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(WholeMiningMethod));
					this.readingProgress.StartReading(typeof(WholeMiningMethod), c);
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = new WholeMiningMethod();
						this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Add(num_key, value);
					}
					this.readingProgress.DoneReading(typeof(WholeMiningMethod));
				}
			}
		}
		/// <summary>
		/// Ensure that the method data for type MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod has been loaded
		/// </summary>
		public void EnsureData_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod()
		{
			if (this.data_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod == true)
			    return;
			this.data_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod = true;
			// Reads each WholeMiningMethod record in stream order and applies it to the object
			// under key i + 1.
			using (System.IO.BinaryReader dataReader = this.streamFetcher.GetTypeDataStream(typeof(WholeMiningMethod)))
			{
				if (dataReader != null)
				{
					var c = this.streamFetcher.GetTypeDataStreamItemCount(typeof(WholeMiningMethod));
					this.readingProgress.StartReading(typeof(WholeMiningMethod), c);
					// A fresh reader per pass; its Read method receives both the target object and
					// this ValueReader.
					var reader = new WholeMiningMethodReader();
					for (int i = 0; i < c; i++)
					{
						uint num_key = (uint)(i + 1);
						var value = this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(num_key);
						reader.Read(value, dataReader, this);
					}
					this.readingProgress.DoneReading(typeof(WholeMiningMethod));
				}
			}
		}
		#endregion
	}
}
