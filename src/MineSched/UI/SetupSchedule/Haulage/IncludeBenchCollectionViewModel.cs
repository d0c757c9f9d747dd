/*
 * Lists the schedule's bench haul line collections that contain at least one haul line, selects
 * those already in the current haul route and fills in their full and empty velocities. A clone of
 * each row is taken at construction as a snapshot. ApplyPendingChanges compares the live rows
 * against that snapshot, and against velocity edits flagged by hand, to find removed, added and
 * moved collections. It then raises ApplyingPendingBenchCollectionChanges so a listener can
 * cancel, and otherwise writes the changes to the current haul route through HaulRouteHelper.
 * ListChanged events from the binding list are passed on as BenchCollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public class IncludeBenchCollectionViewModel : HaulageViewModelBase
    {
        /// <summary>
        /// Raised by ApplyPendingChanges before anything is written; a handler that sets Cancel on
        /// the args stops the update of the haul route.
        /// </summary>
        public event ApplyPendingBenchCollectionChangesHandler ApplyingPendingBenchCollectionChanges;

        /// <summary>
        /// Raised once for each ListChanged event of haulLineCollections, with plain EventArgs, so
        /// subscribers learn that something changed but not what.
        /// </summary>
        public event EventHandler BenchCollectionChanged;

        /// <summary>
        ///     A hold what the current HaulLineSelectionDto looks like in case the attribute should change
        /// </summary>
        private readonly IDictionary<HaulLineCollectionSelectedDto, HaulLineCollectionSelectedDto>
            collectionToSnapshotMap = new Dictionary<HaulLineCollectionSelectedDto, HaulLineCollectionSelectedDto>();

        /// <summary>
        ///     The binding list for the haulines
        /// </summary>
        private readonly FixedBindingList<HaulLineCollectionSelectedDto> haulLineCollections;

        /// <summary>
        ///     A list which contains all collections where the velocities has changed.
        ///     It has to be tracked manually because if the values are the same we are not able to track the change this way.
        /// </summary>
        private readonly IDictionary<HaulLineCollectionSelectedDto, Tuple<bool, bool>> forcedChangedCollectionsMap =
            new Dictionary<HaulLineCollectionSelectedDto, Tuple<bool, bool>>();

        /// <summary>
        /// The rows are built first and snapshotted last, so every row starts with a snapshot equal
        /// to its initial state and no pending changes.
        /// </summary>
        public IncludeBenchCollectionViewModel(IHaulageProvider provider)
            : base(provider)
        {
            haulLineCollections = new FixedBindingList<HaulLineCollectionSelectedDto>(CreateCollectionSelectionDto());
            haulLineCollections.ListChanged += HaulLineSelections_OnListChanged;

            ResetHistory();
        }

        public string Title
        {
            [UsedImplicitly] get { return Localizer.Format(() => Properties.Resources.IncludeBenchCollectionView_Title); }
        }

        public FixedBindingList<HaulLineCollectionSelectedDto> HaulLineCollections
        {
            [UsedImplicitly] get { return haulLineCollections; }
        }

        /// <summary>
        ///     Check if all haullines are selected.
        /// </summary>
        /// <returns>True if all haulines are selected</returns>
        public bool IsAllSelected()
        {
            // The Any check makes an empty list report false, where 0 == 0 alone would report
            // true.
            return haulLineCollections.Any() && haulLineCollections.Count == SelectionCount;
        }

        /// <summary>
        ///     Selects all.
        /// </summary>
        public void SelectAll()
        {
            SetSelection(true);
        }

        /// <summary>
        ///     Clears the selection
        /// </summary>
        public void ClearSelection()
        {
            SetSelection(false);
        }

        /// <summary>
        ///     Gets the selection count.
        /// </summary>
        /// <value>The selection count.</value>
        public int SelectionCount
        {
            // Counted by scanning every row on each read, so the value is never stale.
            get { return haulLineCollections.Count(hs => hs.IsSelected); }
        }

        /// <summary>
        /// The helper returns one velocity per path type for the whole collection; a negative
        /// result yields false for that path type.
        /// </summary>
        public void CheckLinesHaveSameVelocity(HaulLineCollectionSelectedDto collection, out bool fullVelocitySame,
            out bool emptyVelocitySame)
        {
            double velFull, velEmpty;
            HaulRouteHelper.GetVelocitiesFromBenchCollection(HaulRouteProvider.CurrentHaulRoute,
                collection.HaulLineCollection, out velFull, out velEmpty);
            fullVelocitySame = velFull >= 0;
            emptyVelocitySame = velEmpty >= 0;
        }

        /// <summary>
        /// Needed because entering the same value again can't be seen by comparing with the
        /// snapshot. Item1 is the full flag and Item2 the empty flag, and flags only accumulate:
        /// flagging Full gives (true, false), and then flagging Empty gives (true, true).
        /// </summary>
        public void FlagVelocityAsChanged(HaulLineCollectionSelectedDto collection, HaulPathType pathType)
        {
            var isFullVelocity = pathType == HaulPathType.Full;

            Tuple<bool, bool> values;
            if (!forcedChangedCollectionsMap.TryGetValue(collection, out values))
            {
                forcedChangedCollectionsMap[collection] = Tuple.Create(isFullVelocity, !isFullVelocity);
            }
            else
            {
                forcedChangedCollectionsMap[collection] = Tuple.Create(isFullVelocity || values.Item1,
                    !isFullVelocity || values.Item2);
            }
        }

        /// <summary>
        /// Returns true when the row has no snapshot or the chosen velocity differs from it. When
        /// the velocity still matches, the manual flag decides: a snapshot of 20 and a current
        /// value of 20 give true only if that path type was flagged.
        /// </summary>
        public bool HasPendingVelocityChanges(HaulLineCollectionSelectedDto collection, HaulPathType haulPathType)
        {
            HaulLineCollectionSelectedDto oldLine;
            if (collectionToSnapshotMap.TryGetValue(collection, out oldLine))
            {
                if (haulPathType == HaulPathType.Full
                    ? collection.VelocityFull.Equals(oldLine.VelocityFull)
                    : collection.VelocityEmpty.Equals(oldLine.VelocityEmpty))
                {
                    return IsFlaggedAsChanged(collection, haulPathType);
                }
            }
            return true;
        }

        /// <summary>
        /// Combined check for both path types: false only when both velocities match the snapshot
        /// and neither the full nor the empty flag is set.
        /// </summary>
        private bool HasPendingVelocityChanges(HaulLineCollectionSelectedDto collection)
        {
            HaulLineCollectionSelectedDto oldLine;
            if (collectionToSnapshotMap.TryGetValue(collection, out oldLine))
            {
                if (collection.VelocityFull.Equals(oldLine.VelocityFull) &&
                    collection.VelocityEmpty.Equals(oldLine.VelocityEmpty) &&
                    !IsFlaggedAsChanged(collection, HaulPathType.Full))
                {
                    return IsFlaggedAsChanged(collection, HaulPathType.Empty);
                }
            }
            return true;
        }

        /// <summary>
        /// A collection that was never flagged counts as unchanged for both path types.
        /// </summary>
        private bool IsFlaggedAsChanged(HaulLineCollectionSelectedDto collection, HaulPathType haulPathType)
        {
            var isFullVelocity = haulPathType == HaulPathType.Full;

            Tuple<bool, bool> values;
            if (forcedChangedCollectionsMap.TryGetValue(collection, out values))
            {
                return isFullVelocity ? values.Item1 : values.Item2;
            }
            return false;
        }

        public void ApplyPendingChanges()
        {
            // Moved means any velocity change, whether the row is selected or not.
            HaulLineCollectionSelectedDto[] movedCollections = collectionToSnapshotMap
                .Where(pair => HasPendingVelocityChanges(pair.Key))
                .Select(pair => pair.Key)
                .ToArray();

            HaulLineCollectionSelectedDto[] changedCollections = collectionToSnapshotMap
                .Where(pair => HasChangedSelectionState(pair.Key))
                .Select(pair => pair.Key)
                .ToArray();

            // A row whose selection changed and is now unselected was removed from the route.
            HaulLineCollectionSelectedDto[] removedCollections = changedCollections
                .Where(dto => !dto.IsSelected).ToArray();

            // The rest of the changed rows are now selected, so they were added.
            HaulLineCollectionSelectedDto[] addedCollections = changedCollections
                .Except(removedCollections).ToArray();

            // Union removes rows that are both moved and added, and the result maps each model
            // collection to its (full, empty) velocities for the route update.
            var allCollectionsToVelocitiesMap = movedCollections
                .Union(addedCollections)
                .SafeToDictionary(dto => dto.HaulLineCollection, dto => Tuple.Create(dto.VelocityFull, dto.VelocityEmpty));

            // The listener learns whether any collection was removed and whether any velocity
            // changed; if it cancels, the haul route is left untouched.
            if (OnApplyingPendingBenchCollectionChanges(removedCollections.Any(), movedCollections.Any()))
            {
                MineSched.Model.Haulage.HaulLineCollection[] removedCollectionsArray = removedCollections.Select(dto => dto.HaulLineCollection).ToArray();
                HaulRouteHelper.UpdateBenchCollectionVelocities(HaulRouteProvider.CurrentHaulRoute, allCollectionsToVelocitiesMap,
                    removedCollectionsArray);
            }
            // Flags are cleared whether or not the update went ahead. The snapshot map is left as
            // it is, so later calls still compare against the state at construction.
            forcedChangedCollectionsMap.Clear();
        }

        /// <summary>
        ///     Resets the history.
        /// </summary>
        private void ResetHistory()
        {
            // Clearing first drops snapshots of rows that are no longer in the list.
            collectionToSnapshotMap.Clear();
            foreach (HaulLineCollectionSelectedDto haulLineCollection in haulLineCollections)
            {
                // The live row is the key and its clone the value, so later edits to the row don't
                // change the stored values.
                collectionToSnapshotMap[haulLineCollection] =
                    haulLineCollection.Clone() as HaulLineCollectionSelectedDto;
            }
        }

        /// <summary>
        ///     Checks if the selection state has changed
        /// </summary>
        /// <param name="collection">The collection of the HaulLineSelection</param>
        private bool HasChangedSelectionState(HaulLineCollectionSelectedDto collection)
        {
            HaulLineCollectionSelectedDto oldLine;
            // A row without a snapshot counts as changed.
            return !collectionToSnapshotMap.TryGetValue(collection, out oldLine) ||
                   collection.IsSelected != oldLine.IsSelected;
        }

        /// <summary>
        ///     Creates a dto collection i.e. HaulLineCollectionSelectedDto from the bench collections of the schedule model.
        ///     The dtos are initialized with the default values
        /// </summary>
        /// <returns>
        ///     A list of all haul line collections of the current schedule
        /// </returns>
        private List<HaulLineCollectionSelectedDto> CreateCollectionSelectionDto()
        {
            // Only Bench collections that at least one of the schedule's haul lines points to are
            // listed, and each starts unselected with the DTO's default velocities.
            var haulLineSelections = CurrentSchedule.HaulLineCollections.Where(
                h =>
                    h.CollectionType == MineSched.Model.Haulage.HaulLineCollection.Types.Bench &&
                    CurrentSchedule.HaulLines.Any(p => p.Collection == h))
                .Select(c => new HaulLineCollectionSelectedDto {HaulLineCollection = c}).ToList();
            // Route collections that match no listed row are skipped, so the view never shows a
            // collection the schedule doesn't offer.
            foreach (MineSched.Model.Haulage.HaulLineCollection haulLineCollection in HaulRouteProvider.CurrentHaulRoute.BenchLineCollections)
            {
                var result = haulLineSelections.FirstOrDefault(s => s.HaulLineCollection.Equals(haulLineCollection));
                if (result != null)
                {
                    result.IsSelected = true;

                    double velFull, velEmpty;
                    HaulRouteHelper.GetVelocitiesFromBenchCollection(HaulRouteProvider.CurrentHaulRoute,
                        result.HaulLineCollection, out velFull, out velEmpty);
                    // Only non-negative velocities replace the defaults, so a row keeps its
                    // default for any path type where the helper returns a negative value.
                    if (velFull >= 0)
                    {
                        result.VelocityFull = velFull;
                    }
                    if (velEmpty >= 0)
                    {
                        result.VelocityEmpty = velEmpty;
                    }
                }
            }

            return haulLineSelections;
        }

        private void SetSelection(bool state)
        {
            // Goes through the public property; the list itself is not changed, only each row's
            // flag.
            foreach (HaulLineCollectionSelectedDto selection in HaulLineCollections)
            {
                selection.IsSelected = state;
            }
        }

        /// <summary>
        ///     Handles the OnListChanged event of the HaulLineSelections control.
        ///     Will rethrow the event
        /// </summary>
        private void HaulLineSelections_OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Without subscribers nothing is raised.
            if (BenchCollectionChanged != null)
            {
                BenchCollectionChanged(this, new EventArgs());
            }
        }

        private bool OnApplyingPendingBenchCollectionChanges(bool collectionsChanged, bool velocitiesChanged)
        {
            if (ApplyingPendingBenchCollectionChanges != null)
            {
                var args = new ApplyPendingBenchCollectionChangesArgs(collectionsChanged, velocitiesChanged);
                ApplyingPendingBenchCollectionChanges(this, args);
                // Cancel is read after all handlers have run, so whatever value the last handler
                // leaves in place decides.
                return !args.Cancel;
            }
            // With no listener the changes are applied.
            return true;
        }

        /// <summary>
        /// Signature of the handlers for ApplyingPendingBenchCollectionChanges; the args carry the
        /// two change flags and a Cancel flag.
        /// </summary>
        public delegate void ApplyPendingBenchCollectionChangesHandler(object sender,
            ApplyPendingBenchCollectionChangesArgs e);
    }
}
