/*
 * Exposes an array of selected items of type T and an event raised when that selection changes.
 */
using System;

using MineSched.Model;


namespace MineSched.UI.SetupSchedule.Detail
{
	public interface ISyncronisedSelectionSource<T>
	{
		event EventHandler SyncronisedSelectionChanged;
		T[] SelectedItems { get; }
	}
}
