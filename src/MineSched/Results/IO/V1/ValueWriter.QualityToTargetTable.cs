/*
 * Writes scheduling result objects by reference. Each public entry method puts a four-byte
 * unsigned reference number into the caller's BinaryWriter, using 0 for null. When an object is
 * met for the first time, it gets the next number in its type's index and a per-type writer writes
 * its fields. The entry methods choose a Core method by the object's exact runtime type. The Core
 * methods assign numbers, add the object to the indexes of the base types it is also known under,
 * pass it to its writer together with this ValueWriter, and then raise the item count for that
 * type in streamFetcher. All methods share the index and writer fields of the partial class, so an
 * object already in an index is not written again through that index's entry method, and numbering
 * in each index starts at 1 independently of the others.
 */
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Results.Types.TargetTypes;
using System.IO;

namespace MineSched.Results.IO.V1
{
	partial class ValueWriter
	{
		/// <summary>
		/// Registers a Quality under three indexes, each numbering it at its own Count+1. For
		/// example, if the MaterialMeasure and Measure indexes already hold two StandardMeasures
		/// and the Quality index is empty, this Quality gets 1 in the Quality index but 3 in the
		/// other two.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_QualityCore(MineSched.Results.Types.MaterialTypes.Quality value)
		{
			// Count+1 makes the first number 1, which keeps 0 free as the null marker that the
			// entry methods write.
			uint index = (uint)(index_MineSched_Results_Types_MaterialTypes_Quality.Count+1);
			this.index_MineSched_Results_Types_MaterialTypes_Quality.Add(index, value);
			// Adds the number to the list of Quality-index numbers held by objects written through
			// this exact-type Core method.
			this.specificTypeIndex_MineSched_Results_Types_MaterialTypes_Quality.Add(index);
			this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count+1), value);
			this.index_MineSched_Results_Types_MaterialTypes_Measure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_Measure.Count+1), value);
			// The index entries are added before the fields are written. If writing the fields
			// reaches this same object again through this ValueWriter, an entry method's
			// ContainsKey check finds it and writes its number instead of calling this method a
			// second time.
			this.writer_MineSched_Results_Types_MaterialTypes_Quality.Write(value, this);
			// The count goes up only after the writer returns, and it is keyed by the exact type,
			// not by the base types it was registered under above.
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.Quality));
		}
		/// <summary>
		/// Writes the reference number for a QualityTarget. It writes 0 for null, the stored number
		/// if the object is already indexed, and otherwise the number assigned by writing the
		/// object now.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_TargetTypes_QualityTarget(MineSched.Results.Types.TargetTypes.QualityTarget value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_TargetTypes_QualityTarget.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(value);
			else
			{
				// The dispatch compares exact types with ==, so only an object whose runtime type
				// is exactly QualityTarget is written here. The lookup below expects that Core
				// call to have added it to the index.
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.TargetTypes.QualityTarget))
					WriteClass_MineSched_Results_Types_TargetTypes_QualityTargetCore(value);
				referenceNumber = index_MineSched_Results_Types_TargetTypes_QualityTarget.Get(value);
			}
			// BinaryWriter writes the uint as four little-endian bytes, whichever branch produced
			// it.
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Numbers the QualityTarget in its own index and in the Target index, so that the Target
		/// entry method can later find it there without writing it again.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_TargetTypes_QualityTargetCore(MineSched.Results.Types.TargetTypes.QualityTarget value)
		{
			uint index = (uint)(index_MineSched_Results_Types_TargetTypes_QualityTarget.Count+1);
			this.index_MineSched_Results_Types_TargetTypes_QualityTarget.Add(index, value);
			// The Target number comes from the Target index's own count, so it can differ from the
			// QualityTarget number. For example, after one RatioTarget has been written, the first
			// QualityTarget is 1 in its own index but 2 in the Target index.
			this.index_MineSched_Results_Types_TargetTypes_Target.Add((uint)(index_MineSched_Results_Types_TargetTypes_Target.Count+1), value);
			this.writer_MineSched_Results_Types_TargetTypes_QualityTarget.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.TargetTypes.QualityTarget));
		}
		/// <summary>
		/// Writes the reference number for a Quantity, writing the Quantity through its Core method
		/// the first time it is seen.
		/// </summary>
		public void WriteClass_MineSched_Results_Helpers_Material_Quantity(MineSched.Results.Helpers.Material.Quantity value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Helpers_Material_Quantity.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Helpers_Material_Quantity.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Helpers.Material.Quantity))
					WriteClass_MineSched_Results_Helpers_Material_QuantityCore(value);
				referenceNumber = index_MineSched_Results_Helpers_Material_Quantity.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A Quantity is registered only under its own index, with no base-type or specific-type
		/// entry.
		/// </summary>
		public void WriteClass_MineSched_Results_Helpers_Material_QuantityCore(MineSched.Results.Helpers.Material.Quantity value)
		{
			uint index = (uint)(index_MineSched_Results_Helpers_Material_Quantity.Count+1);
			this.index_MineSched_Results_Helpers_Material_Quantity.Add(index, value);
			this.writer_MineSched_Results_Helpers_Material_Quantity.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Helpers.Material.Quantity));
		}
		/// <summary>
		/// Writes the reference number for a RatioTarget. The null and repeat handling works the
		/// same way as for QualityTarget.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_TargetTypes_RatioTarget(MineSched.Results.Types.TargetTypes.RatioTarget value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_TargetTypes_RatioTarget.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.TargetTypes.RatioTarget))
					WriteClass_MineSched_Results_Types_TargetTypes_RatioTargetCore(value);
				referenceNumber = index_MineSched_Results_Types_TargetTypes_RatioTarget.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Numbers the RatioTarget in its own index and in the Target index. It shares the Target
		/// numbering with QualityTarget, so the two kinds interleave there in the order they are
		/// first written.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_TargetTypes_RatioTargetCore(MineSched.Results.Types.TargetTypes.RatioTarget value)
		{
			uint index = (uint)(index_MineSched_Results_Types_TargetTypes_RatioTarget.Count+1);
			this.index_MineSched_Results_Types_TargetTypes_RatioTarget.Add(index, value);
			this.index_MineSched_Results_Types_TargetTypes_Target.Add((uint)(index_MineSched_Results_Types_TargetTypes_Target.Count+1), value);
			this.writer_MineSched_Results_Types_TargetTypes_RatioTarget.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.TargetTypes.RatioTarget));
		}
		/// <summary>
		/// Resource has no exact-type branch of its own. Only AncillaryActivityResource and
		/// MiningResource objects are written here, through the Core methods of those types, and
		/// the number is then read from the Resource index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ResourceTypes_Resource(MineSched.Results.Types.ResourceTypes.Resource value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_ResourceTypes_Resource.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_Resource.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ResourceTypes.AncillaryActivityResource))
					WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCore((MineSched.Results.Types.ResourceTypes.AncillaryActivityResource)value);
				if (type == typeof(MineSched.Results.Types.ResourceTypes.MiningResource))
					WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCore((MineSched.Results.Types.ResourceTypes.MiningResource)value);
				// This lookup expects the subtype Core method to have added the object to the
				// Resource index.
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_Resource.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Unlike Resource, a plain ResourceCapacity has its own branch besides the two subtype
		/// branches. Because each comparison is an exact type match, at most one branch runs for a
		/// given object.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ResourceTypes_ResourceCapacity(MineSched.Results.Types.ResourceTypes.ResourceCapacity value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity))
					WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacityCore((MineSched.Results.Types.ResourceTypes.AncillaryActivityResourceCapacity)value);
				if (type == typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity))
					WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacityCore((MineSched.Results.Types.ResourceTypes.MiningResourceCapacity)value);
				if (type == typeof(MineSched.Results.Types.ResourceTypes.ResourceCapacity))
					WriteClass_MineSched_Results_Types_ResourceTypes_ResourceCapacityCore(value);
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Writes a ResourceCapacity whose exact type is ResourceCapacity, giving it the next
		/// number in the ResourceCapacity index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ResourceTypes_ResourceCapacityCore(MineSched.Results.Types.ResourceTypes.ResourceCapacity value)
		{
			uint index = (uint)(index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Count+1);
			this.index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(index, value);
			// Adds the number to the ResourceCapacity specific-type list, which marks it as
			// written by this exact-type Core method rather than by a subtype's Core method.
			this.specificTypeIndex_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add(index);
			this.writer_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ResourceTypes.ResourceCapacity));
		}
		/// <summary>
		/// Writes the reference number for a ResourceTable, writing the whole table through its
		/// writer the first time it is seen.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_ResourceTable(MineSched.Results.Tables.Implementation.ResourceTable value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Tables_Implementation_ResourceTable.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Tables_Implementation_ResourceTable.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.ResourceTable))
					WriteClass_MineSched_Results_Tables_Implementation_ResourceTableCore(value);
				referenceNumber = index_MineSched_Results_Tables_Implementation_ResourceTable.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A ResourceTable is registered only under its own index. Its writer receives this
		/// ValueWriter, so references inside the table go through the same indexes.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_ResourceTableCore(MineSched.Results.Tables.Implementation.ResourceTable value)
		{
			uint index = (uint)(index_MineSched_Results_Tables_Implementation_ResourceTable.Count+1);
			this.index_MineSched_Results_Tables_Implementation_ResourceTable.Add(index, value);
			this.writer_MineSched_Results_Tables_Implementation_ResourceTable.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.ResourceTable));
		}
		/// <summary>
		/// Writes the reference number for a ResourceWorkingTime, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime(MineSched.Results.Types.ResourceTypes.ResourceWorkingTime value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.ResourceTypes.ResourceWorkingTime))
					WriteClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTimeCore(value);
				referenceNumber = index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a ResourceWorkingTime under its own index only, then writes its fields and
		/// counts it.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTimeCore(MineSched.Results.Types.ResourceTypes.ResourceWorkingTime value)
		{
			uint index = (uint)(index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Count+1);
			this.index_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Add(index, value);
			this.writer_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.ResourceTypes.ResourceWorkingTime));
		}
		/// <summary>
		/// Writes the reference number for a SlopingFacesMiningMethod. An object already numbered
		/// through the SolidsMiningMethod entry method is found here as well, because the Core
		/// method fills this index too.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod))
					WriteClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethodCore(value);
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a SlopingFacesMiningMethod under its own index and under the MiningMethod and
		/// SolidsMiningMethod indexes, numbering it at each index's own Count+1.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethodCore(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod value)
		{
			uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Count+1);
			this.index_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Add(index, value);
			this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count+1), value);
			// The entry in the SolidsMiningMethod index is what lets the SolidsMiningMethod entry
			// method resolve a SlopingFacesMiningMethod. This method does not add to the
			// SolidsMiningMethod specific-type list.
			this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Count+1), value);
			this.writer_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethod.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod));
		}
		/// <summary>
		/// Writes the reference number for a SolidShape, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(MineSched.Results.Types.SpatialTypes.SolidShape value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_SpatialTypes_SolidShape.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_SpatialTypes_SolidShape.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.SpatialTypes.SolidShape))
					WriteClass_MineSched_Results_Types_SpatialTypes_SolidShapeCore(value);
				referenceNumber = index_MineSched_Results_Types_SpatialTypes_SolidShape.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A SolidShape is registered only under its own index before its fields are written.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_SpatialTypes_SolidShapeCore(MineSched.Results.Types.SpatialTypes.SolidShape value)
		{
			uint index = (uint)(index_MineSched_Results_Types_SpatialTypes_SolidShape.Count+1);
			this.index_MineSched_Results_Types_SpatialTypes_SolidShape.Add(index, value);
			this.writer_MineSched_Results_Types_SpatialTypes_SolidShape.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.SpatialTypes.SolidShape));
		}
		/// <summary>
		/// Handles two types. A SlopingFacesMiningMethod goes to its own Core method, which also
		/// numbers it in the SolidsMiningMethod index, and a plain SolidsMiningMethod goes to the
		/// Core method below. Either way a number is left in this index for the lookup.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod))
					WriteClass_MineSched_Results_Types_MiningMethodTypes_SlopingFacesMiningMethodCore((MineSched.Results.Types.MiningMethodTypes.SlopingFacesMiningMethod)value);
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod))
					WriteClass_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethodCore(value);
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a SolidsMiningMethod whose exact type is SolidsMiningMethod, sharing the
		/// SolidsMiningMethod index with SlopingFacesMiningMethod objects.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethodCore(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod value)
		{
			uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Count+1);
			this.index_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add(index, value);
			// For example, writing a SlopingFacesMiningMethod and then a SolidsMiningMethod leaves
			// 1 and 2 in the SolidsMiningMethod index but only 2 in this list.
			this.specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Add(index);
			// A plain SolidsMiningMethod is added to the MiningMethod index as well, but to no
			// other base index.
			this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count+1), value);
			this.writer_MineSched_Results_Types_MiningMethodTypes_SolidsMiningMethod.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.SolidsMiningMethod));
		}
		/// <summary>
		/// Writes the reference number for a SolidSubset, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset))
					WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetCore(value);
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a SolidSubset under its own index and under the BlockSubset index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubsetCore(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset value)
		{
			uint index = (uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Count+1);
			this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Add(index, value);
			// The BlockSubset number is taken from that index's own count, not from the
			// SolidSubset number assigned above.
			this.index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add((uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count+1), value);
			this.writer_MineSched_Results_Types_LocationTypes_SubsetTypes_SolidSubset.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.SubsetTypes.SolidSubset));
		}
		/// <summary>
		/// SpatialLocation has no exact-type branch. Only DevelopmentLocation, FillLocation and
		/// ProductionLocation objects are written here, each through its own Core method, and the
		/// number is then read from the SpatialLocation index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocation(MineSched.Results.Types.LocationTypes.SpatialLocation value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_LocationTypes_SpatialLocation.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.DevelopmentLocation))
					WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocationCore((MineSched.Results.Types.LocationTypes.DevelopmentLocation)value);
				if (type == typeof(MineSched.Results.Types.LocationTypes.FillLocation))
					WriteClass_MineSched_Results_Types_LocationTypes_FillLocationCore((MineSched.Results.Types.LocationTypes.FillLocation)value);
				if (type == typeof(MineSched.Results.Types.LocationTypes.ProductionLocation))
					WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocationCore((MineSched.Results.Types.LocationTypes.ProductionLocation)value);
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SpatialLocation.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Writes the reference number for a SpatialLocationDescription, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(MineSched.Results.Types.LocationTypes.SpatialLocationDescription value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.SpatialLocationDescription))
					WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescriptionCore(value);
				referenceNumber = index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A SpatialLocationDescription is registered only under its own index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescriptionCore(MineSched.Results.Types.LocationTypes.SpatialLocationDescription value)
		{
			uint index = (uint)(index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Count+1);
			this.index_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Add(index, value);
			this.writer_MineSched_Results_Types_LocationTypes_SpatialLocationDescription.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.SpatialLocationDescription));
		}
		/// <summary>
		/// Writes the reference number for a StandardMeasure, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasure(MineSched.Results.Types.MaterialTypes.StandardMeasure value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_MaterialTypes_StandardMeasure.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure))
					WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasureCore(value);
				referenceNumber = index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a StandardMeasure under its own index and under the MaterialMeasure and
		/// Measure indexes, which it shares with Quality.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialTypes_StandardMeasureCore(MineSched.Results.Types.MaterialTypes.StandardMeasure value)
		{
			uint index = (uint)(index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Count+1);
			this.index_MineSched_Results_Types_MaterialTypes_StandardMeasure.Add(index, value);
			// Because Quality and StandardMeasure both take numbers from the MaterialMeasure and
			// Measure counts, the numbers there follow the order in which the two kinds are first
			// written.
			this.index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count+1), value);
			this.index_MineSched_Results_Types_MaterialTypes_Measure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_Measure.Count+1), value);
			this.writer_MineSched_Results_Types_MaterialTypes_StandardMeasure.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.StandardMeasure));
		}
		/// <summary>
		/// Writes the reference number for a StartingSockpileBalance, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance(MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance))
					WriteClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalanceCore(value);
				referenceNumber = index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A StartingSockpileBalance is registered only under its own index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalanceCore(MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance value)
		{
			uint index = (uint)(index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Count+1);
			this.index_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Add(index, value);
			this.writer_MineSched_Results_Types_MaterialMovementTypes_StartingSockpileBalance.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialMovementTypes.StartingSockpileBalance));
		}
		/// <summary>
		/// Writes the reference number for a Stockpile, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_Stockpile(MineSched.Results.Types.LocationTypes.Stockpile value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_LocationTypes_Stockpile.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_LocationTypes_Stockpile.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.LocationTypes.Stockpile))
					WriteClass_MineSched_Results_Types_LocationTypes_StockpileCore(value);
				referenceNumber = index_MineSched_Results_Types_LocationTypes_Stockpile.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a Stockpile under its own index and under the Location index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_LocationTypes_StockpileCore(MineSched.Results.Types.LocationTypes.Stockpile value)
		{
			uint index = (uint)(index_MineSched_Results_Types_LocationTypes_Stockpile.Count+1);
			this.index_MineSched_Results_Types_LocationTypes_Stockpile.Add(index, value);
			// The Location number comes from the Location index's own count, so it can differ from
			// the Stockpile number.
			this.index_MineSched_Results_Types_LocationTypes_Location.Add((uint)(index_MineSched_Results_Types_LocationTypes_Location.Count+1), value);
			this.writer_MineSched_Results_Types_LocationTypes_Stockpile.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.LocationTypes.Stockpile));
		}
		/// <summary>
		/// An enum is written by value as its int cast, in four bytes. It gets no reference number
		/// or index entry, so the null and repeat handling of the class methods does not apply.
		/// </summary>
		public void WriteEnum_MineSched_Results_Types_LocationTypes_StockpileVisibility(MineSched.Results.Types.LocationTypes.StockpileVisibility value, System.IO.BinaryWriter dataWriter)
		{
			dataWriter.Write((int)value);
		}
		/// <summary>
		/// Writes the reference number for a StopeMiningMethod, using 0 for null.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod))
					WriteClass_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethodCore(value);
				referenceNumber = index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Registers a StopeMiningMethod under its own index and under the MiningMethod index,
		/// which it shares with the solids mining methods.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethodCore(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod value)
		{
			uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Count+1);
			this.index_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Add(index, value);
			// The MiningMethod number comes from that index's own count. For example, after one
			// SolidsMiningMethod has been written, the first StopeMiningMethod gets 1 in its own
			// index but 2 in the MiningMethod index.
			this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count+1), value);
			this.writer_MineSched_Results_Types_MiningMethodTypes_StopeMiningMethod.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.StopeMiningMethod));
		}
		/// <summary>
		/// Target has no exact-type branch. A QualityTarget, RatioTarget or UserCalculationTarget
		/// is written through its own Core method, and the number is then read from the Target
		/// index.
		/// </summary>
		public void WriteClass_MineSched_Results_Types_TargetTypes_Target(MineSched.Results.Types.TargetTypes.Target value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Types_TargetTypes_Target.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Types_TargetTypes_Target.Get(value);
			else
			{
				// The branches use exact type matches, so a subtype of one of these three types
				// matches none of them.
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Types.TargetTypes.QualityTarget))
					WriteClass_MineSched_Results_Types_TargetTypes_QualityTargetCore((MineSched.Results.Types.TargetTypes.QualityTarget)value);
				if (type == typeof(MineSched.Results.Types.TargetTypes.RatioTarget))
					WriteClass_MineSched_Results_Types_TargetTypes_RatioTargetCore((MineSched.Results.Types.TargetTypes.RatioTarget)value);
				if (type == typeof(MineSched.Results.Types.TargetTypes.UserCalculationTarget))
					WriteClass_MineSched_Results_Types_TargetTypes_UserCalculationTargetCore((MineSched.Results.Types.TargetTypes.UserCalculationTarget)value);
				referenceNumber = index_MineSched_Results_Types_TargetTypes_Target.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// Writes the reference number for a TargetTable, writing the table through its writer the
		/// first time it is seen.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_TargetTable(MineSched.Results.Tables.Implementation.TargetTable value, System.IO.BinaryWriter dataWriter)
		{
			uint referenceNumber;
			if(value == null)
				referenceNumber = 0;
			else if(index_MineSched_Results_Tables_Implementation_TargetTable.ContainsKey(value))
				referenceNumber = index_MineSched_Results_Tables_Implementation_TargetTable.Get(value);
			else
			{
				var type = value.GetType();
				if (type == typeof(MineSched.Results.Tables.Implementation.TargetTable))
					WriteClass_MineSched_Results_Tables_Implementation_TargetTableCore(value);
				referenceNumber = index_MineSched_Results_Tables_Implementation_TargetTable.Get(value);
			}
			dataWriter.Write(referenceNumber);
		}
		/// <summary>
		/// A TargetTable is registered only under its own index. Its writer receives this
		/// ValueWriter, so targets inside the table share the Target numbering shown above.
		/// </summary>
		public void WriteClass_MineSched_Results_Tables_Implementation_TargetTableCore(MineSched.Results.Tables.Implementation.TargetTable value)
		{
			uint index = (uint)(index_MineSched_Results_Tables_Implementation_TargetTable.Count+1);
			this.index_MineSched_Results_Tables_Implementation_TargetTable.Add(index, value);
			this.writer_MineSched_Results_Tables_Implementation_TargetTable.Write(value, this);
			streamFetcher.IncrementItemCount(typeof(MineSched.Results.Tables.Implementation.TargetTable));
		}
	}
}
