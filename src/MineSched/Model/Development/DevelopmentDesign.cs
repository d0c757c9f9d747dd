/*
 * Holds a development design's headings and underground locations, together with their per-heading
 * and per-location parameter lists, and builds derived views on demand: name lookups, a
 * name-sorted order with indexes, a spatial tree, the total length and a cache of wildcard filter
 * results. Assigning Headings runs inside an update block whose callback clears the length and
 * sort caches, then raises HeadingsChanged and PropertyChanged("Headings"). The same assignment
 * also drops the name lookups, the spatial tree and the filter cache, and recreates one initial
 * parameter per heading. Location parameters are reloaded from a schedule, and later edits to that
 * list are reported through ParametersChangedForLocations.
 */
namespace MineSched.Model.Development {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Haulage;
    using Maths;
    using MineSched.Util;
    using Util.DynamicProperties;
    using Util.Shared.Geometry;

    public class DevelopmentDesign : INotifyPropertyChanged {
        /// <summary>
        /// Handlers receive the affected headings as an array, which BroadcastHeadingsChanged
        /// builds from whatever sequence it is given.
        /// </summary>
        public delegate void HeadingsChangeSource(object sender, Heading[] headings);

        private IGeometrySource geometrySource;
        private INamedObject[] scheduleItems;
        private IDictionary<string, Heading> headingsLookup;
        private IDictionary<string, INamedObject> scheduleItemsLookup;
        /// <summary>
        /// Null means the sum has not been computed yet; CalculateLength fills it and
        /// OnHeadingsChanged resets it.
        /// </summary>
        private double? totalLength;
        private ISpatialIndex<Heading> spatialIndex;
        private PriorityColumns priorityColumns;
        private InitialHeadingParametersBindingList initialParameters = new InitialHeadingParametersBindingList();
        private HeadingParametersBindingList parameters = new HeadingParametersBindingList();
        private LocationParametersBindingList locationParameters = new LocationParametersBindingList();
        private BindingList<Profile> profiles = new BindingList<Profile>();
        private FieldMappings fieldMappings = new FieldMappings();
        private Heading[] headings = new Heading[] { };
        private IList<HaulRoute> haulRoutes;
        private HashSet<LocationDefinition> namedWildcardLocationDefinitions = new HashSet<LocationDefinition>();
        /// <summary>
        /// Caches filter results keyed by the filter's string form; InvalidateHeadingsLookup
        /// empties it whenever the headings change.
        /// </summary>
        private Dictionary<string, Heading[]> wildcardToHeadings = new Dictionary<string, Heading[]>();
        /// <summary>
        /// Keeps locations of every configuration; the Locations getter returns only the
        /// underground ones.
        /// </summary>
        private LocationDefinition[] locations = new LocationDefinition[] { };
        private Heading[] sortedHeadings;
        private Dictionary<Heading, int> headingIndexes;
        /// <summary>
        /// Guards the lazy creation of sortedHeadings and headingIndexes so that two readers cannot
        /// build them at the same time.
        /// </summary>
        private object sortingLock = new object();
        private object parametersLock = new object();
        private BeginEndUpdater headingsChanging;

        public DevelopmentDesign() {
            // Runs when the updater fires: the length and sort caches are cleared before any
            // listener is notified, so handlers read fresh values.
            headingsChanging = new BeginEndUpdater(() => {
                OnHeadingsChanged();
                OnPropertyChanged("Headings");
            });
            haulRoutes = new List<HaulRoute>();
        }

        public IGeometrySource GeometrySource {
            get { return geometrySource; }
            set { geometrySource = value; }
        }

        public PriorityColumns PriorityColumns {
            get { return priorityColumns; }
            internal set { priorityColumns = value; }
        }

        public ModificationSnapshot CentrelineFileModificationStamp { get; set; }

        public string Summary {
            // Reading TotalLength here computes and caches the length if it is not already known.
            get { return string.Format("{0} headings. {1} total length.", Headings.Length, TotalLength); }
        }

