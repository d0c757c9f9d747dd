/*
 * Writes result objects by reference. Each public Write method puts a 4-byte unsigned number into
 * the caller's BinaryWriter, and the object itself is serialized only the first time its index
 * doesn't contain it; later calls reuse its number. The matching Core method numbers the object
 * and registers it in a per-type index. It then passes the object to a per-type writer together
 * with this ValueWriter, so nested values go back through the same methods and indexes, and
 * finally bumps a per-type item count on the stream fetcher. Number 0 stands for null, so real
 * objects are numbered from 1. For class hierarchies, the public method picks the Core by exact
 * runtime type, and some Cores also register the object in a base-type index under a second,
 * independently counted number.
 */
#pragma warning disable 1591

namespace MineSched.Results.IO.V1
{
	using System.IO;
	
	// writer for user defined classes, enums etc
	internal partial class ValueWriter
	{
		/// <summary>
		/// Writes the reference for a LocationAncillaryActivity, serializing the object first if
		/// this ValueWriter hasn't indexed it yet. Example: the first new instance gets 1 and a
		/// second distinct instance gets 2. Passing the first instance again writes 1 without
		/// serializing it a second time.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity(
			MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			// Null is encoded as 0. That is why the Core methods number from Count + 1 rather than
			// Count: no real object can ever receive 0, and a reader of the number can tell null
			// from an object.
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.ContainsKey(value))
				reference = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Get(value);
			else
			{
				// The check compares the exact runtime type. An instance of a subclass does not
				// take this branch; only an object of exactly this type is serialized here.
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity))
					this.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityCore(value);
				// The number is read back from the index after Core has added it, rather than
				// returned by Core. The same lookup therefore serves every branch of a dispatch
				// chain.
				reference = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Get(value);
			}
			// BinaryWriter.Write(uint) puts exactly four bytes into dataWriter. The object's
			// fields are written by the per-type writer that Core calls, so this stream carries
			// only the number, never the contents.
			dataWriter.Write(reference);
		}
		
		/// <summary>
		/// Takes the next number, registers the value, serializes its body and counts it. Every
		/// call uses up a fresh number, so the public method checks ContainsKey before calling
		/// this. A second call for the same object would give it another entry.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityCore(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity value)
		{
			// Numbers follow insertion order. With 4 objects already indexed, Count is 4 and this
			// one becomes 5.
			var reference = (uint)(this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Count + 1);
			// The object is registered before its body is written. If the per-type writer reaches
			// this same object again through the ValueWriter passed to it, ContainsKey finds it,
			// and its number is written instead of recursing into another serialization.
			this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Add(reference, value);
			
			// Passing this lets the per-type writer send nested fields back through these Write
			// methods, so nested objects share the same indexes and numbering.
			this.writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity.Write(value, this);
			// Runs once per distinct object, because Core only runs for values not yet indexed.
			// The count therefore matches the number of objects this index has numbered through
			// this method.
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity));
		}

		/// <summary>
		/// Uses the same reference scheme for LocationAncillaryActivityWork but with its own index.
		/// A Work object and a LocationAncillaryActivity can both carry number 1, so a number only
		/// has meaning together with the type it was written as.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork(
			MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.ContainsKey(value))
				reference = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork))
					this.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWorkCore(value);
				reference = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWorkCore(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork value)
		{
			// Numbering here depends only on the LocationAncillaryActivityWork index, however many
			// LocationAncillaryActivity objects were written before it.
			var reference = (uint)(this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Count + 1);
			this.index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Add(reference, value);
			
			this.writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork));
		}

		/// <summary>
		/// Tables take the same once-only path. A table handed to this method from several places
		/// is serialized a single time, and every later occurrence becomes its number.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_LocationTable(
			MineSched.Results.Tables.Implementation.LocationTable value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Tables_Implementation_LocationTable.ContainsKey(value))
				reference = index_MineSched_Results_Tables_Implementation_LocationTable.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.LocationTable))
					this.WriteClass_MineSched_Results_Tables_Implementation_LocationTableCore(value);
				reference = index_MineSched_Results_Tables_Implementation_LocationTable.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Tables_Implementation_LocationTableCore(MineSched.Results.Tables.Implementation.LocationTable value)
		{
			var reference = (uint)(this.index_MineSched_Results_Tables_Implementation_LocationTable.Count + 1);
			this.index_MineSched_Results_Tables_Implementation_LocationTable.Add(reference, value);
			
			// The table's body is written by its per-type writer. Because that writer receives
			// this ValueWriter, any nested objects it writes are numbered in the shared indexes.
			this.writer_MineSched_Results_Tables_Implementation_LocationTable.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.LocationTable));
		}

		/// <summary>
		/// MaterialClass has no subtype dispatch; only an object of exactly this type reaches its
		/// Core.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(
			MineSched.Results.Types.MaterialTypes.MaterialClass value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_MaterialTypes_MaterialClass.ContainsKey(value))
				reference = index_MineSched_Results_Types_MaterialTypes_MaterialClass.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialTypes.MaterialClass))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClassCore(value);
				reference = index_MineSched_Results_Types_MaterialTypes_MaterialClass.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClassCore(MineSched.Results.Types.MaterialTypes.MaterialClass value)
		{
			var reference = (uint)(this.index_MineSched_Results_Types_MaterialTypes_MaterialClass.Count + 1);
			this.index_MineSched_Results_Types_MaterialTypes_MaterialClass.Add(reference, value);
			
			this.writer_MineSched_Results_Types_MaterialTypes_MaterialClass.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.MaterialClass));
		}

		/// <summary>
		/// Enums get no reference table. Each occurrence is written inline as its value cast to
		/// int, four bytes little-endian, with no check that the value is a defined member. A value
		/// of 2 is written as the bytes 02 00 00 00.
		/// </summary>
		public void WriteEnum_MineSched_Results_Types_MaterialTypes_MaterialClassOptions(
			MineSched.Results.Types.MaterialTypes.MaterialClassOptions value, 
			BinaryWriter dataWriter)
		{
			dataWriter.Write((int)value);
		}

		/// <summary>
		/// Dispatches on exact runtime type among the measure subtypes. The compared types are
		/// distinct, so at most one of these separate ifs runs. Whichever Core ran, the number
		/// written comes from the MaterialMeasure index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(
			MineSched.Results.Types.MaterialTypes.MaterialMeasure value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.ContainsKey(value))
				reference = index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasureCore((MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasureCore(value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameterCore((MineSched.Results.Types.MaterialTypes.NumericUserParameter)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.Quality))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_QualityCore((MineSched.Results.Types.MaterialTypes.Quality)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasureCore((MineSched.Results.Types.MaterialTypes.StandardMeasure)value);
				// For an exact MaterialMeasure, this is the number MaterialMeasureCore assigned in
				// the MaterialMeasure index. It can differ from the same object's number in the
				// Measure index.
				reference = index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		/// <summary>
		/// Registers the object under two independent numberings: its own MaterialMeasure index and
		/// the base Measure index. It can then be written as either type.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasureCore(MineSched.Results.Types.MaterialTypes.MaterialMeasure value)
		{
			var reference = (uint)(this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count + 1);
			this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(reference, value);
			// The specific-type list gets the MaterialMeasure-index number assigned just above,
			// not the Measure-index number assigned below.
			this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add(reference);

			// The Measure number comes from the Measure index's own Count, so the two numbers can
			// differ. Example: with 3 entries in the Measure index and 0 in the MaterialMeasure
			// index, this object becomes MaterialMeasure 1 and Measure 4. Writing it later through
			// the Measure method emits 4; through the MaterialMeasure method it emits 1.
			this.index_MineSched_Results_Types_MaterialTypes_Measure.Add((uint)(this.index_MineSched_Results_Types_MaterialTypes_Measure.Count + 1), value);

			this.writer_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Write(value, this);
			// Counted once, under MaterialMeasure only. The Measure item count is not incremented,
			// even though the object also entered the Measure index.
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure));
		}

		/// <summary>
		/// Writes MaterialMovement objects with the plain single-type flow: no subtype branches,
		/// one index, one Core.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement(
			MineSched.Results.Types.MaterialMovementTypes.MaterialMovement value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.ContainsKey(value))
				reference = index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement))
					this.WriteClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovementCore(value);
				reference = index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_MaterialMovementCore(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement value)
		{
			// A MaterialMovement's number counts only earlier MaterialMovement objects, not
			// objects of any other type.
			var reference = (uint)(this.index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Count + 1);
			this.index_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Add(reference, value);
			
			this.writer_MineSched_Results_Types_MaterialMovementTypes_MaterialMovement.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.MaterialMovement));
		}

		public void WriteClass_MineSched_Results_Tables_Implementation_MaterialMovementTable(
			MineSched.Results.Tables.Implementation.MaterialMovementTable value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Tables_Implementation_MaterialMovementTable.ContainsKey(value))
				reference = index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.MaterialMovementTable))
					this.WriteClass_MineSched_Results_Tables_Implementation_MaterialMovementTableCore(value);
				reference = index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Tables_Implementation_MaterialMovementTableCore(MineSched.Results.Tables.Implementation.MaterialMovementTable value)
		{
			// Each table type keeps its own index. A MaterialMovementTable and a MaterialTable
			// each start at 1, whichever is written first.
			var reference = (uint)(this.index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Count + 1);
			this.index_MineSched_Results_Tables_Implementation_MaterialMovementTable.Add(reference, value);
			
			this.writer_MineSched_Results_Tables_Implementation_MaterialMovementTable.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.MaterialMovementTable));
		}

		public void WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(
			MineSched.Results.Tables.Implementation.MaterialTable value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Tables_Implementation_MaterialTable.ContainsKey(value))
				reference = index_MineSched_Results_Tables_Implementation_MaterialTable.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.MaterialTable))
					this.WriteClass_MineSched_Results_Tables_Implementation_MaterialTableCore(value);
				reference = index_MineSched_Results_Tables_Implementation_MaterialTable.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Tables_Implementation_MaterialTableCore(MineSched.Results.Tables.Implementation.MaterialTable value)
		{
			// Registered before its writer runs, like every other Core here. A MaterialTable
			// reached again while its own body is being written gets its number rather than a
			// second copy.
			var reference = (uint)(this.index_MineSched_Results_Tables_Implementation_MaterialTable.Count + 1);
			this.index_MineSched_Results_Tables_Implementation_MaterialTable.Add(reference, value);
			
			this.writer_MineSched_Results_Tables_Implementation_MaterialTable.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.MaterialTable));
		}

		/// <summary>
		/// Entry point for any measure. The base type Measure has its own branch, and five subtypes
		/// dispatch to theirs. Afterwards the number always comes from the Measure index, which
		/// both MaterialMeasureCore and MeasureCore fill, so a MaterialMeasure written here is
		/// referenced by its Measure number.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_Measure(
			MineSched.Results.Types.MaterialTypes.Measure value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_MaterialTypes_Measure.ContainsKey(value))
				reference = index_MineSched_Results_Types_MaterialTypes_Measure.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasureCore((MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure)value);
				// This explicit cast is needed because value is typed as Measure here. In the
				// MaterialMeasure method, the equivalent call passes value directly.
				if (type == typeof(MineSched.Results.Types.MaterialTypes.MaterialMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialMeasureCore((MineSched.Results.Types.MaterialTypes.MaterialMeasure)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.Measure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_MeasureCore(value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameterCore((MineSched.Results.Types.MaterialTypes.NumericUserParameter)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.Quality))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_QualityCore((MineSched.Results.Types.MaterialTypes.Quality)value);
				if (type == typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure))
					this.WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasureCore((MineSched.Results.Types.MaterialTypes.StandardMeasure)value);
				reference = index_MineSched_Results_Types_MaterialTypes_Measure.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		/// <summary>
		/// Base-type Core: it fills only the Measure index and the Measure specific-type list. That
		/// list therefore holds numbers of exact Measure objects. MaterialMeasure objects in the
		/// same index are left out of it, because MaterialMeasureCore does not add to this list.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_MeasureCore(MineSched.Results.Types.MaterialTypes.Measure value)
		{
			// The number is shared with every MaterialMeasure already in the Measure index. After
			// two MaterialMeasures, the first exact Measure becomes 3.
			var reference = (uint)(this.index_MineSched_Results_Types_MaterialTypes_Measure.Count + 1);
			this.index_MineSched_Results_Types_MaterialTypes_Measure.Add(reference, value);
			this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure.Add(reference);

			this.writer_MineSched_Results_Types_MaterialTypes_Measure.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.Measure));
		}

		/// <summary>
		/// The results container is written as a reference like any other object. Its Core
		/// registers it before its writer runs, so nested objects that lead back to it through this
		/// ValueWriter receive its number.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_MemoryScheduleResults(
			MineSched.Results.Tables.Implementation.MemoryScheduleResults value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.ContainsKey(value))
				reference = index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.MemoryScheduleResults))
					this.WriteClass_MineSched_Results_Tables_Implementation_MemoryScheduleResultsCore(value);
				reference = index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Tables_Implementation_MemoryScheduleResultsCore(MineSched.Results.Tables.Implementation.MemoryScheduleResults value)
		{
			var reference = (uint)(this.index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Count + 1);
			this.index_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Add(reference, value);
			
			this.writer_MineSched_Results_Tables_Implementation_MemoryScheduleResults.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.MemoryScheduleResults));
		}

		/// <summary>
		/// MiningBlock has no subtype dispatch here. Only an exact MiningBlock reaches
		/// MiningBlockCore.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(
			MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.ContainsKey(value))
				reference = index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock))
					this.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlockCore(value);
				reference = index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlockCore(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock value)
		{
			var reference = (uint)(this.index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Count + 1);
			this.index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Add(reference, value);
			
			// Also entered into the Block index under a separately counted number, so the object
			// can be referenced as a Block. Example: with 2 entries already in the Block index and
			// none in the MiningBlock index, it becomes MiningBlock 1 and Block 3.
			this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Add((uint)(this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Count + 1), value);

			this.writer_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Write(value, this);
			// Counted under MiningBlock only; the Block index entry adds no item count here.
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock));
		}

		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(
			MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.ContainsKey(value))
				reference = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction))
					this.WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFractionCore(value);
				reference = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFractionCore(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction value)
		{
			var reference = (uint)(this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Count + 1);
			this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Add(reference, value);
			
			// Same dual registration as MiningBlock: the fraction also takes the next number in
			// the BlockFraction index, counted from that index's own size.
			this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add((uint)(this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Count + 1), value);

			this.writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction));
		}

		/// <summary>
		/// Only DevelopmentLocation and ProductionLocation are dispatched, by exact runtime type.
		/// The number written is whatever the MiningLocation index holds for the value once
		/// dispatch is done.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(
			MineSched.Results.Types.LocationTypes.MiningLocation value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_LocationTypes_MiningLocation.ContainsKey(value))
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(value);
			else
			{
				var type = value.GetType();
				// The casts are safe only because each one follows an exact type test on the same
				// value.
				if (type == typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation))
					this.WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocationCore((MineSched.Results.Types.LocationTypes.DevelopmentLocation)value);
				if (type == typeof(MineSched.Results.Types.LocationTypes.ProductionLocation))
					this.WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocationCore((MineSched.Results.Types.LocationTypes.ProductionLocation)value);
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(value);
			}
			dataWriter.Write(reference);
		}

		/// <summary>
		/// Block factors are written through their own index, so a factor's number is independent
		/// of the blocks or locations it may relate to.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(
			MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.ContainsKey(value))
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor))
					this.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactorCore(value);
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactorCore(MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor value)
		{
			var reference = (uint)(this.index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Count + 1);
			this.index_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Add(reference, value);
			
			this.writer_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.MiningLocationBlockFactor));
		}

		/// <summary>
		/// Numeric and text user parameter values have separate methods and indexes. Their numbers
		/// are counted independently, and both kinds can hold number 1.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue(
			MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.ContainsKey(value))
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue))
					this.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValueCore(value);
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValueCore(MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue value)
		{
			// Numbered in the order distinct numeric parameter values are first met during
			// writing.
			var reference = (uint)(this.index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Count + 1);
			this.index_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Add(reference, value);
			
			this.writer_MineSched_Results_Types_LocationTypes_MiningLocationNumericUserParameterValue.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.MiningLocationNumericUserParameterValue));
		}

		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(
			MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.ContainsKey(value))
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue))
					this.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValueCore(value);
				reference = index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Get(value);
			}
			dataWriter.Write(reference);
		}
		
		public void WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValueCore(MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue value)
		{
			// Registered before the text value's writer runs, following the same rule as every
			// Core here.
			var reference = (uint)(this.index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Count + 1);
			this.index_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Add(reference, value);
			
			this.writer_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue.Write(value, this);
			this.streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.MiningLocationTextUserParameterValue));
		}

		/// <summary>
		/// Ten exact-type branches, including MiningMethod itself. Because the comparisons are
		/// exact, a derived type such as StopeMiningMethod goes only to its own Core and never also
		/// to MiningMethodCore.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethod(
			MineSched.Results.Types.MiningMethodTypes.MiningMethod value, 
			BinaryWriter dataWriter)
		{
			uint reference;
			if (value == null)
				reference = 0;
			else if (index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.ContainsKey(value))
				reference = index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodCore(value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevationCore((MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod))
					this.WriteClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod)value);
				// Read after dispatch, so any entry made in the MiningMethod index by the chosen
				// Core is visible to this lookup.
				reference = index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(value);
			}
			// As elsewhere, 0 means null, and any other value is a number from the MiningMethod
			// index.
			dataWriter.Write(reference);
		}
	}
}

#pragma warning restore 1591
