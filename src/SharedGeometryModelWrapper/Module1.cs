/*
 * Copies a single primitive value out of untyped variant storage into a destination pointer,
 * chosen by a type index or by a fixed-type overload. CopyIntoVisit maps indices 0 to 8 to one
 * operand type each and writes through the pointer kept in the visitor's first pointer-sized
 * field. Other indices go to the unrolled-end and sequence-end hooks instead. The Zr and Zs visit,
 * step and operand families and the Zo and Zp conversions take the same argument shapes but only
 * return false; AssignFromVariantZo is the one that returns true. The remaining helpers
 * reinterpret the first field of opaque structs, do pointer arithmetic, release objects, or derive
 * static doubles from other statics.
 */
using System;
using boost;
using boost.detail.variant;
using boost.mpl;
using std;

internal partial class Module1
{
    /// <summary>
    /// Dispatches on logical_which: indices 0 to 8 each pick one operand type, read storage as that
    /// type and store it through the destination pointer held in the visitor's first pointer-sized
    /// field. internal_which plays no part in the choice and is only passed along; sequence,
    /// typeSequence and unrolledTag are never read.
    /// </summary>
    internal unsafe static void CopyIntoVisit(int internal_which, int logical_which, copy_into* visitor, void* storage, SequenceArg sequence, RzHandle.has_fallback_type_ no_backup_flag, TypeSequence* typeSequence, UnrolledVisitorTag* unrolledTag)
    {
        // Each case returns by itself, so indices 0 to 8 never reach the trailing calls below; for
        // example, logical_which 3 copies four bytes and exits.
        switch (logical_which)
        {
            case 0:
                // The visitor's first field is read as a pointer to the destination. When that
                // pointer is null nothing is written and storage is not even read, so the call
                // does nothing.
                var boolTarget = *(bool**)visitor;
                if (boolTarget != null)
                {
                    *boolTarget = *(bool*)storage;
                }
                return;
            case 1:
                // Index 1 moves exactly one byte from storage to the destination.
                var byteTarget = *(byte**)visitor;
                if (byteTarget != null)
                {
                    *byteTarget = *(byte*)storage;
                }
                return;
            case 2:
                // Index 2 moves a two-byte short.
                var shortTarget = *(short**)visitor;
                if (shortTarget != null)
                {
                    *shortTarget = *(short*)storage;
                }
                return;
            case 3:
                // Index 3 moves a four-byte int.
                var intTarget = *(int**)visitor;
                if (intTarget != null)
                {
                    *intTarget = *(int*)storage;
                }
                return;
            case 4:
                // Index 4 uses the same int reinterpretation as index 3, so the 32-bit pattern is
                // moved bit for bit; a stored pattern of all ones arrives as -1 when read as int.
                var uintTarget = *(int**)visitor;
                if (uintTarget != null)
                {
                    *uintTarget = *(int*)storage;
                }
                return;
            case 5:
                // Index 5 moves a four-byte float as a value.
                var floatTarget = *(float**)visitor;
                if (floatTarget != null)
                {
                    *floatTarget = *(float*)storage;
                }
                return;
            case 6:
                // Index 6 moves an eight-byte double.
                var doubleTarget = *(double**)visitor;
                if (doubleTarget != null)
                {
                    *doubleTarget = *(double*)storage;
                }
                return;
            case 7:
                // Index 7 is not copied here. It is handed to gcz with a null type tag and level
                // 1, and no_backup_flag is passed on unchanged.
                gcz(internal_which, visitor, storage, null, no_backup_flag, 1);
                return;
            case 8:
                // Index 8 is read as a 64-bit long and fills eight bytes of the destination.
                var longTarget = *(long**)visitor;
                if (longTarget != null)
                {
                    *longTarget = *(long*)storage;
                }
                return;
        }
        // For 9 to 19 the unrolled-end hook runs once for each step from logical_which up to 19.
        // For example, 9 gives eleven calls and 19 gives one. Negative values and values above 19
        // skip this loop.
        if (logical_which >= 9 && logical_which <= 19)
        {
            for (int step = logical_which; step <= 19; step++)
            {
                // The loop counter is never passed, so every iteration receives identical
                // arguments: a null unrolled tag and level 1.
                CopyIntoUnrolledEnd(internal_which, visitor, storage, null, no_backup_flag, 1);
            }
        }
        // Every index outside 0 to 8 ends here, including negatives and values above 19. The hook
        // receives a default SequenceArgB and null type vectors.
        CopyIntoSequenceEnd(internal_which, logical_which, visitor, storage, default(SequenceArgB), no_backup_flag, null, null);
    }

