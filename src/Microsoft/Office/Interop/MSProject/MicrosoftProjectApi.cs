/*
 * Declares .NET views of part of Microsoft Project's COM object model, so managed code can drive a
 * running Project instance without a separate interop assembly. The enums carry fixed numeric
 * codes, and the interfaces marshal every call across COM into the Project server. Navigation runs
 * from collections to items: Projects and Tasks and Resources hand out Task and Resource objects,
 * a Task reaches its child tasks, assignments and dependency links, TaskDependency points back to
 * its From and To tasks, WeekDays yields WeekDay with its Shift objects, and Years yields Year. No
 * managed state is kept; every value is read from or written to the server at call time.
 */
namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// TypeIdentifier with a scope and name lets the runtime treat this type as equivalent to a
    /// type with the same identity in other assemblies, so the pair of strings must stay exactly as
    /// written.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjFormatUnit")]
    [System.Runtime.InteropServices.Guid("7DA634F0-9223-11CF-982C-00AA00322803")]
    public enum PjFormatUnit
    {
        /// <summary>
        /// Plain units take odd values 3 to 11, each elapsed unit is its plain unit plus 1, and
        /// each estimated form adds 32. For example, pjDays is 7, pjElapsedDays is 8,
        /// pjDaysEstimated is 39 and pjElapsedDaysEstimated is 40, so keep these explicit values
        /// rather than relying on declaration order.
        /// </summary>
        pjMinutes = 3,
        pjHours = 5,
        pjDays = 7,
        pjWeeks = 9,
        pjMonths = 11,
        pjElapsedMinutes = 4,
        pjElapsedHours = 6,
        pjElapsedDays = 8,
        pjElapsedWeeks = 10,
        pjElapsedMonths = 12,
        pjMinutesEstimated = 35,
        pjHoursEstimated = 37,
        pjDaysEstimated = 39,
        pjWeeksEstimated = 41,
        pjMonthsEstimated = 43,
        pjElapsedMinutesEstimated = 36,
        pjElapsedHoursEstimated = 38,
        pjElapsedDaysEstimated = 40,
        pjElapsedWeeksEstimated = 42,
        pjElapsedMonthsEstimated = 44
    }

    [System.Runtime.InteropServices.TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjResourceTypes")]
    [System.Runtime.InteropServices.Guid("0228AF86-6E03-11D2-820F-00C04FB6F3DB")]
    public enum PjResourceTypes
    {
        /// <summary>
        /// No values are given, so the members take 0, 1 and 2 in declaration order; reordering
        /// them changes the codes sent to the server.
        /// </summary>
        pjResourceTypeWork,
        pjResourceTypeMaterial,
        pjResourceTypeCost
    }

    [System.Runtime.InteropServices.TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjSaveType")]
    [System.Runtime.InteropServices.Guid("B8EBEA20-922E-11CF-982C-00AA00322803")]
    public enum PjSaveType
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 in this order; inserting or moving a member shifts the
        /// numbers the server receives.
        /// </summary>
        pjDoNotSave,
        pjSave,
        pjPromptSave
    }

    [System.Runtime.InteropServices.TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjTaskLinkType")]
    [System.Runtime.InteropServices.Guid("4F795040-9231-11CF-982C-00AA00322803")]
    public enum PjTaskLinkType
    {
        /// <summary>
        /// Implicit numbering makes pjFinishToFinish 0, pjFinishToStart 1, pjStartToFinish 2 and
        /// pjStartToStart 3, so this alphabetical order fixes the wire values.
        /// </summary>
        pjFinishToFinish,
        pjFinishToStart,
        pjStartToFinish,
        pjStartToStart
    }

    [System.Runtime.InteropServices.TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjWeekday")]
    [System.Runtime.InteropServices.Guid("F0985230-923C-11CF-982C-00AA00322803")]
    public enum PjWeekday
    {
        /// <summary>
        /// Numbering starts at 1 and runs to pjSaturday at 7. System.DayOfWeek numbers Sunday as 0,
        /// so converting between the two needs an offset of one.
        /// </summary>
        pjSunday = 1,
        pjMonday,
        pjTuesday,
        pjWednesday,
        pjThursday,
        pjFriday,
        pjSaturday
    }

    /// <summary>
    /// InterfaceIsIDispatch makes every call on this interface go through IDispatch by DispId, so
    /// the DispId values matter and the member order does not.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("00020B01-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Projects : System.Collections.IEnumerable
    {
        /// <summary>
        /// PreserveSig makes the runtime use this signature as declared instead of rewriting it
        /// from an HRESULT form. The three optional arguments are passed as VARIANTs, so any of
        /// them can be left out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65526)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        Project Add([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayProjectInfo, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Template, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FileNewDialog);

        /// <summary>
        /// DispId -4 is the standard enumerator member. The custom marshaler wraps the server's
        /// IEnumVARIANT in an IEnumerator so that foreach works over the collection, and the new
        /// modifier replaces the IEnumerable member with this marshaled version.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Lacking an InterfaceType attribute, this interface is dual by default. UniqueID has DispId
    /// 0, the default-value member, which matches the DefaultMember attribute.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("UniqueID")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C41-0000-0000-C000-000000000046")]
    public interface Resource
    {
        /// <summary>
        /// Read-only. It is a separate value from UniqueID, so code that keys resources across
        /// edits should pick one of the two deliberately.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205520896)]
        int ID { get; }

        /// <summary>
        /// The getter and setter share one DispId and marshal the text as a BSTR in both
        /// directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(205520897)]
        string Name { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.DispId(205520897)] set; }

        /// <summary>
        /// The calendar is exchanged by name as a BSTR, not as an object, so assigning it takes a
        /// string the server can resolve.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205520901)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string BaseCalendar { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.DispId(205520901)] set; }

        /// <summary>
        /// DispId 0 makes this the value a late-bound caller gets when it reads the object itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        int UniqueID { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(205520992)]
        Application Application { get; }

        /// <summary>
        /// Returns a BSTR string, not a Project object, even though a Project type exists.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205521169)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Project { get; }

        /// <summary>
        /// Reads and writes one of the three PjResourceTypes codes, 0 to 2, as an integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205521196)]
        PjResourceTypes Type { get; [param: System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DispId(205521196)] set; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C42-0000-0000-C000-000000000046")]
    public interface Resources : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count and Add use DispIds 65525 and 65526. These match the same members on Tasks, and
        /// Add matches Projects and TaskDependencies.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65525)]
        int Count { get; }

        /// <summary>
        /// Both arguments are optional VARIANTs. Name and Before may be left out, and when Before
        /// is omitted the server chooses where the new resource goes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(65526)]
        Resource Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before);

        /// <summary>
        /// Same enumerator pattern as Projects, letting foreach walk the resources through the
        /// wrapped IEnumVARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Index")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C50-0000-0000-C000-000000000046")]
    public interface Shift
    {
        /// <summary>
        /// Start and Finish travel as VARIANTs and come back typed as dynamic, so member access on
        /// the result is bound at run time and type errors show up only when that code runs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        dynamic Start { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(1)] set; }

        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        dynamic Finish { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(2)] set; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("UniqueID")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C3F-0000-0000-C000-000000000046")]
    public interface Task
    {
        /// <summary>
        /// Marshaled as a BSTR both ways; reading and writing go to the same DispId.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(188743694)]
        string Name { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.DispId(188743694)] set; }

        /// <summary>
        /// Typed as object rather than dynamic, so callers must cast the returned VARIANT content
        /// themselves, unlike Start and Finish.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188743697)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ConstraintType { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(188743697)] set; }

        /// <summary>
        /// Read-only position number, separate from the UniqueID at DispId 0 that serves as the
        /// default member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188743703)]
        int ID { get; }

        /// <summary>
        /// Start and Finish return dynamic VARIANT content, and setters accept any value that
        /// marshals to a VARIANT; whether the server accepts it is decided only at the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188743715)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        dynamic Start { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(188743715)] set; }

        [System.Runtime.InteropServices.DispId(188743716)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        dynamic Finish { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(188743716)] set; }

        /// <summary>
        /// A 16-bit short, so values read here must be widened before mixing them with int
        /// arithmetic that could overflow that range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188743765)]
        short OutlineLevel { get; [param: System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DispId(188743765)] set; }

        [System.Runtime.InteropServices.DispId(0)]
        int UniqueID { get; }

        /// <summary>
        /// Returns another Tasks collection, so walking nested outlines means recursing through
        /// this property on each child.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(188743817)]
        Tasks OutlineChildren { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(188743886)]
        Assignments Assignments { get; }

        /// <summary>
        /// GetField and SetField exchange every field as a BSTR string, so numeric or date fields
        /// must be formatted and parsed by the caller.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(188743909)]
        string GetField([System.Runtime.InteropServices.In] PjField FieldID);

        [System.Runtime.InteropServices.DispId(188743910)]
        void SetField([System.Runtime.InteropServices.In] PjField FieldID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);

        /// <summary>
        /// The argument is marshaled as IDispatch, so it must be a COM object exposing that
        /// interface; a plain .NET value will not marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188744033)]
        void UnlinkPredecessors([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Tasks);

        /// <summary>
        /// OutlineIndent and OutlineOutdent take no arguments and return nothing, so any change
        /// they cause must be read back through properties such as OutlineLevel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188744035)]
        void OutlineIndent();

        [System.Runtime.InteropServices.DispId(188744036)]
        void OutlineOutdent();

        /// <summary>
        /// The task calendar is set and read by name as a BSTR, like Resource.BaseCalendar.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(188744082)]
        string Calendar { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.DispId(188744082)] set; }

        /// <summary>
        /// Entry point to this task's dependency links; each TaskDependency reached from here
        /// exposes both its From and To tasks.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(188744125)]
        TaskDependencies TaskDependencies { get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("A7C6ACB1-58C6-11D2-AE5A-00C04FB6F701")]
    public interface TaskDependencies : System.Collections.IEnumerable
    {
        /// <summary>
        /// The enumerator is marshaled like the other collections, so foreach over a task's links
        /// yields TaskDependency objects through the wrapped IEnumVARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// From is required and marshaled as an interface pointer. If Type is omitted,
        /// DefaultParameterValue supplies pjFinishToStart, value 1. Lag is an optional VARIANT that
        /// the server interprets.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65526)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TaskDependency Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Task From, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(PjTaskLinkType.pjFinishToStart)] PjTaskLinkType Type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Lag);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("A7C6ACB0-58C6-11D2-AE5A-00C04FB6F701")]
    public interface TaskDependency
    {

        /// <summary>
        /// From and To return the two linked Task objects, so a link can be followed in either
        /// direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(2)]
        Task From { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(3)]
        Task To { get; }

        /// <summary>
        /// Reads and writes a PjTaskLinkType code from 0 to 3; assigning it changes the link kind
        /// in place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        PjTaskLinkType Type { get; [param: System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DispId(4)] set; }

        /// <summary>
        /// Lag comes back as dynamic VARIANT content, while its unit is read separately from
        /// LagType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        dynamic Lag { get; [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.DispId(5)] set; }

        /// <summary>
        /// Read-only, so the lag unit can be inspected here but not changed through this property.
        /// Values follow PjFormatUnit, for example 7 for days or 8 for elapsed days.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        PjFormatUnit LagType { get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C40-0000-0000-C000-000000000046")]
    public interface Tasks : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count uses the same DispId as Resources.Count, and the two collections share their Add
        /// and enumerator DispIds too.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65525)]
        int Count { get; }

        /// <summary>
        /// Both arguments are optional VARIANTs. Leaving Before out lets the server choose the
        /// insert position, and Name may be left out as well.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(65526)]
        Task Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before);

        /// <summary>
        /// Lets foreach iterate the tasks, either a project's list or the OutlineChildren of one
        /// task.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C4F-0000-0000-C000-000000000046")]
    public interface WeekDay
    {
        /// <summary>
        /// The shift DispIds run 2, 3, 4, 7 and 8 rather than in an unbroken sequence, so they must
        /// not be renumbered to match the shift numbers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(2)]
        Shift Shift1 { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(3)]
        Shift Shift2 { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(4)]
        Shift Shift3 { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(7)]
        Shift Shift4 { get; }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(8)]
        Shift Shift5 { get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C4E-0000-0000-C000-000000000046")]
    public interface WeekDays : System.Collections.IEnumerable
    {
        /// <summary>
        /// The indexer uses DispId 0, the default member. Index is marshaled as a VARIANT, so any
        /// value convertible to one is accepted here, and the server decides which values resolve
        /// to a day.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0)]
        WeekDay this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] { get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C4B-0000-0000-C000-000000000046")]
    public interface Year
    {
        /// <summary>
        /// Returns the Months collection for this year, the next step down from Years in calendar
        /// navigation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(10)]
        Months Months { get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000C0C4A-0000-0000-C000-000000000046")]
    public interface Years : System.Collections.IEnumerable
    {
        /// <summary>
        /// Same indexer pattern as WeekDays: DispId 0 with a VARIANT index, and the server resolves
        /// the value to a Year.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0)]
        Year this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] { get; }
    }
}
