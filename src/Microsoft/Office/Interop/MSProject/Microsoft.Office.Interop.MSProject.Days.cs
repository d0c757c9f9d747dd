/*
 * Declares COM interop interfaces for walking a calendar down to single days. A month gives its
 * Days collection, which can be enumerated or indexed by a VARIANT key, and each day exposes five
 * shift properties.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    [ComImport, TypeIdentifier, Guid("000C0C51-0000-0000-C000-000000000046")]
    public interface Days : IEnumerable
    {
        /// <summary>
        /// The index is passed as a VARIANT, so any value the COM server accepts as a key can be
        /// given, and the result comes back as a Day interface.
        /// </summary>
        [DispId(0)]
        Day this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("000C0C4D-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("Name")]
    public interface Month
    {
        [DispId(10)]
        Days Days { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("000C0C52-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("Name")]
    public interface Day
    {
        [DispId(2)]
        Shift Shift1 { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        Shift Shift2 { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        Shift Shift3 { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The dispatch IDs jump from 4 to 7 here, and late-bound calls are resolved by these
        /// numbers, so they must match the server's type library exactly.
        /// </summary>
        [DispId(7)]
        Shift Shift4 { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        Shift Shift5 { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
