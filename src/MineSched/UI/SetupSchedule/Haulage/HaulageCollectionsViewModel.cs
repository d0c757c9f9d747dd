namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MineSched.Logic.Haulage;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.UI.DX;
    using MineSched.UI.Properties;
    using MineSched.Util;
    using MineSched.Util.Localization;

    /// <summary>
    /// A selection of haul line collections.
    /// </summary>
    class HaulageCollectionsViewModel : IHaulageCollectionsViewModel
    {
        /// <summary>
        /// One shared instance is used by every view model, so callers can spot the "new
        /// collection" row by comparing references instead of by name or type.
        /// </summary>
        internal static readonly HaulLineCollection DefaultNewCollectionPlaceHolder = new HaulLineCollection(Localizer.Format(() => Resources.CreateNewHaulageCollection), HaulLineCollection.Types.Ramp);
        internal static readonly string DefaultNewCollectionName = "collection";

        private readonly IHaulLineCollectionHelper haulLineCollectionHelper;
        private readonly Scenario scenario;

        private HaulLineCollection collectionPendingRemoval;
        private List<HaulLine> linesInCollectionPendingRemoval;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaulageCollectionsViewModel"/> class.
        /// </summary>
        /// <param name="scenario">The scenario.</param>
        /// <param name="haulLineCollectionHelper">The <see cref="IHaulLineCollectionHelper"/>.</param>
        public HaulageCollectionsViewModel(Scenario scenario, IHaulLineCollectionHelper haulLineCollectionHelper)
        {
            this.scenario = scenario;
            this.haulLineCollectionHelper = haulLineCollectionHelper;
        }

        /// <summary>
        /// Determines if the remove button should be enabled for a selection of collections.
        /// </summary>
        /// <param name="focused">The focused collection.</param>
        /// <param name="selected">The selected collections.</param>
        /// <returns>True if the remove button should be enabled.</returns>
        public bool IsCollectionRemovalEnabled(HaulLineCollection focused, IEnumerable<HaulLineCollection> selected)
        {
            // The button is enabled only for one non-default collection. A null selection counts
            // as a single selection, and two or more selected rows disable it.
            return focused != null && !this.IsDefaultCollection(focused) && (selected == null || !(selected.Count() > 1));
        }

        /// <summary>
        /// Occurs before a haul line collection is about to be deleted.
        /// </summary>
        public event Action PreCollectionRemoval;

        /// <summary>
        /// Occurs after a haul line collection is deleted.
        /// </summary>
        public event Action PostCollectionRemoval;

        /// <summary>
        /// Gets the collections in the scenario.
        /// </summary>
        /// <value>The collections in the scenario.</value>
        public FixedBindingList<HaulLineCollection> HaulLineCollections
        {
            get { return this.scenario.ScheduleDefinition.HaulLineCollections; }
        }

        /// <summary>
        /// Gets the lines in the scenario.
        /// </summary>
        public FixedBindingList<HaulLine> HaulLines
        {
            get { return this.scenario.ScheduleDefinition.HaulLines; }
        }

        /// <summary>
        /// Gets or sets the selected line collection.
        /// </summary>
        /// <value>The selected line collection.</value>
        public HaulLineCollection SelectedHaulLineCollection { get; set; }

        /// <summary>
        /// Determines whether the given haulage collection can be edited.
        /// </summary>
        /// <param name="haulageCollection">The haulage collection.</param>
        /// <returns><c>true</c> if the collection can be edited, else <c>false</c>.</returns>
        public bool CanEditCollection(HaulLineCollection haulageCollection)
        {
            return haulageCollection != null && !this.IsDefaultCollection(haulageCollection);
        }

        /// <summary>
        /// Determines whether the given haulage collection can be deleted.
        /// This will throw an error is another component (e.g. HaulRoute - BenchLineCollection) references the haulage collection
        /// </summary>
        /// <param name="haulageCollection">The haulage collection.</param>
        /// <param name="confirmCollectionDeleteCallback">Method to call if a haul line collection has child haul lines and is being deleted. Return false to cancel the deletion, or true to confirm it.</param>
        /// <returns><c>true</c> if the collection can be deleted, else <c>false</c>.</returns>
        public bool CanDeleteCollection(HaulLineCollection haulageCollection, Func<HaulLineCollection, bool> confirmCollectionDeleteCallback = null)
        {
            // Any earlier pending state is cleared first, so a false result or a thrown exception
            // never leaves a stale collection for ConfirmPendingDelete to remove.
            this.collectionPendingRemoval = null;
            this.linesInCollectionPendingRemoval = null;
            if (this.CanEditCollection(haulageCollection))
            {
                var linesInCollection = this.HaulLines.Where(line => line.Collection == haulageCollection).ToList();

                // The callback is asked only when the collection has lines. With no callback,
                // deletion goes ahead without confirmation.
                if (!linesInCollection.Any() || confirmCollectionDeleteCallback == null || confirmCollectionDeleteCallback(haulageCollection))
                {
                    // The check for haul routes that use the collection runs after the user has
                    // confirmed, so a confirmed delete can still fail here with an exception
                    // instead of a false result.
                    var referencingHaulRoutes = this.scenario.ScheduleDefinition.HaulRoutes.Where(hr => hr.BenchLineCollections.Contains(haulageCollection)).ToList();

                    if (referencingHaulRoutes.Any())
                    {
                        ThrowExceptionIfReferenceExist(referencingHaulRoutes, haulageCollection);
                    }
                    else
                    {
                        // The state stored here is used only by ConfirmPendingDelete. It stays set
                        // until the next CanDeleteCollection call, so confirming twice repeats the
                        // work.
                        this.collectionPendingRemoval = haulageCollection;
                        this.linesInCollectionPendingRemoval = linesInCollection;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Completes the removal of the haul line collection that is pending removal and removes any lines in that collection.
        /// </summary>
        /// <returns>True if the collection was removed.</returns>
        public bool ConfirmPendingDelete()
        {
            if (this.collectionPendingRemoval != null)
            {
                // Lines are moved into the default collection that matches their collection's
                // type, so no line is left pointing at a removed collection.
                foreach (var haulLine in this.linesInCollectionPendingRemoval)
                {
                    haulLine.Collection = haulLine.Collection.CollectionType == HaulLineCollection.Types.Ramp
                        ? ScheduleDefinition.DefaultHaulLineCollection : ScheduleDefinition.DefaultBenchHaulLineCollection;
                }

                // The pre event fires after the lines have been reassigned but before the list
                // changes. Handlers see the collection still present in HaulLineCollections.
                if (this.PreCollectionRemoval != null)
                {
                    this.PreCollectionRemoval();
                }

                this.HaulLineCollections.Remove(this.collectionPendingRemoval);

                if (this.PostCollectionRemoval != null)
                {
                    this.PostCollectionRemoval();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a new haulage collection to the list of haulage collections.
        /// </summary>
        /// <returns>The new haulage collection.</returns>
        public HaulLineCollection AddHaulCollection(string name = null, HaulLineCollection.Types collectionType = HaulLineCollection.Types.Ramp)
        {
            // Without a name, the base name "collection" is used. GetUniqueName turns clashes with
            // existing collections into a distinct name.
            var newName = ScheduleDefinition.GetUniqueName(this.HaulLineCollections, name ?? DefaultNewCollectionName);
            var newCollection = new HaulLineCollection(newName, collectionType);
            this.HaulLineCollections.Add(newCollection);

            return newCollection;
        }

        /// <summary>
        /// Ensures the name is unique in the haulage collections.
        /// </summary>
        /// <param name="name">The name to be checked for uniqueness.</param>
        /// <param name="ignoredCollection">The old named collection for which the new name should be guessed.</param>
        public string EnsureUniqueName(string name, HaulLineCollection ignoredCollection = null)
        {
            name = string.IsNullOrWhiteSpace(name) ? DefaultNewCollectionName : name;
            // The renamed collection is left out so that keeping its current name does not count
            // as a clash with itself. A null ignoredCollection is passed to Except unchanged.
            var collections = this.HaulLineCollections.Except(ignoredCollection).ToArray();
            // Names are made unique with the "_" separator, starting from 1. The false flag here
            // differs from the true flag used for haul line names.
            return ScheduleDefinition.GetUniqueName(collections, name, "_", false, 1);
        }

        /// <summary>
        /// Returns the haul collections in the given scenario in a list.
        /// </summary>
        /// <returns>Returns a list of haul line collections including a necessary view model object for the "new collection" GUI element.</returns>
        public IList<HaulLineCollection> GetHaulLineCollectionWithNewPlaceHolder()
        {
            // The placeholder always comes first so the "new collection" entry sits at the top. It
            // is never added to the scenario's own list.
            return new[] { DefaultNewCollectionPlaceHolder }.Concat(this.HaulLineCollections).ToList();
        }

        public HaulLineCollection NewCollectionPlaceHolder
        {
            get
            {
                return DefaultNewCollectionPlaceHolder;
            }
        }

        /// <summary>
        /// Returns false for null. When a haul route uses the collection, a dialog naming the
        /// collection and that route is shown and false is returned.
        /// </summary>
        public bool CanChangeHaulLineCollectionType(HaulLineCollection collection)
        {
            var retVal = false;

            if (collection != null)
            {
                HaulRoute affectedHaulRoute;

                if (this.haulLineCollectionHelper.IsCollectionInUse(collection, this.scenario.ScheduleDefinition.HaulRoutes, out affectedHaulRoute))
                {
                    VistaDialog.ShowFromXML(() => DialogResources.HaulageCollection_CannotChangeType, collection.Name, affectedHaulRoute.Name);
                }
                else
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        private bool IsDefaultCollection(HaulLineCollection collection)
        {
            // The two scenario-wide defaults receive orphaned lines from removed collections, so
            // they can never be edited or removed.
            return collection != null && (collection == ScheduleDefinition.DefaultHaulLineCollection || collection == ScheduleDefinition.DefaultBenchHaulLineCollection);
        }

        private static void ThrowExceptionIfReferenceExist(List<HaulRoute> haulRoutes, HaulLineCollection haulLineCollection)
        {
            if (haulRoutes.Any())
            {
                throw new HaulageGeometryReferenceException(haulLineCollection.Name, haulRoutes.Select(h => h.Name).ToList());
            }
        }
    }
}
