/*
 * Exposes the current schedule's haul routes and truck definitions for editing, with add and
 * remove operations. It keeps material movement rules consistent when routes go away. The
 * constructor subscribes one handler to ListChanged on both the schedule's haul routes and its
 * haul lines. On additions, deletions or resets that handler invokes the data-changed callback. On
 * deletions or resets it first clears any rule filter that names a specific route no longer found.
 * The callback also runs once during construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public class HaulRouteViewModel : HaulageViewModelBase, IHaulRouteViewModel, IHaulageProvider
    {
        private readonly Action onDataChangedCallback;
        /// <summary>
        /// A shared no-op, so the callback field is never null and can be invoked without a check.
        /// </summary>
        private static readonly Action DoNothing = () => { };

        public HaulRouteViewModel(IHaulageProvider haulageProvider, Action onDataChangedCallback = null)
            : base(haulageProvider)
        {
            this.onDataChangedCallback = onDataChangedCallback ?? DoNothing;

            // Both lists feed the same handler, so a change to a route or to a haul line raises
            // the callback alike.
            CurrentSchedule.HaulRoutes.ListChanged += HaulRoutesOrGeometry_ListChanged;
            CurrentSchedule.HaulLines.ListChanged += HaulRoutesOrGeometry_ListChanged;

            this.onDataChangedCallback();
        }

        /// <summary>
        /// Throws when no scenario is set instead of returning null; the same applies to
        /// TruckDefinitions.
        /// </summary>
        public FixedBindingList<HaulRoute> HaulRoutes
        {
            get
            {
                if (CurrentScenario == null)
                {
                    throw new InvalidOperationException("Cannot use HaulRouteViewModel if no scenario is set.");
                }

                return CurrentSchedule.HaulRoutes;
            }
        }

        public FixedBindingList<TruckDefinition> TruckDefinitions
        {
            get
            {
                if (CurrentScenario == null)
                {
                    throw new InvalidOperationException("Cannot use HaulRouteViewModel if no scenario is set.");
                }

                return CurrentSchedule.TruckDefinitions;
            }
        }

        public bool CanAddHaulRoute
        {
            get
            {
                // A route can only be added while the schedule has at least one haul line.
                return CurrentScenario != null && CurrentSchedule.HaulLines.Any();
            }
        }

        public bool CanRemoveHaulRoute
        {
            get
            {
                return CurrentScenario != null;
            }
        }


        public bool IsReferencedByMaterialMovementRule(HaulRoute haulRoute)
        {
            // Only active rules count; an inactive rule that references the route does not block
            // anything here.
            var activeRules = CurrentSchedule.MaterialMovementRules.Where(m => m.Active);
            return HaulRouteHelper.IsReferencedByAnyMaterialMovementRule(haulRoute, activeRules);
        }

        public void AddHaulRoute()
        {
            if (CurrentScenario != null && CanAddHaulRoute)
            {
                var item = new HaulRoute();
                // Adding to the list raises ItemAdded, which runs the data-changed callback
                // through the list handler.
                CurrentSchedule.HaulRoutes.Add(item);
            }
        }

        public void RemoveHaulRoute(HaulRoute haulRoute)
        {
            if (haulRoute != null)
            {
                HaulRouteHelper.RemoveHaulRoute(haulRoute);
            }
        }

        public void RemoveHaulRoutes(IEnumerable<HaulRoute> haulRoutes)
        {
            if (haulRoutes != null)
            {
                foreach (var haulRoute in haulRoutes)
                {
                    // Each route goes through RemoveHaulRoute, so null entries in the sequence are
                    // skipped.
                    RemoveHaulRoute(haulRoute);
                }
            }
        }

        private void HaulRoutesOrGeometry_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Other change types, such as ItemChanged, are ignored entirely.
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                // An addition cannot leave a rule pointing at a missing route, so cleanup runs
                // only on deletion or reset.
                if (e.ListChangedType != ListChangedType.ItemAdded)
                {
                    RemoveMaterialMovementReferencesToDeletedHaulRoutes();
                }

                onDataChangedCallback();
            }
        }

        private void RemoveMaterialMovementReferencesToDeletedHaulRoutes()
        {
            foreach (var mm in CurrentScenario.ScheduleDefinition.MaterialMovementRules)
            {
                // Only specific-item filters are checked; other filter kinds are left as they are.
                if (mm.HaulageRouteWildcard is SpecificItemFilter)
                {
                    // When the route lookup finds no match for the rule's filter, the rule is set
                    // to FilterHelper.Nothing.
                    if (!CurrentScenario.ScheduleDefinition.HaulRoutesLookup.Filter(mm.HaulageRouteWildcard).Any())
                    {
                        mm.HaulageRouteWildcard = FilterHelper.Nothing;
                    }
                }

            }
        }
    }
}
