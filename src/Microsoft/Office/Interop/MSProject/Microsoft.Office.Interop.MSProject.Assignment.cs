/*
 * Declares the COM interop view of a scheduled assignment, which exposes its unique ID as the
 * default member, its units, deletion and the task and resource it links.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    [ComImport, TypeIdentifier, Guid("000C0C45-0000-0000-C000-000000000046"), DefaultMember("UniqueID")]
    public interface Assignment
    {
        [DispId(0)]
        int UniqueID { get; }
        /// <summary>
        /// Units is marshalled as a VARIANT, so the getter returns a dynamic value whose runtime
        /// type is chosen by the COM server.
        /// </summary>
        [DispId(255852551)]
        dynamic Units { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(255852680)]
        void Delete();
        [DispId(255853266)]
        Task Task { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(255853267)]
        Resource Resource { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
