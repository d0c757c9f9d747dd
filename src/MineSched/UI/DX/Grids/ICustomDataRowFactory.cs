/*
 * Exposes a binding list and a method that creates a data row object.
 */
using System.ComponentModel;

namespace MineSched.UI.DX.Grids
{
    public interface ICustomDataRowFactory
    {
        IBindingList BindingList { get; }
        object CreateDataRow();
    }
}
