using System.ComponentModel;
using System.Linq;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// View model for one trip direction of a route, loaded or empty as fixed at construction,
    /// keeping its distance-and-speed list ordered.
    /// </summary>
    public class SetVelocityViewModel : HaulageViewModelBase, ISetVelocityViewModel
    {
        #region Fields

        /// <summary>
        /// An action to perform when the haul route is connected
        /// </summary>
        private readonly System.Action haulRouteConnected;

        /// <summary>
        /// Indicates whether this instance is handling the full or empty
        /// velocity settings
        /// </summary>
        private readonly HaulPathType haulPathType;

        /// <summary>
        /// True when a reorder is in progress
        /// </summary>
        private bool isReorderInProgress;
        #endregion Fields

        #region Constructor
        public SetVelocityViewModel(HaulPathType haulPathType,
                                    IHaulageProvider provider,
                                    System.Action haulRouteConnected)
            : base (provider)
        {
            this.haulPathType = haulPathType;
            this.haulRouteConnected = haulRouteConnected;

            HaulRouteProvider.HaulRouteChanged += HaulRouteSelectionProvider_SelectedHaulChanged;
        }

        /// <summary>
        /// The finalizer unhooks from the provider, though the provider's own handler reference
        /// keeps this object alive while it is subscribed.
        /// </summary>
        ~SetVelocityViewModel()
        {
            if (HaulRouteProvider != null)
            {
                HaulRouteProvider.HaulRouteChanged -= HaulRouteSelectionProvider_SelectedHaulChanged;
            }
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the list of haul lines for the previous haul route
        /// </summary>
        protected FixedBindingList<HaulLine> PrevHaulLines
        {
            get
            {
                // Throws if there is no previous route; callers check for one first.
                return haulPathType == HaulPathType.Full
                    ? PreviousHaulRoute.FullHaulLines
                    : PreviousHaulRoute.EmptyHaulLines;
            }
        }

        /// <summary>
        /// Gets the list of haul route velocities for the previous haul route.
        /// </summary>
        protected FixedBindingList<HaulRouteVelocity> PrevVelocities
        {
            get
            {
                return haulPathType == HaulPathType.Full
                    ? PreviousHaulRoute.FullVelocities
                    : PreviousHaulRoute.EmptyVelocities;
            }
        }

        /// <summary>
        /// A flag to indicate when segments are added/changed so that
        /// the children don't raise events too many times, but we make sure
        /// that the velocities are always populated correctly.
        /// </summary>
        public bool IsSegmentChangeProcessed { get; set; }

        /// <summary>
        /// Gets the list of haul lines for the current <see cref="HaulRoute"/>.
        /// </summary>
        public FixedBindingList<HaulLine> HaulLines
        {
            get
            {
                // Throws if there is no current route; check HasHaulRoute before reading.
                return haulPathType == HaulPathType.Full
                           ? CurrentHaulRoute.FullHaulLines
                           : CurrentHaulRoute.EmptyHaulLines;
            }
        }

        /// <summary>
        /// Gets the list of haul route velocities for the current <see cref="HaulRoute"/>.
        /// </summary>
        public FixedBindingList<HaulRouteVelocity> Velocities
        {
            get
            {
                if (CurrentHaulRoute == null)
                {
                    throw new System.InvalidOperationException("Cannot access Velocities when CurrentHaulRoute is null");
                }
                else
                {
                    return haulPathType == HaulPathType.Full
                               ? CurrentHaulRoute.FullVelocities
                               : CurrentHaulRoute.EmptyVelocities;    
                }
            }
        }

        private HaulRoute CurrentHaulRoute
        {
            get
            {
                if (HaulRouteProvider == null)
                    return null;

                return HaulRouteProvider.CurrentHaulRoute;
            }
        }

        private HaulRoute PreviousHaulRoute
        {
            get
            {
                if (HaulRouteProvider == null)
                    return null;

                return HaulRouteProvider.PreviousHaulRoute;
            }
        }

        private bool HasHaulRoute
        {
            get
            {
                return HaulRouteProvider.HasCurrentHaulRoute;
            }
        }

        /// <summary>
        /// Determines whether or not a velocity can be added to the current
        /// list of velocities.
        /// </summary>
        public bool CanAddVelocity
        {
            get
            {
                return CurrentScenario != null
                       && HasHaulRoute
                       && HaulLines.Any();
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds a new velocity to the current collection of velocities.  This
        /// will add the last line in the list and allow the user to extend the
        /// distance from there.
        /// </summary>
        public void AddVelocity()
        {
            // A new entry copies the last one, so the list must already hold at least one entry to
            // add from.
            if (CurrentScenario != null && HasHaulRoute && Velocities.Any())
            {
                using (Velocities.UpdateBlock(true))
                {
                    var last = Velocities.Last();

                    var v = new HaulRouteVelocity
                                {
                                    HaulLine = last.HaulLine,
                                    Distance = last.Distance,
                                    Velocity = last.Velocity
                                };

                    Velocities.Add(v);
                }
            }
        }
        #endregion Methods

        #region Event handlers

        /// <remarks>
        /// This takes into account whether or not we're actually dealing with
        /// start or finish points to make sure that forced velocities go away
        /// as expected.
        /// </remarks>
        public void UpdateVelocitiesList(
            LinesRequiringStartPoint requiringStartPoint, 
            bool sortbyDistance = true)
        {
            if (HasHaulRoute)
            {
                // Set so the list changes made by the helper do not re-enter the change handler
                // and start another rebuild.
                isReorderInProgress = true;

                using (Velocities.UpdateBlock(true))
                {
                    HaulageGeometryHelper.UpdateVelocitiesList(Velocities, HaulLines, requiringStartPoint, sortbyDistance);
                    // Validation runs inside the update block, so the route is checked before list
                    // change notices go out.
                    HaulRouteProvider.ValidateCurrentHaulRoute();
                }

                isReorderInProgress = false;
            }
        }

        /// <summary>
        /// Respond to changes in the selected haul route
        /// </summary>
        private void HaulRouteSelectionProvider_SelectedHaulChanged(object sender, System.EventArgs e)
        {
            ConnectToHaulRoute();
            OnHaulRouteConnected();
        }

        /// <summary>
        /// Connect the various methods to the current haul route
        /// </summary>
        private void ConnectToHaulRoute()
        {
            // Without a scenario nothing is hooked, yet the connected action below still runs.
            if (CurrentScenario == null)
                return;

            if (HasHaulRoute)
            {
                // Handlers move from the previous route's lists to the current ones so only one
                // route drives this view.
                if (PreviousHaulRoute != null)
                {
                    PrevHaulLines.ListChanged -= HaulLines_ListChanged;
                    PrevVelocities.ListChanged -= CurrentVelocities_ListChanged;
                }

                // Add an event handler to track when things have changed
                HaulLines.ListChanged += HaulLines_ListChanged;
                Velocities.ListChanged += CurrentVelocities_ListChanged;

                // An empty list gets a starting entry at distance 0 and speed 0 on the first haul
                // line, so there is always an entry to extend from.
                if (!Velocities.Any() 
                && HaulLines.Any())
                {
                    // Add a new velocity if there are no current ones
                    var h = new HaulRouteVelocity
                    {
                        HaulLine = HaulLines.First(),
                        Distance = 0.0,
                        Velocity = 0.0
                    };

                    Velocities.Add(h);
                }

                UpdateVelocitiesList(LinesRequiringStartPoint.None, true);
            }
        }

        /// <summary>
        /// Respond to changes in the haul lines collection
        /// </summary>
        private void HaulLines_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only adds, deletes and resets change which lines exist; property edits on a line do
            // not alter the order.
            if (e.ListChangedType == ListChangedType.ItemAdded
                || e.ListChangedType == ListChangedType.ItemDeleted
                || e.ListChangedType == ListChangedType.Reset)
            {
                // Ensure that the list is always in the right order
                UpdateVelocitiesList(LinesRequiringStartPoint.First, true);
            }
        }

        /// <summary>
        /// Keeps the velocities list up to date when a velocity's haul line
        /// or distance is edited, or when the list itself changes.
        /// </summary>
        private void CurrentVelocities_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (CurrentHaulRoute == null)
                return;

            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                string itemPropertyName = e.PropertyDescriptor.Name;
                HaulRouteVelocity item = Velocities[e.NewIndex];
                switch (itemPropertyName)
                {
                    case "HaulLine":
                        // Only the first haul line change resets its distance to 0, placing the
                        // entry at the start of the new line; the flag stays set until something
                        // outside this class clears it.
                        if (!IsSegmentChangeProcessed)
                        {
                            IsSegmentChangeProcessed = true;
                            item.Distance = 0.0;                            
                        }

                        // Segments have changed so update accordingly;
                        UpdateVelocitiesList(LinesRequiringStartPoint.None, false);
                        break;
                    case "Distance":
                        UpdateVelocitiesList(LinesRequiringStartPoint.None, false);
                        break;
                }
            }
            else if (!isReorderInProgress)
            {
                // Ensure that the list is always in the right order
                UpdateVelocitiesList(LinesRequiringStartPoint.First, true);
            }
        }

        private void OnHaulRouteConnected()
        {
            if (haulRouteConnected != null)
            {
                haulRouteConnected();
            }
        }
        #endregion Event handlers
    }
}
