/*
 * Event handler signature that receives a sender and a CheckNeedsUpdatingEventArgs.
 */
namespace MineSched.UI.DX.Editors
{
	public delegate void CheckNeedsUpdatingEventHandler(object sender, CheckNeedsUpdatingEventArgs args);
}
