/*
 * Serialises object references as per-type uint indices into a binary stream, writing each
 * distinct object's body only once. Each WriteClass method writes 0 for null. If that type's index
 * table already holds the object, it writes the recorded index. Otherwise it calls the matching
 * Core method when the runtime type is exactly the declared type. The Core method assigns the next
 * index, records the object, hands it to the type's dedicated writer along with this ValueWriter,
 * and bumps the per-type item count on streamFetcher. Enum values are written directly as 32-bit
 * integers.
 */
namespace MineSched.Results.IO.V1 {
    /// <summary>
    /// Writes reference-type and enum values to binary sources.
    /// </summary>
    internal partial class ValueWriter {
        /// <summary>
        /// Writes a 4-byte reference to a TextUserParameter into dataWriter; the body itself goes
        /// to the type's own writer, not to dataWriter. For example, with three parameters already
        /// recorded, a new one is stored as 4, and every later reference to it writes 4 again
        /// without serialising it again.
        /// </summary>
        public void WriteClass_MineSched_Results_Types_MaterialTypes_TextUserParameter(MineSched.Results.Types.MaterialTypes.TextUserParameter value , System.IO.BinaryWriter dataWriter) {
            uint index;
            if (value == null) {
                index = 0;
            }
            else if (index_MineSched_Results_Types_MaterialTypes_TextUserParameter.ContainsKey(value)) {
                index = index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Get(value);
            }
            else {
                System.Type typeOfValue = value.GetType();
                // Core is only reached on an exact type match; for any other runtime type nothing
                // is recorded here, and the index comes solely from the lookup below.
                if (typeOfValue == typeof(MineSched.Results.Types.MaterialTypes.TextUserParameter)) {
                    WriteClass_MineSched_Results_Types_MaterialTypes_TextUserParameterCore(value);
                }
                // Read back after Core so the value written is the index Core has just assigned.
                index = index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Get(value);
            }
            // BinaryWriter writes the uint as four little-endian bytes.
            dataWriter.Write(index);
            return;
        }
        public void WriteClass_MineSched_Results_Types_MaterialTypes_TextUserParameterCore(MineSched.Results.Types.MaterialTypes.TextUserParameter value) {
            // Indices start at 1 and grow with the table's size, which keeps 0 free to mean null;
            // an empty table yields 1.
            uint index = (uint)(index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Count + 1);
            // The object is registered before its body is written. If the body refers back to this
            // same object, the nested WriteClass call finds it in the table and writes its index
            // instead of serialising it again.
            index_MineSched_Results_Types_MaterialTypes_TextUserParameter.Add(index, value);
            writer_MineSched_Results_Types_MaterialTypes_TextUserParameter.Write(value, this);
            // Counts one more stored TextUserParameter for the stream; this happens once per
            // distinct object, not once per reference.
            streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.TextUserParameter));
            return;
        }
        public void WriteClass_MineSched_Results_Types_MaterialTypes_UserCalculation(MineSched.Results.Types.MaterialTypes.UserCalculation value , System.IO.BinaryWriter dataWriter) {
            uint index;
            if (value == null) {
                index = 0;
            }
            else if (index_MineSched_Results_Types_MaterialTypes_UserCalculation.ContainsKey(value)) {
                index = index_MineSched_Results_Types_MaterialTypes_UserCalculation.Get(value);
            }
            else {
                System.Type typeOfValue = value.GetType();
                if (typeOfValue == typeof(MineSched.Results.Types.MaterialTypes.UserCalculation)) {
                    WriteClass_MineSched_Results_Types_MaterialTypes_UserCalculationCore(value);
                }
                index = index_MineSched_Results_Types_MaterialTypes_UserCalculation.Get(value);
            }
            dataWriter.Write(index);
            return;
        }
        public void WriteClass_MineSched_Results_Types_MaterialTypes_UserCalculationCore(MineSched.Results.Types.MaterialTypes.UserCalculation value) {
            uint index = (uint)(index_MineSched_Results_Types_MaterialTypes_UserCalculation.Count + 1);
            index_MineSched_Results_Types_MaterialTypes_UserCalculation.Add(index, value);
            // Passes this ValueWriter so the type writer can reach the same index tables for
            // nested values.
            writer_MineSched_Results_Types_MaterialTypes_UserCalculation.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MaterialTypes.UserCalculation));
            return;
        }
        public void WriteClass_MineSched_Results_Types_TargetTypes_UserCalculationTarget(MineSched.Results.Types.TargetTypes.UserCalculationTarget value , System.IO.BinaryWriter dataWriter) {
            uint index;
            if (value == null) {
                index = 0;
            }
            else if (index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.ContainsKey(value)) {
                index = index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(value);
            }
            else {
                System.Type typeOfValue = value.GetType();
                if (typeOfValue == typeof(MineSched.Results.Types.TargetTypes.UserCalculationTarget)) {
                    WriteClass_MineSched_Results_Types_TargetTypes_UserCalculationTargetCore(value);
                }
                index = index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Get(value);
            }
            dataWriter.Write(index);
            return;
        }
        public void WriteClass_MineSched_Results_Types_TargetTypes_UserCalculationTargetCore(MineSched.Results.Types.TargetTypes.UserCalculationTarget value) {
            uint index = (uint)(index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Count + 1);
            index_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Add(index, value);
            // The target is also recorded in the Target table under that table's own next number,
            // which can differ from its UserCalculationTarget index. For example, with five
            // Targets and two UserCalculationTargets recorded, it becomes 3 in one table and 6 in
            // the other.
            index_MineSched_Results_Types_TargetTypes_Target.Add((uint)(index_MineSched_Results_Types_TargetTypes_Target.Count + 1), value);
            writer_MineSched_Results_Types_TargetTypes_UserCalculationTarget.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.TargetTypes.UserCalculationTarget));
            return;
        }
        public void WriteEnum_MineSched_Results_Types_MiningMethodTypes_VerticalDirection(MineSched.Results.Types.MiningMethodTypes.VerticalDirection value , System.IO.BinaryWriter dataWriter ){
            // Enums are written as their underlying value cast to int, four bytes, with no index
            // table because they are values rather than references.
            dataWriter.Write((int)value);
            return ;
        }
        public void WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(MineSched.Results.Types.MaterialTypes.WeightingType value , System.IO.BinaryWriter dataWriter ){
            dataWriter.Write((int)value);
            return ;
        }
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod value , System.IO.BinaryWriter dataWriter) {
            uint index;
            if (value == null) {
                index = 0;
            }
            else if (index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.ContainsKey(value)) {
                index = index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(value);
            }
            else {
                System.Type typeOfValue = value.GetType();
                if (typeOfValue == typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod)) {
                    WriteClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethodCore(value);
                }
                index = index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(value);
            }
            dataWriter.Write(index);
            return;
        }
        public void WriteClass_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethodCore(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod value) {
            uint index = (uint)(index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Count + 1);
            index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Add(index, value);
            // A WholeMiningMethod is also entered in the MiningMethod and
            // MiningMethodWithElevation tables before its body is written, each table numbering it
            // by its own Count + 1.
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethod.Count + 1), value);
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add((uint)(index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Count + 1), value);
            writer_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Write(value, this);
            streamFetcher.IncrementItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod));
            return;
        }
    }
}