        public FieldMappings FieldMappings {
            get { return fieldMappings; }
            set {
                fieldMappings = value;
                OnPropertyChanged("FieldMappings");
            }
        }

        /// <summary>
        /// Headings are not sorted.
        /// </summary>
        public Heading[] Headings {
            get { return headings; }
            set {
                // The assignment and every cache reset happen inside the block, so the change
                // notifications come after the design is consistent; the spatial index is set to
                // null and is rebuilt on the next HeadingsSpatialIndex read.
                using (UpdateHeadingsBlock()) {
                    headings = value;
                    InvalidateHeadingsLookup();
                    spatialIndex = null;
                    RebuildInitialParameters();
                }
            }
        }

        /// <summary>
        /// Built lazily by EnsureSortedHeadings with NaturalComparer.CurrentCultureIgnoreCase,
        /// which is a different order from the ordinal one used by SortedScheduleItemNames.
        /// </summary>
        public Heading[] HeadingsSortedByName {
            get {
                EnsureSortedHeadings();
                return sortedHeadings;
            }
        }

        public Dictionary<Heading, int> HeadingIndexes {
            get {
                EnsureSortedHeadings();
                return headingIndexes;
            }
        }

        public BindingList<Profile> Profiles {
            get {
                // Reading this property has a side effect: Profile.Default is added if it is
                // missing, so the returned list always contains it.
                if (!profiles.Contains(Profile.Default)) {
                    profiles.Add(Profile.Default);
                }
                return profiles;
            }
        }

        public InitialHeadingParametersBindingList InitialParameters {
            get {
                // The lock only covers reading the reference; changes to the list's contents are
                // not guarded by it.
                lock (parametersLock) {
                    return initialParameters;
                }
            }
        }

        public HeadingParametersBindingList Parameters {
            get {
                lock (parametersLock) {
                    return parameters;
                }
            }
        }

        public LocationParametersBindingList LocationParameters {
            get { return locationParameters; }
        }

        public ISpatialIndex<Heading> HeadingsSpatialIndex {
            get {
                if (spatialIndex == null) {
                    CreateSpatialIndex();
                }
                return spatialIndex;
            }
        }

        public double TotalLength {
            get {
                CalculateLength();
                return totalLength ?? 0;
            }
        }

        public IDictionary<string, Heading> HeadingsLookup {
            get {
                if (headingsLookup == null) {
                    // Null headings and headings with empty names are left out, so they can never
                    // be found by name or by a wildcard filter.
                    var headingsWithNames = from h in Headings where h != null && !string.IsNullOrEmpty(h.Name) select h;
                    headingsLookup = ListTools.SafeToDictionary(
                        headingsWithNames,
                        h => h.Name, Scenario.NameEqualityComparer);
                }
                return headingsLookup;
            }
        }

        public IDictionary<string, LocationDefinition> GetUndergroundLocationsLookup() {
            var locationsWithNames = from l in Locations where l != null && !string.IsNullOrEmpty(l.Name) select l;
            return locationsWithNames.SafeToDictionary(l => l.Name, Scenario.NameEqualityComparer);
        }

        public IDictionary<string, INamedObject> ScheduleItemsLookup {
            get {
                // The rebuild is keyed on the scheduleItems field, which the Locations setter and
                // InvalidateHeadingsLookup set to null, so the lookup is rebuilt after either.
                // When there are no items at all, it is rebuilt on every read.
                if ((scheduleItemsLookup == null) || (scheduleItems == null) || (scheduleItems.Length == 0)) {
                    var scheduleItemsWithNames = from scheduleItem in ScheduleItems where (scheduleItem != null) && (!string.IsNullOrEmpty(scheduleItem.Name)) select scheduleItem;
                    scheduleItemsLookup = ListTools.SafeToDictionary(
                        scheduleItemsWithNames,
                        scheduleItem => scheduleItem.Name, Scenario.NameEqualityComparer);

                }
                return scheduleItemsLookup;
            }
        }