    /// <summary>
    /// Stores the variant pointer into the first field of the caller-supplied VisitorZr and returns
    /// that same address, so the call can be nested in an argument list. Nothing is allocated, and
    /// target must point to writable memory.
    /// </summary>
    internal unsafe static VisitorZr* CreateVisitorZr(VisitorZr* target, VariantZo* visitor)
    {
        *(VariantZo**)target = visitor;
        return target;
    }

    /// <summary>
    /// Same pattern as CreateVisitorZr for the Zs visitor over a VariantZp: one pointer is written
    /// into the first field, and the target address is returned unchanged.
    /// </summary>
    internal unsafe static VisitorZs* CreateVisitorZs(VisitorZs* target, VariantZp* visitor)
    {
        *(VariantZp**)target = visitor;
        return target;
    }

    /// <summary>
    /// Fixed-type form of index 0 in CopyIntoVisit. internal_which, typeTag, fallback and level are
    /// not read; only the visitor's destination pointer and storage matter.
    /// </summary>
    internal unsafe static void CopyIntoBool(int internal_which, copy_into* visitor, void* storage, bool* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        // A null destination skips the write and leaves storage unread, as in the switch.
        var target = *(bool**)visitor;
        if (target != null)
        {
            *target = *(bool*)storage;
        }
    }

    /// <summary>
    /// Byte form of index 1; one byte is copied when the destination is not null.
    /// </summary>
    internal unsafe static void CopyIntoByte(int internal_which, copy_into* visitor, void* storage, byte* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(byte**)visitor;
        if (target != null)
        {
            *target = *(byte*)storage;
        }
    }

    /// <summary>
    /// Short form of index 2; two bytes are copied when the destination is not null.
    /// </summary>
    internal unsafe static void CopyIntoShort(int internal_which, copy_into* visitor, void* storage, short* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(short**)visitor;
        if (target != null)
        {
            *target = *(short*)storage;
        }
    }

