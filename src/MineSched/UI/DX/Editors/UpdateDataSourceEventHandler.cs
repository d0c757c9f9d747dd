/*
 * Event handler signature that receives a sender and an UpdateDataSourceEventArgs.
 */
namespace MineSched.UI.DX.Editors
{
	public delegate void UpdateDataSourceEventHandler(object sender, UpdateDataSourceEventArgs args);
}
