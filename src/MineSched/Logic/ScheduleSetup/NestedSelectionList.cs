/*
 * Presents a filtered view of another selection list. Reads return a subset that the subclass
 * computes and that is cached until the source raises SelectionChanged or RefreshSelection is
 * called. Writes keep only the items CanSelect allows and pass them to the source. The constructor
 * subscribes to the source, and Dispose must be called to remove that handler.
 */
using System;
using System.Linq;

namespace MineSched.Logic.ScheduleSetup
{
	public abstract class NestedSelectionList<T> : ISelectionList, IDisposable
		where T: ISelectionList
	{
		private object[] filteredSelection;

		protected NestedSelectionList(T sourceList)
		{
			this.SourceList = sourceList;
			this.SourceList.SelectionChanged += this.UnfilteredSelection_SelectionChanged;
		}

		public event EventHandler SelectionChanged;

		public object[] SelectedObjects
		{
			get
			{
				// A null cache means the selection was invalidated, so it is computed again on the
				// next read.
				if (filteredSelection == null)
				{
					filteredSelection = GetFilteredSelection();
				}
				return filteredSelection;
			}
		}

		protected T SourceList { get; private set; }
		public virtual void Dispose()
		{
			SourceList.SelectionChanged -= UnfilteredSelection_SelectionChanged;
		}

		public void SetSelection(object[] value, SelectionAction action)
		{
			// A null value is passed to the source unchanged.
			object[] canSelect = (value != null) ? value.Where(this.CanSelect).ToArray() : null;

			this.SourceList.SetSelection(canSelect, action);
		}

		public abstract bool CanSelect(object item);

		public void RefreshSelection()
		{
			OnSelectionChanged();
		}


		/// <summary>
		/// The cache is cleared before the event is raised, so handlers that read SelectedObjects
		/// get a fresh result.
		/// </summary>
		protected void OnSelectionChanged()
		{
			InvalidateSelection();
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(this, EventArgs.Empty);
			}
		}

		protected void InvalidateSelection()
		{
			this.filteredSelection = null;
		}

		protected abstract object[] GetFilteredSelection();

		private void UnfilteredSelection_SelectionChanged(object sender, EventArgs e)
		{
			OnSelectionChanged();
		}
	}
}