    /// <summary>
    /// Int form of index 3; four bytes are copied when the destination is not null.
    /// </summary>
    internal unsafe static void CopyIntoInt(int internal_which, copy_into* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *(int*)storage;
        }
    }

    /// <summary>
    /// Matches index 4 of CopyIntoVisit. It reads and writes a 32-bit int exactly like CopyIntoInt,
    /// so the two produce identical results for the same storage.
    /// </summary>
    internal unsafe static void CopyIntoUInt(int internal_which, copy_into* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *(int*)storage;
        }
    }

    /// <summary>
    /// Float form of index 5; four bytes are copied as a float value.
    /// </summary>
    internal unsafe static void CopyIntoFloat(int internal_which, copy_into* visitor, void* storage, float* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(float**)visitor;
        if (target != null)
        {
            *target = *(float*)storage;
        }
    }

    /// <summary>
    /// Double form of index 6; eight bytes are copied when the destination is not null.
    /// </summary>
    internal unsafe static void CopyIntoDouble(int internal_which, copy_into* visitor, void* storage, double* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(double**)visitor;
        if (target != null)
        {
            *target = *(double*)storage;
        }
    }

    /// <summary>
    /// Long form of index 8; eight bytes are copied when the destination is not null.
    /// </summary>
    internal unsafe static void CopyIntoLong(int internal_which, copy_into* visitor, void* storage, long* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        var target = *(long**)visitor;
        if (target != null)
        {
            *target = *(long*)storage;
        }
    }

    /// <summary>
    /// Ignores every argument and only calls NoOpVisitor. The visitor and storage are neither read
    /// nor written here, so the repeated calls from CopyIntoVisit's loop leave the destination
    /// untouched.
    /// </summary>
    internal unsafe static void CopyIntoUnrolledEnd(int internalWhich, copy_into* visitor, void* storage, apply_visitor_unrolled* unrolled, RzHandle.has_fallback_type_ fallback, int level)
    {
        NoOpVisitor();
    }

    /// <summary>
    /// Same as the unrolled end hook: all arguments are ignored and only NoOpVisitor is called.
    /// This is where CopyIntoVisit ends for every index it does not copy itself.
    /// </summary>
    internal unsafe static void CopyIntoSequenceEnd(int internalWhich, int logicalWhich, copy_into* visitor, void* storage, SequenceArgB sequence, RzHandle.has_fallback_type_ fallback, TypeVector* types, TypeVectorTag* tag)
    {
        NoOpVisitor();
    }

    /// <summary>
    /// Step family: the same copy as CopyIntoBool, with a SequenceArgB in place of fallback and
    /// level. Neither that argument nor typeTag is read.
    /// </summary>
    internal unsafe static void CopyStepBool(int internalWhich, copy_into* visitor, void* storage, bool* typeTag, SequenceArgB sequence)
    {
        var target = *(bool**)visitor;
        if (target != null)
        {
            *target = *(bool*)storage;
        }
    }

    /// <summary>
    /// Step form for a single byte; it writes only through a non-null destination pointer.
    /// </summary>
    internal unsafe static void CopyStepByte(int internalWhich, copy_into* visitor, void* storage, byte* typeTag, SequenceArgB sequence)
    {
        var target = *(byte**)visitor;
        if (target != null)
        {
            *target = *(byte*)storage;
        }
    }

    /// <summary>
    /// Step form for a two-byte short.
    /// </summary>
    internal unsafe static void CopyStepShort(int internalWhich, copy_into* visitor, void* storage, short* typeTag, SequenceArgB sequence)
    {
        var target = *(short**)visitor;
        if (target != null)
        {
            *target = *(short*)storage;
        }
    }

    /// <summary>
    /// Step form for a four-byte int.
    /// </summary>
    internal unsafe static void CopyStepInt(int internalWhich, copy_into* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *(int*)storage;
        }
    }

    /// <summary>
    /// Step form that pairs with index 4; it copies a 32-bit int exactly like CopyStepInt.
    /// </summary>
    internal unsafe static void CopyStepUInt(int internalWhich, copy_into* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *(int*)storage;
        }
    }

    /// <summary>
    /// Step form for a four-byte float.
    /// </summary>
    internal unsafe static void CopyStepFloat(int internalWhich, copy_into* visitor, void* storage, float* typeTag, SequenceArgB sequence)
    {
        var target = *(float**)visitor;
        if (target != null)
        {
            *target = *(float*)storage;
        }
    }

    /// <summary>
    /// Step form for an eight-byte double.
    /// </summary>
    internal unsafe static void CopyStepDouble(int internalWhich, copy_into* visitor, void* storage, double* typeTag, SequenceArgB sequence)
    {
        var target = *(double**)visitor;
        if (target != null)
        {
            *target = *(double*)storage;
        }
    }

    /// <summary>
    /// Step form for an eight-byte long.
    /// </summary>
    internal unsafe static void CopyStepLong(int internalWhich, copy_into* visitor, void* storage, long* typeTag, SequenceArgB sequence)
    {
        var target = *(long**)visitor;
        if (target != null)
        {
            *target = *(long*)storage;
        }
    }

    /// <summary>
    /// Operand family: the value arrives through a typed pointer instead of untyped storage, so
    /// there is no reinterpretation. level is unused, and a null destination means the operand is
    /// not read.
    /// </summary>
    internal unsafe static void CopyOperandBool(copy_into* visitor, bool* operand, int level)
    {
        var target = *(bool**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies one byte from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandByte(copy_into* visitor, byte* operand, int level)
    {
        var target = *(byte**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies a short from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandShort(copy_into* visitor, short* operand, int level)
    {
        var target = *(short**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies an int from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandInt(copy_into* visitor, int* operand, int level)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Takes an int pointer and copies it exactly like CopyOperandInt.
    /// </summary>
    internal unsafe static void CopyOperandUInt(copy_into* visitor, int* operand, int level)
    {
        var target = *(int**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies a float from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandFloat(copy_into* visitor, float* operand, int level)
    {
        var target = *(float**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies a double from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandDouble(copy_into* visitor, double* operand, int level)
    {
        var target = *(double**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// Copies a long from operand when the destination pointer is not null.
    /// </summary>
    internal unsafe static void CopyOperandLong(copy_into* visitor, long* operand, int level)
    {
        var target = *(long**)visitor;
        if (target != null)
        {
            *target = *operand;
        }
    }

    /// <summary>
    /// ZrVisit family: each overload below returns false without reading the visitor, storage, tag,
    /// fallback or level. The MarshalAs U1 attribute marshals the bool as a single byte, 0 for
    /// false and 1 for true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitBool(int internal_which, VisitorZr* visitor, void* storage, bool* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        // Returns false even when storage holds a bool; the visitor's variant is never consulted.
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitByte(int internal_which, VisitorZr* visitor, void* storage, byte* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitShort(int internal_which, VisitorZr* visitor, void* storage, short* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitInt(int internal_which, VisitorZr* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        // The int overload also returns false, so a caller cannot tell the type indices apart by
        // the result.
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitUInt(int internal_which, VisitorZr* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitFloat(int internal_which, VisitorZr* visitor, void* storage, float* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitDouble(int internal_which, VisitorZr* visitor, void* storage, double* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitLong(int internal_which, VisitorZr* visitor, void* storage, long* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    /// <summary>
    /// Unlike the CopyInto end hooks, which call NoOpVisitor, the Zr end hooks do nothing and
    /// report false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitUnrolledEnd(int internalWhich, VisitorZr* visitor, void* storage, apply_visitor_unrolled* unrolled, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrVisitSequenceEnd(int internalWhich, int logicalWhich, VisitorZr* visitor, void* storage, SequenceArgB sequence, RzHandle.has_fallback_type_ fallback, TypeVector* types, TypeVectorTag* tag)
    {
        // The Zr sequence end also returns false, regardless of logicalWhich.
        return false;
    }

    /// <summary>
    /// The ZsVisit family mirrors ZrVisit for VisitorZs. In its type list ClassPointer takes the
    /// place that long holds for Zr, and each overload returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitBool(int internal_which, VisitorZs* visitor, void* storage, bool* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitByte(int internal_which, VisitorZs* visitor, void* storage, byte* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitShort(int internal_which, VisitorZs* visitor, void* storage, short* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitInt(int internal_which, VisitorZs* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitUInt(int internal_which, VisitorZs* visitor, void* storage, int* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitFloat(int internal_which, VisitorZs* visitor, void* storage, float* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitDouble(int internal_which, VisitorZs* visitor, void* storage, double* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    /// <summary>
    /// Returns false without following the class pointer that storage may hold.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitClassPointer(int internal_which, VisitorZs* visitor, void* storage, ClassPointer* typeTag, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    /// <summary>
    /// The Zs end hooks, like the Zr ones, return false and ignore their arguments.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitUnrolledEnd(int internalWhich, VisitorZs* visitor, void* storage, apply_visitor_unrolled* unrolled, RzHandle.has_fallback_type_ fallback, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsVisitSequenceEnd(int internalWhich, int logicalWhich, VisitorZs* visitor, void* storage, SequenceArgB sequence, RzHandle.has_fallback_type_ fallback, TypeVector* types, TypeVectorTag* tag)
    {
        return false;
    }

    /// <summary>
    /// ZrStep family: same shape as the CopyStep routines but for VisitorZr. Each overload returns
    /// false and touches nothing.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepBool(int internalWhich, VisitorZr* visitor, void* storage, bool* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepByte(int internalWhich, VisitorZr* visitor, void* storage, byte* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepShort(int internalWhich, VisitorZr* visitor, void* storage, short* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepInt(int internalWhich, VisitorZr* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepUInt(int internalWhich, VisitorZr* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepFloat(int internalWhich, VisitorZr* visitor, void* storage, float* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepDouble(int internalWhich, VisitorZr* visitor, void* storage, double* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrStepLong(int internalWhich, VisitorZr* visitor, void* storage, long* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    /// <summary>
    /// A parameterless step that returns false, matching the result of every other Zr step.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ZrStepDefault()
    {
        return false;
    }

    /// <summary>
    /// ZsStep family: the VisitorZs counterparts of the Zr steps, with a ClassPointer overload and
    /// no long overload. Each returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepBool(int internalWhich, VisitorZs* visitor, void* storage, bool* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepByte(int internalWhich, VisitorZs* visitor, void* storage, byte* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepShort(int internalWhich, VisitorZs* visitor, void* storage, short* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepInt(int internalWhich, VisitorZs* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepUInt(int internalWhich, VisitorZs* visitor, void* storage, int* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepFloat(int internalWhich, VisitorZs* visitor, void* storage, float* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepDouble(int internalWhich, VisitorZs* visitor, void* storage, double* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    /// <summary>
    /// Returns false; the ClassPointer argument is not read.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsStepClassPointer(int internalWhich, VisitorZs* visitor, void* storage, ClassPointer* typeTag, SequenceArgB sequence)
    {
        return false;
    }

    /// <summary>
    /// ZrOperand family: takes typed operand pointers like CopyOperand, but each overload returns
    /// false without reading the operand or the visitor.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandBool(VisitorZr* visitor, bool* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandByte(VisitorZr* visitor, byte* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandShort(VisitorZr* visitor, short* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandInt(VisitorZr* visitor, int* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandUInt(VisitorZr* visitor, int* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandFloat(VisitorZr* visitor, float* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandDouble(VisitorZr* visitor, double* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZrOperandLong(VisitorZr* visitor, long* operand, int level)
    {
        return false;
    }

    /// <summary>
    /// ZsOperand family: returns false for each operand type, ClassPointer included; neither the
    /// visitor nor the operand is read.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandBool(VisitorZs* visitor, bool* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandByte(VisitorZs* visitor, byte* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandShort(VisitorZs* visitor, short* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandInt(VisitorZs* visitor, int* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandUInt(VisitorZs* visitor, int* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandFloat(VisitorZs* visitor, float* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandDouble(VisitorZs* visitor, double* operand, int level)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZsOperandClassPointer(VisitorZs* visitor, ClassPointer* operand, int level)
    {
        return false;
    }

    /// <summary>
    /// Reads the ClassPointer pointer stored in the variant's first field and passes it to eoa
    /// together with lhs, 0 and ulong.MaxValue. It returns true unconditionally, so whatever eoa
    /// does, the result does not reflect it.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AssignFromVariantZo(VariantZo* variant, ClassPointer* lhs)
    {
        eoa(lhs, *(ClassPointer**)variant, 0ul, ulong.MaxValue);
        return true;
    }

    /// <summary>
    /// ZoConvert family: each typed conversion from a VariantZo returns false and leaves target
    /// unwritten, so only AssignFromVariantZo produces a value from this variant.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertBool(VariantZo* variant, bool* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertByte(VariantZo* variant, byte* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertShort(VariantZo* variant, short* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertInt(VariantZo* variant, int* target)
    {
        return false;
    }

    /// <summary>
    /// Returns false, like the other VariantZo conversions.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertUInt(VariantZo* variant, int* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertFloat(VariantZo* variant, float* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertDouble(VariantZo* variant, double* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZoConvertLong(VariantZo* variant, long* target)
    {
        return false;
    }

    /// <summary>
    /// ZpConvert family: every typed conversion from a VariantZp returns false and leaves target
    /// unwritten.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertBool(VariantZp* variant, bool* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertByte(VariantZp* variant, byte* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertShort(VariantZp* variant, short* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertInt(VariantZp* variant, int* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertUInt(VariantZp* variant, int* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertFloat(VariantZp* variant, float* target)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertDouble(VariantZp* variant, double* target)
    {
        return false;
    }

    /// <summary>
    /// Returns false, even though AssignFromVariantZo does handle a ClassPointer for VariantZo.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ZpConvertClassPointer(VariantZp* variant, ClassPointer* target)
    {
        return false;
    }

    /// <summary>
    /// Sets dxv to twice the value dxz holds at call time; for example, 0.25 gives 0.5. dxz must be
    /// set first, and a later change to dxz is not reflected unless this runs again.
    /// </summary>
    internal static void InitDoubledValueA()
    {
        dxv = dxz * 2d;
    }

    /// <summary>
    /// Sets dxx to half of dxz; for example, 3.0 gives 1.5. Like the doubling step, it reads dxz at
    /// call time.
    /// </summary>
    internal static void InitHalvedValueA()
    {
        dxx = dxz * 0.5;
    }

    /// <summary>
    /// Calls ekv on the helper, then releases it only if bit 0 of flags is set: flags 1 or 3
    /// release it, while 0 or 2 leave it allocated. The same address is returned either way.
    /// </summary>
    internal unsafe static void* DestroyTriangleHelper(SADM.TriangleHelper* helper, uint flags)
    {
        // ekv must run before delete, because it receives the helper while its memory is still
        // valid.
        ekv(helper);
        if ((flags & 1u) != 0u)
        {
            delete(helper);
        }
        // When bit 0 was set, the returned address points to released memory and must not be
        // dereferenced.
        return helper;
    }

    /// <summary>
    /// Reads the first pointer-sized field of pointer as an IrregularTopology address. pointer
    /// itself must be valid, and a null field comes back as null.
    /// </summary>
    internal unsafe static SADM.IrregularTopology* GetIrregularTopology(TopologyPointer* pointer)
    {
        return *(SADM.IrregularTopology**)pointer;
    }

    /// <summary>
    /// Same first-field read, returning an Irregular2DManifold address.
    /// </summary>
    internal unsafe static SADM.Irregular2DManifold* GetIrregular2DManifold(ManifoldPointer* pointer)
    {
        return *(SADM.Irregular2DManifold**)pointer;
    }

    /// <summary>
    /// Sets dyo to twice the current dys; for example, 1.5 gives 3.0. It must run after dys is set.
    /// </summary>
    internal static void InitDoubledValueB()
    {
        dyo = dys * 2d;
    }

    /// <summary>
    /// Sets dyq to half of the current dys; for example, 4.0 gives 2.0.
    /// </summary>
    internal static void InitHalvedValueB()
    {
        dyq = dys * 0.5;
    }

    /// <summary>
    /// Accepts null and does nothing in that case; otherwise it disposes the item through
    /// IDisposable. The static argument type picks this overload over the TriangleHelper one.
    /// </summary>
    internal static void DestructItem(SharedGeometryModelWrapper.TrisolationHelper item)
    {
        if (item != null)
            ((IDisposable)item).Dispose();
    }

    /// <summary>
    /// Sets dzj to twice the current dzn; for example, 0.75 gives 1.5.
    /// </summary>
    internal static void InitDoubledValueC()
    {
        dzj = dzn * 2d;
    }

    /// <summary>
    /// Sets dzl to half of the current dzn; for example, 10.0 gives 5.0.
    /// </summary>
    internal static void InitHalvedValueC()
    {
        dzl = dzn * 0.5;
    }

    /// <summary>
    /// The TriangleHelper overload: null is ignored, and any other item is disposed through
    /// IDisposable.
    /// </summary>
    internal static void DestructItem(SharedGeometryModelWrapper.TriangleHelper item)
    {
        if (item != null)
            ((IDisposable)item).Dispose();
    }

    /// <summary>
    /// Copies the pointer value in source's first field into target's first field and returns
    /// target. Only the address is copied, so both then refer to the same node.
    /// </summary>
    internal unsafe static IteratorPointer* CopyIteratorPointer(IteratorSource* source, IteratorPointer* target)
    {
        *(void**)target = *(void**)source;
        return target;
    }

    /// <summary>
    /// Pointer arithmetic only: the result is the address 16 bytes past the pointer stored in
    /// iterator. A stored 0x2000 gives 0x2010, and nothing at that address is read.
    /// </summary>
    internal unsafe static NodeHeadPointer* GetNodeHead(IteratorPointer* iterator)
    {
        return (NodeHeadPointer*)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Compares the stored addresses, not the data they refer to. It returns true only when the two
    /// iterators hold different pointers.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorsDiffer(IteratorValue* left, IteratorValue* _Right)
    {
        return *(void**)left != *(void**)_Right;
    }

    /// <summary>
    /// Reads the first pointer-sized field of source as the implementation pointer, with no null
    /// check.
    /// </summary>
    internal unsafe static DratatoTriangleImpl* GetTriangleImpl(TriangleSource* source)
    {
        return *(DratatoTriangleImpl**)source;
    }

    /// <summary>
    /// Passes source to gia and does nothing else.
    /// </summary>
    internal unsafe static void DestroyIteratorSource(IteratorSource* source)
    {
        gia(source);
    }

    /// <summary>
    /// Releases the object whose address is held in holder's first field. The holder still contains
    /// that address afterwards, so it must not be released again through the same holder.
    /// </summary>
    internal unsafe static void DeleteNodePointer(NodePointerHolder* holder)
    {
        delete(*(void**)holder);
    }

    /// <summary>
    /// Reinterprets the node's address as the address of its first field, which is treated as a
    /// link to another node. This holds only while that link sits at offset 0.
    /// </summary>
    internal unsafe static NodeList._Node** GetNodeLink(NodeList._Node* _Pnode)
    {
        return (NodeList._Node**)_Pnode;
    }

    /// <summary>
    /// Returns its argument unchanged; nothing is read or copied.
    /// </summary>
    internal unsafe static StringSource* GetStringSource(StringSource* source)
    {
        return source;
    }
}
