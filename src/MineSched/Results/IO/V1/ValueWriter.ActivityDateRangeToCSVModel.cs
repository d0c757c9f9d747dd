/*
 * Writes result objects into a binary stream as uint references, so that each distinct object's
 * body is written once. Each WriteClass_* method writes 0 for null, or the stored index for an
 * object already seen. Otherwise it picks a Core method by the object's exact runtime type, then
 * writes the index the object received in the map for the method's declared type. Core methods
 * give the object the next 1-based number in its own map and in each base-type map they list, pass
 * it with this ValueWriter to a type-specific writer, and add to streamFetcher's item count for
 * that type. The index maps persist across calls, so writing the same object twice yields the same
 * number.
 */
namespace MineSched.Results.IO.V1 {
using System;
using System.IO;
using MineSched.Results;
using MineSched.Results.IO.V1.Types;
using MineSched.Util;

internal partial class ValueWriter {
	/// <summary>
	/// Writes a reference to an ActivityDateRange or to one of the three subtypes it checks for.
	/// Each subtype's Core method also registers the value in the ActivityDateRange map, so the
	/// final lookup works for all four types. The number written is the ActivityDateRange-map
	/// index, not the subtype's own index.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_ActivityDateRange(global::MineSched.Results.Types.ActivityTypes.ActivityDateRange value , BinaryWriter dataWriter) {
		uint index;
		// Zero stands for null. Core methods number from Count + 1, so real objects start at 1 and
		// never collide with the null marker.
		if(value == null) {
			index = 0;
		} else {
			// An object registered earlier, here or through a subtype's Core method, is not
			// written again; only its existing index is emitted.
			if(index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(value);
			} else {
				// The checks compare exact runtime types rather than using is, so at most one
				// branch matches and the object is registered once.
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.ActivityDateRange)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_ActivityDateRangeCore(value);
				}
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_BenchActivityDateRangeCore((global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange)value);
				}
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.GroupActivityDateRange)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_GroupActivityDateRangeCore((global::MineSched.Results.Types.ActivityTypes.GroupActivityDateRange)value);
				}
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.LocationActivityDateRange)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_LocationActivityDateRangeCore((global::MineSched.Results.Types.ActivityTypes.LocationActivityDateRange)value);
				}
				// The Core methods compute the index but do not return it, so it is read back from
				// the map the value was just added to.
				index = index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(value);
			}
		}
		// dataWriter receives only this four-byte uint. The object's body goes through the
		// type-specific writer in the Core method.
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Registers and writes an object whose exact type is ActivityDateRange. Its index is Count +
	/// 1: with 5 entries already present it gets 6. Numbers stay unique only while the map only
	/// grows.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_ActivityDateRangeCore(global::MineSched.Results.Types.ActivityTypes.ActivityDateRange value) {
		uint index = (uint)(index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count + 1);
		index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index, value);
		// The specificTypeIndex list collects the ActivityDateRange indexes of plain
		// ActivityDateRange objects. Subtype Core methods add to the map but not to this list, so
		// the list separates base-type entries from subtype entries sharing the same numbering.
		specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add(index);
		// Registration happens before the body is written. If writing the body calls back into
		// this ValueWriter for the same object, that call finds the object already indexed and
		// emits only its index.
		writer_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Write(value , this);
		// Counted under the exact type only. A BenchActivityDateRange adds to its own count, not
		// to this one.
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ActivityTypes.ActivityDateRange));
	}

	/// <summary>
	/// Only the exact ActivityPrecedence type is checked. The output is its 1-based
	/// ActivityPrecedence index, or 0 for null.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence(global::MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.ContainsKey(value)) {
				index = index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence)) {
					WriteClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceCore(value);
				}
				index = index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// No specificTypeIndex list or extra base-type map is updated here. The whole job is the map
	/// entry, the writer call and the item count, in that order.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceCore(global::MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence value) {
		uint index = (uint)(index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Count + 1);
		index_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Add(index, value);
		writer_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.PrecedenceTypes.ActivityPrecedence));
	}

	/// <summary>
	/// Enum values carry no identity to share, so the value is written inline as its Int32 and no
	/// map is touched.
	/// </summary>
	public void WriteEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(global::MineSched.Results.Types.PrecedenceTypes.ActivityPrecedenceType value , BinaryWriter dataWriter) {
		dataWriter.Write((Int32)value);
	}

	/// <summary>
	/// Same reference scheme for ActivityTable. A table reached from several places is written
	/// once; later references get its index.
	/// </summary>
	public void WriteClass_MineSched_Results_Tables_Implementation_ActivityTable(global::MineSched.Results.Tables.Implementation.ActivityTable value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Tables_Implementation_ActivityTable.ContainsKey(value)) {
				index = index_MineSched_Results_Tables_Implementation_ActivityTable.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Tables.Implementation.ActivityTable)) {
					WriteClass_MineSched_Results_Tables_Implementation_ActivityTableCore(value);
				}
				index = index_MineSched_Results_Tables_Implementation_ActivityTable.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// The table is indexed before its writer runs. That writer is handed this ValueWriter and can
	/// write further references through it.
	/// </summary>
	public void WriteClass_MineSched_Results_Tables_Implementation_ActivityTableCore(global::MineSched.Results.Tables.Implementation.ActivityTable value) {
		uint index = (uint)(index_MineSched_Results_Tables_Implementation_ActivityTable.Count + 1);
		index_MineSched_Results_Tables_Implementation_ActivityTable.Add(index, value);
		writer_MineSched_Results_Tables_Implementation_ActivityTable.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Tables.Implementation.ActivityTable));
	}

	/// <summary>
	/// Writes a reference to an ActivityType. Only the exact ActivityType class is dispatched to
	/// its Core method.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(global::MineSched.Results.Types.ActivityTypes.ActivityType value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_ActivityTypes_ActivityType.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ActivityTypes_ActivityType.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.ActivityType)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_ActivityTypeCore(value);
				}
				index = index_MineSched_Results_Types_ActivityTypes_ActivityType.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// ActivityType objects go only into their own map. This Core method joins no base-type map and
	/// keeps no specificTypeIndex list.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_ActivityTypeCore(global::MineSched.Results.Types.ActivityTypes.ActivityType value) {
		uint index = (uint)(index_MineSched_Results_Types_ActivityTypes_ActivityType.Count + 1);
		index_MineSched_Results_Types_ActivityTypes_ActivityType.Add(index, value);
		writer_MineSched_Results_Types_ActivityTypes_ActivityType.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ActivityTypes.ActivityType));
	}

	/// <summary>
	/// Written as the enum's Int32 value, four bytes, with no indexing.
	/// </summary>
	public void WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(global::MineSched.Results.Types.MaterialTypes.AggregationType value , BinaryWriter dataWriter) {
		dataWriter.Write((Int32)value);
	}

	/// <summary>
	/// Writes a reference to an AncillaryActivityMeasure using its number in the
	/// AncillaryActivityMeasure map. The same object also has separate numbers in the other maps
	/// its Core method fills.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.ContainsKey(value)) {
				index = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure)) {
					WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasureCore(value);
				}
				index = index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Besides its own map, the value joins the MaterialMeasure, Measure and Quality maps, each
	/// handing out its own next number. Example: with 2, 7, 10 and 4 entries in the four maps, it
	/// gets 3, 8, 11 and 5 respectively. A lookup in any of those maps then finds it under that
	/// map's number.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasureCore(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure value) {
		uint index = (uint)(index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Count + 1);
		index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Add(index, value);
		index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count + 1), value);
		index_MineSched_Results_Types_MaterialTypes_Measure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_Measure.Count + 1), value);
		index_MineSched_Results_Types_MaterialTypes_Quality.Add((uint)(index_MineSched_Results_Types_MaterialTypes_Quality.Count + 1), value);
		writer_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure));
	}

	/// <summary>
	/// Writes a reference to an AncillaryActivityResource as its AncillaryActivityResource-map
	/// index, or 0 for null.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResource value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResource)) {
					WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCore(value);
				}
				index = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Also registers the value in the Resource map under that map's next number. Its Resource
	/// index can therefore differ from its AncillaryActivityResource index.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCore(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResource value) {
		uint index = (uint)(index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Count + 1);
		index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Add(index, value);
		index_MineSched_Results_Types_ResourceTypes_Resource.Add((uint)(index_MineSched_Results_Types_ResourceTypes_Resource.Count + 1), value);
		writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResource));
	}

	/// <summary>
	/// Writes a reference to an AncillaryActivityResourceCapacity as its index in that type's own
	/// map.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity)) {
					WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacityCore(value);
				}
				index = index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// The value is also added to the ResourceCapacity map, numbered independently: with 4 entries
	/// there, it becomes ResourceCapacity 5.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacityCore(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity value) {
		uint index = (uint)(index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Count + 1);
		index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Add(index, value);
		index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add((uint)(index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Count + 1), value);
		writer_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity));
	}

	/// <summary>
	/// Writes a reference to a BenchActivityDateRange as its index in the BenchActivityDateRange
	/// map. When the same object is written through the ActivityDateRange method, the base-map
	/// number is written instead.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange(global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_BenchActivityDateRangeCore(value);
				}
				index = index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Registers the value in both its own map and the ActivityDateRange map; the ActivityDateRange
	/// method's final lookup relies on this. Example: with 0 Bench entries and 3 ActivityDateRange
	/// entries, the value becomes Bench 1 and ActivityDateRange 4. No specificTypeIndex entry is
	/// added, which marks it as a subtype.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_BenchActivityDateRangeCore(global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange value) {
		uint index = (uint)(index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Count + 1);
		index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Add(index, value);
		index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add((uint)(index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count + 1), value);
		writer_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ActivityTypes.BenchActivityDateRange));
	}

	/// <summary>
	/// Writes a reference to a BenchesMiningMethod as its index in the BenchesMiningMethod map.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod(global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.ContainsKey(value)) {
				index = index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod)) {
					WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethodCore(value);
				}
				index = index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Also joins the MiningMethod and MiningMethodWithElevation maps, each with its own next
	/// number, so the object is findable in all three maps.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethodCore(global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod value) {
		uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Count + 1);
		index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Add(index, value);
		index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
		index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count + 1), value);
		writer_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
	}

	/// <summary>
	/// Writes a reference to a BenchPolygonsMiningMethod as its index in the
	/// BenchPolygonsMiningMethod map.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod(global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.ContainsKey(value)) {
				index = index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod)) {
					WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethodCore(value);
				}
				index = index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Joins the same two base maps as BenchesMiningMethod. Objects of both types draw numbers from
	/// one shared MiningMethod sequence and one shared MiningMethodWithElevation sequence.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethodCore(global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod value) {
		uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Count + 1);
		index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Add(index, value);
		index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
		index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count + 1), value);
		writer_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
	}

	/// <summary>
	/// Writes a reference to a BenchPolygonSubset as its own-map index.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.ContainsKey(value)) {
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetCore(value);
				}
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Also joins the BlockSubset map, which the BlockSubset method reads after dispatching a
	/// BenchPolygonSubset here.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetCore(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset value) {
		uint index = (uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Count + 1);
		index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Add(index, value);
		index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add((uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count + 1), value);
		writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset));
	}

	/// <summary>
	/// Writes a reference to a BenchSubset as its own-map index.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.ContainsKey(value)) {
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetCore(value);
				}
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Also joins the BlockSubset map, sharing that numbering with the other subset types
	/// registered there.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetCore(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset value) {
		uint index = (uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Count + 1);
		index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Add(index, value);
		index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add((uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count + 1), value);
		writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset));
	}

	/// <summary>
	/// Dispatches only to the FillBlock and MiningBlock Core methods; no Block-only branch exists
	/// here. The final lookup depends on the chosen Core method having placed the value in the
	/// Block map.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(global::MineSched.Results.Types.LocationTypes.BlockTypes.Block value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.ContainsKey(value)) {
				index = index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock)) {
					WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockCore((global::MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock)value);
				}
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock)) {
					WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlockCore((global::MineSched.Results.Types.LocationTypes.BlockTypes.MiningBlock)value);
				}
				index = index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Get(value);
			}
		}
		dataWriter.Write(index);
	}

	/// <summary>
	/// Writes a reference to a BlockFraction, a FillBlockFraction or a MiningBlockFraction. The
	/// number written is the BlockFraction-map index for all three.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.ContainsKey(value)) {
				index = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFractionCore(value);
				}
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionCore((global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction)value);
				}
				if(type == typeof(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction)) {
					WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFractionCore((global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction)value);
				}
				index = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Like the ActivityDateRange Core method, this adds the index to specificTypeIndex. Plain
	/// BlockFraction objects can then be told apart from subtype objects in the shared
	/// BlockFraction numbering.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFractionCore(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction value) {
		uint index = (uint)(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Count + 1);
		index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(index, value);
		specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add(index);
		writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ActivityTypes.MiningActivityTypes.BlockFraction));
	}

	/// <summary>
	/// Writes a reference to a BlockModel as its BlockModel-map index, or 0 for null.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_GeologicalModelTypes_BlockModel(global::MineSched.Results.Types.GeologicalModelTypes.BlockModel value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.ContainsKey(value)) {
				index = index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.GeologicalModelTypes.BlockModel)) {
					WriteClass_MineSched_Results_Types_GeologicalModelTypes_BlockModelCore(value);
				}
				index = index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Also registers the value in the GeologicalModel map under that map's next number.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_GeologicalModelTypes_BlockModelCore(global::MineSched.Results.Types.GeologicalModelTypes.BlockModel value) {
		uint index = (uint)(index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Count + 1);
		index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Add(index, value);
		index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Add((uint)(index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Count + 1), value);
		writer_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.GeologicalModelTypes.BlockModel));
	}

	/// <summary>
	/// Covers five exact types: BenchPolygonSubset, BenchSubset, BlockSubset, PolygonSubset and
	/// SolidSubset. Whichever Core method runs, the index written comes from the BlockSubset map.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.ContainsKey(value)) {
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubsetCore((global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchPolygonSubset)value);
				}
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubsetCore((global::MineSched.Results.Types.LocationTypes.SubsetTypes.BenchSubset)value);
				}
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetCore(value);
				}
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetCore((global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset)value);
				}
				if(type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset)) {
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetCore((global::MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset)value);
				}
				index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(value);
			}
		}
		dataWriter.Write(index);
	}
	
	/// <summary>
	/// Handles objects whose exact type is BlockSubset. The specificTypeIndex entry records that
	/// this BlockSubset number belongs to the base type rather than to a subset subtype.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubsetCore(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset value) {
		uint index = (uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count + 1);
		index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(index, value);
		specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add(index);
		writer_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Write(value , this);
		streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.BlockSubset));
	}

	/// <summary>
	/// Writes a reference to a CSVModel, 0 for null or its CSVModel-map index. Only the exact
	/// CSVModel type is dispatched.
	/// </summary>
	public void WriteClass_MineSched_Results_Types_GeologicalModelTypes_CSVModel(global::MineSched.Results.Types.GeologicalModelTypes.CSVModel value , BinaryWriter dataWriter) {
		uint index;
		if(value == null) {
			index = 0;
		} else {
			if(index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.ContainsKey(value)) {
				index = index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(value);
			} else {
				Type type = value.GetType();
				if(type == typeof(global::MineSched.Results.Types.GeologicalModelTypes.CSVModel)) {
					WriteClass_MineSched_Results_Types_GeologicalModelTypes_CSVModelCore(value);
				}
				index = index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(value);
			}
		}
		dataWriter.Write(index);
	}
}
}
