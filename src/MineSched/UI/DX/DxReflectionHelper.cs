/*
 * Reads a grid view's non-public ScrollInfo property through reflection, returning null when the
 * view is null, the property is absent, or its value is not a ScrollInfo.
 */
using DevExpress.XtraGrid.Views.Grid;
using System.Reflection;
using DevExpress.XtraGrid.Scrolling;

namespace MineSched.UI.DX
{
	public static class DxReflectionHelper
	{
		public static ScrollInfo GetScrollInfo (this GridView gridView)
		{
			ScrollInfo ret = null;
			if (gridView != null)
			{
				var prop = gridView.GetType().GetProperty
				(
					"ScrollInfo",
					BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy
				);
				if (prop != null)
				{
					ret = prop.GetValue(gridView) as ScrollInfo;
				}
			}
			return ret;
		}
	}
}
