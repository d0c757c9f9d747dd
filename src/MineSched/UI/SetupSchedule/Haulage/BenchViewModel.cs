/*
 * Keeps two bindable lists in step with the haul route that the provider marks as current. The
 * first holds segments built from the schedule haul lines whose collection is one of that route's
 * bench line collections. The second holds bench velocities for the segments the view's filter
 * leaves visible. A change of route, or of the route's bench line collections, rebuilds the
 * segments and then the velocities, raising SegmentsInvalidated between the two rebuilds and
 * VelocitiesInvalidated after the second. The stored segment filter and the no-velocity flag are
 * reapplied on every velocity rebuild, and edited full or empty velocities are written back to the
 * route's BenchVelocities.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public class BenchViewModel : HaulageViewModelBase, IBenchViewModel
    {
        #region Fields

        /// <summary>
        /// An <see cref="IEnumerable{T}"/> representing the currently filtered
        /// list of segments.  This is used to cascade the filter from Segments to 
        /// Velocities.
        /// </summary>
        private IEnumerable<HaulRouteSegment> filteredSegments;

        /// <summary>
        /// If true, then a reorder operation is in progress
        /// </summary>
        private bool isReorderInProgress;

        /// <summary>
        /// If true, rows without a velocity are left out of the velocities list
        /// </summary>
        private bool filterOutRowsWithNoVelocities;

        /// <summary>
        /// The haul route segments of the current haul route's bench lines
        /// </summary>
        private readonly FixedBindingList<HaulRouteSegment> segments = new FixedBindingList<HaulRouteSegment>();

        /// <summary>
        /// The bench velocities for the filtered segments
        /// </summary>
        private readonly FixedBindingList<BenchVelocity> velocities = new FixedBindingList<BenchVelocity>();
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Subscribes before the first build, hooks the bench line collections of a route that is
        /// already current (no HaulRouteChanged event will arrive for it), and fills both lists so
        /// they are ready at creation.
        /// </summary>
        public BenchViewModel(IHaulageProvider provider)
            : base(provider)
        {
            HaulRouteProvider.HaulRouteChanged += HaulRouteProvider_HaulRouteChanged;
            // This handler is what carries edits made in the velocity grid back into the current
            // route.
            Velocities.ListChanged += Velocities_ListChanged;

            filterOutRowsWithNoVelocities = false;

            if (HasHaulRoute)
            {
                // Connect to the collection changed event handler of the route already current
                CurrentHaulRoute.BenchLineCollections.ListChanged += HaulLinesProvider_HaulLinesChanged;
            }

            // With no route this leaves the segments empty and skips the velocity rebuild, but
            // VelocitiesInvalidated is still raised.
            OnSegmentsInvalidated();
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Determines whether or not a HaulRouteSegment can be added to the collection of segments.
        /// </summary>
        public bool CanAddCollection
        {
            get
            {
                return HasHaulRoute;
            }
        }

        /// <summary>
        /// Gets the collection of haul route segments
        /// </summary>
        public BindingList<HaulRouteSegment> BenchLineSegments
        {
            get { return segments; }
        }

        private HaulRoute CurrentHaulRoute
        {
            get
            {
                // A null scenario yields no route even when the provider has one, so HasHaulRoute
                // is false and the lists are cleared.
                if (CurrentScenario == null || HaulRouteProvider == null)
                    return null;

                return HaulRouteProvider.CurrentHaulRoute;
            }
        }

        private HaulRoute PreviousHaulRoute
        {
            get
            {
                if (CurrentScenario == null || HaulRouteProvider == null)
                    return null;

                return HaulRouteProvider.PreviousHaulRoute;
            }
        }

        private bool HasHaulRoute
        {
            get { return CurrentHaulRoute != null; }
        }

        public BindingList<BenchVelocity> Velocities
        {
            get { return velocities; }
        }
        #endregion Properties

        #region Events

        public event System.Action SegmentsInvalidated;

        public event System.Action VelocitiesInvalidated;

        public event System.Action ViewInvalidated;
        #endregion Events

        #region Methods

        /// <summary>
        /// The filter is kept and matched again on every later rebuild, including rebuilds caused
        /// by a route change. A null filter makes no segment visible.
        /// </summary>
        public void ApplySegmentFilter(IEnumerable<HaulRouteSegment> filtered)
        {
            filteredSegments = filtered;
            UpdateVelocitiesList();
        }

        public void ApplyVelocitiesFilter(bool removeRowsWithoutVelocity)
        {
            filterOutRowsWithNoVelocities = removeRowsWithoutVelocity;
            UpdateVelocitiesList();
        }

        /// <summary>
        /// The check runs against the current route's stored velocities, keyed by the row's haul
        /// line and point index, not against the row's own values.
        /// </summary>
        public bool IsBenchVelocitySet(BenchVelocity velocity, HaulPathType pathType, out double velocityValue)
        {
            return HaulRouteHelper.IsBenchVelocitySet(CurrentHaulRoute, velocity.HaulLine, velocity.PointIndex, pathType, out velocityValue);
        }
        #endregion Methods

        #region Event handlers

        private void HaulRouteProvider_HaulRouteChanged(object sender, System.EventArgs e)
        {
            // The previous route is unhooked before the current one is hooked, so if both are the
            // same route it stays subscribed only once.
            if (PreviousHaulRoute != null)
            {
                // Remove the connection to the event handler on the previous HaulRoute
                PreviousHaulRoute.BenchLineCollections.ListChanged -= HaulLinesProvider_HaulLinesChanged;
            }

            if (HasHaulRoute)
            {
                // Connect to the new collection changed event handler
                CurrentHaulRoute.BenchLineCollections.ListChanged += HaulLinesProvider_HaulLinesChanged;

                OnSegmentsInvalidated();
            }
            else
            {
                // With no route both lists are emptied directly, and SegmentsInvalidated is not
                // raised.
                velocities.Clear();
                segments.Clear();
            }

            OnViewInvalidated();
        }

        private void HaulLinesProvider_HaulLinesChanged(object sender, System.EventArgs eventArgs)
        {
            OnSegmentsInvalidated();
        }

        private void OnSegmentsInvalidated()
        {
            // Segments are rebuilt before listeners are told, and velocities after them, so a
            // listener that calls ApplySegmentFilter sees the new segments. In that case the
            // velocities are built twice.
            PopulateSegmentsList();
            var handler = SegmentsInvalidated;
            if (handler != null)
            {
                handler();
            }

            UpdateVelocitiesList();
        }

        private void OnVelocitiesInvalidated()
        {
            var handler = VelocitiesInvalidated;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnViewInvalidated()
        {
            var handler = ViewInvalidated;
            if (handler != null)
            {
                handler();
            }
        }

        private void PopulateSegmentsList()
        {
            if (HasHaulRoute)
            {
                using (segments.UpdateBlock(true))
                {
                    var filteredLines = CurrentSchedule.HaulLines
                        .Where(l => CurrentHaulRoute.BenchLineCollections.Contains(l.Collection));
                    segments.Clear();
                    segments.AddRange(HaulageGeometryHelper.CreateHaulRouteSegments(filteredLines.ToList()));
                    HaulageGeometryHelper.UpdateDirectionAndLength(segments, 0);
                }
            }
            else
            {
                segments.Clear();
            }
        }

        private void Velocities_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only in-place item edits made outside a rebuild are written back. Added, removed and
            // reset rows are ignored.
            if (HasHaulRoute && !isReorderInProgress && e.ListChangedType == ListChangedType.ItemChanged)
            {
                var propertyChangedName = e.PropertyDescriptor.Name;
                if (propertyChangedName.Equals("FullVelocity") || propertyChangedName.Equals("EmptyVelocity"))
                {
                    var senderRow = Velocities[e.NewIndex];

                    // A stored velocity matches when it has the same haul line reference and the
                    // same point index as the edited row.
                    var matchingVelocity = CurrentHaulRoute.BenchVelocities.FirstOrDefault
                    (p =>
                        p.HaulLine == senderRow.HaulLine &&
                        p.PointIndex == senderRow.PointIndex);

                    if (matchingVelocity != null)
                    {
                        using (velocities.UpdateBlock(false))
                        {
                            // Both values are copied even if only one changed, so the stored entry
                            // mirrors the row.
                            matchingVelocity.FullVelocity = senderRow.FullVelocity;
                            matchingVelocity.EmptyVelocity = senderRow.EmptyVelocity;
                        }
                    }
                    else
                    {
                        // A row with no stored match is added to the route itself, so later edits
                        // to it find this entry.
                        CurrentHaulRoute.BenchVelocities.Add(senderRow);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the velocities list from the segments that pass the current filter.
        /// </summary>
        private void UpdateVelocitiesList()
        {
            // Without a route the list is left as it is, but the flag is still reset and the event
            // still raised below.
            if (HasHaulRoute)
            {
                // Set before the rebuild so that list changes caused by clearing and refilling are
                // not taken as user edits in Velocities_ListChanged.
                isReorderInProgress = true;

                using (velocities.UpdateBlock(true))
                {
                    var visibleLines = new List<HaulLine>();
                    // Example: if segments holds A, B, C and the filter holds B, C, D, the haul
                    // lines of B and C are used. Before any filter is applied, the empty array
                    // makes the list empty.
                    var visibleSegments = segments.Intersect(filteredSegments ?? new HaulRouteSegment[0]);
                    visibleLines.AddRange(visibleSegments.Select(s => s.HaulLine));

                    velocities.Clear();
                    var benchVelocities = HaulRouteHelper.GetVelocitiesForBenchLineList(
                        HaulRouteProvider.CurrentHaulRoute, visibleLines, filterOutRowsWithNoVelocities);
                    velocities.AddRange(benchVelocities);
                }
            }

            // Reset outside the if block, so the flag is cleared and listeners are notified
            // whether or not a rebuild ran.
            isReorderInProgress = false;
            OnVelocitiesInvalidated();
        }
        #endregion Event handlers
    }
}
