/*
 * Keeps element names unique and non-empty in a schedule's definition lists while a scenario is
 * connected, and removes elements with blank names before a save. On connect it subscribes to
 * ListChanged on nine lists, then runs a one-time uniqueness pass over eight of them. On
 * disconnect it detaches the same nine handlers. Each list handler passes an added element, or one
 * whose Name or Code was edited, to EnsureElementUniquelyNamed, along with a default name and a
 * setter lambda for that list. On save, blank-named elements are removed, and the captions of the
 * affected grids are reported through InvalidElementsRemoved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.Logic
{
    using NamesWatcherHandler = EventHandler<InvalidElementsRemovedArgs>;
    /// <summary>
    /// Does its work on CurrentSchedule through the connect, disconnect and saving hooks it
    /// overrides from ScenarioReferenceWatcher.
    /// </summary>
    public class ScenarioNamesWatcher : ScenarioReferenceWatcher
    {
        /// <summary>
        /// Raised from OnScenarioSaving when at least one list lost elements; Names carries one
        /// resource caption per such list, not the names of the removed elements.
        /// </summary>
        public event NamesWatcherHandler InvalidElementsRemoved;

        /// <summary>
        /// The default names and setter lambdas used in the initial pass match those in the
        /// corresponding ListChanged handlers, so an element gets the same fallback name whether it
        /// is fixed here or on a later edit.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // register for events
            CurrentSchedule.MaterialClasses.ListChanged += MaterialClasses_ListChanged;
            CurrentSchedule.MaterialQualityDefinitions.ListChanged += MaterialQualityDefinitions_ListChanged;
            CurrentSchedule.UserDefinedParameters.ListChanged += UserDefinedParameters_ListChanged;
            CurrentSchedule.UserCalculations.ListChanged += UserCalculations_ListChanged;
            CurrentSchedule.Collections.ListChanged += Collections_ListChanged;
            CurrentSchedule.DevelopmentCollections.ListChanged += DevelopmentCollections_ListChanged;
            CurrentSchedule.TruckDefinitions.ListChanged += TruckDefinitions_ListChanged;
            CurrentSchedule.HaulRoutes.ListChanged += HaulRoutes_ListChanged;
            // HaulLines is watched for edits, but it gets no initial uniqueness pass below and is
            // not cleaned on save.
            CurrentSchedule.HaulLines.ListChanged += HaulLines_ListChanged;            
            // ensure all lists are correctly initialized
            EnsureAllElementsUniquelyNamed(CurrentSchedule.UserCalculations, "calc_1", (c, name) => c.Code = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.MaterialClasses, "class_1", (mc, name) => mc.Code = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.UserDefinedParameters, "user_1", (u, name) => u.Code = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.MaterialQualityDefinitions, "quality_1", (q, name) => q.Code = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.Collections, "collection_1", (q, name) => q.Name = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.DevelopmentCollections, "dev_collection_1", (q, name) => q.Name = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.TruckDefinitions, "truck_type_1", (q, name) => q.Name = name);
            EnsureAllElementsUniquelyNamed(CurrentSchedule.HaulRoutes, "haul_route_1", (q, name) => q.Name = name);
        }

        /// <summary>
        /// A list that is subscribed in OnConnectScenario must also be detached here, or its
        /// handler stays attached to the old schedule's list.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // unregister events
            CurrentSchedule.MaterialClasses.ListChanged -= MaterialClasses_ListChanged;
            CurrentSchedule.MaterialQualityDefinitions.ListChanged -= MaterialQualityDefinitions_ListChanged;
            CurrentSchedule.UserDefinedParameters.ListChanged -= UserDefinedParameters_ListChanged;
            CurrentSchedule.UserCalculations.ListChanged -= UserCalculations_ListChanged;
            CurrentSchedule.Collections.ListChanged -= Collections_ListChanged;
            CurrentSchedule.DevelopmentCollections.ListChanged -= DevelopmentCollections_ListChanged;
            CurrentSchedule.TruckDefinitions.ListChanged -= TruckDefinitions_ListChanged;
            CurrentSchedule.HaulRoutes.ListChanged -= HaulRoutes_ListChanged;
            CurrentSchedule.HaulLines.ListChanged -= HaulLines_ListChanged;                        
        }

        /// <summary>
        /// Each list is cleaned independently, and every list that lost at least one element adds
        /// its grid caption to removed.
        /// </summary>
        protected override void OnScenarioSaving()
        {
            var removed = new List<string>();

            if (RemoveInvalidNamedElements(CurrentSchedule.MaterialClasses))
                removed.Add(Properties.Resources.DataSetup_MaterialClassesGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.MaterialQualityDefinitions))
                removed.Add(Properties.Resources.DataSetup_MaterialQualityDefinitionsGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.UserDefinedParameters))
                removed.Add(Properties.Resources.DataSetup_UserDefinedParametersGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.UserCalculations))
                removed.Add(Properties.Resources.DataSetup_UserCalculationsGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.Collections))
                removed.Add(Properties.Resources.DataSetup_CollectionsGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.DevelopmentCollections))
                removed.Add(Properties.Resources.DataSetup_DevelopmentCollectionsGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.TruckDefinitions))
                removed.Add(Properties.Resources.DataSetup_TruckDefinitionssGrid);

            if (RemoveInvalidNamedElements(CurrentSchedule.HaulRoutes))
                removed.Add(Properties.Resources.DataSetup_HaulRouteDefinitionssGrid);

            // Only raised for a non-empty result, so subscribers never receive an empty array.
            if (removed.Any())
                OnInvalidElementsRemoved(removed.ToArray());
        }

        /// <summary>
        /// Removes any objects from the list with an empty or null name.
        /// </summary>
        /// <returns>Boolean whether any objects were removed.</returns>
        private bool RemoveInvalidNamedElements(IList list)
        {
            // The snapshot is taken before removal so the return statement below still sees the
            // removed elements; items that do not implement INamedObject are ignored and never
            // removed.
            var objects = list.OfType<INamedObject>().ToList();
            // The null test must come before Trim, which would otherwise throw; whitespace-only
            // names such as "  " count as blank here.
            foreach (var elem in objects.Where(elem => elem.Name == null || String.IsNullOrEmpty(elem.Name.Trim())).ToArray())
                list.Remove(elem);
            // Re-applies the same predicate to the snapshot, so this is true exactly when the loop
            // removed at least one element.
            return objects.Any(elem => elem.Name == null || String.IsNullOrEmpty(elem.Name.Trim()));
        }

        private void HaulRoutes_ListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            NamedElement_ListChanged<HaulRoute>(sender, listChangedEventArgs, "haul_route_1", (mc, name) => mc.Name = name);
        }

        private void HaulLines_ListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            NamedElement_ListChanged<HaulLine>(sender, listChangedEventArgs, "haul_line_1", (mc, name) => mc.Name = name);
        }

        private void UserCalculations_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<UserCalculationDefinition>(sender, e, "calc_1", (c, name) => c.Code = name);
        }

        private void UserDefinedParameters_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<UserDefinedParameterDefinition>(sender, e, "user_1", (u, name) => u.Code = name);
        }

        private void MaterialQualityDefinitions_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<MaterialQualityDefinition>(sender, e, "quality_1", (q, name) => q.Code = name);
        }

        private void MaterialClasses_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<MaterialClassDefinition>(sender, e, "class_1", (mc, name) => mc.Code = name);
        }

        private void Collections_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<BaseLocationDefinition>(sender, e, "collection_1", (mc, name) => mc.Name = name);
            EnsureUniquenessInMaterialHolders(sender, e, "collection_1");
        }

        private void DevelopmentCollections_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<BaseLocationDefinition>(sender, e, "dev_collection_1", (mc, name) => mc.Name = name);
            EnsureUniquenessInMaterialHolders(sender, e, "dev_collection_1");
        }

        private void TruckDefinitions_ListChanged(object sender, ListChangedEventArgs e)
        {
            NamedElement_ListChanged<TruckDefinition>(sender, e, "truck_type_1", (mc, name) => mc.Name = name);
        }

        /// <summary>
        /// Only additions and edits to the Name or Code property are handled; deletions, moves,
        /// resets and edits to other properties are ignored. The sender is filtered to TElem, and
        /// e.NewIndex is taken as the position of the touched element in that filtered list.
        /// </summary>
        private void NamedElement_ListChanged<TElem>(object list, ListChangedEventArgs e, string defaultName, Action<TElem, string> renameAction)
            where TElem : INamedObject
        {
            var type = e.ListChangedType;
            var pd = e.PropertyDescriptor;
            if (type == ListChangedType.ItemAdded ||
               (type == ListChangedType.ItemChanged && pd != null && (pd.Name == "Name" || pd.Name == "Code")))
            {
                var array = list is IList ? (list as IList).OfType<TElem>().ToList() : new List<TElem>();
                var element = array[e.NewIndex];
                if (array.Any())
                    EnsureElementUniquelyNamed(array, element, defaultName, renameAction);
            }
        }

        /// <summary>
        /// Checks a collection element against CurrentSchedule.MaterialHolders rather than against
        /// its own list. Since the count must exceed one, a rename happens only when the name is
        /// empty or at least two MaterialHolders entries carry it. If MaterialHolders holds no
        /// BaseLocationDefinition, nothing happens, even for an empty name.
        /// </summary>
        private void EnsureUniquenessInMaterialHolders(object sender, ListChangedEventArgs e, string defaultName)
        {
            var type = e.ListChangedType;
            var pd = e.PropertyDescriptor;
            if (type == ListChangedType.ItemAdded ||
               (type == ListChangedType.ItemChanged && pd != null && (pd.Name == "Name" || pd.Name == "Code")))
            {
                var array = sender is IList ? (sender as IList).OfType<BaseLocationDefinition>().ToList() : new List<BaseLocationDefinition>();
                var element = array[e.NewIndex];
                var materialHoldersArray = CurrentSchedule.MaterialHolders.OfType<BaseLocationDefinition>().ToList();
                if (materialHoldersArray.Any())
                    EnsureElementUniquelyNamed(materialHoldersArray, element, defaultName, (mc, name) => mc.Name = name);
            }
        }

        /// <summary>
        /// Leaves the element alone when its name is non-empty and matches only once. When
        /// sourceList contains the element itself, as it does for the list handlers and the initial
        /// pass, a count of 2 means exactly one other element shares the name.
        /// </summary>
        private void EnsureElementUniquelyNamed<TElem>(IEnumerable<TElem> sourceList, TElem element, string defaultName, Action<TElem, string> renameAction)
            where TElem : INamedObject
        {
            var array = sourceList.ToArray();
            // A null or empty name falls back to defaultName, e.g. "calc_1" for user calculations.
            // This test does not trim, so a name like "  " is kept here and only removed at save.
            var name = String.IsNullOrEmpty(element.Name)
                               ? defaultName
                               : element.Name;

            // Equality is decided by Scenario.NameEqualityComparer. The test always reads
            // INamedObject.Name, even for lists whose renameAction writes Code.
            if (String.IsNullOrEmpty(element.Name) || array.Count(other => Scenario.NameEqualityComparer.Equals(other.Name, element.Name)) > 1)
            {
                // The replacement is derived from name with "_" as separator and 1 as the start
                // number, and it is given the same snapshot used for the count.
                var newName = ScheduleDefinition.GetUniqueName(array, name, "_", 1);
                // Skipping a name equal to the current one means repeating the check on an already
                // unique element makes no change.
                if (!newName.Equals(element.Name))
                    renameAction(element, newName);
            }
        }

        /// <summary>
        /// The snapshot is taken once, and each element is checked against all of it in list order.
        /// Only elements with an empty or shared name reach renameAction.
        /// </summary>
        private void EnsureAllElementsUniquelyNamed<TElem>(IEnumerable<TElem> sourceList, string defaultName, Action<TElem, string> renameAction)
            where TElem : INamedObject
        {
            var array = sourceList.ToArray();
            foreach (var element in array)
                EnsureElementUniquelyNamed(array, element, defaultName, renameAction);
        }

        /// <summary>
        /// Copying the delegate to a local means a handler removed between the null check and the
        /// call cannot cause a NullReferenceException.
        /// </summary>
        private void OnInvalidElementsRemoved(string[] removed)
        {
            NamesWatcherHandler handler = InvalidElementsRemoved;
            if (handler != null)
                handler(this, new InvalidElementsRemovedArgs(removed));
        }
    }

    /// <summary>
    /// Carries the grid captions of the lists that lost blank-named elements during a save.
    /// </summary>
    public class InvalidElementsRemovedArgs : EventArgs
    {
        public InvalidElementsRemovedArgs(string[] names)
        {
            Names = names;
        }

        public string[] Names { get; set; }

        /// <summary>
        /// Joins the captions with "\n", so {"A","B"} becomes "A\nB" on two lines; string.Join
        /// throws ArgumentNullException if Names has been set to null.
        /// </summary>
        public string GetFlattenedNames()
        {
            return string.Join("\n", Names);
        }
    }
}
