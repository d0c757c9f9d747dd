/*
 * Contract exposing a fixed binding list of tasks.
 */
using System.ComponentModel;

namespace MineSched.Model.Tasks
{
	#region ITaskListBindingSource
	public interface ITaskListBindingSource
	{
		FixedBindingList<Task> BindingList { get; }
	}
	#endregion
}
