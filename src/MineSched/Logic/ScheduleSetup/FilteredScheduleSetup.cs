using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;

namespace MineSched.Logic.ScheduleSetup
{
	/// <summary>
	/// The schedule items of the current scenario (headings, locations and haulage result lines)
	/// as the canvas filter shows them. The filter is built up step by step (and, or, or in place
	/// of what was there), each step can be undone and redone, and a permanent filter (e.g. the
	/// section being edited) applies on top of it. Filter changes are told through FilterChanged
	/// and AfterFilterChanged; changes of the items through Invalidated.
	/// </summary>
	public class FilteredScheduleSetup : ScenarioReferenceWatcher
	{
		#region nested types
		/// <summary>
		/// How a new filter joins the current one.
		/// </summary>
		public enum Operator
		{
			/// <summary>Only items both filters accept stay visible.</summary>
			And,
			/// <summary>Items either filter accepts are visible.</summary>
			Or,
			/// <summary>The new filter takes the current one's place.</summary>
			Execute
		}

		/// <summary>
		/// The filter state at one moment, to go back to it (e.g. when a preview is cancelled).
		/// </summary>
		public class Snapshot
		{
			internal Snapshot(IScheduleItemFilter permanentFilter, HistoricalList<IScheduleItemFilter> history)
			{
				PermanentFilter = permanentFilter;
				History = history;
			}

			internal IScheduleItemFilter PermanentFilter { get; private set; }

			internal HistoricalList<IScheduleItemFilter> History { get; private set; }
		}
		#endregion

		#region fields
		private readonly NonDuplicatingPrioritisedActionQueue actionQueue;
		private readonly HistoricalList<IScheduleItemFilter> history = new HistoricalList<IScheduleItemFilter>();
		private IScheduleItemFilter permanentFilter;
		private readonly VisibilityFilterItemCache<Heading> headingsCache;
		private readonly VisibilityFilterItemCache<LocationDefinition> locationsCache;
		private readonly VisibilityFilterItemCache<HaulageResultLine> haulageResultsCache;
		#endregion

		#region events
		/// <summary>Raised when the filter changed, after the visible items were recomputed.</summary>
		public event EventHandler FilterChanged;

		/// <summary>Raised after FilterChanged, once every handler of it has run.</summary>
		public event Action AfterFilterChanged;

		/// <summary>Raised when the items of the scenario changed, so what is visible may have too.</summary>
		public event Action Invalidated;
		#endregion

		public FilteredScheduleSetup(IScenarioReference scenarioReference, NonDuplicatingPrioritisedActionQueue actionQueue)
		{
			this.actionQueue = actionQueue;
			headingsCache = new VisibilityFilterItemCache<Heading>(
				() => CurrentDevelopment != null && CurrentDevelopment.Design != null ? CurrentDevelopment.Design.Headings : new Heading[0],
				() => CurrentFilter);
			locationsCache = new VisibilityFilterItemCache<LocationDefinition>(() => AllLocations, () => CurrentFilter);
			haulageResultsCache = new VisibilityFilterItemCache<HaulageResultLine>(
				() => CurrentSchedule != null ? (IEnumerable<HaulageResultLine>) CurrentSchedule.HaulageResultLines : new HaulageResultLine[0],
				() => CurrentFilter);
			ScenarioReference = scenarioReference;
		}

		#region filter
		/// <summary>
		/// A filter that applies on top of the others and is not part of their history; null for none.
		/// </summary>
		public IScheduleItemFilter PermanentFilter
		{
			get { return permanentFilter; }
			set
			{
				if (permanentFilter != value)
				{
					permanentFilter = value;
					OnFilterChanged();
				}
			}
		}

		/// <summary>The filter the items are shown by: the built-up filter and the permanent one.</summary>
		public IScheduleItemFilter CurrentFilter
		{
			get
			{
				var filter = history.Current ?? ScheduleItemFilterHelper.All;
				if (permanentFilter == null)
					return filter;
				return filter == ScheduleItemFilterHelper.All ? permanentFilter : new AndFilter(permanentFilter, filter);
			}
		}

		/// <summary>True while no filter hides anything.</summary>
		public bool IsAllowingEverything
		{
			get { return permanentFilter == null && (history.Current == null || history.Current == ScheduleItemFilterHelper.All); }
		}

		public bool CanUndo { get { return history.CanUndo; } }

		public bool CanRedo { get { return history.CanRedo; } }

		/// <summary>
		/// Joins a filter to the current one as one undoable step. While nothing is filtered, the
		/// new filter is the whole filter whatever the operator.
		/// </summary>
		public void AddFilter(IScheduleItemFilter filter, Operator op)
		{
			var current = history.Current;
			IScheduleItemFilter result;
			if (op == Operator.Execute || current == null || current == ScheduleItemFilterHelper.All)
				result = filter;
			else if (op == Operator.And)
				result = new AndFilter(current, filter);
			else
				result = new Filtering.OrFilter(current, filter);

			history.Push(result);
			OnFilterChanged();
		}