        public INamedObject[] ScheduleItems {
            get {
                // An empty array counts as not built. Headings come first, then the underground
                // locations.
                if ((scheduleItems == null) || (scheduleItems.Length == 0)) {
                    var list = new List<INamedObject>();
                    list.AddRange(Headings);
                    list.AddRange(Locations);
                    scheduleItems = list.ToArray();
                }

                return scheduleItems;
            }
        }

        public string[] SortedScheduleItemNames {
            get {
                // Uses a fresh ordinal case-insensitive sort on every read; nothing is cached.
                return ScheduleItems.OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase).Select(item => item.Name).
                    ToArray();
            }
        }

        public LocationDefinition[] Locations {
            // Builds a new filtered array on every read, so holding on to the result does not
            // track later changes.
            get { return (from l in locations where l.Configuration == LocationDefinition.LocationConfiguration.Underground select l).ToArray(); }
            set {
                locations = value;
                // Only the combined schedule items are cleared; the heading lookups are not
                // touched because headings did not change.
                scheduleItems = null;
            }
        }

        public HashSet<LocationDefinition> NamedWildcardLocationDefinitions {
            get { return namedWildcardLocationDefinitions; }
        }

        public IDictionary<string, LocationDefinition> NamedWildcardLocationDefinitionLookup {
            // Builds a new dictionary on every access.
            get { return NamedWildcardLocationDefinitions.SafeToDictionary(
                        scheduleItem => scheduleItem.Name, Scenario.NameEqualityComparer); }
        }

        public IList<HaulRoute> HaulRoutes {
            get { return haulRoutes; }
            set { haulRoutes = value; }
        }

