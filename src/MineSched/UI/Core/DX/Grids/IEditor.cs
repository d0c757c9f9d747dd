/*
 * Declares one operation that finishes an edit, taking no arguments and returning nothing.
 */
namespace MineSched.UI.Core.DX.Grids
{
    public interface IEditor
    {
        void FinishEdit();
    }
}
