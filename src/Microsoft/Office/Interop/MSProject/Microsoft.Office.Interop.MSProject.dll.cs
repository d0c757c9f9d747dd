/*
 * Declares COM interop types for scheduling constraints, a task's assignment collection, calendars
 * and a calendar's months. Assignments can be counted, extended through Add and walked with
 * foreach. Calendar gives a named calendar's years, weekdays, owning application and identifier,
 * and it can be deleted. Months is indexed by a VARIANT key.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// The scope and identifier in TypeIdentifier let this enum be treated as the same type as a
    /// matching one embedded in another assembly.
    /// </summary>
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjConstraint")]
    [Guid("F2E1A4E0-67F5-11CF-A5A5-00AA004CCFE1")]
    public enum PjConstraint
    {
        /// <summary>
        /// The members are listed out of numeric order, but each value is the number the COM server
        /// uses, so values must not be renumbered.
        /// </summary>
        pjALAP = 1,
        pjASAP = 0,
        pjFNET = 6,
        pjFNLT = 7,
        pjMFO = 3,
        pjMSO = 2,
        pjSNET = 4,
        pjSNLT = 5,
    }

    [ComImport, DefaultMember("Item"), Guid("000C0C46-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Assignments : IEnumerable
    {
        [DispId(65525)]
        int Count { get; }

        /// <summary>
        /// All three arguments are optional VARIANTs. An omitted one is passed as missing, so the
        /// server applies its own default, for example for Units.
        /// </summary>
        [DispId(65526)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Assignment Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object TaskID, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ResourceID, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Units);
        /// <summary>
        /// Dispatch ID -4 is the COM new-enum member, and the custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator so foreach can walk the collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, TypeIdentifier, DefaultMember("Name"), Guid("000C0C43-0000-0000-C000-000000000046")]
    public interface Calendar
    {
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(222298125)]
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(222298127)]
        Years Years { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(222298128)]
        WeekDays WeekDays { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(222298132)]
        void Delete();

        /// <summary>
        /// Guid is read-only and comes back as a BSTR string, not a System.Guid.
        /// </summary>
        [DispId(222298139)]
        string Guid { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, TypeIdentifier, Guid("000C0C4C-0000-0000-C000-000000000046")]
    public interface Months : IEnumerable
    {
        [DispId(0)]
        Month this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
