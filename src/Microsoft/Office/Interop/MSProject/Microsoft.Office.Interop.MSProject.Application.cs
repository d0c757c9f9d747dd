using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// The application object that GetActiveObject and CreateInstance hand back; every member the
    /// program calls is declared on _MSProject.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("23681281-07D5-4C6E-B7A3-FBEE8D8677C6")]
    public interface Application : _MSProject
    {
    }
}
