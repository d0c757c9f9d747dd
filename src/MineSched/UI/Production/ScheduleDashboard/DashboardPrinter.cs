/*
 * Gathers printable elements from dashboard parts and shows them as one print preview. Add
 * converts each part that can supply a printable element, using the shared printing settings.
 * ShowPrintPreview queues document building on the UI thread, runs the queue and previews the
 * resulting link. Dispose releases the collected elements.
 */
namespace MineSched.UI.Production.ScheduleDashboard
{
	using DevExpress.XtraPrinting;
	using MineSched.UI.Printing;
	using MineSched.UI.Production.ScheduleDashboard.Parts;
	using MineSched.Util.Localization;
	using MineSched.Util.MineSchedTasks;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using System.Linq.Expressions;
	using MineSched.UI.Properties;

	internal class DashboardPrinter : UIElementPrinter
	{
		List<IPrintableUIElement> contentList;

		public DashboardPrinter(PrintingSettings settings)
			: base(settings)
		{
			contentList = new List<IPrintableUIElement>();
		}

		public void Add(DashboardPart part)
		{
			// Parts that cannot provide a printable element are skipped without notice.
			if (part != null && part is IPrintableUIElementProvider)
			{
				contentList.Add((part as IPrintableUIElementProvider).CreatePrintableElement(PrintingSettings));
			}
		}

		public void ShowPrintPreview(ITaskQueue queue, string subtaskCaption)
		{
			LinkBase rootLink = null;
			queue.Add(subtaskCaption, (ITaskHost host) =>
			{
				host.RunOnUI(() => rootLink = this.CreateDocument());
			});
			queue.ProcessAll(Localizer.Format(() => Resources.Dashboard_Create_Print_Preview));

			// rootLink is assigned only inside the queued task, so this depends on ProcessAll
			// having run it.
			var tool = new PrintTool(rootLink.PrintingSystemBase);
			tool.ShowPreviewDialog();
		}

		protected override LinkBase CreateDocument()
		{
			Application.DoEvents();
			var charts = contentList.Where(item => item is PrintableChart);
			var others = contentList.Except(charts);

			// Charts are placed before all other elements, so a list of table then chart prints
			// the chart first.
			AddRange(charts);
			AddRange(others);
			Application.DoEvents();
			var rootLink = base.CreateDocument();
			Application.DoEvents();
			return rootLink;
		}

		public override void Dispose()
		{
			base.Dispose();
			foreach (var item in contentList)
			{
				((IDisposable)item).Dispose();
			}
			// Clearing the list keeps a second Dispose call from disposing the same elements
			// again.
			contentList.Clear();
		}
	}
}
