/*
 * Exposes a WinForms HelpProvider, a default help keyword and a way to show help.
 */
using System.Windows.Forms;

namespace MineSched.UI
{
	public interface IMineSchedHelpProvider
	{
		HelpProvider HelpProvider { get; }
		string DefaultHelpKeyword { get; }
		void ShowHelp();
	}
}
