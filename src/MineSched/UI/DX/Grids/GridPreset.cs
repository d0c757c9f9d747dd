/*
 * Pairs a display name with a delegate that configures a GridView; GridHelper.ApplyPreset runs
 * that delegate against the given grid.
 */
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.DX.Grids
{
    public class GridPreset
    {
        public delegate void FilterModeApplyAction(GridView gridView);

        public FilterModeApplyAction ApplyAction { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stores both arguments as given, without checking either for null.
        /// </summary>
        public GridPreset(string name, FilterModeApplyAction applyAction)
        {
            Name = name;
            ApplyAction = applyAction;
        }
    }
}