        /// <summary>
        /// An add or edit reports only the item at NewIndex, and a reset reports every item.
        /// Deletions are reported through the separate ItemRemoved handler.
        /// </summary>
        private void ParametersListOnListChanged(object sender, ListChangedEventArgs e) {
            var parameters = sender as BindingList<LocationParameter>;
            if (parameters != null) {
                if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged) {
                    OnLocationParametersChanged(parameters[e.NewIndex]);
                } else if (e.ListChangedType == ListChangedType.Reset) {
                    OnLocationParametersChanged(parameters.ToArray());
                }
            }
        }

        private void ParametersListOnItemPropertyChanged(object sender, ItemPropertyChangedEventArgs<LocationParameter, UserDefinedParameterDefinition> e) {
            OnLocationParametersChanged(e.Item);
        }

        private void ParametersListOnItemRemoved(object sender, ItemRemovedEventArgs<LocationParameter> e) {
            OnLocationParametersChanged(e.Item);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler HeadingsChanged;
        public event EventHandler ParameterStorageChanged;
        public event HeadingsChangeSource HeadingPropertiesChanged;
        public event Action<LocationDefinition[]> ParametersChangedForLocations;

        public IDisposable UpdateHeadingsBlock() {
            return headingsChanging.UpdateBlock();
        }

        public static SpatialTree<Heading> CreateSpatialIndex(Heading[] headings) {
            // The box encloses every centreline point of every heading and is grown by 10 along
            // each axis before the tree is created over it.
            var extents = Box.ThatEnclosesPointsAndAxisAligned(from heading in headings from point in heading.Centreline.Points select point);
            extents = extents.Extend(10, 10, 10);
            var spatialIndex = new SpatialTree<Heading>(extents, GetHeadingPoints);
            spatialIndex.AddRange(headings);
            return spatialIndex;
        }

        public void InvalidateHeadingsLookup() {
            InvalidateSortedHeadings();
            headingsLookup = null;
            scheduleItems = null;
            wildcardToHeadings.Clear();
        }

        public IEnumerable<Heading> GetHeadingsByFilter(ItemFilter itemFilter, FilterHelper.EmptyWildcardBehaviour behaviour) {
            // The cache key is the filter's ToString text. With EmptyMeansAll, an empty key
            // becomes "*", so an empty filter returns every heading.
            var key = itemFilter.ToString();
            if (behaviour == FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll && string.IsNullOrEmpty(key)) {
                key = "*";
            }

            Heading[] cachedWildcardHeadings;
            if (!wildcardToHeadings.TryGetValue(key, out cachedWildcardHeadings)) {
                if (key == "*") {
                    // Returns the headings array itself rather than a copy, and the cache stores
                    // that same array.
                    cachedWildcardHeadings = headings;
                } else if (key == "") {
                    cachedWildcardHeadings = new Heading[]{};
                } else {
                    // Matching goes through HeadingsLookup, so only named headings can be
                    // returned. The result array is cached and shared by every later caller that
                    // uses the same key.
                    cachedWildcardHeadings = FilterHelper.Filter(HeadingsLookup, itemFilter).ToArray();
                }
                wildcardToHeadings[key] = cachedWildcardHeadings;
            }

            return cachedWildcardHeadings;
        }

        public Profile GetInitialParameterProfile() {
            // Because Profiles always includes Default, a count of two means exactly one other
            // profile exists, and that one is chosen; in every other case Default is used.
            return Profiles.Count == 2 ? Profiles.First(p => p != Profile.Default) : Profile.Default;
        }

        public bool ContainsHeading(string headingName) {
            // The lookup's name comparer decides matches, and headings without a name are never
            // found.
            return HeadingsLookup.ContainsKey(headingName);
        }

        public void ClearAllProfilePoints() {
            foreach (var profile in Profiles) {
                profile.ClearStringPoints();
            }
        }

        public void AdjustParameterStorage(IEnumerable<UserDefinedParameterDefinition> userParameters) {
            UserDefinedParameterDefinition[] newUserParameter;
            lock (parametersLock) {
                // Initial parameters receive every user-defined parameter, but the along-length
                // Parameters receive only numeric ones. The event is raised after the lock is
                // released.
                newUserParameter = userParameters.Where(p => p.Type == UserDefinedParameterType.Numeric).ToArray();
                initialParameters.SetVirtualProperties(userParameters);
                parameters.SetVirtualProperties(newUserParameter);
            }
            OnParameterStorageChanged();
        }

        public void UpdateLocationParametersFromSchedule(ScheduleDefinition schedule) {
            // Handlers are detached so that clearing and reloading the list raises no per-item
            // notifications. Detaching first also keeps repeated calls from attaching them twice.
            locationParameters.ListChanged -= ParametersListOnListChanged;
            locationParameters.ItemPropertyChanged -= ParametersListOnItemPropertyChanged;
            locationParameters.ItemRemoved -= ParametersListOnItemRemoved;

            locationParameters.Clear();
            locationParameters.SetVirtualProperties(schedule.UserDefinedParameters);
            // Only underground mining locations are included, and each location's own
            // UserParameters object is added to the list.
            locationParameters.AddRange(
                schedule.Locations.Where(loc => loc.Configuration == LocationDefinition.LocationConfiguration.Underground && loc.LocationType == LocationDefinition.LocationTypes.Mining).Select(
                    loc => loc.UserParameters
                )
            );

            locationParameters.ListChanged += ParametersListOnListChanged;
            locationParameters.ItemPropertyChanged += ParametersListOnItemPropertyChanged;
            locationParameters.ItemRemoved += ParametersListOnItemRemoved;
        }

        private void OnLocationParametersChanged(params LocationParameter[] parameters) {
            if (ParametersChangedForLocations != null) {
                // Each parameter is mapped back to the location it belongs to, and listeners get
                // those locations in the same order.
                ParametersChangedForLocations(parameters.Select(p => p.LocationDefinition).ToArray());
            }
        }

        public void AssignInitialParameters(HeadingParameter[] newInitialParameters) {
            // Entries are matched by index: the i-th new value must belong to the i-th heading,
            // because RebuildInitialParameters creates InitialParameters in Headings order. Values
            // are copied into the existing objects, so any references to them stay valid.
            for (var i = 0; i < newInitialParameters.Length; i++) {
                InitialParameters[i].CopyFrom(newInitialParameters[i]);
                Headings[i].SetInitialParameter(InitialParameters[i]);
            }
        }

        public void AssignParameters(HeadingParameter[] newParameters) {
            // Each incoming parameter is copied into a new HeadingParameter, so the caller's
            // objects are never stored in the list.
            Parameters.Clear();
            HeadingParameter parameter;
            foreach (var newParameter in newParameters) {
                parameter = new HeadingParameter();
                parameter.CopyFrom(newParameter);
                Parameters.Add(parameter);
            }
        }

        private void InvalidateSortedHeadings() {
            sortedHeadings = null;
            headingIndexes = null;
        }

        private void EnsureSortedHeadings() {
            lock (sortingLock) {
                if (sortedHeadings == null) {
                    if (Headings != null && Headings.Length > 0) {
                        sortedHeadings = Headings.OrderBy(heading => heading.Name, NaturalComparer.CurrentCultureIgnoreCase).ToArray();
                    } else {
                        sortedHeadings = new Heading[] { };
                    }
                }

                // Maps each heading to its position in the sorted array; for a sorted order [A,
                // B], B maps to 1.
                if (headingIndexes == null) {
                    headingIndexes = new Dictionary<Heading, int>();
                    for (var i = 0; i < sortedHeadings.Length; ++i) {
                        headingIndexes[sortedHeadings[i]] = i;
                    }
                }
            }
        }

        internal void RebuildInitialParameters() {
            using (InitialParameters.EnableUpdates()) {
                // One fresh parameter is made per heading; any existing initial values are copied
                // in, then LengthAlong is forced to 0 and Heading is set.
                initialParameters.Clear();
                HeadingParameter parameter;
                foreach (var heading in Headings) {
                    parameter = new HeadingParameter();
                    if (heading.InitialParameters != null) {
                        parameter.CopyFrom(heading.InitialParameters);
                    }

                    parameter.LengthAlong = 0;
                    parameter.Heading = heading;
                    if (parameter.Profile == null) {
                        // A profile taken from the heading's existing parameters is kept; only a
                        // missing one falls back to the default choice.
                        parameter.Profile = GetInitialParameterProfile();
                    }

                    // The heading and the list share the same parameter object, so an edit made
                    // through the list is seen by the heading.
                    heading.SetInitialParameter(parameter);
                    initialParameters.Add(parameter);
                }
            }
        }

        private void CreateSpatialIndex() {
            spatialIndex = CreateSpatialIndex(Headings);
        }

        private void OnParameterStorageChanged() {
            if (ParameterStorageChanged != null) {
                ParameterStorageChanged(this, EventArgs.Empty);
            }
        }

        private static Vector3[] GetHeadingPoints(Heading heading) {
            return heading.Centreline.Points;
        }

        private void CalculateLength() {
            if (totalLength == null) {
                // Sums every heading's Length; with no headings the result is 0, which is cached
                // like any other value.
                totalLength = Headings.Select(h => h.Length).Sum();
            }
        }

        private void OnPropertyChanged(string name) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private void OnHeadingsChanged() {
            totalLength = null;
            InvalidateSortedHeadings();
            var handler = HeadingsChanged;
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
        }

        public void BroadcastHeadingsChanged(object sender, IEnumerable<Heading> headings) {
            var handler = HeadingPropertiesChanged;
            // Nothing is raised for a null or empty sequence. The sequence is turned into an array
            // once, after the emptiness check.
            if (handler != null && headings != null && headings.Any()) {
                handler.Invoke(sender, headings.ToArray());
            }
        }

        public void BroadcastHeadingsChanged(object sender, Heading heading) {
            // Wraps the single heading in a one-element array and passes it to the overload that
            // takes a sequence.
            BroadcastHeadingsChanged(sender, new[] { heading });
        }
    }
}
