/*
 * Narrows a WorkflowSelection's selected objects to the items held by a FilteredScheduleSetup.
 * Headings and locations stay selected only if they are among the setup's ScheduleItems; other
 * objects pass through unchanged. The setup's Invalidated event triggers InvalidateSelection, and
 * AfterFilterChanged raises OnSelectionChanged. Dispose detaches both handlers and clears the
 * setup reference, after which the filtered selection is empty.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Logic.ScheduleSetup
{
	public class FilteredSelection : NestedSelectionList<WorkflowSelection>
	{
		/// <summary>
		/// Set to null by Dispose; GetFilteredSelection checks for that.
		/// </summary>
		private FilteredScheduleSetup filteredScheduleSetup;

		public FilteredSelection(WorkflowSelection sourceList, FilteredScheduleSetup filteredScheduleSetup)
			: base(sourceList)
		{
			this.filteredScheduleSetup = filteredScheduleSetup;
			// Dispose removes these handlers; otherwise the setup's events would keep this list
			// reachable.
			this.filteredScheduleSetup.Invalidated += FilteredScheduleSetup_Invalidated;
			this.filteredScheduleSetup.AfterFilterChanged += FilteredScheduleSetup_AfterFilterChanged;
		}

		public override void Dispose()
		{
			filteredScheduleSetup.Invalidated -= FilteredScheduleSetup_Invalidated;
			filteredScheduleSetup.AfterFilterChanged -= FilteredScheduleSetup_AfterFilterChanged;
			filteredScheduleSetup = null;
			base.Dispose();
		}

		public override bool CanSelect(object item)
		{
			INamedObject namedItem = item as INamedObject;
			// Items that are not INamedObject only need the source list's approval.
			return SourceList.CanSelect(item) && (namedItem == null || filteredScheduleSetup.CurrentFilter.AcceptItem(namedItem));
		}

		protected override object[] GetFilteredSelection()
		{
			if (filteredScheduleSetup != null)
			{
				// Builds a lookup of every current schedule item, so each selected object is a
				// single key check.
				IDictionary<INamedObject, bool> inFilter = filteredScheduleSetup.ScheduleItems.SafeToDictionary(true);
				var filteredSelection = new List<object>(SourceList.SelectedObjects.Length);
				foreach (var item in SourceList.SelectedObjects)
				{
					// The cast runs only for Heading or LocationDefinition, because the first
					// clause short-circuits for any other type.
					if ((!(item is Heading) && !(item is LocationDefinition)) || inFilter.ContainsKey((INamedObject)item))
					{
						filteredSelection.Add(item);
					}
				}
				return filteredSelection.ToArray();
			}
			else
				return new object[0];
		}

		private void FilteredScheduleSetup_Invalidated()
		{
			InvalidateSelection();
		}

		private void FilteredScheduleSetup_AfterFilterChanged()
		{
			OnSelectionChanged();
		}
	}
}
