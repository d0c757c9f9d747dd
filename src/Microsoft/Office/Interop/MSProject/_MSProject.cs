/*
 * Declares the managed view of the Project application's automation object so .NET code can drive
 * it through COM late binding. Each member carries a DispId, and calls go through
 * IDispatch::Invoke with that ID rather than through a vtable slot, so the IDs, not the member
 * order, decide what runs on the server. Optional parameters are typed object and marshaled as
 * VARIANTs, so callers can leave them out. The Projects and ActiveProject properties return
 * further automation interfaces, which lead from the application to its documents.
 */
namespace Microsoft.Office.Interop.MSProject
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using System.Reflection;

  #pragma warning disable 108


  #region COM 类 & 接口

  /// <summary>
  /// ComImport means there is no managed implementation, and instances come from the COM server.
  /// With TypeIdentifier, the GUID identifies the type, so copies of this interface embedded in
  /// other assemblies count as the same type. Changing the GUID breaks that equivalence.
  /// </summary>
  [ComImport]
  [DefaultMember("Name")]
  [Guid("00020AFF-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeIdentifier]
  public interface _MSProject
  {
    /// <summary>
    /// The getter and setter share one DispId because IDispatch tells them apart by the
    /// property-get or property-put flag, so both accessors must keep the same ID.
    /// </summary>
    bool Visible
    {
      [DispId(5006)]
      get;
      [DispId(5006)]
      set;
    }
    bool DisplayAlerts
    {
      [DispId(5157)]
      get;
      [DispId(5157)]
      set;
    }
    Projects Projects
    {
      [DispId(5000)]
      get;
      [DispId(5000)]
      set;
    }

    /// <summary>
    /// What this returns when no document is open is decided by the server, not by this
    /// declaration.
    /// </summary>
    Project ActiveProject
    {
      [DispId(5002)]
            get;
      [DispId(5002)]
            set;
    }
    bool ScreenUpdating
    {
      [DispId(5045)]
      get;
      [DispId(5045)]
      set;
    }

    /// <summary>
    /// The default prompts the user, which blocks an unattended run until someone answers, so
    /// callers should pass pjSave or pjDoNotSave.
    /// </summary>
    [DispId(5008)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    void Quit(PjSaveType SaveChanges = PjSaveType.pjPromptSave);

    /// <summary>
    /// The bool comes back from the dispatch call as a VARIANT and is converted by the interop
    /// layer, and no managed code here checks it.
    /// </summary>
    [DispId(2008)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool AppMaximize();

    /// <summary>
    /// The name comes back as a BSTR, which the marshaler copies into a managed string.
    /// </summary>
    [DispId(5039)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string CustomFieldGetName(PjCustomField FieldID);

    /// <summary>
    /// Each optional argument is an object marshaled as a VARIANT, so a caller can pass a number,
    /// string or bool. Arguments left out are sent as missing, not as defaults chosen here.
    /// </summary>
    [DispId(307)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool ZoomTimescale([Optional] [MarshalAs(UnmanagedType.Struct)] object Duration, [Optional] [MarshalAs(UnmanagedType.Struct)] object Entire, [Optional] [MarshalAs(UnmanagedType.Struct)] object Selection, [Optional] [MarshalAs(UnmanagedType.Struct)] object Reset);

    [DispId(402)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool TableApply([Optional] [MarshalAs(UnmanagedType.Struct)] object Name);

    /// <summary>
    /// Only Name and TaskTable are required. Arguments reach the server by position in the dispatch
    /// call, so reordering these parameters would send each value to a different server argument,
    /// even when C# callers use named arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    [DispId(403)]
    bool TableEdit([MarshalAs(UnmanagedType.BStr)] string Name, bool TaskTable, [Optional, MarshalAs(UnmanagedType.Struct)] object Create, [Optional, MarshalAs(UnmanagedType.Struct)] object OverwriteExisting, [Optional, MarshalAs(UnmanagedType.Struct)] object NewName, [Optional, MarshalAs(UnmanagedType.Struct)] object FieldName, [Optional, MarshalAs(UnmanagedType.Struct)] object NewFieldName, [Optional, MarshalAs(UnmanagedType.Struct)] object Title, [Optional, MarshalAs(UnmanagedType.Struct)] object Width, [Optional, MarshalAs(UnmanagedType.Struct)] object Align, [Optional, MarshalAs(UnmanagedType.Struct)] object ShowInMenu, [Optional, MarshalAs(UnmanagedType.Struct)] object LockFirstColumn, [Optional, MarshalAs(UnmanagedType.Struct)] object DateFormat, [Optional, MarshalAs(UnmanagedType.Struct)] object RowHeight, [Optional, MarshalAs(UnmanagedType.Struct)] object ColumnPosition, [Optional, MarshalAs(UnmanagedType.Struct)] object AlignTitle, [Optional, MarshalAs(UnmanagedType.Struct)] object HeaderAutoRowHeightAdjustment, [Optional, MarshalAs(UnmanagedType.Struct)] object HeaderTextWrap);

    [DispId(914)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool TimescaleNonWorking([Optional] [MarshalAs(UnmanagedType.Struct)] object Draw, [Optional] [MarshalAs(UnmanagedType.Struct)] object Calendar, [Optional] [MarshalAs(UnmanagedType.Struct)] object Color, [Optional] [MarshalAs(UnmanagedType.Struct)] object Pattern);

    [DispId(2378)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool CustomFieldRename(PjCustomField FieldID, [Optional] [MarshalAs(UnmanagedType.Struct)] object NewName, [Optional] [MarshalAs(UnmanagedType.Struct)] object Phonetic);

    [DispId(601)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool ProjectSummaryInfo([Optional] [MarshalAs(UnmanagedType.Struct)] object Project, [Optional] [MarshalAs(UnmanagedType.Struct)] object Title, [Optional] [MarshalAs(UnmanagedType.Struct)] object Subject, [Optional] [MarshalAs(UnmanagedType.Struct)] object Author, [Optional] [MarshalAs(UnmanagedType.Struct)] object Company, [Optional] [MarshalAs(UnmanagedType.Struct)] object Manager, [Optional] [MarshalAs(UnmanagedType.Struct)] object Keywords, [Optional] [MarshalAs(UnmanagedType.Struct)] object Comments, [Optional] [MarshalAs(UnmanagedType.Struct)] object Start, [Optional] [MarshalAs(UnmanagedType.Struct)] object Finish, [Optional] [MarshalAs(UnmanagedType.Struct)] object ScheduleFrom, [Optional] [MarshalAs(UnmanagedType.Struct)] object CurrentDate, [Optional] [MarshalAs(UnmanagedType.Struct)] object Calendar, [Optional] [MarshalAs(UnmanagedType.Struct)] object StatusDate, [Optional] [MarshalAs(UnmanagedType.Struct)] object Priority, [Optional] [MarshalAs(UnmanagedType.Struct)] object PartiallyDisabled);

    /// <summary>
    /// When FromName is omitted, the server decides what the new calendar starts from, because this
    /// declaration supplies no default.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    [DispId(618)]
    bool BaseCalendarCreate([MarshalAs(UnmanagedType.BStr)] string Name, [Optional, MarshalAs(UnmanagedType.Struct)] object FromName);

    /// <summary>
    /// Only Name is required. The numbered From and To parameters are separate positional VARIANT
    /// slots, so their order in this declaration must stay as it is.
    /// </summary>
    [DispId(615)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    bool BaseCalendarEditDays([MarshalAs(UnmanagedType.BStr)] string Name, [Optional] [MarshalAs(UnmanagedType.Struct)] object StartDate, [Optional] [MarshalAs(UnmanagedType.Struct)] object EndDate, [Optional] [MarshalAs(UnmanagedType.Struct)] object WeekDay, [Optional] [MarshalAs(UnmanagedType.Struct)] object Working, [Optional] [MarshalAs(UnmanagedType.Struct)] object From1, [Optional] [MarshalAs(UnmanagedType.Struct)] object To1, [Optional] [MarshalAs(UnmanagedType.Struct)] object From2, [Optional] [MarshalAs(UnmanagedType.Struct)] object To2, [Optional] [MarshalAs(UnmanagedType.Struct)] object From3, [Optional] [MarshalAs(UnmanagedType.Struct)] object To3, [Optional] [MarshalAs(UnmanagedType.Struct)] object Default, [Optional] [MarshalAs(UnmanagedType.Struct)] object From4, [Optional] [MarshalAs(UnmanagedType.Struct)] object To4, [Optional] [MarshalAs(UnmanagedType.Struct)] object From5, [Optional] [MarshalAs(UnmanagedType.Struct)] object To5);
  }


  #endregion
}
