using System;

using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.DX.Grids
{
	/// <summary>
	/// Controls filtering of the items shown in a grid view.
	/// </summary>
	public interface IGridFilterModeController
	{
		/// <summary>
		/// Raised after a filter change so listeners can refresh whatever depends on the visible
		/// rows.
		/// </summary>
		event EventHandler FilterApplied;

		GridView GridView { get; }

		/// <summary>
		/// Returns false for items the current filter mode hides from the grid view.
		/// </summary>
		bool AcceptItem(object item);
	}
}
