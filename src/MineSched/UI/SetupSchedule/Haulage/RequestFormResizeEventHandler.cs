/*
 * Event handler signature that receives a sender and RequestFormResizeEventArgs.
 */
using DevExpress.XtraCharts;

namespace MineSched.UI.SetupSchedule.Haulage
{
	public delegate void RequestFormResizeEventHandler(object sender, RequestFormResizeEventArgs e);
}
