/*
 * Writes objects from the results graph as fixed-width uint references and serializes each
 * object's body the first time it is reached. Each reference method writes 0 for null and the
 * stored id for an object already in its index. Otherwise it dispatches on the exact runtime type
 * to a Core method and then reads back the id that the Core method registered. A Core method
 * numbers the object Count + 1 in its own index and in each base-type index it belongs to, hands
 * it to that type's writer together with this ValueWriter, then bumps the per-type item count on
 * streamFetcher. All indexes and counts live on the ValueWriter and persist across calls, so the
 * order in which objects are first reached decides every id.
 */
using System.IO;
using MineSched.Results;
using MineSched.Results.Tables;

namespace MineSched.Results.IO.V1 {
	internal partial class ValueWriter {
		/// <summary>
		/// Registers a CSV model under two numberings, its own index and the GeologicalModel index
		/// that the GeologicalModel reference writer reads its id from, then serializes the body.
		/// Call only for a value not yet indexed; the reference methods check ContainsKey before
		/// getting here.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_GeologicalModelTypes_CSVModelCore(MineSched.Results.Types.GeologicalModelTypes.CSVModel value) {
			// Ids are Count + 1, so numbering starts at 1 and leaves 0 free for the null
			// reference; with two CSV models already indexed, this one gets 3.
			var newId = (uint)(index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Count + 1);
			index_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Add(newId, value);
			// The base-type index keeps its own count, so this id can differ from newId; with one
			// earlier entry in the GeologicalModel index and none in the CSVModel index, newId is
			// 1 but the GeologicalModel id is 2.
			index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Add((uint)(index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Count + 1), value);
			// Registration comes before the body is written, so if the per-type writer reaches
			// this same object again through this ValueWriter, the lookup finds it and emits its
			// id instead of serializing it a second time.
			writer_MineSched_Results_Types_GeologicalModelTypes_CSVModel.Write(value, this);
			// The count is kept under the concrete type only, not under GeologicalModel.
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel));
		}
		/// <summary>
		/// Writes a reference to a DevelopmentDetail and serializes the object the first time it is
		/// seen; the WriteClass reference methods below follow this same shape.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail value, System.IO.BinaryWriter dataWriter) {
			uint id;
			// Null becomes id 0, which no registered object can receive because numbering starts
			// at 1.
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.ContainsKey(value)) id = index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Get(value);
			else { 
				var valueType = value.GetType();
				// GetType equality admits only the exact class, so an instance of a subclass skips
				// the Core call.
				if (valueType == typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail)) WriteClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailCore(value);
				// The id is read from the index that the Core call has just filled, not returned
				// by it.
				id = index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Get(value);
			}
			// BinaryWriter.Write(uint) emits four little-endian bytes, so every reference has the
			// same width whether or not a body was written on this call.
			dataWriter.Write(id);
		}
		/// <summary>
		/// Has no base-type index, so the DevelopmentDetail index alone numbers these objects.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetailCore(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail value) {
			var newId = (uint)(index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Count + 1);
			index_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Add(newId, value);
			writer_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail.Write(value, this);
			// Runs after the per-type writer returns, so the count rises only once the body has
			// been handed off.
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail));
		}
		/// <summary>
		/// Reference writer for development locations; the repeat path reads the id from the
		/// DevelopmentLocation index, not from any of the base indexes filled below.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(MineSched.Results.Types.LocationTypes.DevelopmentLocation value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.ContainsKey(value)) id = index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation)) WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocationCore(value);
				id = index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// A development location is numbered in three base indexes as well as its own. Each index
		/// keeps a separate count, so its Location, MiningLocation and SpatialLocation ids need not
		/// match newId or each other.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocationCore(MineSched.Results.Types.LocationTypes.DevelopmentLocation value) {
			var newId = (uint)(index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Count + 1);
			index_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Add(newId, value);
			// Shares the Location numbering with every other location kind added to it, such as
			// FillLocation below; the Location reference writer emits this id.
			index_MineSched_Results_Types_LocationTypes_Location.Add((uint)(index_MineSched_Results_Types_LocationTypes_Location.Count + 1), value);
			index_MineSched_Results_Types_LocationTypes_MiningLocation.Add((uint)(index_MineSched_Results_Types_LocationTypes_MiningLocation.Count + 1), value);
			index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add((uint)(index_MineSched_Results_Types_LocationTypes_SpatialLocation.Count + 1), value);
			// All four indexes are filled before the body is written, so a back-reference through
			// any of those base types already resolves during the write.
			writer_MineSched_Results_Types_LocationTypes_DevelopmentLocation.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation));
		}
		/// <summary>
		/// Reference writer for fill blocks; null, repeat and first-sight cases work as in the
		/// DevelopmentDetail writer.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.ContainsKey(value)) id = index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock)) WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockCore(value);
				id = index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Get(value);
			}
			dataWriter.Write(id);
		}
		public void WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlockCore(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock value) {
			var newId = (uint)(index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Count + 1);
			index_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Add(newId, value);
			// Fill blocks also draw a number from the Block index, which has its own count; with
			// three earlier Block entries and no fill blocks, newId is 1 and the Block id is 4.
			index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Add((uint)(index_MineSched_Results_Types_LocationTypes_BlockTypes_Block.Count + 1), value);
			writer_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.BlockTypes.FillBlock));
		}
		/// <summary>
		/// Reference writer for fill block fractions, keyed on the FillBlockFraction index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction)) WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Get(value);
			}
			dataWriter.Write(id);
		}
		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFractionCore(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Add(newId, value);
			// Also numbered in the BlockFraction index, whose count is independent of the
			// FillBlockFraction count.
			index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Add((uint)(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_BlockFraction.Count + 1), value);
			writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction));
		}
		/// <summary>
		/// Reference writer for fill locations; the id written comes from the FillLocation index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_FillLocation(MineSched.Results.Types.LocationTypes.FillLocation value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_LocationTypes_FillLocation.ContainsKey(value)) id = index_MineSched_Results_Types_LocationTypes_FillLocation.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.FillLocation)) WriteClass_MineSched_Results_Types_LocationTypes_FillLocationCore(value);
				id = index_MineSched_Results_Types_LocationTypes_FillLocation.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Registers a fill location under its own index plus Location and SpatialLocation, but not
		/// MiningLocation, unlike a development location.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_FillLocationCore(MineSched.Results.Types.LocationTypes.FillLocation value) {
			var newId = (uint)(index_MineSched_Results_Types_LocationTypes_FillLocation.Count + 1);
			index_MineSched_Results_Types_LocationTypes_FillLocation.Add(newId, value);
			// With one development location already in the Location index, the first fill location
			// gets FillLocation id 1 and Location id 2.
			index_MineSched_Results_Types_LocationTypes_Location.Add((uint)(index_MineSched_Results_Types_LocationTypes_Location.Count + 1), value);
			index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add((uint)(index_MineSched_Results_Types_LocationTypes_SpatialLocation.Count + 1), value);
			writer_MineSched_Results_Types_LocationTypes_FillLocation.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.FillLocation));
		}
		/// <summary>
		/// Reference writer for a field declared as the base geological model type. The runtime
		/// type chooses which Core method serializes the body, and the id written comes from the
		/// shared GeologicalModel index rather than from the concrete one.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel(MineSched.Results.Types.GeologicalModelTypes.GeologicalModel value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.ContainsKey(value)) id = index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Get(value);
			else { 
				var valueType = value.GetType();
				// Independent ifs, but exact type equality means no more than one of them can
				// match a given object.
				if (valueType == typeof(MineSched.Results.Types.GeologicalModelTypes.BlockModel)) WriteClass_MineSched_Results_Types_GeologicalModelTypes_BlockModelCore((MineSched.Results.Types.GeologicalModelTypes.BlockModel)value);
				if (valueType == typeof(MineSched.Results.Types.GeologicalModelTypes.CSVModel)) WriteClass_MineSched_Results_Types_GeologicalModelTypes_CSVModelCore((MineSched.Results.Types.GeologicalModelTypes.CSVModel)value);
				// CSVModelCore adds the value to this index, which lets a CSV model's reference
				// resolve here after dispatch.
				id = index_MineSched_Results_Types_GeologicalModelTypes_GeologicalModel.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Reference writer for geological model tables; the table is numbered and serialized on
		/// first sight only.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_GeologicalModelTable(MineSched.Results.Tables.Implementation.GeologicalModelTable value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Tables_Implementation_GeologicalModelTable.ContainsKey(value)) id = index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable)) WriteClass_MineSched_Results_Tables_Implementation_GeologicalModelTableCore(value);
				id = index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// No base-type index is involved, so the table's id is simply its position in first-seen
		/// order.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_GeologicalModelTableCore(MineSched.Results.Tables.Implementation.GeologicalModelTable value) {
			var newId = (uint)(index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Count + 1);
			index_MineSched_Results_Tables_Implementation_GeologicalModelTable.Add(newId, value);
			writer_MineSched_Results_Tables_Implementation_GeologicalModelTable.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.GeologicalModelTable));
		}
		/// <summary>
		/// Reference writer for group activity date ranges; the repeat path uses the
		/// GroupActivityDateRange index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange)) WriteClass_MineSched_Results_Types_ActivityTypes_GroupActivityDateRangeCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Registers the value in its own index and in the ActivityDateRange index before
		/// serializing it.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_GroupActivityDateRangeCore(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Add(newId, value);
			// LocationActivityDateRange entries share this numbering; after two location ranges
			// have been registered, the first group range gets group id 1 and ActivityDateRange id
			// 3.
			index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add((uint)(index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count + 1), value);
			writer_MineSched_Results_Types_ActivityTypes_GroupActivityDateRange.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.GroupActivityDateRange));
		}
		/// <summary>
		/// Reference writer for group ancillary activities, with the same null, repeat and
		/// first-sight handling as the other WriteClass methods.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity)) WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Numbered in its own index only; the body goes to the matching per-type writer, which
		/// receives this ValueWriter for any nested references.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityCore(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Add(newId, value);
			writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity));
		}
		/// <summary>
		/// Reference writer for group ancillary activity work records.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork)) WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWorkCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Own index only, so its id equals its position among work records written through this
		/// ValueWriter.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWorkCore(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Add(newId, value);
			writer_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork));
		}
		/// <summary>
		/// Reference writer for haulage route expressions; a shared expression object is serialized
		/// once and referenced by id afterwards.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.ContainsKey(value)) id = index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression)) WriteClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpressionCore(value);
				id = index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Own index only; ids count up from 1 in first-seen order.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpressionCore(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression value) {
			var newId = (uint)(index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Count + 1);
			index_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Add(newId, value);
			writer_MineSched_Results_Types_MaterialMovementTypes_HaulageRouteExpression.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.HaulageRouteExpression));
		}
		/// <summary>
		/// Reference writer for heading mining methods.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.ContainsKey(value)) id = index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod)) WriteClass_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethodCore(value);
				id = index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Registers the method in its own index and in the MiningMethod index before the body is
		/// written.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethodCore(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod value) {
			var newId = (uint)(index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Count + 1);
			index_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Add(newId, value);
			// The MiningMethod index keeps its own count, so this id can be larger than newId when
			// other entries precede it there.
			index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
			writer_MineSched_Results_Types_MiningMethodTypes_HeadingMiningMethod.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.HeadingMiningMethod));
		}
		/// <summary>
		/// Reference writer for immutable combined quantities; identical instances found in the
		/// index share one serialized body.
		/// </summary>
		public void WriteClass_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.ContainsKey(value)) id = index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity)) WriteClass_MineSched_Results_Helpers_Material_ImmutableCombinedQuantityCore(value);
				id = index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Own index only, then serialized by its per-type writer and counted under its concrete
		/// type.
		/// </summary>
		public void WriteClass_MineSched_Results_Helpers_Material_ImmutableCombinedQuantityCore(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity value) {
			var newId = (uint)(index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Count + 1);
			index_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Add(newId, value);
			writer_MineSched_Results_Helpers_Material_ImmutableCombinedQuantity.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity));
		}
		/// <summary>
		/// Interface-typed reference: neither branch registers the value or writes a body. The id
		/// emitted is whatever the index already holds for it, and null still maps to 0.
		/// </summary>
		public void WriteValue_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors(MineSched.Results.Helpers.Material.IReadOnlyMaterialClassAndMeasureSpecificFactors value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.ContainsKey(value)) id = index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Get(value);
			else { 
				var valueType = value.GetType();
				// Reads straight from the index with no Core dispatch, so this index has to be
				// filled outside this method for a non-null value.
				id = index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassAndMeasureSpecificFactors.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Same lookup-only pattern for class-specific factors: 0 for null, otherwise the id
		/// already stored in its index.
		/// </summary>
		public void WriteValue_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors(MineSched.Results.Helpers.Material.IReadOnlyMaterialClassSpecificFactors value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.ContainsKey(value)) id = index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Get(value);
			else { 
				var valueType = value.GetType();
				id = index_MineSched_Results_Helpers_Material_IReadOnlyMaterialClassSpecificFactors.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Lookup-only reference for process factors; no body is written here.
		/// </summary>
		public void WriteValue_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors(MineSched.Results.Helpers.Material.IReadOnlyProcessFactors value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.ContainsKey(value)) id = index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.Get(value);
			else { 
				var valueType = value.GetType();
				id = index_MineSched_Results_Helpers_Material_IReadOnlyProcessFactors.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Lookup-only reference for swell factors, following the same pattern as the other
		/// interface-typed writers.
		/// </summary>
		public void WriteValue_MineSched_Results_Helpers_Material_IReadOnlySwellFactors(MineSched.Results.Helpers.Material.IReadOnlySwellFactors value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.ContainsKey(value)) id = index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.Get(value);
			else { 
				var valueType = value.GetType();
				id = index_MineSched_Results_Helpers_Material_IReadOnlySwellFactors.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Reference writer for last-block-mined records.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined)) WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMinedCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Own index only; the count on streamFetcher rises once per newly serialized record.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMinedCore(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Add(newId, value);
			writer_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined));
		}
		/// <summary>
		/// Reference writer for a field declared as the base Location type. The exact runtime type
		/// picks one of five Core methods, and the id is then read from the Location index.
		/// DevelopmentLocationCore and FillLocationCore add their value to that index directly.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_Location(MineSched.Results.Types.LocationTypes.Location value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_LocationTypes_Location.ContainsKey(value)) id = index_MineSched_Results_Types_LocationTypes_Location.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation)) WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocationCore((MineSched.Results.Types.LocationTypes.DevelopmentLocation)value);
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.FillLocation)) WriteClass_MineSched_Results_Types_LocationTypes_FillLocationCore((MineSched.Results.Types.LocationTypes.FillLocation)value);
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.Process)) WriteClass_MineSched_Results_Types_LocationTypes_ProcessCore((MineSched.Results.Types.LocationTypes.Process)value);
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.ProductionLocation)) WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocationCore((MineSched.Results.Types.LocationTypes.ProductionLocation)value);
				if (valueType == typeof(MineSched.Results.Types.LocationTypes.Stockpile)) WriteClass_MineSched_Results_Types_LocationTypes_StockpileCore((MineSched.Results.Types.LocationTypes.Stockpile)value);
				id = index_MineSched_Results_Types_LocationTypes_Location.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Reference writer for location activity date ranges, keyed on the
		/// LocationActivityDateRange index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange(MineSched.Results.Types.ActivityTypes.LocationActivityDateRange value, System.IO.BinaryWriter dataWriter) {
			uint id;
			if (value == null) id = 0;
			else if (index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.ContainsKey(value)) id = index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(value);
			else { 
				var valueType = value.GetType();
				if (valueType == typeof(MineSched.Results.Types.ActivityTypes.LocationActivityDateRange)) WriteClass_MineSched_Results_Types_ActivityTypes_LocationActivityDateRangeCore(value);
				id = index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Get(value);
			}
			dataWriter.Write(id);
		}
		/// <summary>
		/// Registers the range in its own index and in the ActivityDateRange index that group
		/// ranges also use, then serializes it.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ActivityTypes_LocationActivityDateRangeCore(MineSched.Results.Types.ActivityTypes.LocationActivityDateRange value) {
			var newId = (uint)(index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Count + 1);
			index_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Add(newId, value);
			// Takes the next ActivityDateRange number after any group or location ranges already
			// registered; with one group range present, the first location range gets
			// ActivityDateRange id 2.
			index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Add((uint)(index_MineSched_Results_Types_ActivityTypes_ActivityDateRange.Count + 1), value);
			writer_MineSched_Results_Types_ActivityTypes_LocationActivityDateRange.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ActivityTypes.LocationActivityDateRange));
		}
	}
}
