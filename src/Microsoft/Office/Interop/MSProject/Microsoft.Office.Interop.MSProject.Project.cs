/*
 * Declares, for COM interop, the members of a project object and of its base-calendar collection
 * that the program uses. The Guid and TypeIdentifier attributes match each interface to its COM
 * type. Strings cross as BSTRs, variant-valued members as dynamic and object members as interface
 * pointers. Calendars is enumerated through the COM enumerator with DispId -4, which the custom
 * marshaler turns into an IEnumerator, so a foreach over it works.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// One open project. Members holding variants are typed dynamic, as embedded interop types
    /// present them, so callers assign and read dates and numbers directly.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("68181663-3CA5-4372-B297-7E0D01C1A76E"), DefaultMember("Name")]
    public interface Project
    {
        /// <summary>
        /// In a ComImport interface the declaration order of the members sets the vtable slots, so
        /// members must not be reordered or inserted between others. DefaultMember names Name as
        /// the type's default member.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Keywords { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Comments { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// MarshalAs Struct carries a VARIANT both ways, so a DateTime assigned here is wrapped in
        /// a variant and a read gives back whatever value the variant holds.
        /// </summary>
        dynamic ProjectStart { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// The project's own calendar, one of BaseCalendars.
        /// </summary>
        Calendar Calendar { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Calendars BaseCalendars { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Tasks Tasks { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Resources Resources { [return: MarshalAs(UnmanagedType.Interface)] get; }
        int UniqueID { get; }
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void Activate();
        bool ShowEstimatedDuration { get; [param: In] set; }
        /// <summary>
        /// HoursPerDay and HoursPerWeek are also variants, so a read gives a dynamic number that
        /// the caller converts to the numeric type it needs.
        /// </summary>
        dynamic HoursPerDay { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        dynamic HoursPerWeek { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Times of day given as text, e.g. "0:00".
        /// </summary>
        dynamic DefaultStartTime { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        dynamic DefaultFinishTime { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// Only enumeration is declared for the calendar collection, so callers can walk the base
    /// calendars but cannot index into them through this interface.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("ABE6311D-B220-422E-B015-34389C74321E")]
    public interface Calendars : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator, and 'new' hides IEnumerable.GetEnumerator with this COM-backed
        /// member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }
}
