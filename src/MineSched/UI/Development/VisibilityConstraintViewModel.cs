/*
 * Holds the visibility constraints for the development view, turns them into one combined
 * schedule-item filter and applies it to a FilteredScheduleSetup. TakeSnapshot must run first:
 * RefreshCanvas does nothing until a snapshot exists, then restores it and adds the current
 * filter, and every assignment of VisibilityConstraints triggers that refresh. ResetTimer and the
 * Windows Forms timer debounce edits so TimerExpired is raised once, 500 ms after the last reset.
 * Dispose unhooks and releases the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Util.Dratato;

namespace MineSched.UI.Development
{
    /// <summary>
    /// A presenter pattern class to manage visibility constraints and their filtered results
    /// </summary>
    internal class VisibilityConstraintViewModel : IDisposable
    {
        /// <summary>
        /// Null until TakeSnapshot runs while FilteredScheduleSetup is set; each refresh restores
        /// from it.
        /// </summary>
        private FilteredScheduleSetup.Snapshot snapshot;
        public EventHandler TimerExpired;
        private VisibilityConstraintsData visibilityConstraints;

        public VisibilityConstraintViewModel()
        {
            VisibilityConstraints = new VisibilityConstraintsData();

            // A Windows Forms timer, so Tick and therefore TimerExpired run on the UI thread.
            Timer = new Timer {Interval = 500};
            Timer.Tick += TimerTick;
        }

        public Timer Timer { get; private set; }
        
        public FilteredScheduleSetup FilteredScheduleSetup { get; set; }

        public bool ChangesMade { get; private set; }

        public VisibilityConstraintsData VisibilityConstraints
        {
            // Never returns null; a missing value yields a fresh default instance.
            get { return visibilityConstraints ?? new VisibilityConstraintsData(); }
            set
            {
                // Null is replaced by defaults, and each assignment refreshes the canvas.
                visibilityConstraints = value ?? new VisibilityConstraintsData();
                RefreshCanvas();
            }
        }

        public TextParametersFilter TextParametersFilter
        {
            get { return VisibilityConstraints.TextParametersFilter; }
            set { VisibilityConstraints.TextParametersFilter = value; }
        }

        public void Dispose()
        {
            if (Timer != null)
            {
                Timer.Tick -= TimerTick;
                Timer.Dispose();
                // After Dispose the Timer property is null, so ResetTimer must not be called
                // again.
                Timer = null;
            }
        }

        public void ResetTimer()
        {
            // Stopping before starting restarts the 500 ms interval: resets at 0, 200 and 400 ms
            // raise TimerExpired once, at about 900 ms.
            Timer.Stop();
            Timer.Start();
            ChangesMade = true;
        }

        public void TakeSnapshot()
        {
            snapshot = FilteredScheduleSetup == null ? null : FilteredScheduleSetup.GetSnapshot();
        }

        public void RefreshCanvas()
        {
            if (snapshot != null)
            {
                FilteredScheduleSetup.RestoreFromSnapshot(snapshot);
                // The filter is rebuilt from the current constraints on each refresh.
                FilteredScheduleSetup.AddFilter(Filter, FilteredScheduleSetup.Operator.Execute);
            }
        }

        public IScheduleItemFilter Filter
        {
            // Builds a new filter object on each read, and reading it needs FilteredScheduleSetup
            // set.
            get { return MakeScheduleItemFilter(FilteredScheduleSetup.CurrentSchedule, VisibilityConstraints); }
        }

        private static IScheduleItemFilter MakeScheduleItemFilter(ScheduleDefinition schedule, VisibilityConstraintsData data)
        {
            List<IScheduleItemFilter> filters = new List<IScheduleItemFilter>();

            // A range of "*" or blank text adds no centreline ID filter.
            if (data.StringRangeText != "*" && !string.IsNullOrWhiteSpace(data.StringRangeText))
            {
                filters.Add(new CentrelineIDFilter(DratatoRange.Parse(data.StringRangeText)));
            }

            // Both name filters are always added, falling back to FilterHelper.All when a wildcard
            // is null.
            filters.Add(new NameFilter(data.DevelopmentWildcard ?? FilterHelper.All, ScheduleItemFilterOption.Development));
            filters.Add(new NameFilter(data.ProductionWildcard ?? FilterHelper.All, ScheduleItemFilterOption.Production));

            var productionCollectionsWildcard = (data.ProductionCollectionsWildcard ?? FilterHelper.All).ToString();
            // Collection filters are skipped when the wildcard's string form is "*" or blank.
            if (productionCollectionsWildcard != "*" && !string.IsNullOrWhiteSpace(productionCollectionsWildcard))
            {
                filters.Add(new LocationByCollectionFilter(schedule, productionCollectionsWildcard));
            }

            var developmentCollectionsWildcard = (data.DevelopmentCollectionsWildcard ?? FilterHelper.All).ToString();
            if (developmentCollectionsWildcard != "*" && !string.IsNullOrWhiteSpace(developmentCollectionsWildcard))
            {
                filters.Add(new HeadingByDevCollectionFilter(schedule, developmentCollectionsWildcard));
            }

            var resourcesWildcard = (data.ResourcesWildcard).ToString();
            if (resourcesWildcard != "*" && !string.IsNullOrWhiteSpace(resourcesWildcard))
            {
                filters.Add(new ResourceAllocationFilter(schedule, data.ResourcesWildcard));
            }

            // Z bounds are strict: a LowerZ of 100 yields the expression Z > 100, so items at
            // exactly 100 fail it.
            if (data.LowerZ != null)
                filters.Add(ScheduleItemFilterHelper.Parse<INamedObject>(schedule, String.Format("Z > {0}", data.LowerZ), null));

            if (data.UpperZ != null)
                filters.Add(ScheduleItemFilterHelper.Parse<INamedObject>(schedule, String.Format("Z < {0}", data.UpperZ), null));
            
            if (data.TextParametersFilter != null)
            {
                // A clone is added, not the instance stored in the constraints.
                filters.Add(data.TextParametersFilter.Clone() as TextParametersFilter);
            }

            // The haulage filter is always included and gets the period bounds as they are.
            filters.Add(new HaulageResultLineFilter(data.HaulageRouteNameWildcard, data.HaulageSourceWildcard, data.HaulageDestinationWildcard, data.HaulageMaterialWildcard, data.PeriodStart, data.PeriodEnd));

            return new AndFilter(filters.ToArray());
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // Stopping first makes each reset produce a single expiry rather than a repeating
            // tick.
            Timer.Stop();
            OnTimerExpired();
        }

        private void OnTimerExpired()
        {
            if (TimerExpired != null)
            {
                TimerExpired(this, EventArgs.Empty);
            }
        }
    }
}
