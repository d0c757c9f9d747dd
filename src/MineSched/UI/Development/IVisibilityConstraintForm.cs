/*
 * Exposes a visibility constraint dialog as a WinForms Form, together with the item filter it
 * edits, whether changes were made, its scenario reference and the filtered schedule setup.
 */
using System.Windows.Forms;

using MineSched.Logic;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;


namespace MineSched.UI.Development
{
	public interface IVisibilityConstraintForm
	{
		Form Form { get; }
		IScheduleItemFilter Filter { get; }
		bool ChangesMade { get; }
		IScenarioReference ScenarioReference { get; }
		FilteredScheduleSetup FilteredScheduleSetup { get; }
	}
}
