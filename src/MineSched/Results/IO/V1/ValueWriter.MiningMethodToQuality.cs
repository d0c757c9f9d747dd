/*
 * Writes object references for mining-method, resource, material, location, spatial, period and
 * table result types into a binary stream, so that each object's body is written once and every
 * reference to it is a uint number. Each type has a pair of methods: the one that takes a
 * BinaryWriter writes the reference number, with 0 for null, and the first time it sees an object
 * it branches on the exact runtime type to a Core method. The Core method gives the object the
 * next number, records it in its own index and in the indexes of its base types, hands it to that
 * type's writer, and counts it in streamFetcher. The index maps, the per-type writers and
 * streamFetcher are state shared by every call. The writers receive this instance, so references
 * they reach are numbered in the same maps. Numbering in each index starts at 1, which leaves 0
 * free to mean null.
 */
namespace MineSched.Results.IO.V1 {
    using System;
    using System.IO;
    internal partial class ValueWriter {
        /// <summary>
        /// Registers and writes the body of a value whose exact type is MiningMethod. It takes no
        /// BinaryWriter because it writes no reference itself. The new number is the index's Count
        /// plus one. For example, with 4 entries already in the MiningMethod index (subtype Core
        /// methods such as PolygonMiningMethodCore add there too), this value becomes 5.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodCore(global::MineSched.Results.Types.MiningMethodTypes.MiningMethod value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1);
            // The value is registered before its writer runs. Any later reference to this same
            // value, including one reached while its own fields are written, then finds it through
            // ContainsKey and is written as this number instead of writing the body again.
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(index, value);
            // Only numbers registered through this exact-type Core go into the specific-type list.
            // MiningMethodWithElevationCore and PolygonMiningMethodCore add to the MiningMethod
            // index without touching it, so the list marks which MiningMethod numbers belong to
            // plain MiningMethod objects.
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add(index);
            // The type's writer receives this ValueWriter, so references held inside the value are
            // numbered in the same shared maps as everything else.
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Write(value, this);
            // Adds one to the item count for exactly this type. In the callers shown, Core runs
            // only for values that are not yet indexed, so each object is counted once.
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.MiningMethod));
        }
        /// <summary>
        /// Writes the enum as its underlying value cast to a 32-bit int, which BinaryWriter stores
        /// as four little-endian bytes. A value outside the declared members is written unchanged,
        /// because nothing checks it.
        /// </summary>
        public void WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(global::MineSched.Results.Types.MiningMethodTypes.MiningMethodElevation value, System.IO.BinaryWriter dataWriter) {
            dataWriter.Write((int)(value));
        }
        /// <summary>
        /// Writes a reference to a MiningMethodWithElevation or one of its subtypes as a uint. It
        /// writes 0 for null, the existing number for a value already seen, or a new number after
        /// the value's body has been written through the matching Core method.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation(global::MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation value, System.IO.BinaryWriter dataWriter) {
            uint index;
            // Null becomes 0. No registered value can have that number, because an empty index
            // gives Count plus one, which is 1, to its first entry.
            if ((value == null)) {
                index = 0;
            }
            else {
                // A value already registered, either directly or by a subtype's Core method, is
                // not written again. A shared or cyclic value therefore costs one body and then
                // four bytes for each reference to it.
                if (index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(value);
                }
                else {
                    // The branches compare the exact runtime type with ==, not with is. A
                    // PolygonMiningMethod therefore matches only its own branch, never the
                    // MiningMethodWithElevation branch, and at most one of these separate if
                    // blocks can run.
                    System.Type type = value.GetType();
                    // The value is cast to the subtype so that the Core method for that subtype
                    // registers it in the subtype's own index as well as in the shared base
                    // indexes.
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod))) {
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethodCore(((global::MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod)(value)));
                    }
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod))) {
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethodCore(((global::MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod)(value)));
                    }
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation))) {
                        // This branch runs only when the runtime type is exactly
                        // MiningMethodWithElevation. No cast is needed because the parameter
                        // already has that type.
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevationCore(value);
                    }
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod))) {
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethodCore(((global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod)(value)));
                    }
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod))) {
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethodCore(((global::MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod)(value)));
                    }
                    // Reads back the number that the Core method just placed in the
                    // MiningMethodWithElevation index. MiningMethodWithElevationCore and
                    // PolygonMiningMethodCore both add the value there. The number written comes
                    // from this index, not from the subtype's own index.
                    index = index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(value);
                }
            }
            // A reference is written in every case (null, reused or new), so each reference of
            // this type takes exactly four bytes in the surrounding data.
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers a value whose exact type is MiningMethodWithElevation in three places: its own
        /// index, its specific-type list and the base MiningMethod index. Each index gives it that
        /// index's next number, and then its body is written. For example, with 2 entries here and
        /// 6 in the MiningMethod index, the value becomes 3 in this index and 7 in the MiningMethod
        /// index.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevationCore(global::MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count + 1);
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(index, value);
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(index);
            // This number comes from the MiningMethod index's own count, so it usually differs
            // from the number the value has in the MiningMethodWithElevation index.
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
            writer_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
        }
        /// <summary>
        /// Writes a MiningResource reference the same way: 0 for null, the existing number if the
        /// value is already registered, and otherwise the number given by its Core method. The only
        /// branch is for the exact type MiningResource.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResource(global::MineSched.Results.Types.ResourceTypes.MiningResource value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_ResourceTypes_MiningResource.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    // An object of a derived runtime type matches no branch here, because the
                    // comparison is exact.
                    if ((type == typeof(global::MineSched.Results.Types.ResourceTypes.MiningResource))) {
                        WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCore(value);
                    }
                    // Reads back the number the Core method just assigned. For example, the first
                    // MiningResource written gets 1.
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Gives a MiningResource the next number in its own index and in the Resource index, so it
        /// is listed under both types before its body is written.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCore(global::MineSched.Results.Types.ResourceTypes.MiningResource value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_ResourceTypes_MiningResource.Count + 1);
            index_MineSched_Results_Types_ResourceTypes_MiningResource.Add(index, value);
            // The Resource number counts every entry already in that index. For example, with 2
            // MiningResources and 7 entries of any kind in the Resource index, a new
            // MiningResource becomes MiningResource 3 and Resource 8.
            index_MineSched_Results_Types_ResourceTypes_Resource.Add((uint)(index_MineSched_Results_Types_ResourceTypes_Resource.Count + 1), value);
            writer_MineSched_Results_Types_ResourceTypes_MiningResource.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.MiningResource));
        }
        /// <summary>
        /// Writes a MiningResourceCapacity reference: 0 for null, an existing number, or a new one
        /// after the body is written once through the Core method.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity(global::MineSched.Results.Types.ResourceTypes.MiningResourceCapacity value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceCapacity))) {
                        WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacityCore(value);
                    }
                    // The number written is the one from the MiningResourceCapacity index, not the
                    // one from the ResourceCapacity index.
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value in its own index and in the ResourceCapacity index, each with that
        /// index's Count plus one, and then writes its body and counts it.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacityCore(global::MineSched.Results.Types.ResourceTypes.MiningResourceCapacity value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Count + 1);
            index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Add(index, value);
            // The ResourceCapacity index grows together with every MiningResourceCapacity written,
            // so its count includes these entries as well as entries of any other kind added
            // there.
            index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Add((uint)(index_MineSched_Results_Types_ResourceTypes_ResourceCapacity.Count + 1), value);
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
        }
        /// <summary>
        /// Writes a MiningResourceMaximumRate reference as a uint, with 0 for null and one body
        /// written for each distinct value.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate(global::MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate))) {
                        WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRateCore(value);
                    }
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value only in its own index, with no base-type index. For example, the
        /// third MiningResourceMaximumRate written gets 3.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRateCore(global::MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Count + 1);
            index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Add(index, value);
            // The value is registered before its writer runs, so a reference back to it reached
            // during the write comes out as its number and does not repeat the body.
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
        }
        /// <summary>
        /// Writes a MiningResourceWorkingTime reference: 0 for null, an existing number, or a new
        /// number after the first write of its body.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime(global::MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime))) {
                        WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTimeCore(value);
                    }
                    index = index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value only in its own index, writes its body through the type's writer,
        /// and counts one more item of this type.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTimeCore(global::MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Count + 1);
            index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Add(index, value);
            writer_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
        }
        /// <summary>
        /// Writes a NumericUserParameter reference. The single branch handles only the exact type,
        /// and the number written comes from the NumericUserParameter index.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(global::MineSched.Results.Types.MaterialTypes.NumericUserParameter value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.MaterialTypes.NumericUserParameter))) {
                        WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameterCore(value);
                    }
                    index = index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value in its own index and also in the MaterialMeasure and Measure
        /// indexes, each with its own next number, so one object gets three separate numbers.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MaterialTypes_NumericUserParameterCore(global::MineSched.Results.Types.MaterialTypes.NumericUserParameter value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Count + 1);
            index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Add(index, value);
            index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_MaterialMeasure.Count + 1), value);
            // For example, if the Measure index already holds 10 entries and MaterialMeasure holds
            // 4, this value becomes Measure 11 and MaterialMeasure 5, and keeps its separate
            // NumericUserParameter number.
            index_MineSched_Results_Types_MaterialTypes_Measure.Add((uint)(index_MineSched_Results_Types_MaterialTypes_Measure.Count + 1), value);
            writer_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MaterialTypes.NumericUserParameter));
        }
        /// <summary>
        /// Writes a Period reference: 0 for null, an existing number for a Period already indexed,
        /// or a new number after the body is written once.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_Period(global::MineSched.Results.Types.Period value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_Period.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_Period.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.Period))) {
                        WriteClass_MineSched_Results_Types_PeriodCore(value);
                    }
                    index = index_MineSched_Results_Types_Period.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the Period in its own index only, then writes its body and counts it. Numbers
        /// start at 1 and grow by one for each new Period.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_PeriodCore(global::MineSched.Results.Types.Period value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_Period.Count + 1);
            index_MineSched_Results_Types_Period.Add(index, value);
            writer_MineSched_Results_Types_Period.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.Period));
        }
        /// <summary>
        /// Writes a PeriodTable reference as a uint, with 0 for null and one body written for each
        /// distinct table.
        /// </summary>
        public void WriteClass_MineSched_Results_Tables_Implementation_PeriodTable(global::MineSched.Results.Tables.Implementation.PeriodTable value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Tables_Implementation_PeriodTable.ContainsKey(value)) {
                    index = index_MineSched_Results_Tables_Implementation_PeriodTable.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Tables.Implementation.PeriodTable))) {
                        WriteClass_MineSched_Results_Tables_Implementation_PeriodTableCore(value);
                    }
                    index = index_MineSched_Results_Tables_Implementation_PeriodTable.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the table before its writer runs. A reference back to the same table reached
        /// during the write then finds its number instead of writing the table again.
        /// </summary>
        public void WriteClass_MineSched_Results_Tables_Implementation_PeriodTableCore(global::MineSched.Results.Tables.Implementation.PeriodTable value) {
            uint index;
            index = (uint)(index_MineSched_Results_Tables_Implementation_PeriodTable.Count + 1);
            index_MineSched_Results_Tables_Implementation_PeriodTable.Add(index, value);
            writer_MineSched_Results_Tables_Implementation_PeriodTable.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Tables.Implementation.PeriodTable));
        }
        /// <summary>
        /// Writes a Point reference: 0 for null, otherwise the Point's number, and the body is
        /// written only the first time a Point is seen.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_Point(global::MineSched.Results.Types.SpatialTypes.Point value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_SpatialTypes_Point.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_SpatialTypes_Point.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.SpatialTypes.Point))) {
                        WriteClass_MineSched_Results_Types_SpatialTypes_PointCore(value);
                    }
                    index = index_MineSched_Results_Types_SpatialTypes_Point.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the Point in its own index only. For example, the first Point written gets 1
        /// and the second distinct one gets 2.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_PointCore(global::MineSched.Results.Types.SpatialTypes.Point value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_SpatialTypes_Point.Count + 1);
            index_MineSched_Results_Types_SpatialTypes_Point.Add(index, value);
            writer_MineSched_Results_Types_SpatialTypes_Point.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.SpatialTypes.Point));
        }
        /// <summary>
        /// Writes a Polygon reference with the same rules: null becomes 0, a Polygon already
        /// indexed reuses its number, and a new one is written through its Core method.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_Polygon(global::MineSched.Results.Types.SpatialTypes.Polygon value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_SpatialTypes_Polygon.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_SpatialTypes_Polygon.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.SpatialTypes.Polygon))) {
                        WriteClass_MineSched_Results_Types_SpatialTypes_PolygonCore(value);
                    }
                    index = index_MineSched_Results_Types_SpatialTypes_Polygon.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the Polygon in its own index only, then writes its body and counts one Polygon
        /// item.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_PolygonCore(global::MineSched.Results.Types.SpatialTypes.Polygon value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_SpatialTypes_Polygon.Count + 1);
            index_MineSched_Results_Types_SpatialTypes_Polygon.Add(index, value);
            writer_MineSched_Results_Types_SpatialTypes_Polygon.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.SpatialTypes.Polygon));
        }
        /// <summary>
        /// Writes a PolygonMiningMethod reference. The number comes from the PolygonMiningMethod
        /// index, even though the Core method also gives the value numbers in two base indexes.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod(global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod))) {
                        WriteClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethodCore(value);
                    }
                    index = index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value in its own index and in the MiningMethod and
        /// MiningMethodWithElevation indexes, but not in any specific-type list. Its number in the
        /// WithElevation index is what the MiningMethodWithElevation reference writer reads back
        /// for it.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethodCore(global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Count + 1);
            index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Add(index, value);
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
            // For example, with 5 entries in the MiningMethodWithElevation index, this value
            // becomes 6 there. A MiningMethodWithElevation reference to it writes 6, while a
            // PolygonMiningMethod reference writes its own-index number.
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count + 1), value);
            writer_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
        }
        /// <summary>
        /// Writes a PolygonSubset reference: 0 for null, an existing number, or a new number after
        /// its Core method writes the body.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset(global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset))) {
                        WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetCore(value);
                    }
                    index = index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the subset in its own index and in the BlockSubset index, each with that
        /// index's next number, and then writes and counts it.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubsetCore(global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Count + 1);
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Add(index, value);
            // The BlockSubset number is counted separately. For example, with 3 entries already
            // there, this subset becomes BlockSubset 4 whatever its PolygonSubset number is.
            index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Add((uint)(index_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset.Count + 1), value);
            writer_MineSched_Results_Types_LocationTypes_SubsetTypes_PolygonSubset.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.SubsetTypes.PolygonSubset));
        }
        /// <summary>
        /// Writes a Polyhedron reference as a uint, with 0 for null and one body written for each
        /// distinct Polyhedron.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_Polyhedron(global::MineSched.Results.Types.SpatialTypes.Polyhedron value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_SpatialTypes_Polyhedron.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_SpatialTypes_Polyhedron.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.SpatialTypes.Polyhedron))) {
                        WriteClass_MineSched_Results_Types_SpatialTypes_PolyhedronCore(value);
                    }
                    index = index_MineSched_Results_Types_SpatialTypes_Polyhedron.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the Polyhedron in its own index only, before its writer runs, so any reference
        /// back to it during the write is written as this number.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_SpatialTypes_PolyhedronCore(global::MineSched.Results.Types.SpatialTypes.Polyhedron value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_SpatialTypes_Polyhedron.Count + 1);
            index_MineSched_Results_Types_SpatialTypes_Polyhedron.Add(index, value);
            writer_MineSched_Results_Types_SpatialTypes_Polyhedron.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.SpatialTypes.Polyhedron));
        }
        /// <summary>
        /// Writes a PrecedenceTable reference: 0 for null, the table's number if it is already
        /// indexed, and otherwise a new number after the first write.
        /// </summary>
        public void WriteClass_MineSched_Results_Tables_Implementation_PrecedenceTable(global::MineSched.Results.Tables.Implementation.PrecedenceTable value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Tables_Implementation_PrecedenceTable.ContainsKey(value)) {
                    index = index_MineSched_Results_Tables_Implementation_PrecedenceTable.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Tables.Implementation.PrecedenceTable))) {
                        WriteClass_MineSched_Results_Tables_Implementation_PrecedenceTableCore(value);
                    }
                    index = index_MineSched_Results_Tables_Implementation_PrecedenceTable.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the table in its own index only, writes its body through the type's writer,
        /// and counts one PrecedenceTable item.
        /// </summary>
        public void WriteClass_MineSched_Results_Tables_Implementation_PrecedenceTableCore(global::MineSched.Results.Tables.Implementation.PrecedenceTable value) {
            uint index;
            index = (uint)(index_MineSched_Results_Tables_Implementation_PrecedenceTable.Count + 1);
            index_MineSched_Results_Tables_Implementation_PrecedenceTable.Add(index, value);
            writer_MineSched_Results_Tables_Implementation_PrecedenceTable.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Tables.Implementation.PrecedenceTable));
        }
        /// <summary>
        /// Writes a Process reference. The single branch handles only the exact type Process, and
        /// the number written is the one from the Process index.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_Process(global::MineSched.Results.Types.LocationTypes.Process value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_LocationTypes_Process.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_LocationTypes_Process.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.LocationTypes.Process))) {
                        WriteClass_MineSched_Results_Types_LocationTypes_ProcessCore(value);
                    }
                    index = index_MineSched_Results_Types_LocationTypes_Process.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the Process in its own index and in the Location index, so it gets a Process
        /// number and a separate Location number.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProcessCore(global::MineSched.Results.Types.LocationTypes.Process value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_LocationTypes_Process.Count + 1);
            index_MineSched_Results_Types_LocationTypes_Process.Add(index, value);
            // The Location index is also filled by ProductionLocationCore, so its count mixes both
            // kinds. For example, after 2 Processes and 3 ProductionLocations, the next Process
            // becomes Location 6.
            index_MineSched_Results_Types_LocationTypes_Location.Add((uint)(index_MineSched_Results_Types_LocationTypes_Location.Count + 1), value);
            writer_MineSched_Results_Types_LocationTypes_Process.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.Process));
        }
        /// <summary>
        /// Writes a ProcessFactor reference: 0 for null, an existing number, or a new number after
        /// the body is written once.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProcessFactor(global::MineSched.Results.Types.LocationTypes.ProcessFactor value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_LocationTypes_ProcessFactor.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_LocationTypes_ProcessFactor.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.LocationTypes.ProcessFactor))) {
                        WriteClass_MineSched_Results_Types_LocationTypes_ProcessFactorCore(value);
                    }
                    index = index_MineSched_Results_Types_LocationTypes_ProcessFactor.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the ProcessFactor in its own index only, then writes its body and counts it.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProcessFactorCore(global::MineSched.Results.Types.LocationTypes.ProcessFactor value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_LocationTypes_ProcessFactor.Count + 1);
            index_MineSched_Results_Types_LocationTypes_ProcessFactor.Add(index, value);
            writer_MineSched_Results_Types_LocationTypes_ProcessFactor.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.ProcessFactor));
        }
        /// <summary>
        /// Writes a ProcessMaximumRate reference as a uint, with 0 for null and one body written
        /// for each distinct value.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRate(global::MineSched.Results.Types.LocationTypes.ProcessMaximumRate value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.LocationTypes.ProcessMaximumRate))) {
                        WriteClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRateCore(value);
                    }
                    index = index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value in its own index only. For example, the first ProcessMaximumRate
        /// written gets 1.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRateCore(global::MineSched.Results.Types.LocationTypes.ProcessMaximumRate value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Count + 1);
            index_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Add(index, value);
            writer_MineSched_Results_Types_LocationTypes_ProcessMaximumRate.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.ProcessMaximumRate));
        }
        /// <summary>
        /// Writes a ProductionLocation reference. The number written comes from the
        /// ProductionLocation index, even though the value is also numbered in three base indexes.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocation(global::MineSched.Results.Types.LocationTypes.ProductionLocation value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_LocationTypes_ProductionLocation.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    if ((type == typeof(global::MineSched.Results.Types.LocationTypes.ProductionLocation))) {
                        WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocationCore(value);
                    }
                    index = index_MineSched_Results_Types_LocationTypes_ProductionLocation.Get(value);
                }
            }
            dataWriter.Write(index);
        }
        /// <summary>
        /// Registers the value in four indexes (ProductionLocation, Location, MiningLocation and
        /// SpatialLocation), each with that index's own next number, before its body is written.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocationCore(global::MineSched.Results.Types.LocationTypes.ProductionLocation value) {
            uint index;
            index = (uint)(index_MineSched_Results_Types_LocationTypes_ProductionLocation.Count + 1);
            index_MineSched_Results_Types_LocationTypes_ProductionLocation.Add(index, value);
            index_MineSched_Results_Types_LocationTypes_Location.Add((uint)(index_MineSched_Results_Types_LocationTypes_Location.Count + 1), value);
            index_MineSched_Results_Types_LocationTypes_MiningLocation.Add((uint)(index_MineSched_Results_Types_LocationTypes_MiningLocation.Count + 1), value);
            // Each base number is independent of the others. For example, with Location holding 5
            // entries, MiningLocation 2 and SpatialLocation 0, this value becomes 6, 3 and 1 in
            // them.
            index_MineSched_Results_Types_LocationTypes_SpatialLocation.Add((uint)(index_MineSched_Results_Types_LocationTypes_SpatialLocation.Count + 1), value);
            writer_MineSched_Results_Types_LocationTypes_ProductionLocation.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(global::MineSched.Results.Types.LocationTypes.ProductionLocation));
        }
        /// <summary>
        /// Writes a Quality reference. A new value is dispatched on its exact runtime type to
        /// either the AncillaryActivityMeasure Core or the Quality Core.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MaterialTypes_Quality(global::MineSched.Results.Types.MaterialTypes.Quality value, System.IO.BinaryWriter dataWriter) {
            uint index;
            if ((value == null)) {
                index = 0;
            }
            else {
                if (index_MineSched_Results_Types_MaterialTypes_Quality.ContainsKey(value)) {
                    index = index_MineSched_Results_Types_MaterialTypes_Quality.Get(value);
                }
                else {
                    System.Type type = value.GetType();
                    // An AncillaryActivityMeasure goes to its own Core method through a cast. The
                    // Get that follows relies on that method having added the value to the Quality
                    // index.
                    if ((type == typeof(global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure))) {
                        WriteClass_MineSched_Results_Types_MaterialTypes_AncillaryActivityMeasureCore(((global::MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure)(value)));
                    }
                    if ((type == typeof(global::MineSched.Results.Types.MaterialTypes.Quality))) {
                        WriteClass_MineSched_Results_Types_MaterialTypes_QualityCore(value);
                    }
                    // Reads back the value's number in the Quality index. This is the number
                    // written, whichever Core method registered it.
                    index = index_MineSched_Results_Types_MaterialTypes_Quality.Get(value);
                }
            }
            // As in every writer here, the four-byte reference is written last, after any body the
            // value needed has been written through its type's writer.
            dataWriter.Write(index);
        }
    }
}
