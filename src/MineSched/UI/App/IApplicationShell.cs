/*
 * Gives callers the shell's scenario reference and task queue, and lets them close it.
 */
using MineSched.Logic;
using MineSched.Util.MineSchedTasks;

namespace MineSched.UI.App
{
	public interface IApplicationShell
	{
		ScenarioReference ScenarioReference { get; }
		ITaskQueue TaskQueue { get; }

		void Close();
	}
}
