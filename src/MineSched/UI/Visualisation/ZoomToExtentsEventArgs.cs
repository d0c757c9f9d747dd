using System;

namespace MineSched.UI.Visualisation
{
	/// <summary>
	/// Arguments of a request to zoom the view to its extents.
	/// </summary>
	public class ZoomToExtentsEventArgs : EventArgs
	{
	}
}
