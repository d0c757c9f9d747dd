/*
 * Signature for handlers of zoom-to-extents events, receiving the sender and the event arguments.
 */
namespace MineSched.UI.Visualisation
{
	public delegate void ZoomToExtentsEventHandler(object sender, ZoomToExtentsEventArgs args);
}
