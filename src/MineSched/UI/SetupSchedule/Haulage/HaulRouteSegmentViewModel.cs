/*
 * Keeps an editable, ordered list of route segments in step with either the full or the empty
 * haul-line list of the selected haul route. It also offers the lines that could fill the last
 * position. Segments and the route's line list are changed together at matching indices. A spatial
 * index over all schedule haul lines is built on first use, extended on additions and dropped on
 * deletions. Schedule, route and segment events lead to segment rebuilds and to the two callbacks,
 * which refresh the view and revalidate the route.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using MineSched.Logic.Haulage;
    using MineSched.Maths;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.Properties;
    using MineSched.Util;
    public class HaulRouteSegmentViewModel : HaulageViewModelBase, IHaulRouteSegmentViewModel, IHaulageProvider
    {
        private readonly MineSched.Model.Haulage.HaulPathType haulPathType;
        private readonly Action haulRouteConnectedHandler;
        private readonly Action viewInvalidatedHandler;
        public static readonly double ConnectTolerance = 1d;
        /// <summary>
        /// Null means the index must be rebuilt from the schedule's haul lines on the next read of
        /// HaulLinesSpatialTree.
        /// </summary>
        private SpatialTree<MineSched.Model.Haulage.HaulLine> haulLinesSpatialTree = null;
        private readonly FixedBindingList<MineSched.Model.Haulage.HaulLine> lookupHaulLines = new FixedBindingList<MineSched.Model.Haulage.HaulLine>();
        /// <summary>
        /// Entry i wraps HaulLines[i]; RemoveSegments and ReplaceLastLineFromSegmentList remove
        /// from both lists by the same index.
        /// </summary>
        private readonly FixedBindingList<MineSched.Logic.Haulage.HaulRouteSegment> segments = new FixedBindingList<MineSched.Logic.Haulage.HaulRouteSegment>();
        /// <summary>
        /// Segments stay empty until the first HaulRouteChanged event fills them.
        /// </summary>
        public HaulRouteSegmentViewModel(MineSched.Model.Haulage.HaulPathType haulPath, IHaulageProvider provider, Action haulRouteConnectedHandler, Action viewInvalidatedHandler)
          : base(provider)
        {
            this.haulPathType = haulPath;
            this.CurrentSchedule.HaulLines.ListChanged += new ListChangedEventHandler(this.HaulLines_ListChanged);
            this.CurrentSchedule.HaulLineCollections.ListChanged += new ListChangedEventHandler(this.HaulLineCollections_ListChanged);
            this.ScenarioReference.DisconnectScenario += new EventHandler(this.ScenarioReference_DisconnectScenario);
            this.haulRouteConnectedHandler = haulRouteConnectedHandler;
            this.viewInvalidatedHandler = viewInvalidatedHandler;
            this.HaulRouteProvider.HaulRouteChanged += new EventHandler(this.HaulageDataSelectionProvider_SelectedHaulChanged);
            this.segments.ListChanged += new ListChangedEventHandler(this.Segments_ListChanged);
        }

        ~HaulRouteSegmentViewModel()
        {
            this.haulLinesSpatialTree = null;
            this.lookupHaulLines.Clear();
            if (this.HaulRouteProvider != null)
            {
                this.HaulRouteProvider.HaulRouteChanged -= new EventHandler(this.HaulageDataSelectionProvider_SelectedHaulChanged);
                if (this.HasHaulRoute)
                {
                    this.CurrentHaulRoute.FullHaulLines.ListChanged -= new ListChangedEventHandler(this.FullHaulLines_ListChanged);
                }
                this.segments.ListChanged -= new ListChangedEventHandler(this.Segments_ListChanged);
            }
        }

        /// <summary>
        /// With no route selected a new, unattached list is returned, so edits made to it are
        /// discarded.
        /// </summary>
        protected IList<MineSched.Model.Haulage.HaulLine> HaulLines
        {
            get
            {
                if (!this.HasHaulRoute)
                {
                    return new List<MineSched.Model.Haulage.HaulLine>();
                }
                if (this.haulPathType == MineSched.Model.Haulage.HaulPathType.Full)
                {
                    return this.CurrentHaulRoute.FullHaulLines;
                }
                return this.CurrentHaulRoute.EmptyHaulLines;
            }
        }

        /// <summary>
        /// True only for the empty-path editor when the selected route already has full-path lines
        /// for ReverseFullPath to copy.
        /// </summary>
        public bool ReverseFullPathEnabled
        {
            get
            {
                return this.haulPathType == MineSched.Model.Haulage.HaulPathType.Empty && this.HasHaulRoute && this.HaulRouteProvider.CurrentHaulRoute.FullHaulLines.Any<MineSched.Model.Haulage.HaulLine>();
            }
        }

        public SpatialTree<MineSched.Model.Haulage.HaulLine> HaulLinesSpatialTree
        {
            get
            {
                if (this.CurrentScenario == null)
                {
                    throw new InvalidOperationException("Scenario can not be null");
                }
                // Throws without a scenario; otherwise the index is built once and reused until a
                // deletion, reset or scenario disconnect sets the field back to null.
                return this.haulLinesSpatialTree ?? (this.haulLinesSpatialTree = MineSched.Logic.Haulage.HaulageGeometryHelper.CreateSpatialIndex(this.CurrentSchedule.HaulLines));
            }
        }

        public BindingList<MineSched.Model.Haulage.HaulLine> LookupHaulLines
        {
            get
            {
                return this.lookupHaulLines;
            }
        }

        public BindingList<MineSched.Logic.Haulage.HaulRouteSegment> Segments
        {
            get
            {
                return this.segments;
            }
        }

        private MineSched.Model.Haulage.HaulRoute CurrentHaulRoute
        {
            get
            {
                if (this.CurrentScenario == null || this.HaulRouteProvider == null)
                {
                    return null;
                }
                return this.HaulRouteProvider.CurrentHaulRoute;
            }
        }

        private bool HasHaulRoute
        {
            get
            {
                return this.HaulRouteProvider.HasCurrentHaulRoute;
            }
        }

        public bool CanAddSegment
        {
            get
            {
                return this.CurrentScenario != null && this.HasHaulRoute;
            }
        }

        public bool CanRemoveSegment
        {
            get
            {
                return this.CurrentScenario != null && this.HasHaulRoute && this.segments.Any<MineSched.Logic.Haulage.HaulRouteSegment>();
            }
        }

        public void AddSegment()
        {
            if (this.HasHaulRoute)
            {
                // Candidates connect to the current last segment; with no segments the index is
                // -1, so every non-bench schedule line qualifies. Lines already held by a segment
                // are excluded, so this method never adds a line twice.
                MineSched.Model.Haulage.HaulLine[] connections = this.GetListOfConnectionsFromSegment(this.segments.Count - 1).Except<MineSched.Model.Haulage.HaulLine>(from p in this.segments
                                                                                                                                                                     select p.HaulLine).ToArray<MineSched.Model.Haulage.HaulLine>();
                // The first candidate in natural name order is taken, e.g. "Ramp2" before
                // "Ramp10".
                MineSched.Model.Haulage.HaulLine haulLine = connections.FirstOrDefault<MineSched.Model.Haulage.HaulLine>();
                if (haulLine != null)
                {
                    this.HaulLines.Add(haulLine);
                    this.segments.Add(new MineSched.Logic.Haulage.HaulRouteSegment(haulLine));
                    this.UpdateSegments(this.segments.Count - 1);
                    // The lookup then holds the alternatives for this new last position, including
                    // the chosen line, so a different one can be picked for it.
                    this.UpdateConnectedLinesBinding(connections);
                    return;
                }
                VistaDialog.ShowFromXML(() => DialogResources.HaulRouteSegment_NoAvailableSegmentToAdd, new string[0]);
            }
        }

        public void RemoveSegments(int index)
        {
            int lastIndex = this.segments.Count - 1;
            if (index >= 0 && index <= lastIndex)
            {
                // Computed before removal: connections from segment index-2 are the choices for
                // position index-1, the new last segment. Example: with 5 segments and index 3,
                // segments 3 and 4 go and the lookup lists lines connecting to segment 1. Index 0
                // or 1 gives a negative argument and thus all non-bench lines.
                IEnumerable<MineSched.Model.Haulage.HaulLine> listOfConnectionsFromSegment = this.GetListOfConnectionsFromSegment(index - 2);
                // Removing from the end keeps the lower indices valid in both lists.
                for (int i = lastIndex; i >= index; i--)
                {
                    this.segments.RemoveAt(i);
                    this.HaulLines.RemoveAt(i);
                }
                this.UpdateConnectedLinesBinding(listOfConnectionsFromSegment);
            }
        }

        /// <summary>
        /// Overwrites the empty path with the full path in reverse order, clears the empty-path
        /// velocities, then rebuilds segments from this instance's own path list.
        /// </summary>
        public void ReverseFullPath()
        {
            if (this.HasHaulRoute && this.CurrentHaulRoute.FullHaulLines.Any<MineSched.Model.Haulage.HaulLine>())
            {
                MineSched.Model.Haulage.HaulLine[] reversedFullHaulLines = this.CurrentHaulRoute.FullHaulLines.Reverse<MineSched.Model.Haulage.HaulLine>().ToArray<MineSched.Model.Haulage.HaulLine>();
                using (this.CurrentHaulRoute.EmptyHaulLines.UpdateBlock(true))
                {
                    this.CurrentHaulRoute.EmptyHaulLines.Clear();
                    this.CurrentHaulRoute.EmptyHaulLines.AddRange(reversedFullHaulLines);
                }
                using (this.CurrentHaulRoute.EmptyVelocities.UpdateBlock(true))
                {
                    this.CurrentHaulRoute.EmptyVelocities.Clear();
                }
                this.PopulateSegmentsFromHaulLines();
            }
        }

        private void ScenarioReference_DisconnectScenario(object sender, EventArgs eventArgs)
        {
            this.haulLinesSpatialTree = null;
            // Collection-list events stay subscribed after a disconnect.
            this.CurrentSchedule.HaulLines.ListChanged -= new ListChangedEventHandler(this.HaulLines_ListChanged);
        }

        private void HaulLines_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.CurrentScenario != null)
            {
                // A deletion or reset may remove lines that the index or segments still hold, so
                // the index is dropped for lazy rebuild and UpdateSegments(0) prunes and
                // recomputes every segment.
                if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
                {
                    this.haulLinesSpatialTree = null;
                    this.UpdateSegments(0);
                    return;
                }
                if (e.ListChangedType == ListChangedType.ItemAdded)
                {
                    // An addition extends the index instead of rebuilding it; reading the property
                    // builds it first if it was null.
                    this.HaulLinesSpatialTree.Add(this.CurrentSchedule.HaulLines[e.NewIndex]);
                    return;
                }
                if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged && e.PropertyDescriptor.Name == "Collection")
                {
                    this.OnViewInvalidated();
                }
            }
        }

        private void HaulLineCollections_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnViewInvalidated();
        }

        /// <summary>
        /// Without a route the segments are cleared; with one they are rebuilt and the
        /// FullHaulLines subscription moves from the previous route to the current one. The
        /// connected callback runs in both cases.
        /// </summary>
        private void HaulageDataSelectionProvider_SelectedHaulChanged(object sender, EventArgs e)
        {
            if (this.HasHaulRoute)
            {
                this.PopulateSegmentsFromHaulLines();
                if (this.HaulRouteProvider.PreviousHaulRoute != null)
                {
                    this.HaulRouteProvider.PreviousHaulRoute.FullHaulLines.ListChanged -= new ListChangedEventHandler(this.FullHaulLines_ListChanged);
                }
                this.CurrentHaulRoute.FullHaulLines.ListChanged += new ListChangedEventHandler(this.FullHaulLines_ListChanged);
            }
            else
            {
                this.segments.Clear();
            }
            this.OnHaulRouteConnected();
        }

        private void PopulateSegmentsFromHaulLines()
        {
            using (this.segments.UpdateBlock(true))
            {
                this.UpdateConnectedLinesBinding(this.CurrentSchedule.HaulLines);
                this.segments.Clear();
                this.segments.AddRange(HaulageGeometryHelper.CreateHaulRouteSegments(this.HaulLines));
                // Count-2 gives lines connecting to the second-to-last segment, i.e. the choices
                // for the last position; with one segment or none the index is negative and all
                // non-bench lines are offered.
                IEnumerable<MineSched.Model.Haulage.HaulLine> listOfConnectionsFromSegment = this.GetListOfConnectionsFromSegment(this.segments.Count - 2);
                this.UpdateConnectedLinesBinding(listOfConnectionsFromSegment);
                this.UpdateSegments(0);
            }
        }

        private void Segments_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A changed segment line is always written back as the last route line, which fits the
            // lookup offering choices only for the last position.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == "HaulLine")
            {
                this.ReplaceLastLineFromSegmentList();
            }
        }

        private void FullHaulLines_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.OnViewInvalidated();
            }
        }

        /// <summary>
        /// Returns an empty array without a route. When index is non-negative and segments exist,
        /// it is clamped into range (e.g. 7 with 3 segments becomes 2) and the spatial index is
        /// searched within ConnectTolerance: by line for the first segment, by segment for later
        /// ones. Otherwise all schedule lines are used. Bench-collection lines are dropped and the
        /// rest sorted naturally, ignoring case.
        /// </summary>
        private IEnumerable<MineSched.Model.Haulage.HaulLine> GetListOfConnectionsFromSegment(int index)
        {
            if (this.HasHaulRoute)
            {
                IEnumerable<MineSched.Model.Haulage.HaulLine> haulLines = this.CurrentSchedule.HaulLines;
                if (index >= 0 && this.segments.Any<MineSched.Logic.Haulage.HaulRouteSegment>())
                {
                    index = index.Clamp(0, this.segments.Count - 1);
                    MineSched.Logic.Haulage.HaulRouteSegment haulRouteSegment = this.segments[index];
                    haulLines = ((index == 0) ? HaulageGeometryHelper.FindHaulLinesThatCanConnectTo(this.HaulLinesSpatialTree, haulRouteSegment.HaulLine, HaulRouteSegmentViewModel.ConnectTolerance) : HaulageGeometryHelper.FindHaulLinesThatCanConnectTo(this.HaulLinesSpatialTree, haulRouteSegment, HaulRouteSegmentViewModel.ConnectTolerance));
                }
                return (from l in haulLines
                        where l.Collection.CollectionType != HaulLineCollection.Types.Bench
                        select l).OrderBy((MineSched.Model.Haulage.HaulLine line) => line.Name, NaturalComparer.CurrentCultureIgnoreCase).ToArray<MineSched.Model.Haulage.HaulLine>();
            }
            return new MineSched.Model.Haulage.HaulLine[0];
        }

        private void UpdateConnectedLinesBinding(IEnumerable<MineSched.Model.Haulage.HaulLine> lines)
        {
            using (this.lookupHaulLines.UpdateBlock(true))
            {
                this.lookupHaulLines.Clear();
                this.lookupHaulLines.AddRange(lines);
            }
        }

        /// <summary>
        /// Relies on HaulLines and segments having equal length, then recomputes from the last
        /// index.
        /// </summary>
        private void ReplaceLastLineFromSegmentList()
        {
            if (this.HasHaulRoute && this.segments.Any<MineSched.Logic.Haulage.HaulRouteSegment>())
            {
                this.HaulLines.RemoveAt(this.segments.Count - 1);
                this.HaulLines.Add(this.segments.Last<MineSched.Logic.Haulage.HaulRouteSegment>().HaulLine);
                this.UpdateSegments(this.segments.Count - 1);
            }
        }

        /// <summary>
        /// Removes segments, and their route lines, whose line is gone from the schedule,
        /// recomputes direction and length from startIndex onward, then redraws.
        /// </summary>
        private void UpdateSegments(int startIndex = 0)
        {
            IEnumerable<MineSched.Logic.Haulage.HaulRouteSegment> missingLineSegments = from s in this.segments
                                                                               where !this.CurrentSchedule.HaulLines.Contains(s.HaulLine)
                                                                               select s;
            using (this.segments.UpdateBlock(true))
            {
                // The query reads segments lazily, so it is copied to an array before the loop
                // removes from that list.
                foreach (MineSched.Logic.Haulage.HaulRouteSegment haulRouteSegment in missingLineSegments.ToArray<MineSched.Logic.Haulage.HaulRouteSegment>())
                {
                    this.HaulLines.Remove(haulRouteSegment.HaulLine);
                    this.segments.Remove(haulRouteSegment);
                }
                HaulageGeometryHelper.UpdateDirectionAndLength(this.segments, startIndex);
            }
            this.OnViewInvalidated();
        }

        private void OnHaulRouteConnected()
        {
            if (this.haulRouteConnectedHandler != null)
            {
                this.haulRouteConnectedHandler();
            }
        }

        /// <summary>
        /// The route is revalidated only when a view callback was supplied, and only after that
        /// callback runs.
        /// </summary>
        private void OnViewInvalidated()
        {
            if (this.viewInvalidatedHandler != null)
            {
                this.viewInvalidatedHandler();
                this.HaulRouteProvider.ValidateCurrentHaulRoute();
            }
        }
    }
}
