/*
 * Tests whether a tool is a zoom tool, and builds one from the current tool.
 */
using MineSched.Graphics3D;

namespace MineSched.UI.Visualisation.Tools
{
	public interface IZoomToPointToolFactory
	{
		bool IsZoomTool(Tool3D currentTool);
		Tool3D CreateTool(Tool3D currentTool);
	}
}
