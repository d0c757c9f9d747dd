/*
 * Writes the writer's lookup tables out as separate binary index streams, each fetched from
 * streamFetcher.GetIndexStream under a pair of types. Ten flat uint lists come first, taken from
 * the specificTypeIndex_* collections. Then, for each base index and each candidate subtype, the
 * base index is scanned, every entry is cast with SafeCastTo, and a pair (number in the base
 * index, number in the subtype index) is recorded for each entry that casts. Every stream begins
 * with its entry count as an Int32. A list or mapping with no entries gets no stream at all. All
 * index_* and specificTypeIndex_* fields must be filled before this runs.
 */
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.TargetTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.ResourceTypes;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using MineSched.Results.Types.MiningMethodTypes;

using ActivityTypes = MineSched.Results.Types.ActivityTypes;

using BlockTypes = MineSched.Results.Types.LocationTypes.BlockTypes;
using SubsetTypes = MineSched.Results.Types.LocationTypes.SubsetTypes;

using GeologicalModelTypes = MineSched.Results.Types.GeologicalModelTypes;

using MiningActivityTypes = MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1
{
	internal partial class ValueWriter
	{
		/// <summary>
		/// Requests each type pair at most once, since every key used below is distinct. The
		/// streams are produced in the fixed order of the blocks. None of the writers obtained here
		/// is flushed or disposed by this method.
		/// </summary>
		public void WriteIndexes()
		{
			BinaryWriter binary;
			// Flat lists are keyed by a model type paired with typeof(uint). That sets them apart
			// from the subtype mapping streams further down, which are keyed by two model types.
			if (this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count > 0)
			{
				// The stream is requested only when there is something to write. An empty
				// collection therefore leaves no stream behind, rather than a stream holding a
				// zero count.
				binary = this.streamFetcher.GetIndexStream(typeof(ActivityTypes.ActivityDateRange), typeof(uint));
				// Count is an int, so the length goes out as a 4-byte Int32 while each entry is a
				// 4-byte uint. Three values make 4 + 3 × 4 = 16 bytes.
				binary.Write(this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count);
				// Values are written in the collection's own enumeration order, with no sorting or
				// deduplication. A number that appears twice in the collection is written twice.
				foreach (uint value in this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_ActivityDateRange)
				{
					binary.Write(value);
				}
			}
			BinaryWriter binary2;
			// Same layout for the BlockFraction list: an Int32 count, then one uint per element.
			// This list comes from the specificTypeIndex_ field, not from the index_ field scanned
			// for the BlockFraction mappings later.
			if (this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Count > 0)
			{
				binary2 = this.streamFetcher.GetIndexStream(typeof(MiningActivityTypes.BlockFraction), typeof(uint));
				binary2.Write(this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Count);
				// Each element is written as-is. No lookup or cast happens for flat lists, unlike
				// the mapping blocks below.
				foreach (uint value2 in this.specificTypeIndex_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction)
				{
					binary2.Write(value2);
				}
			}
			BinaryWriter binary3;
			// BlockSubset flat list, under the key (BlockSubset, uint). With zero elements the key
			// is never requested.
			if (this.specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count > 0)
			{
				binary3 = this.streamFetcher.GetIndexStream(typeof(SubsetTypes.BlockSubset), typeof(uint));
				binary3.Write(this.specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count);
				foreach (uint value3 in this.specificTypeIndex_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset)
				{
					binary3.Write(value3);
				}
			}
			BinaryWriter binary4;
			// MaterialMeasure flat list. The MaterialMeasure mapping streams later pair
			// MaterialMeasure with a subtype instead of uint, so they do not collide with this
			// key.
			if (this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count > 0)
			{
				binary4 = this.streamFetcher.GetIndexStream(typeof(MaterialMeasure), typeof(uint));
				binary4.Write(this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count);
				foreach (uint value4 in this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_MaterialMeasure)
				{
					binary4.Write(value4);
				}
			}
			BinaryWriter binary5;
			// Measure flat list, laid out the same way. With five elements it adds 4 + 5 × 4 = 24
			// bytes.
			if (this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure.Count > 0)
			{
				binary5 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(uint));
				binary5.Write(this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure.Count);
				foreach (uint value5 in this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Measure)
				{
					binary5.Write(value5);
				}
			}
			BinaryWriter binary6;
			// MiningMethod flat list. MiningMethod is also the widest base scanned in the mapping
			// section, with nine subtype passes.
			if (this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count > 0)
			{
				binary6 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(uint));
				binary6.Write(this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count);
				foreach (uint value6 in this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod)
				{
					binary6.Write(value6);
				}
			}
			BinaryWriter binary7;
			// MiningMethodWithElevation flat list. The same type appears later both as a subtype
			// of MiningMethod and as a base index of its own.
			if (this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count > 0)
			{
				binary7 = this.streamFetcher.GetIndexStream(typeof(MiningMethodWithElevation), typeof(uint));
				binary7.Write(this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count);
				foreach (uint value7 in this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation)
				{
					binary7.Write(value7);
				}
			}
			BinaryWriter binary8;
			// Quality flat list. Quality later shows up as a subtype of MaterialMeasure and of
			// Measure, and as a base for AncillaryActivityMeasure.
			if (this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality.Count > 0)
			{
				binary8 = this.streamFetcher.GetIndexStream(typeof(Quality), typeof(uint));
				binary8.Write(this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality.Count);
				foreach (uint value8 in this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality)
				{
					binary8.Write(value8);
				}
			}
			BinaryWriter binary9;
			// ResourceCapacity flat list, keyed by (ResourceCapacity, uint).
			if (this.specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Count > 0)
			{
				binary9 = this.streamFetcher.GetIndexStream(typeof(ResourceCapacity), typeof(uint));
				binary9.Write(this.specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Count);
				foreach (uint value9 in this.specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity)
				{
					binary9.Write(value9);
				}
			}
			BinaryWriter binary10;
			// SolidsMiningMethod flat list, the last of the ten. Everything after this block
			// writes mapping pairs instead of single values.
			if (this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Count > 0)
			{
				binary10 = this.streamFetcher.GetIndexStream(typeof(SolidsMiningMethod), typeof(uint));
				binary10.Write(this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Count);
				foreach (uint value10 in this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod)
				{
					binary10.Write(value10);
				}
			}
			// Each mapping block collects its pairs in a list first. The count has to be written
			// ahead of the entries and is not known until the scan has finished.
			List<Tuple<uint, uint>> list = new List<Tuple<uint, uint>>();
			// Lefts is walked in its own order, and that order becomes the order of the pairs in
			// the stream. ActivityDateRange is scanned three times in all: for bench, group and
			// location date ranges.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Lefts)
			{
				ActivityTypes.ActivityDateRange shouldBeBenchActivityDateRange = this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(leftIndex);
				// SafeCastTo gives null for an entry that is not a BenchActivityDateRange. The
				// null check below is the only filter, so a base index with no such entries yields
				// an empty list and no stream.
				ActivityTypes.BenchActivityDateRange benchActivityDateRange = shouldBeBenchActivityDateRange.SafeCastTo<ActivityTypes.ActivityDateRange, ActivityTypes.BenchActivityDateRange>();
				if (benchActivityDateRange != null)
				{
					// The cast object is looked up in the BenchActivityDateRange index to get its
					// number there. This expects the object to have been added to that index
					// before WriteIndexes runs.
					uint item = this.index_MineSched_Results_Types_ActivityTypes_BenchActivityDateRange.Get(benchActivityDateRange);
					// Item1 is the number in the ActivityDateRange index and Item2 the number in
					// the BenchActivityDateRange index. For example, lefts 0, 1, 2 where only 1
					// and 2 are bench ranges numbered 0 and 1 give the pairs (1, 0) and (2, 1).
					list.Add(new Tuple<uint, uint>(leftIndex, item));
				}
			}
			BinaryWriter binary12;
			if (list.Count > 0)
			{
				// The key is the base type first and the subtype second. Swapping the two typeof
				// arguments would address a different stream.
				binary12 = this.streamFetcher.GetIndexStream(typeof(ActivityTypes.ActivityDateRange), typeof(ActivityTypes.BenchActivityDateRange));
				// A pair stream holds an Int32 count, then Item1 and Item2 as two uints per pair.
				// The two pairs in the example above take 4 + 2 × 8 = 20 bytes.
				binary12.Write(list.Count);
				foreach (Tuple<uint, uint> value11 in list)
				{
					// Item1 is always written before Item2 for each pair. Keeping this order is
					// what separates the base number from the subtype number in the stream.
					binary12.Write(value11.Item1);
					binary12.Write(value11.Item2);
				}
			}
			List<Tuple<uint, uint>> list2 = new List<Tuple<uint, uint>>();
			// Second pass over the same ActivityDateRange index, starting again from the first
			// left, this time testing for GroupActivityDateRange.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Lefts)
			{
				ActivityTypes.ActivityDateRange shouldBeGroupActivityDateRange = this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(leftIndex);
				ActivityTypes.GroupActivityDateRange groupActivityDateRange = shouldBeGroupActivityDateRange.SafeCastTo<ActivityTypes.ActivityDateRange, ActivityTypes.GroupActivityDateRange>();
				if (groupActivityDateRange != null)
				{
					// Item2 here is a number in the GroupActivityDateRange index, not the bench
					// index. Values from the two streams are therefore not comparable with each
					// other.
					uint item2 = this.index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(groupActivityDateRange);
					list2.Add(new Tuple<uint, uint>(leftIndex, item2));
				}
			}
			BinaryWriter binary13;
			if (list2.Count > 0)
			{
				// Written only if at least one group date range was found. The bench stream above
				// is written or skipped independently.
				binary13 = this.streamFetcher.GetIndexStream(typeof(ActivityTypes.ActivityDateRange), typeof(ActivityTypes.GroupActivityDateRange));
				binary13.Write(list2.Count);
				foreach (Tuple<uint, uint> value12 in list2)
				{
					binary13.Write(value12.Item1);
					binary13.Write(value12.Item2);
				}
			}
			List<Tuple<uint, uint>> list3 = new List<Tuple<uint, uint>>();
			// Third and last pass over ActivityDateRange, testing for LocationActivityDateRange.
			// With N entries the three passes cost 3 × N Get calls on that index, plus one subtype
			// lookup per match.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Lefts)
			{
				ActivityTypes.ActivityDateRange shouldBeLocationActivityDateRange = this.index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Get(leftIndex);
				ActivityTypes.LocationActivityDateRange locationActivityDateRange = shouldBeLocationActivityDateRange.SafeCastTo<ActivityTypes.ActivityDateRange, ActivityTypes.LocationActivityDateRange>();
				if (locationActivityDateRange != null)
				{
					// The number comes from the LocationActivityDateRange index, one of the three
					// subtype indexes paired with ActivityDateRange in this method.
					uint item3 = this.index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(locationActivityDateRange);
					list3.Add(new Tuple<uint, uint>(leftIndex, item3));
				}
			}
			BinaryWriter binary14;
			if (list3.Count > 0)
			{
				// Keyed by (ActivityDateRange, LocationActivityDateRange). This stream ends the
				// activity date range group.
				binary14 = this.streamFetcher.GetIndexStream(typeof(ActivityTypes.ActivityDateRange), typeof(ActivityTypes.LocationActivityDateRange));
				binary14.Write(list3.Count);
				foreach (Tuple<uint, uint> value13 in list3)
				{
					binary14.Write(value13.Item1);
					binary14.Write(value13.Item2);
				}
			}
			List<Tuple<uint, uint>> list4 = new List<Tuple<uint, uint>>();
			// Block entries are scanned twice: once for FillBlock here and once for MiningBlock in
			// the next block.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Lefts)
			{
				BlockTypes.Block shouldBeFillBlock = this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Get(leftIndex);
				BlockTypes.FillBlock fillBlock = shouldBeFillBlock.SafeCastTo<BlockTypes.Block, BlockTypes.FillBlock>();
				if (fillBlock != null)
				{
					// The FillBlock number comes from the FillBlock index, which has its own
					// numbering separate from the Block index that supplied leftIndex.
					uint item4 = this.index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(fillBlock);
					list4.Add(new Tuple<uint, uint>(leftIndex, item4));
				}
			}
			BinaryWriter binary15;
			if (list4.Count > 0)
			{
				// Keyed by (Block, FillBlock). No flat list exists for Block, so only the two
				// mapping streams can carry Block numbers.
				binary15 = this.streamFetcher.GetIndexStream(typeof(BlockTypes.Block), typeof(BlockTypes.FillBlock));
				binary15.Write(list4.Count);
				foreach (Tuple<uint, uint> value14 in list4)
				{
					binary15.Write(value14.Item1);
					binary15.Write(value14.Item2);
				}
			}
			List<Tuple<uint, uint>> list5 = new List<Tuple<uint, uint>>();
			// Second pass over Block, testing for MiningBlock. A Block that matches neither
			// subtype appears in neither stream.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Lefts)
			{
				BlockTypes.Block shouldBeMiningBlock = this.index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Get(leftIndex);
				BlockTypes.MiningBlock miningBlock = shouldBeMiningBlock.SafeCastTo<BlockTypes.Block, BlockTypes.MiningBlock>();
				if (miningBlock != null)
				{
					// Looks up the MiningBlock number of the cast object in the MiningBlock index.
					uint item5 = this.index_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock.Get(miningBlock);
					list5.Add(new Tuple<uint, uint>(leftIndex, item5));
				}
			}
			BinaryWriter binary16;
			if (list5.Count > 0)
			{
				// Written only when some Block entry cast to MiningBlock.
				binary16 = this.streamFetcher.GetIndexStream(typeof(BlockTypes.Block), typeof(BlockTypes.MiningBlock));
				binary16.Write(list5.Count);
				foreach (Tuple<uint, uint> value15 in list5)
				{
					binary16.Write(value15.Item1);
					binary16.Write(value15.Item2);
				}
			}
			List<Tuple<uint, uint>> list6 = new List<Tuple<uint, uint>>();
			// Scans the index_ BlockFraction field. This is a different field from the
			// specificTypeIndex_ BlockFraction collection written as a flat list earlier.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Lefts)
			{
				MiningActivityTypes.BlockFraction shouldBeFillBlockFraction = this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(leftIndex);
				MiningActivityTypes.FillBlockFraction fillBlockFraction = shouldBeFillBlockFraction.SafeCastTo<MiningActivityTypes.BlockFraction, MiningActivityTypes.FillBlockFraction>();
				if (fillBlockFraction != null)
				{
					// Item2 is the FillBlockFraction number of the cast object.
					uint item6 = this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(fillBlockFraction);
					list6.Add(new Tuple<uint, uint>(leftIndex, item6));
				}
			}
			BinaryWriter binary17;
			if (list6.Count > 0)
			{
				// Keyed by (BlockFraction, FillBlockFraction). Each pair takes 8 bytes after the
				// 4-byte count.
				binary17 = this.streamFetcher.GetIndexStream(typeof(MiningActivityTypes.BlockFraction), typeof(MiningActivityTypes.FillBlockFraction));
				binary17.Write(list6.Count);
				foreach (Tuple<uint, uint> value16 in list6)
				{
					binary17.Write(value16.Item1);
					binary17.Write(value16.Item2);
				}
			}
			List<Tuple<uint, uint>> list7 = new List<Tuple<uint, uint>>();
			// Second of the two BlockFraction passes, testing for MiningBlockFraction.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Lefts)
			{
				MiningActivityTypes.BlockFraction shouldBeMiningBlockFraction = this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Get(leftIndex);
				MiningActivityTypes.MiningBlockFraction miningBlockFraction = shouldBeMiningBlockFraction.SafeCastTo<MiningActivityTypes.BlockFraction, MiningActivityTypes.MiningBlockFraction>();
				if (miningBlockFraction != null)
				{
					// The MiningBlockFraction number comes from the MiningBlockFraction index, not
					// from the BlockFraction index.
					uint item7 = this.index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction.Get(miningBlockFraction);
					list7.Add(new Tuple<uint, uint>(leftIndex, item7));
				}
			}
			BinaryWriter binary18;
			if (list7.Count > 0)
			{
				// Skipped entirely when no fraction is a MiningBlockFraction.
				binary18 = this.streamFetcher.GetIndexStream(typeof(MiningActivityTypes.BlockFraction), typeof(MiningActivityTypes.MiningBlockFraction));
				binary18.Write(list7.Count);
				foreach (Tuple<uint, uint> value17 in list7)
				{
					binary18.Write(value17.Item1);
					binary18.Write(value17.Item2);
				}
			}
			List<Tuple<uint, uint>> list8 = new List<Tuple<uint, uint>>();
			// BlockSubset is scanned four times: for BenchPolygonSubset, BenchSubset,
			// PolygonSubset and SolidSubset. With 10 subsets this means 40 Get calls on the
			// BlockSubset index.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Lefts)
			{
				SubsetTypes.BlockSubset shouldBeBenchPolygonSubset = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(leftIndex);
				SubsetTypes.BenchPolygonSubset benchPolygonSubset = shouldBeBenchPolygonSubset.SafeCastTo<SubsetTypes.BlockSubset, SubsetTypes.BenchPolygonSubset>();
				if (benchPolygonSubset != null)
				{
					// The BenchPolygonSubset number of the cast object becomes Item2.
					uint item8 = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchPolygonSubset.Get(benchPolygonSubset);
					list8.Add(new Tuple<uint, uint>(leftIndex, item8));
				}
			}
			BinaryWriter binary19;
			if (list8.Count > 0)
			{
				// Keyed by (BlockSubset, BenchPolygonSubset).
				binary19 = this.streamFetcher.GetIndexStream(typeof(SubsetTypes.BlockSubset), typeof(SubsetTypes.BenchPolygonSubset));
				binary19.Write(list8.Count);
				foreach (Tuple<uint, uint> value18 in list8)
				{
					binary19.Write(value18.Item1);
					binary19.Write(value18.Item2);
				}
			}
			List<Tuple<uint, uint>> list9 = new List<Tuple<uint, uint>>();
			// Second BlockSubset pass, testing for BenchSubset.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Lefts)
			{
				SubsetTypes.BlockSubset shouldBeBenchSubset = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(leftIndex);
				SubsetTypes.BenchSubset benchSubset = shouldBeBenchSubset.SafeCastTo<SubsetTypes.BlockSubset, SubsetTypes.BenchSubset>();
				if (benchSubset != null)
				{
					// The number is taken from the BenchSubset index.
					uint item9 = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BenchSubset.Get(benchSubset);
					list9.Add(new Tuple<uint, uint>(leftIndex, item9));
				}
			}
			BinaryWriter binary20;
			if (list9.Count > 0)
			{
				// Written only when some subset cast to BenchSubset. Its entries follow the Lefts
				// order of the BlockSubset index.
				binary20 = this.streamFetcher.GetIndexStream(typeof(SubsetTypes.BlockSubset), typeof(SubsetTypes.BenchSubset));
				binary20.Write(list9.Count);
				foreach (Tuple<uint, uint> value19 in list9)
				{
					binary20.Write(value19.Item1);
					binary20.Write(value19.Item2);
				}
			}
			List<Tuple<uint, uint>> list10 = new List<Tuple<uint, uint>>();
			// Third BlockSubset pass, testing for PolygonSubset.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Lefts)
			{
				SubsetTypes.BlockSubset shouldBePolygonSubset = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(leftIndex);
				SubsetTypes.PolygonSubset polygonSubset = shouldBePolygonSubset.SafeCastTo<SubsetTypes.BlockSubset, SubsetTypes.PolygonSubset>();
				if (polygonSubset != null)
				{
					// The number is taken from the PolygonSubset index.
					uint item10 = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(polygonSubset);
					list10.Add(new Tuple<uint, uint>(leftIndex, item10));
				}
			}
			BinaryWriter binary21;
			if (list10.Count > 0)
			{
				// Keyed by (BlockSubset, PolygonSubset).
				binary21 = this.streamFetcher.GetIndexStream(typeof(SubsetTypes.BlockSubset), typeof(SubsetTypes.PolygonSubset));
				binary21.Write(list10.Count);
				foreach (Tuple<uint, uint> value20 in list10)
				{
					binary21.Write(value20.Item1);
					binary21.Write(value20.Item2);
				}
			}
			List<Tuple<uint, uint>> list11 = new List<Tuple<uint, uint>>();
			// Fourth and last BlockSubset pass, testing for SolidSubset.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Lefts)
			{
				SubsetTypes.BlockSubset shouldBeSolidSubset = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Get(leftIndex);
				SubsetTypes.SolidSubset solidSubset = shouldBeSolidSubset.SafeCastTo<SubsetTypes.BlockSubset, SubsetTypes.SolidSubset>();
				if (solidSubset != null)
				{
					// The number is taken from the SolidSubset index.
					uint item11 = this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(solidSubset);
					list11.Add(new Tuple<uint, uint>(leftIndex, item11));
				}
			}
			BinaryWriter binary22;
			if (list11.Count > 0)
			{
				// Keyed by (BlockSubset, SolidSubset). This stream closes the subset group.
				binary22 = this.streamFetcher.GetIndexStream(typeof(SubsetTypes.BlockSubset), typeof(SubsetTypes.SolidSubset));
				binary22.Write(list11.Count);
				foreach (Tuple<uint, uint> value21 in list11)
				{
					binary22.Write(value21.Item1);
					binary22.Write(value21.Item2);
				}
			}
			List<Tuple<uint, uint>> list12 = new List<Tuple<uint, uint>>();
			// GeologicalModel is scanned twice: once for BlockModel and once for CSVModel.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Lefts)
			{
				GeologicalModelTypes.GeologicalModel shouldBeBlockModel = this.index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Get(leftIndex);
				GeologicalModelTypes.BlockModel blockModel = shouldBeBlockModel.SafeCastTo<GeologicalModelTypes.GeologicalModel, GeologicalModelTypes.BlockModel>();
				if (blockModel != null)
				{
					// The BlockModel number of the cast model becomes Item2.
					uint item12 = this.index_MineSched_Results_Types_GeologicalModelTypes_BlockModel.Get(blockModel);
					list12.Add(new Tuple<uint, uint>(leftIndex, item12));
				}
			}
			BinaryWriter binary23;
			if (list12.Count > 0)
			{
				// Keyed by (GeologicalModel, BlockModel).
				binary23 = this.streamFetcher.GetIndexStream(typeof(GeologicalModelTypes.GeologicalModel), typeof(GeologicalModelTypes.BlockModel));
				binary23.Write(list12.Count);
				foreach (Tuple<uint, uint> value22 in list12)
				{
					binary23.Write(value22.Item1);
					binary23.Write(value22.Item2);
				}
			}
			List<Tuple<uint, uint>> list13 = new List<Tuple<uint, uint>>();
			// Second GeologicalModel pass, testing for CSVModel.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Lefts)
			{
				GeologicalModelTypes.GeologicalModel shouldBeCSVModel = this.index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Get(leftIndex);
				GeologicalModelTypes.CSVModel cSVModel = shouldBeCSVModel.SafeCastTo<GeologicalModelTypes.GeologicalModel, GeologicalModelTypes.CSVModel>();
				if (cSVModel != null)
				{
					// The number is taken from the CSVModel index.
					uint item13 = this.index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Get(cSVModel);
					list13.Add(new Tuple<uint, uint>(leftIndex, item13));
				}
			}
			BinaryWriter binary24;
			if (list13.Count > 0)
			{
				// Written only when some geological model cast to CSVModel.
				binary24 = this.streamFetcher.GetIndexStream(typeof(GeologicalModelTypes.GeologicalModel), typeof(GeologicalModelTypes.CSVModel));
				binary24.Write(list13.Count);
				foreach (Tuple<uint, uint> value23 in list13)
				{
					binary24.Write(value23.Item1);
					binary24.Write(value23.Item2);
				}
			}
			List<Tuple<uint, uint>> list14 = new List<Tuple<uint, uint>>();
			// Both type arguments here are interfaces, and the stream key uses the interface types
			// rather than the runtime class of each entry. This base has a single subtype pass.
			foreach (uint leftIndex in this.index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Lefts)
			{
				IReadOnlyMaterialClassAndMeasureSpecificFactors shouldBeIReadOnlyProcessFactors = this.index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Get(leftIndex);
				IReadOnlyProcessFactors readOnlyProcessFactors = shouldBeIReadOnlyProcessFactors.SafeCastTo<IReadOnlyMaterialClassAndMeasureSpecificFactors, IReadOnlyProcessFactors>();
				if (readOnlyProcessFactors != null)
				{
					// The number is taken from the IReadOnlyProcessFactors index, which is keyed
					// by the interface type.
					uint item14 = this.index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.Get(readOnlyProcessFactors);
					list14.Add(new Tuple<uint, uint>(leftIndex, item14));
				}
			}
			BinaryWriter binary25;
			if (list14.Count > 0)
			{
				// Keyed by the two interface types,
				// IReadOnlyMaterialClassAndMeasureSpecificFactors and IReadOnlyProcessFactors.
				binary25 = this.streamFetcher.GetIndexStream(typeof(IReadOnlyMaterialClassAndMeasureSpecificFactors), typeof(IReadOnlyProcessFactors));
				binary25.Write(list14.Count);
				foreach (Tuple<uint, uint> value24 in list14)
				{
					binary25.Write(value24.Item1);
					binary25.Write(value24.Item2);
				}
			}
			List<Tuple<uint, uint>> list15 = new List<Tuple<uint, uint>>();
			// A single pass over IReadOnlyMaterialClassSpecificFactors, testing for
			// IReadOnlySwellFactors.
			foreach (uint leftIndex in this.index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Lefts)
			{
				IReadOnlyMaterialClassSpecificFactors shouldBeIReadOnlySwellFactors = this.index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Get(leftIndex);
				IReadOnlySwellFactors readOnlySwellFactors = shouldBeIReadOnlySwellFactors.SafeCastTo<IReadOnlyMaterialClassSpecificFactors, IReadOnlySwellFactors>();
				if (readOnlySwellFactors != null)
				{
					// The number is taken from the IReadOnlySwellFactors index.
					uint item15 = this.index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.Get(readOnlySwellFactors);
					list15.Add(new Tuple<uint, uint>(leftIndex, item15));
				}
			}
			BinaryWriter binary26;
			if (list15.Count > 0)
			{
				// Keyed by (IReadOnlyMaterialClassSpecificFactors, IReadOnlySwellFactors).
				binary26 = this.streamFetcher.GetIndexStream(typeof(IReadOnlyMaterialClassSpecificFactors), typeof(IReadOnlySwellFactors));
				binary26.Write(list15.Count);
				foreach (Tuple<uint, uint> value25 in list15)
				{
					binary26.Write(value25.Item1);
					binary26.Write(value25.Item2);
				}
			}
			List<Tuple<uint, uint>> list16 = new List<Tuple<uint, uint>>();
			// Location is scanned seven times: for DevelopmentLocation, FillLocation,
			// MiningLocation, Process, ProductionLocation, SpatialLocation and Stockpile. With N
			// locations this costs 7 × N Get calls on the Location index.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeDevelopmentLocation = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				DevelopmentLocation developmentLocation = shouldBeDevelopmentLocation.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, DevelopmentLocation>();
				if (developmentLocation != null)
				{
					// Item2 is the DevelopmentLocation number. DevelopmentLocation is also reached
					// later from MiningLocation and from SpatialLocation, so up to three streams
					// carry DevelopmentLocation numbers.
					uint item16 = this.index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(developmentLocation);
					list16.Add(new Tuple<uint, uint>(leftIndex, item16));
				}
			}
			BinaryWriter binary27;
			if (list16.Count > 0)
			{
				// Keyed by (Location, DevelopmentLocation), using the fully qualified Location
				// type written at the lookup.
				binary27 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(DevelopmentLocation));
				binary27.Write(list16.Count);
				foreach (Tuple<uint, uint> value26 in list16)
				{
					binary27.Write(value26.Item1);
					binary27.Write(value26.Item2);
				}
			}
			List<Tuple<uint, uint>> list17 = new List<Tuple<uint, uint>>();
			// Second Location pass, testing for FillLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeFillLocation = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				FillLocation fillLocation = shouldBeFillLocation.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, FillLocation>();
				if (fillLocation != null)
				{
					// The number is taken from the FillLocation index.
					uint item17 = this.index_MineSched_Results_Types_LocationTypes_FillLocation.Get(fillLocation);
					list17.Add(new Tuple<uint, uint>(leftIndex, item17));
				}
			}
			BinaryWriter binary28;
			if (list17.Count > 0)
			{
				// Keyed by (Location, FillLocation).
				binary28 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(FillLocation));
				binary28.Write(list17.Count);
				foreach (Tuple<uint, uint> value27 in list17)
				{
					binary28.Write(value27.Item1);
					binary28.Write(value27.Item2);
				}
			}
			List<Tuple<uint, uint>> list18 = new List<Tuple<uint, uint>>();
			// Third Location pass, testing for MiningLocation. MiningLocation is itself scanned
			// later as a base, so the file holds both the direct Location-to-DevelopmentLocation
			// link and the hop through MiningLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeMiningLocation = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				MiningLocation miningLocation = shouldBeMiningLocation.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, MiningLocation>();
				if (miningLocation != null)
				{
					// Item2 is the MiningLocation number, taken from the same index_ field whose
					// Lefts drive the MiningLocation scans further down.
					uint item18 = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(miningLocation);
					list18.Add(new Tuple<uint, uint>(leftIndex, item18));
				}
			}
			BinaryWriter binary29;
			if (list18.Count > 0)
			{
				// Keyed by (Location, MiningLocation).
				binary29 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(MiningLocation));
				binary29.Write(list18.Count);
				foreach (Tuple<uint, uint> value28 in list18)
				{
					binary29.Write(value28.Item1);
					binary29.Write(value28.Item2);
				}
			}
			List<Tuple<uint, uint>> list19 = new List<Tuple<uint, uint>>();
			// Fourth Location pass, testing for Process.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeProcess = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				Process process = shouldBeProcess.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, Process>();
				if (process != null)
				{
					// The number is taken from the Process index.
					uint item19 = this.index_MineSched_Results_Types_LocationTypes_Process.Get(process);
					list19.Add(new Tuple<uint, uint>(leftIndex, item19));
				}
			}
			BinaryWriter binary30;
			if (list19.Count > 0)
			{
				// Keyed by (Location, Process).
				binary30 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(Process));
				binary30.Write(list19.Count);
				foreach (Tuple<uint, uint> value29 in list19)
				{
					binary30.Write(value29.Item1);
					binary30.Write(value29.Item2);
				}
			}
			List<Tuple<uint, uint>> list20 = new List<Tuple<uint, uint>>();
			// Fifth Location pass, testing for ProductionLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeProductionLocation = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				ProductionLocation productionLocation = shouldBeProductionLocation.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, ProductionLocation>();
				if (productionLocation != null)
				{
					// The number is taken from the ProductionLocation index, which MiningLocation
					// and SpatialLocation also map into later.
					uint item20 = this.index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(productionLocation);
					list20.Add(new Tuple<uint, uint>(leftIndex, item20));
				}
			}
			BinaryWriter binary31;
			if (list20.Count > 0)
			{
				// Keyed by (Location, ProductionLocation).
				binary31 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(ProductionLocation));
				binary31.Write(list20.Count);
				foreach (Tuple<uint, uint> value30 in list20)
				{
					binary31.Write(value30.Item1);
					binary31.Write(value30.Item2);
				}
			}
			List<Tuple<uint, uint>> list21 = new List<Tuple<uint, uint>>();
			// Sixth Location pass, testing for SpatialLocation. SpatialLocation is scanned again
			// later as a base with four subtypes of its own.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeSpatialLocation = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				SpatialLocation spatialLocation = shouldBeSpatialLocation.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, SpatialLocation>();
				if (spatialLocation != null)
				{
					// The number is taken from the SpatialLocation index, the same field iterated
					// by the SpatialLocation blocks near the end.
					uint item21 = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(spatialLocation);
					list21.Add(new Tuple<uint, uint>(leftIndex, item21));
				}
			}
			BinaryWriter binary32;
			if (list21.Count > 0)
			{
				// Keyed by (Location, SpatialLocation).
				binary32 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(SpatialLocation));
				binary32.Write(list21.Count);
				foreach (Tuple<uint, uint> value31 in list21)
				{
					binary32.Write(value31.Item1);
					binary32.Write(value31.Item2);
				}
			}
			List<Tuple<uint, uint>> list22 = new List<Tuple<uint, uint>>();
			// Seventh and last Location pass, testing for Stockpile.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_Location.Lefts)
			{
				MineSched.Results.Types.LocationTypes.Location shouldBeStockpile = this.index_MineSched_Results_Types_LocationTypes_Location.Get(leftIndex);
				Stockpile stockpile = shouldBeStockpile.SafeCastTo<MineSched.Results.Types.LocationTypes.Location, Stockpile>();
				if (stockpile != null)
				{
					// The number is taken from the Stockpile index.
					uint item22 = this.index_MineSched_Results_Types_LocationTypes_Stockpile.Get(stockpile);
					list22.Add(new Tuple<uint, uint>(leftIndex, item22));
				}
			}
			BinaryWriter binary33;
			if (list22.Count > 0)
			{
				// Keyed by (Location, Stockpile). This stream ends the Location group.
				binary33 = this.streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.LocationTypes.Location), typeof(Stockpile));
				binary33.Write(list22.Count);
				foreach (Tuple<uint, uint> value32 in list22)
				{
					binary33.Write(value32.Item1);
					binary33.Write(value32.Item2);
				}
			}
			List<Tuple<uint, uint>> list23 = new List<Tuple<uint, uint>>();
			// MaterialMeasure is scanned four times: for AncillaryActivityMeasure,
			// NumericUserParameter, Quality and StandardMeasure.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Lefts)
			{
				MaterialMeasure shouldBeAncillaryActivityMeasure = this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(leftIndex);
				AncillaryActivityMeasure ancillaryActivityMeasure = shouldBeAncillaryActivityMeasure.SafeCastTo<MaterialMeasure, AncillaryActivityMeasure>();
				if (ancillaryActivityMeasure != null)
				{
					// The number is taken from the AncillaryActivityMeasure index. The Measure and
					// Quality blocks later map into the same index.
					uint item23 = this.index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(ancillaryActivityMeasure);
					list23.Add(new Tuple<uint, uint>(leftIndex, item23));
				}
			}
			BinaryWriter binary34;
			if (list23.Count > 0)
			{
				// Keyed by (MaterialMeasure, AncillaryActivityMeasure).
				binary34 = this.streamFetcher.GetIndexStream(typeof(MaterialMeasure), typeof(AncillaryActivityMeasure));
				binary34.Write(list23.Count);
				foreach (Tuple<uint, uint> value33 in list23)
				{
					binary34.Write(value33.Item1);
					binary34.Write(value33.Item2);
				}
			}
			List<Tuple<uint, uint>> list24 = new List<Tuple<uint, uint>>();
			// Second MaterialMeasure pass, testing for NumericUserParameter.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Lefts)
			{
				MaterialMeasure shouldBeNumericUserParameter = this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(leftIndex);
				NumericUserParameter numericUserParameter = shouldBeNumericUserParameter.SafeCastTo<MaterialMeasure, NumericUserParameter>();
				if (numericUserParameter != null)
				{
					// The number is taken from the NumericUserParameter index, which the Measure
					// scan also maps into.
					uint item24 = this.index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(numericUserParameter);
					list24.Add(new Tuple<uint, uint>(leftIndex, item24));
				}
			}
			BinaryWriter binary35;
			if (list24.Count > 0)
			{
				// Keyed by (MaterialMeasure, NumericUserParameter).
				binary35 = this.streamFetcher.GetIndexStream(typeof(MaterialMeasure), typeof(NumericUserParameter));
				binary35.Write(list24.Count);
				foreach (Tuple<uint, uint> value34 in list24)
				{
					binary35.Write(value34.Item1);
					binary35.Write(value34.Item2);
				}
			}
			List<Tuple<uint, uint>> list25 = new List<Tuple<uint, uint>>();
			// Third MaterialMeasure pass, testing for Quality. Quality also has its own flat list
			// and is scanned later as a base.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Lefts)
			{
				MaterialMeasure shouldBeQuality = this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(leftIndex);
				Quality quality = shouldBeQuality.SafeCastTo<MaterialMeasure, Quality>();
				if (quality != null)
				{
					// Item2 comes from the Quality index, the same field whose Lefts drive the
					// Quality-to-AncillaryActivityMeasure block.
					uint item25 = this.index_MineSched_Results_Types_MaterialTypes_Quality.Get(quality);
					list25.Add(new Tuple<uint, uint>(leftIndex, item25));
				}
			}
			BinaryWriter binary36;
			if (list25.Count > 0)
			{
				// Keyed by (MaterialMeasure, Quality).
				binary36 = this.streamFetcher.GetIndexStream(typeof(MaterialMeasure), typeof(Quality));
				binary36.Write(list25.Count);
				foreach (Tuple<uint, uint> value35 in list25)
				{
					binary36.Write(value35.Item1);
					binary36.Write(value35.Item2);
				}
			}
			List<Tuple<uint, uint>> list26 = new List<Tuple<uint, uint>>();
			// Fourth and last MaterialMeasure pass, testing for StandardMeasure.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Lefts)
			{
				MaterialMeasure shouldBeStandardMeasure = this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(leftIndex);
				StandardMeasure standardMeasure = shouldBeStandardMeasure.SafeCastTo<MaterialMeasure, StandardMeasure>();
				if (standardMeasure != null)
				{
					// The number is taken from the StandardMeasure index.
					uint item26 = this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(standardMeasure);
					list26.Add(new Tuple<uint, uint>(leftIndex, item26));
				}
			}
			BinaryWriter binary37;
			if (list26.Count > 0)
			{
				// Keyed by (MaterialMeasure, StandardMeasure).
				binary37 = this.streamFetcher.GetIndexStream(typeof(MaterialMeasure), typeof(StandardMeasure));
				binary37.Write(list26.Count);
				foreach (Tuple<uint, uint> value36 in list26)
				{
					binary37.Write(value36.Item1);
					binary37.Write(value36.Item2);
				}
			}
			List<Tuple<uint, uint>> list27 = new List<Tuple<uint, uint>>();
			// Measure is scanned five times: for AncillaryActivityMeasure, MaterialMeasure,
			// NumericUserParameter, Quality and StandardMeasure. Direct links from Measure are
			// written even where a two-step path through MaterialMeasure also exists.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Measure.Lefts)
			{
				Measure shouldBeAncillaryActivityMeasure = this.index_MineSched_Results_Types_MaterialTypes_Measure.Get(leftIndex);
				AncillaryActivityMeasure ancillaryActivityMeasure2 = shouldBeAncillaryActivityMeasure.SafeCastTo<Measure, AncillaryActivityMeasure>();
				if (ancillaryActivityMeasure2 != null)
				{
					// The number is taken from the AncillaryActivityMeasure index, shared with the
					// MaterialMeasure and Quality mappings.
					uint item27 = this.index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(ancillaryActivityMeasure2);
					list27.Add(new Tuple<uint, uint>(leftIndex, item27));
				}
			}
			BinaryWriter binary38;
			if (list27.Count > 0)
			{
				// Keyed by (Measure, AncillaryActivityMeasure).
				binary38 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(AncillaryActivityMeasure));
				binary38.Write(list27.Count);
				foreach (Tuple<uint, uint> value37 in list27)
				{
					binary38.Write(value37.Item1);
					binary38.Write(value37.Item2);
				}
			}
			List<Tuple<uint, uint>> list28 = new List<Tuple<uint, uint>>();
			// Second Measure pass, testing for MaterialMeasure.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Measure.Lefts)
			{
				Measure shouldBeMaterialMeasure = this.index_MineSched_Results_Types_MaterialTypes_Measure.Get(leftIndex);
				MaterialMeasure materialMeasure = shouldBeMaterialMeasure.SafeCastTo<Measure, MaterialMeasure>();
				if (materialMeasure != null)
				{
					// Item2 values come from the MaterialMeasure index, the same field whose Lefts
					// supplied Item1 in the MaterialMeasure streams above.
					uint item28 = this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Get(materialMeasure);
					list28.Add(new Tuple<uint, uint>(leftIndex, item28));
				}
			}
			BinaryWriter binary39;
			if (list28.Count > 0)
			{
				// Keyed by (Measure, MaterialMeasure). This differs from the (MaterialMeasure,
				// uint) key of the flat list.
				binary39 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(MaterialMeasure));
				binary39.Write(list28.Count);
				foreach (Tuple<uint, uint> value38 in list28)
				{
					binary39.Write(value38.Item1);
					binary39.Write(value38.Item2);
				}
			}
			List<Tuple<uint, uint>> list29 = new List<Tuple<uint, uint>>();
			// Third Measure pass, testing for NumericUserParameter.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Measure.Lefts)
			{
				Measure shouldBeNumericUserParameter2 = this.index_MineSched_Results_Types_MaterialTypes_Measure.Get(leftIndex);
				NumericUserParameter numericUserParameter2 = shouldBeNumericUserParameter2.SafeCastTo<Measure, NumericUserParameter>();
				if (numericUserParameter2 != null)
				{
					// The number is taken from the NumericUserParameter index.
					uint item29 = this.index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(numericUserParameter2);
					list29.Add(new Tuple<uint, uint>(leftIndex, item29));
				}
			}
			BinaryWriter binary40;
			if (list29.Count > 0)
			{
				// Keyed by (Measure, NumericUserParameter).
				binary40 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(NumericUserParameter));
				binary40.Write(list29.Count);
				foreach (Tuple<uint, uint> value39 in list29)
				{
					binary40.Write(value39.Item1);
					binary40.Write(value39.Item2);
				}
			}
			List<Tuple<uint, uint>> list30 = new List<Tuple<uint, uint>>();
			// Fourth Measure pass, testing for Quality.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Measure.Lefts)
			{
				Measure shouldBeQuality2 = this.index_MineSched_Results_Types_MaterialTypes_Measure.Get(leftIndex);
				Quality quality2 = shouldBeQuality2.SafeCastTo<Measure, Quality>();
				if (quality2 != null)
				{
					// The number is taken from the Quality index.
					uint item30 = this.index_MineSched_Results_Types_MaterialTypes_Quality.Get(quality2);
					list30.Add(new Tuple<uint, uint>(leftIndex, item30));
				}
			}
			BinaryWriter binary41;
			if (list30.Count > 0)
			{
				// Keyed by (Measure, Quality). The same Quality number can also be reached through
				// the MaterialMeasure-to-Quality stream.
				binary41 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(Quality));
				binary41.Write(list30.Count);
				foreach (Tuple<uint, uint> value40 in list30)
				{
					binary41.Write(value40.Item1);
					binary41.Write(value40.Item2);
				}
			}
			List<Tuple<uint, uint>> list31 = new List<Tuple<uint, uint>>();
			// Fifth and last Measure pass, testing for StandardMeasure.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Measure.Lefts)
			{
				Measure shouldBeStandardMeasure2 = this.index_MineSched_Results_Types_MaterialTypes_Measure.Get(leftIndex);
				StandardMeasure standardMeasure2 = shouldBeStandardMeasure2.SafeCastTo<Measure, StandardMeasure>();
				if (standardMeasure2 != null)
				{
					// The number is taken from the StandardMeasure index.
					uint item31 = this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(standardMeasure2);
					list31.Add(new Tuple<uint, uint>(leftIndex, item31));
				}
			}
			BinaryWriter binary42;
			if (list31.Count > 0)
			{
				// Keyed by (Measure, StandardMeasure).
				binary42 = this.streamFetcher.GetIndexStream(typeof(Measure), typeof(StandardMeasure));
				binary42.Write(list31.Count);
				foreach (Tuple<uint, uint> value41 in list31)
				{
					binary42.Write(value41.Item1);
					binary42.Write(value41.Item2);
				}
			}
			List<Tuple<uint, uint>> list32 = new List<Tuple<uint, uint>>();
			// MiningLocation is scanned twice: for DevelopmentLocation and for ProductionLocation.
			// Its Lefts come from the same index that numbered MiningLocation entries in the
			// Location stream.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Lefts)
			{
				MiningLocation shouldBeDevelopmentLocation2 = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(leftIndex);
				DevelopmentLocation developmentLocation2 = shouldBeDevelopmentLocation2.SafeCastTo<MiningLocation, DevelopmentLocation>();
				if (developmentLocation2 != null)
				{
					// The number is taken from the DevelopmentLocation index, the same one used
					// for the Location and SpatialLocation mappings.
					uint item32 = this.index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(developmentLocation2);
					list32.Add(new Tuple<uint, uint>(leftIndex, item32));
				}
			}
			BinaryWriter binary43;
			if (list32.Count > 0)
			{
				// Keyed by (MiningLocation, DevelopmentLocation).
				binary43 = this.streamFetcher.GetIndexStream(typeof(MiningLocation), typeof(DevelopmentLocation));
				binary43.Write(list32.Count);
				foreach (Tuple<uint, uint> value42 in list32)
				{
					binary43.Write(value42.Item1);
					binary43.Write(value42.Item2);
				}
			}
			List<Tuple<uint, uint>> list33 = new List<Tuple<uint, uint>>();
			// Second MiningLocation pass, testing for ProductionLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Lefts)
			{
				MiningLocation shouldBeProductionLocation2 = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(leftIndex);
				ProductionLocation productionLocation2 = shouldBeProductionLocation2.SafeCastTo<MiningLocation, ProductionLocation>();
				if (productionLocation2 != null)
				{
					// The number is taken from the ProductionLocation index.
					uint item33 = this.index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(productionLocation2);
					list33.Add(new Tuple<uint, uint>(leftIndex, item33));
				}
			}
			BinaryWriter binary44;
			if (list33.Count > 0)
			{
				// Keyed by (MiningLocation, ProductionLocation).
				binary44 = this.streamFetcher.GetIndexStream(typeof(MiningLocation), typeof(ProductionLocation));
				binary44.Write(list33.Count);
				foreach (Tuple<uint, uint> value43 in list33)
				{
					binary44.Write(value43.Item1);
					binary44.Write(value43.Item2);
				}
			}
			List<Tuple<uint, uint>> list34 = new List<Tuple<uint, uint>>();
			// MiningMethod is scanned nine times, the most passes of any base here: Benches,
			// BenchPolygons, Heading, MiningMethodWithElevation, Polygon, SlopingFaces, Solids,
			// Stope and Whole. With N methods that is 9 × N Get calls.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeBenchesMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				BenchesMiningMethod benchesMiningMethod = shouldBeBenchesMiningMethod.SafeCastTo<MiningMethod, BenchesMiningMethod>();
				if (benchesMiningMethod != null)
				{
					// The number is taken from the BenchesMiningMethod index, which
					// MiningMethodWithElevation also maps into later.
					uint item34 = this.index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(benchesMiningMethod);
					list34.Add(new Tuple<uint, uint>(leftIndex, item34));
				}
			}
			BinaryWriter binary45;
			if (list34.Count > 0)
			{
				// Keyed by (MiningMethod, BenchesMiningMethod).
				binary45 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(BenchesMiningMethod));
				binary45.Write(list34.Count);
				foreach (Tuple<uint, uint> value44 in list34)
				{
					binary45.Write(value44.Item1);
					binary45.Write(value44.Item2);
				}
			}
			List<Tuple<uint, uint>> list35 = new List<Tuple<uint, uint>>();
			// Second MiningMethod pass, testing for BenchPolygonsMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeBenchPolygonsMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				BenchPolygonsMiningMethod benchPolygonsMiningMethod = shouldBeBenchPolygonsMiningMethod.SafeCastTo<MiningMethod, BenchPolygonsMiningMethod>();
				if (benchPolygonsMiningMethod != null)
				{
					// The number is taken from the BenchPolygonsMiningMethod index.
					uint item35 = this.index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(benchPolygonsMiningMethod);
					list35.Add(new Tuple<uint, uint>(leftIndex, item35));
				}
			}
			BinaryWriter binary46;
			if (list35.Count > 0)
			{
				// Keyed by (MiningMethod, BenchPolygonsMiningMethod).
				binary46 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(BenchPolygonsMiningMethod));
				binary46.Write(list35.Count);
				foreach (Tuple<uint, uint> value45 in list35)
				{
					binary46.Write(value45.Item1);
					binary46.Write(value45.Item2);
				}
			}
			List<Tuple<uint, uint>> list36 = new List<Tuple<uint, uint>>();
			// Third MiningMethod pass, testing for HeadingMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeHeadingMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				HeadingMiningMethod headingMiningMethod = shouldBeHeadingMiningMethod.SafeCastTo<MiningMethod, HeadingMiningMethod>();
				if (headingMiningMethod != null)
				{
					// The number is taken from the HeadingMiningMethod index.
					uint item36 = this.index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(headingMiningMethod);
					list36.Add(new Tuple<uint, uint>(leftIndex, item36));
				}
			}
			BinaryWriter binary47;
			if (list36.Count > 0)
			{
				// Keyed by (MiningMethod, HeadingMiningMethod).
				binary47 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(HeadingMiningMethod));
				binary47.Write(list36.Count);
				foreach (Tuple<uint, uint> value46 in list36)
				{
					binary47.Write(value46.Item1);
					binary47.Write(value46.Item2);
				}
			}
			List<Tuple<uint, uint>> list37 = new List<Tuple<uint, uint>>();
			// Fourth MiningMethod pass, testing for MiningMethodWithElevation. That type is
			// scanned later as a base with four subtypes.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeMiningMethodWithElevation = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				MiningMethodWithElevation miningMethodWithElevation = shouldBeMiningMethodWithElevation.SafeCastTo<MiningMethod, MiningMethodWithElevation>();
				if (miningMethodWithElevation != null)
				{
					// Item2 comes from the MiningMethodWithElevation index field whose Lefts drive
					// the later MiningMethodWithElevation blocks.
					uint item37 = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(miningMethodWithElevation);
					list37.Add(new Tuple<uint, uint>(leftIndex, item37));
				}
			}
			BinaryWriter binary48;
			if (list37.Count > 0)
			{
				// Keyed by (MiningMethod, MiningMethodWithElevation). The flat list of the same
				// type uses uint as its second key instead.
				binary48 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(MiningMethodWithElevation));
				binary48.Write(list37.Count);
				foreach (Tuple<uint, uint> value47 in list37)
				{
					binary48.Write(value47.Item1);
					binary48.Write(value47.Item2);
				}
			}
			List<Tuple<uint, uint>> list38 = new List<Tuple<uint, uint>>();
			// Fifth MiningMethod pass, testing for PolygonMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBePolygonMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				PolygonMiningMethod polygonMiningMethod = shouldBePolygonMiningMethod.SafeCastTo<MiningMethod, PolygonMiningMethod>();
				if (polygonMiningMethod != null)
				{
					// The number is taken from the PolygonMiningMethod index.
					uint item38 = this.index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(polygonMiningMethod);
					list38.Add(new Tuple<uint, uint>(leftIndex, item38));
				}
			}
			BinaryWriter binary49;
			if (list38.Count > 0)
			{
				// Keyed by (MiningMethod, PolygonMiningMethod).
				binary49 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(PolygonMiningMethod));
				binary49.Write(list38.Count);
				foreach (Tuple<uint, uint> value48 in list38)
				{
					binary49.Write(value48.Item1);
					binary49.Write(value48.Item2);
				}
			}
			List<Tuple<uint, uint>> list39 = new List<Tuple<uint, uint>>();
			// Sixth MiningMethod pass, testing for SlopingFacesMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeSlopingFacesMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				SlopingFacesMiningMethod slopingFacesMiningMethod = shouldBeSlopingFacesMiningMethod.SafeCastTo<MiningMethod, SlopingFacesMiningMethod>();
				if (slopingFacesMiningMethod != null)
				{
					// The number is taken from the SlopingFacesMiningMethod index, which
					// SolidsMiningMethod also maps into later.
					uint item39 = this.index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(slopingFacesMiningMethod);
					list39.Add(new Tuple<uint, uint>(leftIndex, item39));
				}
			}
			BinaryWriter binary50;
			if (list39.Count > 0)
			{
				// Keyed by (MiningMethod, SlopingFacesMiningMethod).
				binary50 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(SlopingFacesMiningMethod));
				binary50.Write(list39.Count);
				foreach (Tuple<uint, uint> value49 in list39)
				{
					binary50.Write(value49.Item1);
					binary50.Write(value49.Item2);
				}
			}
			List<Tuple<uint, uint>> list40 = new List<Tuple<uint, uint>>();
			// Seventh MiningMethod pass, testing for SolidsMiningMethod. That type also has a flat
			// list and is scanned later as a base.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeSolidsMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				SolidsMiningMethod solidsMiningMethod = shouldBeSolidsMiningMethod.SafeCastTo<MiningMethod, SolidsMiningMethod>();
				if (solidsMiningMethod != null)
				{
					// The number is taken from the SolidsMiningMethod index.
					uint item40 = this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(solidsMiningMethod);
					list40.Add(new Tuple<uint, uint>(leftIndex, item40));
				}
			}
			BinaryWriter binary51;
			if (list40.Count > 0)
			{
				// Keyed by (MiningMethod, SolidsMiningMethod).
				binary51 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(SolidsMiningMethod));
				binary51.Write(list40.Count);
				foreach (Tuple<uint, uint> value50 in list40)
				{
					binary51.Write(value50.Item1);
					binary51.Write(value50.Item2);
				}
			}
			List<Tuple<uint, uint>> list41 = new List<Tuple<uint, uint>>();
			// Eighth MiningMethod pass, testing for StopeMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeStopeMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				StopeMiningMethod stopeMiningMethod = shouldBeStopeMiningMethod.SafeCastTo<MiningMethod, StopeMiningMethod>();
				if (stopeMiningMethod != null)
				{
					// The number is taken from the StopeMiningMethod index.
					uint item41 = this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(stopeMiningMethod);
					list41.Add(new Tuple<uint, uint>(leftIndex, item41));
				}
			}
			BinaryWriter binary52;
			if (list41.Count > 0)
			{
				// Keyed by (MiningMethod, StopeMiningMethod).
				binary52 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(StopeMiningMethod));
				binary52.Write(list41.Count);
				foreach (Tuple<uint, uint> value51 in list41)
				{
					binary52.Write(value51.Item1);
					binary52.Write(value51.Item2);
				}
			}
			List<Tuple<uint, uint>> list42 = new List<Tuple<uint, uint>>();
			// Ninth and last MiningMethod pass, testing for WholeMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Lefts)
			{
				MiningMethod shouldBeWholeMiningMethod = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Get(leftIndex);
				WholeMiningMethod wholeMiningMethod = shouldBeWholeMiningMethod.SafeCastTo<MiningMethod, WholeMiningMethod>();
				if (wholeMiningMethod != null)
				{
					// The number is taken from the WholeMiningMethod index.
					uint item42 = this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(wholeMiningMethod);
					list42.Add(new Tuple<uint, uint>(leftIndex, item42));
				}
			}
			BinaryWriter binary53;
			if (list42.Count > 0)
			{
				// Keyed by (MiningMethod, WholeMiningMethod).
				binary53 = this.streamFetcher.GetIndexStream(typeof(MiningMethod), typeof(WholeMiningMethod));
				binary53.Write(list42.Count);
				foreach (Tuple<uint, uint> value52 in list42)
				{
					binary53.Write(value52.Item1);
					binary53.Write(value52.Item2);
				}
			}
			List<Tuple<uint, uint>> list43 = new List<Tuple<uint, uint>>();
			// MiningMethodWithElevation is scanned four times: for Benches, BenchPolygons, Polygon
			// and Whole mining methods. These repeat links already written from MiningMethod, but
			// Item1 here is a MiningMethodWithElevation number.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Lefts)
			{
				MiningMethodWithElevation shouldBeBenchesMiningMethod2 = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(leftIndex);
				BenchesMiningMethod benchesMiningMethod2 = shouldBeBenchesMiningMethod2.SafeCastTo<MiningMethodWithElevation, BenchesMiningMethod>();
				if (benchesMiningMethod2 != null)
				{
					// The number is taken from the same BenchesMiningMethod index used in the
					// MiningMethod pass.
					uint item43 = this.index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(benchesMiningMethod2);
					list43.Add(new Tuple<uint, uint>(leftIndex, item43));
				}
			}
			BinaryWriter binary54;
			if (list43.Count > 0)
			{
				// Keyed by (MiningMethodWithElevation, BenchesMiningMethod).
				binary54 = this.streamFetcher.GetIndexStream(typeof(MiningMethodWithElevation), typeof(BenchesMiningMethod));
				binary54.Write(list43.Count);
				foreach (Tuple<uint, uint> value53 in list43)
				{
					binary54.Write(value53.Item1);
					binary54.Write(value53.Item2);
				}
			}
			List<Tuple<uint, uint>> list44 = new List<Tuple<uint, uint>>();
			// Second MiningMethodWithElevation pass, testing for BenchPolygonsMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Lefts)
			{
				MiningMethodWithElevation shouldBeBenchPolygonsMiningMethod2 = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(leftIndex);
				BenchPolygonsMiningMethod benchPolygonsMiningMethod2 = shouldBeBenchPolygonsMiningMethod2.SafeCastTo<MiningMethodWithElevation, BenchPolygonsMiningMethod>();
				if (benchPolygonsMiningMethod2 != null)
				{
					// The number is taken from the BenchPolygonsMiningMethod index.
					uint item44 = this.index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(benchPolygonsMiningMethod2);
					list44.Add(new Tuple<uint, uint>(leftIndex, item44));
				}
			}
			BinaryWriter binary55;
			if (list44.Count > 0)
			{
				// Keyed by (MiningMethodWithElevation, BenchPolygonsMiningMethod).
				binary55 = this.streamFetcher.GetIndexStream(typeof(MiningMethodWithElevation), typeof(BenchPolygonsMiningMethod));
				binary55.Write(list44.Count);
				foreach (Tuple<uint, uint> value54 in list44)
				{
					binary55.Write(value54.Item1);
					binary55.Write(value54.Item2);
				}
			}
			List<Tuple<uint, uint>> list45 = new List<Tuple<uint, uint>>();
			// Third MiningMethodWithElevation pass, testing for PolygonMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Lefts)
			{
				MiningMethodWithElevation shouldBePolygonMiningMethod2 = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(leftIndex);
				PolygonMiningMethod polygonMiningMethod2 = shouldBePolygonMiningMethod2.SafeCastTo<MiningMethodWithElevation, PolygonMiningMethod>();
				if (polygonMiningMethod2 != null)
				{
					// The number is taken from the PolygonMiningMethod index.
					uint item45 = this.index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(polygonMiningMethod2);
					list45.Add(new Tuple<uint, uint>(leftIndex, item45));
				}
			}
			BinaryWriter binary56;
			if (list45.Count > 0)
			{
				// Keyed by (MiningMethodWithElevation, PolygonMiningMethod).
				binary56 = this.streamFetcher.GetIndexStream(typeof(MiningMethodWithElevation), typeof(PolygonMiningMethod));
				binary56.Write(list45.Count);
				foreach (Tuple<uint, uint> value55 in list45)
				{
					binary56.Write(value55.Item1);
					binary56.Write(value55.Item2);
				}
			}
			List<Tuple<uint, uint>> list46 = new List<Tuple<uint, uint>>();
			// Fourth and last MiningMethodWithElevation pass, testing for WholeMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Lefts)
			{
				MiningMethodWithElevation shouldBeWholeMiningMethod2 = this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(leftIndex);
				WholeMiningMethod wholeMiningMethod2 = shouldBeWholeMiningMethod2.SafeCastTo<MiningMethodWithElevation, WholeMiningMethod>();
				if (wholeMiningMethod2 != null)
				{
					// The number is taken from the WholeMiningMethod index.
					uint item46 = this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(wholeMiningMethod2);
					list46.Add(new Tuple<uint, uint>(leftIndex, item46));
				}
			}
			BinaryWriter binary57;
			if (list46.Count > 0)
			{
				// Keyed by (MiningMethodWithElevation, WholeMiningMethod).
				binary57 = this.streamFetcher.GetIndexStream(typeof(MiningMethodWithElevation), typeof(WholeMiningMethod));
				binary57.Write(list46.Count);
				foreach (Tuple<uint, uint> value56 in list46)
				{
					binary57.Write(value56.Item1);
					binary57.Write(value56.Item2);
				}
			}
			List<Tuple<uint, uint>> list47 = new List<Tuple<uint, uint>>();
			// A single pass over the Quality index, testing each entry for
			// AncillaryActivityMeasure.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MaterialTypes_Quality.Lefts)
			{
				Quality shouldBeAncillaryActivityMeasure = this.index_MineSched_Results_Types_MaterialTypes_Quality.Get(leftIndex);
				AncillaryActivityMeasure ancillaryActivityMeasure3 = shouldBeAncillaryActivityMeasure.SafeCastTo<Quality, AncillaryActivityMeasure>();
				if (ancillaryActivityMeasure3 != null)
				{
					// The number is taken from the AncillaryActivityMeasure index, the third base
					// type in this method to map into it.
					uint item47 = this.index_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasure.Get(ancillaryActivityMeasure3);
					list47.Add(new Tuple<uint, uint>(leftIndex, item47));
				}
			}
			BinaryWriter binary58;
			if (list47.Count > 0)
			{
				// Keyed by (Quality, AncillaryActivityMeasure).
				binary58 = this.streamFetcher.GetIndexStream(typeof(Quality), typeof(AncillaryActivityMeasure));
				binary58.Write(list47.Count);
				foreach (Tuple<uint, uint> value57 in list47)
				{
					binary58.Write(value57.Item1);
					binary58.Write(value57.Item2);
				}
			}
			List<Tuple<uint, uint>> list48 = new List<Tuple<uint, uint>>();
			// Resource is scanned twice: for AncillaryActivityResource and for MiningResource.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ResourceTypes_Resource.Lefts)
			{
				Resource shouldBeAncillaryActivityResource = this.index_MineSched_Results_Types_ResourceTypes_Resource.Get(leftIndex);
				AncillaryActivityResource ancillaryActivityResource = shouldBeAncillaryActivityResource.SafeCastTo<Resource, AncillaryActivityResource>();
				if (ancillaryActivityResource != null)
				{
					// The number is taken from the AncillaryActivityResource index.
					uint item48 = this.index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource.Get(ancillaryActivityResource);
					list48.Add(new Tuple<uint, uint>(leftIndex, item48));
				}
			}
			BinaryWriter binary59;
			if (list48.Count > 0)
			{
				// Keyed by (Resource, AncillaryActivityResource).
				binary59 = this.streamFetcher.GetIndexStream(typeof(Resource), typeof(AncillaryActivityResource));
				binary59.Write(list48.Count);
				foreach (Tuple<uint, uint> value58 in list48)
				{
					binary59.Write(value58.Item1);
					binary59.Write(value58.Item2);
				}
			}
			List<Tuple<uint, uint>> list49 = new List<Tuple<uint, uint>>();
			// Second Resource pass, testing for MiningResource.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ResourceTypes_Resource.Lefts)
			{
				Resource shouldBeMiningResource = this.index_MineSched_Results_Types_ResourceTypes_Resource.Get(leftIndex);
				MiningResource miningResource = shouldBeMiningResource.SafeCastTo<Resource, MiningResource>();
				if (miningResource != null)
				{
					// The number is taken from the MiningResource index.
					uint item49 = this.index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(miningResource);
					list49.Add(new Tuple<uint, uint>(leftIndex, item49));
				}
			}
			BinaryWriter binary60;
			if (list49.Count > 0)
			{
				// Keyed by (Resource, MiningResource).
				binary60 = this.streamFetcher.GetIndexStream(typeof(Resource), typeof(MiningResource));
				binary60.Write(list49.Count);
				foreach (Tuple<uint, uint> value59 in list49)
				{
					binary60.Write(value59.Item1);
					binary60.Write(value59.Item2);
				}
			}
			List<Tuple<uint, uint>> list50 = new List<Tuple<uint, uint>>();
			// ResourceCapacity is scanned twice, using the index_ field rather than the
			// specificTypeIndex_ collection written as a flat list earlier.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Lefts)
			{
				ResourceCapacity shouldBeAncillaryActivityResourceCapacity = this.index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(leftIndex);
				AncillaryActivityResourceCapacity ancillaryActivityResourceCapacity = shouldBeAncillaryActivityResourceCapacity.SafeCastTo<ResourceCapacity, AncillaryActivityResourceCapacity>();
				if (ancillaryActivityResourceCapacity != null)
				{
					// The number is taken from the AncillaryActivityResourceCapacity index.
					uint item50 = this.index_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity.Get(ancillaryActivityResourceCapacity);
					list50.Add(new Tuple<uint, uint>(leftIndex, item50));
				}
			}
			BinaryWriter binary61;
			if (list50.Count > 0)
			{
				// Keyed by (ResourceCapacity, AncillaryActivityResourceCapacity).
				binary61 = this.streamFetcher.GetIndexStream(typeof(ResourceCapacity), typeof(AncillaryActivityResourceCapacity));
				binary61.Write(list50.Count);
				foreach (Tuple<uint, uint> value60 in list50)
				{
					binary61.Write(value60.Item1);
					binary61.Write(value60.Item2);
				}
			}
			List<Tuple<uint, uint>> list51 = new List<Tuple<uint, uint>>();
			// Second ResourceCapacity pass, testing for MiningResourceCapacity.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Lefts)
			{
				ResourceCapacity shouldBeMiningResourceCapacity = this.index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(leftIndex);
				MiningResourceCapacity miningResourceCapacity = shouldBeMiningResourceCapacity.SafeCastTo<ResourceCapacity, MiningResourceCapacity>();
				if (miningResourceCapacity != null)
				{
					// The number is taken from the MiningResourceCapacity index.
					uint item51 = this.index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(miningResourceCapacity);
					list51.Add(new Tuple<uint, uint>(leftIndex, item51));
				}
			}
			BinaryWriter binary62;
			if (list51.Count > 0)
			{
				// Keyed by (ResourceCapacity, MiningResourceCapacity).
				binary62 = this.streamFetcher.GetIndexStream(typeof(ResourceCapacity), typeof(MiningResourceCapacity));
				binary62.Write(list51.Count);
				foreach (Tuple<uint, uint> value61 in list51)
				{
					binary62.Write(value61.Item1);
					binary62.Write(value61.Item2);
				}
			}
			List<Tuple<uint, uint>> list52 = new List<Tuple<uint, uint>>();
			// A single pass over the SolidsMiningMethod index. Each entry is tested for
			// SlopingFacesMiningMethod.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Lefts)
			{
				SolidsMiningMethod shouldBePolygonMiningMethod3 = this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(leftIndex);
				SlopingFacesMiningMethod slopingFacesMiningMethod2 = shouldBePolygonMiningMethod3.SafeCastTo<SolidsMiningMethod, SlopingFacesMiningMethod>();
				if (slopingFacesMiningMethod2 != null)
				{
					// The number is taken from the same SlopingFacesMiningMethod index used in the
					// MiningMethod pass.
					uint item52 = this.index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(slopingFacesMiningMethod2);
					list52.Add(new Tuple<uint, uint>(leftIndex, item52));
				}
			}
			BinaryWriter binary63;
			if (list52.Count > 0)
			{
				// Keyed by (SolidsMiningMethod, SlopingFacesMiningMethod).
				binary63 = this.streamFetcher.GetIndexStream(typeof(SolidsMiningMethod), typeof(SlopingFacesMiningMethod));
				binary63.Write(list52.Count);
				foreach (Tuple<uint, uint> value62 in list52)
				{
					binary63.Write(value62.Item1);
					binary63.Write(value62.Item2);
				}
			}
			List<Tuple<uint, uint>> list53 = new List<Tuple<uint, uint>>();
			// SpatialLocation is scanned four times: for DevelopmentLocation, FillLocation,
			// MiningLocation and ProductionLocation. Its Lefts come from the index that numbered
			// SpatialLocation entries in the Location stream.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Lefts)
			{
				SpatialLocation shouldBeDevelopmentLocation3 = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(leftIndex);
				DevelopmentLocation developmentLocation3 = shouldBeDevelopmentLocation3.SafeCastTo<SpatialLocation, DevelopmentLocation>();
				if (developmentLocation3 != null)
				{
					// The number is taken from the DevelopmentLocation index, the third base to
					// map into it.
					uint item53 = this.index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(developmentLocation3);
					list53.Add(new Tuple<uint, uint>(leftIndex, item53));
				}
			}
			BinaryWriter binary64;
			if (list53.Count > 0)
			{
				// Keyed by (SpatialLocation, DevelopmentLocation).
				binary64 = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(DevelopmentLocation));
				binary64.Write(list53.Count);
				foreach (Tuple<uint, uint> value63 in list53)
				{
					binary64.Write(value63.Item1);
					binary64.Write(value63.Item2);
				}
			}
			List<Tuple<uint, uint>> list54 = new List<Tuple<uint, uint>>();
			// Second SpatialLocation pass, testing for FillLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Lefts)
			{
				SpatialLocation shouldBeFillLocation2 = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(leftIndex);
				FillLocation fillLocation2 = shouldBeFillLocation2.SafeCastTo<SpatialLocation, FillLocation>();
				if (fillLocation2 != null)
				{
					// The number is taken from the FillLocation index.
					uint item54 = this.index_MineSched_Results_Types_LocationTypes_FillLocation.Get(fillLocation2);
					list54.Add(new Tuple<uint, uint>(leftIndex, item54));
				}
			}
			BinaryWriter binary65;
			if (list54.Count > 0)
			{
				// Keyed by (SpatialLocation, FillLocation).
				binary65 = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(FillLocation));
				binary65.Write(list54.Count);
				foreach (Tuple<uint, uint> value64 in list54)
				{
					binary65.Write(value64.Item1);
					binary65.Write(value64.Item2);
				}
			}
			List<Tuple<uint, uint>> list55 = new List<Tuple<uint, uint>>();
			// Third SpatialLocation pass, testing for MiningLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Lefts)
			{
				SpatialLocation shouldBeMiningLocation2 = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(leftIndex);
				MiningLocation miningLocation2 = shouldBeMiningLocation2.SafeCastTo<SpatialLocation, MiningLocation>();
				if (miningLocation2 != null)
				{
					// The number is taken from the MiningLocation index, the same field scanned as
					// a base above.
					uint item55 = this.index_MineSched_Results_Types_LocationTypes_MiningLocation.Get(miningLocation2);
					list55.Add(new Tuple<uint, uint>(leftIndex, item55));
				}
			}
			BinaryWriter binary66;
			if (list55.Count > 0)
			{
				// Keyed by (SpatialLocation, MiningLocation).
				binary66 = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(MiningLocation));
				binary66.Write(list55.Count);
				foreach (Tuple<uint, uint> value65 in list55)
				{
					binary66.Write(value65.Item1);
					binary66.Write(value65.Item2);
				}
			}
			List<Tuple<uint, uint>> list56 = new List<Tuple<uint, uint>>();
			// Fourth and last SpatialLocation pass, testing for ProductionLocation.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Lefts)
			{
				SpatialLocation shouldBeProductionLocation3 = this.index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(leftIndex);
				ProductionLocation productionLocation3 = shouldBeProductionLocation3.SafeCastTo<SpatialLocation, ProductionLocation>();
				if (productionLocation3 != null)
				{
					// The number is taken from the ProductionLocation index.
					uint item56 = this.index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(productionLocation3);
					list56.Add(new Tuple<uint, uint>(leftIndex, item56));
				}
			}
			BinaryWriter binary67;
			if (list56.Count > 0)
			{
				// Keyed by (SpatialLocation, ProductionLocation).
				binary67 = this.streamFetcher.GetIndexStream(typeof(SpatialLocation), typeof(ProductionLocation));
				binary67.Write(list56.Count);
				foreach (Tuple<uint, uint> value66 in list56)
				{
					binary67.Write(value66.Item1);
					binary67.Write(value66.Item2);
				}
			}
			List<Tuple<uint, uint>> list57 = new List<Tuple<uint, uint>>();
			// Target is scanned three times: for QualityTarget, RatioTarget and
			// UserCalculationTarget.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_TargetTypes_Target.Lefts)
			{
				Target shouldBeQualityTarget = this.index_MineSched_Results_Types_TargetTypes_Target.Get(leftIndex);
				QualityTarget qualityTarget = shouldBeQualityTarget.SafeCastTo<Target, QualityTarget>();
				if (qualityTarget != null)
				{
					// The number is taken from the QualityTarget index.
					uint item57 = this.index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(qualityTarget);
					list57.Add(new Tuple<uint, uint>(leftIndex, item57));
				}
			}
			BinaryWriter binary68;
			if (list57.Count > 0)
			{
				// Keyed by (Target, QualityTarget).
				binary68 = this.streamFetcher.GetIndexStream(typeof(Target), typeof(QualityTarget));
				binary68.Write(list57.Count);
				foreach (Tuple<uint, uint> value67 in list57)
				{
					binary68.Write(value67.Item1);
					binary68.Write(value67.Item2);
				}
			}
			List<Tuple<uint, uint>> list58 = new List<Tuple<uint, uint>>();
			// Second Target pass, testing for RatioTarget.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_TargetTypes_Target.Lefts)
			{
				Target shouldBeRatioTarget = this.index_MineSched_Results_Types_TargetTypes_Target.Get(leftIndex);
				RatioTarget ratioTarget = shouldBeRatioTarget.SafeCastTo<Target, RatioTarget>();
				if (ratioTarget != null)
				{
					// The number is taken from the RatioTarget index.
					uint item58 = this.index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(ratioTarget);
					list58.Add(new Tuple<uint, uint>(leftIndex, item58));
				}
			}
			BinaryWriter binary69;
			if (list58.Count > 0)
			{
				// Keyed by (Target, RatioTarget).
				binary69 = this.streamFetcher.GetIndexStream(typeof(Target), typeof(RatioTarget));
				binary69.Write(list58.Count);
				foreach (Tuple<uint, uint> value68 in list58)
				{
					binary69.Write(value68.Item1);
					binary69.Write(value68.Item2);
				}
			}
			List<Tuple<uint, uint>> list59 = new List<Tuple<uint, uint>>();
			// Third and last Target pass, testing for UserCalculationTarget. The steps match every
			// earlier mapping block.
			foreach (uint leftIndex in this.index_MineSched_Results_Types_TargetTypes_Target.Lefts)
			{
				Target target = this.index_MineSched_Results_Types_TargetTypes_Target.Get(leftIndex);
				UserCalculationTarget userCalculationTarget = target.SafeCastTo<Target, UserCalculationTarget>();
				if (userCalculationTarget != null)
				{
					// The number is taken from the UserCalculationTarget index.
					uint item59 = this.index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(userCalculationTarget);
					list59.Add(new Tuple<uint, uint>(leftIndex, item59));
				}
			}
			// This is the last stream. The writer is scoped inside the if because nothing after it
			// uses it, and the method returns without flushing any writer it obtained.
			if (list59.Count > 0)
			{
				BinaryWriter binary70 = this.streamFetcher.GetIndexStream(typeof(Target), typeof(UserCalculationTarget));
				binary70.Write(list59.Count);
				foreach (Tuple<uint, uint> value69 in list59)
				{
					binary70.Write(value69.Item1);
					binary70.Write(value69.Item2);
				}
			}
		}
	}
}