		/// <summary>
		/// Shows every item again. The clearing is a step that can be undone when
		/// <paramref name="undoable"/>, else the history goes too.
		/// </summary>
		public void ClearFilter(bool clearPermanentFilter, bool undoable)
		{
			if (clearPermanentFilter)
				permanentFilter = null;
			if (!undoable)
				history.Clear();
			else if (history.Current != null && history.Current != ScheduleItemFilterHelper.All)
				history.Push(ScheduleItemFilterHelper.All);
			OnFilterChanged();
		}

		public void UndoFilter()
		{
			if (history.Undo())
				OnFilterChanged();
		}

		public void RedoFilter()
		{
			if (history.Redo())
				OnFilterChanged();
		}

		public Snapshot GetSnapshot()
		{
			var copy = new HistoricalList<IScheduleItemFilter>();
			copy.CopyFrom(history);
			return new Snapshot(permanentFilter, copy);
		}

		/// <summary>Puts the filter and its history back as they were at the snapshot.</summary>
		public void RestoreFromSnapshot(Snapshot snapshot)
		{
			history.CopyFrom(snapshot.History);
			permanentFilter = snapshot.PermanentFilter;
			OnFilterChanged();
		}
		#endregion

		#region items
		public VisibilityFilterItemCache<Heading> HeadingsCache { get { return headingsCache; } }

		public VisibilityFilterItemCache<LocationDefinition> LocationsCache { get { return locationsCache; } }

		public VisibilityFilterItemCache<HaulageResultLine> HaulageResultsCache { get { return haulageResultsCache; } }

		/// <summary>The headings the filter shows.</summary>
		public Heading[] Headings { get { return headingsCache.VisibleItems; } }

		/// <summary>The locations the filter shows.</summary>
		public LocationDefinition[] Locations { get { return locationsCache.VisibleItems; } }

		/// <summary>Every location of the schedule, shown or not.</summary>
		public IEnumerable<LocationDefinition> AllLocations
		{
			get { return CurrentSchedule != null ? (IEnumerable<LocationDefinition>) CurrentSchedule.Locations : new LocationDefinition[0]; }
		}

		/// <summary>The headings and locations the filter shows.</summary>
		public IEnumerable<INamedObject> ScheduleItems
		{
			get { return Headings.Cast<INamedObject>().Concat(Locations); }
		}

		/// <summary>
		/// Sets a selection after the work waiting in the action queue (e.g. a filter update) is done.
		/// </summary>
		public void SetSelectionNow(ISelectionList selection, IEnumerable<INamedObject> items, SelectionAction action)
		{
			if (actionQueue != null)
				actionQueue.ExecuteAll();
			selection.SetSelection(items.Cast<object>().ToArray(), action);
		}
		#endregion

		#region change tracking
		protected override void OnConnectScenario()
		{
			base.OnConnectScenario();
			CurrentDevelopment.Design.HeadingsChanged += ScheduleItems_Changed;
			CurrentSchedule.LocationsWithGraphicsChanged += ScheduleItems_Changed;
			CurrentSchedule.HaulageResultLines.ListChanged += ScheduleItems_Changed;
			InvalidateCaches();
		}

		protected override void OnDisconnectScenario()
		{
			CurrentDevelopment.Design.HeadingsChanged -= ScheduleItems_Changed;
			CurrentSchedule.LocationsWithGraphicsChanged -= ScheduleItems_Changed;
			CurrentSchedule.HaulageResultLines.ListChanged -= ScheduleItems_Changed;
			history.Clear();
			permanentFilter = null;
			InvalidateCaches();
			base.OnDisconnectScenario();
		}

		protected override void OnScenarioUpdated()
		{
			base.OnScenarioUpdated();
			InvalidateCaches();
			var invalidated = Invalidated;
			if (invalidated != null)
				invalidated();
		}

		/// <summary>
		/// A design loaded or unloaded, a location added, removed or renamed, or haulage results
		/// loaded change the items there are, so what the filter shows changes with it.
		/// </summary>
		private void ScheduleItems_Changed(object sender, EventArgs e)
		{
			var invalidated = Invalidated;
			if (invalidated != null)
				invalidated();
			OnFilterChanged();
		}

		private void InvalidateCaches()
		{
			headingsCache.Invalidate();
			locationsCache.Invalidate();
			haulageResultsCache.Invalidate();
		}

		private void OnFilterChanged()
		{
			InvalidateCaches();
			var filterChanged = FilterChanged;
			if (filterChanged != null)
				filterChanged(this, EventArgs.Empty);
			var afterFilterChanged = AfterFilterChanged;
			if (afterFilterChanged != null)
				afterFilterChanged();
		}
		#endregion
	}
}
