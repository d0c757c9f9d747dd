/*
 * Holds a project's development configuration: a DevelopmentDesign of headings, two sets of
 * display options, rate rules, priority definitions, manual and automatic connections,
 * precedences, DTM definitions, and tracking, tolerance and partial-percentage settings, raising
 * PropertyChanged for most scalar changes. The constructor subscribes to the design's
 * HeadingsChanged event, so display options reset while headings exist and initial priority
 * definitions are cleared when none remain. Automatic connections are built lazily from each
 * heading's AutoSuccesors. UpdateAutoSequences rebuilds them and keeps user-entered values across
 * rebuilds through a static dictionary keyed by heading codes, which GetHeadingCode derives with
 * help from NewToExistingHeadings.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using MineSched.Expression;
using MineSched.Model.Development;
using MineSched.Util;
using Diagram;
using MineSched.Reflection;

#endregion

namespace MineSched.Model
{
    /// <summary>
    ///   This object represents development setup for this project
    /// </summary>
    public class DevelopmentSetup : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so it is shared by every DevelopmentSetup instance. Keys have the form
        /// "primaryCode~secondaryCode" and values are clones of connections holding user-entered
        /// data, which UpdateAutoSequences reapplies after rebuilding. It stays null until the
        /// first merging UpdateAutoSequences call, and ResetHistoricAutoSequences sets it back to
        /// null.
        /// </summary>
        private static Dictionary<string, AutomaticConnection> historicAutomaticConnections;

        /// <summary>
        /// Created once in the constructor and never replaced, so the HeadingsChanged subscription
        /// made there stays attached for the object's lifetime.
        /// </summary>
        private readonly DevelopmentDesign design;
        private DisplayOptions displayOptions;
        /// <summary>
        /// Kept separately from displayOptions, but design_HeadingsChanged resets both together.
        /// </summary>
        private DisplayOptions userDisplayOptions;
        private FixedBindingList<MiningRateRule> developmentRateRules;
        /// <summary>
        /// Created lazily, and filled with one definition per named heading by the property getter
        /// whenever it is empty.
        /// </summary>
        private FixedBindingList<PriorityDefinition> developmentInitialPriorityDefinitions;
        private FixedBindingList<PriorityDefinition> developmentPriorityDefinitionChanges;
        private bool trackingEnabled;
        private DateTime trackingEndDate;
        private FixedBindingList<TrackedActual> trackedActuals;
        private FixedBindingList<ManualConnection> manualConnections;
        /// <summary>
        /// Treated as out of date when null or empty: the AutomaticConnections getter rebuilds it
        /// from the design in that case.
        /// </summary>
        private FixedBindingList<AutomaticConnection> autoConnections;
        private FixedBindingList<ManualPrecedence> manualPrecedences;
        private FixedBindingList<DTMDefinition> dtmDefinitions;
        private DTMDefinition wallSolidsDTMDefinition;
        private DTMDefinition miningLocationsDTMDefinition;
        private bool adjustLengthValues;
        private bool shortenHeadings;
        /// <summary>
        /// Stored at one hundredth of the centimetre figure shown to users through
        /// AutomaticToleranceCentimetres.
        /// </summary>
        private decimal automaticTolerance;
        /// <summary>
        /// Only holds the reference passed to StoreHeadingsDetailData; it is never copied or
        /// merged.
        /// </summary>
        private IDictionary<string, SummaryData> headingsDetailData;
        private bool usePartials;
        /// <summary>
        /// Starts at 3 without raising PropertyChanged. Only later assignments through the property
        /// notify listeners.
        /// </summary>
        private decimal partialsPrecision = 3;
        private PriorityColumns priorityColumns;
        /// <summary>
        /// Mirrored inversely into the static TrackedActual.RaiseEventsFlag by the property setter.
        /// </summary>
        private bool trackedActualsInMassUpdate;

        /// <summary>
        /// Maps unnamed (new) headings to existing headings, so GetHeadingCode can give them a
        /// stable name-based key.
        /// </summary>
        private Dictionary<Heading, Heading> newToExistingHeadings;
        #region Constructors

        /// <summary>
        ///   Initialise a new DevelopmentSetup object.
        /// </summary>
        public DevelopmentSetup()
        {
            design = new DevelopmentDesign();
            // Subscribing here, before any other field is set, means later heading changes reset
            // display options or clear priority definitions.
            design.HeadingsChanged += design_HeadingsChanged;

            displayOptions = new DisplayOptions();
            userDisplayOptions = new DisplayOptions();
            developmentRateRules = new FixedBindingList<MiningRateRule>();
            trackedActuals = new FixedBindingList<TrackedActual>();
            manualPrecedences = new FixedBindingList<ManualPrecedence>();
            manualConnections = new FixedBindingList<ManualConnection>();
            autoConnections = new FixedBindingList<AutomaticConnection>();
            // These assignments go through the properties and raise PropertyChanged, but no
            // handler can be attached yet during construction.
            AutomaticTolerance = 0.1M;
            ShortenHeadings = true;
            TrackingEnabled = false;
            // Equivalent to DateTime.Today: today's date with the time of day at midnight.
            TrackingEndDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            this.dtmDefinitions = new FixedBindingList<DTMDefinition>();
            // Both DTM definitions receive this setup object at construction.
            this.wallSolidsDTMDefinition = new SolidsDTMDefinition(this);
            this.miningLocationsDTMDefinition = new MiningLocationDTMDefinition(this);
            AdjustLengthValues = true;
            // Switches MonitorPrepareModelStatus off on whatever headings the newly created design
            // holds at this point. ResumePrepareModelMonitoring switches it back on.
            SuspendPrepareModelMonitoring();
            // Sets the static TrackedActual.RaiseEventsFlag to true as a side effect, which
            // affects all TrackedActual objects and not just this setup's.
            TrackedActualsInMassUpdate = false;
        }

        #endregion
        #region Symmetric overrides

        /// <summary>
        /// Fire this event whenever a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Properties

        /// <summary>
        /// Gets the design.
        /// </summary>
        /// <value>The design.</value>
        public DevelopmentDesign Design
        {
            get { return design; }
        }

        public DisplayOptions DisplayOptions
        {
            get { return displayOptions; }
        }

        public DisplayOptions UserDisplayOptions
        {
            get { return userDisplayOptions; }
        }

        /// <summary>
        /// Gets the development rate rules.
        /// </summary>
        /// <value>The development rate rules.</value>
        public FixedBindingList<MiningRateRule> DevelopmentRateRules
        {
            get { return developmentRateRules; }
        }

        /// <summary>
        /// Gets the priority columns.
        /// </summary>
        /// <value>The priority columns.</value>
        public PriorityColumns PriorityColumns
        {
            get { return priorityColumns; }
            // The setter hands the same PriorityColumns object to the design, so both share one
            // instance. New PriorityDefinition objects are built with it in
            // DevelopmentInitialPriorityDefinitions.
            internal set
            {
                priorityColumns = value;
                design.PriorityColumns = priorityColumns;
            }
        }



        /// <summary>
        /// Gets the development priority definitions.
        /// </summary>
        /// <value>The development priority definitions.</value>
        public FixedBindingList<PriorityDefinition> DevelopmentInitialPriorityDefinitions
        {
            get
            {

                // The getter creates the list on first use and, whenever it is empty, rebuilds it,
                // so reading it after a Clear repopulates it if named headings exist.
                if (developmentInitialPriorityDefinitions == null)
                {
                    developmentInitialPriorityDefinitions = new FixedBindingList<PriorityDefinition>();
                }

                if (developmentInitialPriorityDefinitions.Count == 0)
                {
                    using (developmentInitialPriorityDefinitions.UpdateBlock(true))
                    {
                        // Headings with a null or empty Name are skipped. For headings named "B",
                        // "A" and "", two definitions are added, for A then B, each filtering on
                        // exactly its own heading.
                        foreach (var heading in design.HeadingsSortedByName.Where(h => !string.IsNullOrEmpty(h.Name)))
                        {
                            developmentInitialPriorityDefinitions.Add(new PriorityDefinition(PriorityColumns)
                            {
                                LocationWildcard = new SpecificItemFilter(heading)
                            });
                        }
                    }
                }
                return developmentInitialPriorityDefinitions;
            }
            set
            {
                // When both the current and the new list are empty, the current instance is kept
                // and no PropertyChanged is raised. Otherwise the new list replaces it and
                // listeners are notified.
                if (!ReferenceEquals(developmentInitialPriorityDefinitions, null)
                    && developmentInitialPriorityDefinitions.Count == value.Count
                    && developmentInitialPriorityDefinitions.Count == 0 && value.Count == 0)
                {
                    return;
                }
                developmentInitialPriorityDefinitions = value;
                OnPropertyChanged("DevelopmentInitialPriorityDefinitions");
            }
        }
        /// <summary>
        /// Created lazily on first read. Unlike the initial definitions, the setter raises no
        /// PropertyChanged.
        /// </summary>
        public FixedBindingList<PriorityDefinition> DevelopmentPriorityDefinitionChanges
        {
            get
            {
                if (developmentPriorityDefinitionChanges == null)
                {
                    developmentPriorityDefinitionChanges = new FixedBindingList<PriorityDefinition>();
                }
                return developmentPriorityDefinitionChanges;
            }
            set
            {
                developmentPriorityDefinitionChanges = value;

            }
        }

        /// <summary>
        /// Gets the orientations.
        /// </summary>
        /// <value>The orientations.</value>
        public FixedBindingList<ManualPrecedence> ManualPrecedences
        {
            get { return manualPrecedences; }
        }

        /// <summary>
        /// Gets the links.
        /// </summary>
        /// <value>The links.</value>
        public FixedBindingList<ManualConnection> ManualConnections
        {
            get { return manualConnections; }
        }

        /// <summary>
        /// Gets the automatic connections.
        /// </summary>
        /// <value>The automatic connections.</value>
        public FixedBindingList<AutomaticConnection> AutomaticConnections
        {
            get
            {
                // A rebuild runs on every read while the list is empty. If no heading has auto
                // successors, the setter's empty-to-empty check keeps the old empty list, so the
                // next read rebuilds again.
                if (autoConnections == null || autoConnections.Count == 0)
                {
                    SetAutomaticConnections();
                }
                return autoConnections;
            }
            set
            {
                if (!ReferenceEquals(autoConnections, null)
                    && autoConnections.Count == value.Count
                    && autoConnections.Count == 0 && value.Count == 0)
                {
                    return;
                }
                autoConnections = value;
                OnPropertyChanged("AutomaticConnections");
            }
        }

        /// <summary>
        /// Builds one connection per (heading, AutoSuccesors entry) pair: the entry's First is the
        /// secondary heading and its Second the distance. Results are ordered by primary heading,
        /// then distance, and the remaining numeric values are set to zero. Assignment goes through
        /// the property setter, so a non-empty result raises PropertyChanged.
        /// </summary>
        private void SetAutomaticConnections()
        {
            AutomaticConnections = new FixedBindingList<AutomaticConnection>(design.Headings
                .Where(heading => heading.AutoSuccesors.Count > 0)
                .Select(heading => new { heading, primary = heading })
                .SelectMany(a => a.heading.AutoSuccesors,
                    (a, autoSuccessor) => new { a, autoSuccessor })
                .Select(a => new { a, secondary = a.autoSuccessor.First })
                .Select(a => new { a, distance = a.a.autoSuccessor.Second })
                .OrderBy(a => a.a.a.a.primary)
                .ThenBy(a => a.distance)
                .Select(a => new AutomaticConnection(a.a.a.a.primary, a.distance, 0D, a.a.secondary, 0D, 0D, 0D, String.Empty, true))
                .ToList());
        }

        /// <summary>
        /// Gets the tracked actuals.
        /// </summary>
        /// <value>The tracked actuals.</value>
        public FixedBindingList<TrackedActual> TrackedActuals
        {
            get { return trackedActuals; }
        }

        /// <summary>
        /// This method must be run after the user has made some modifications to the predecessor/successor orientations,
        /// In order for the import/export to work
        /// </summary>
        public void UpdateAutoSequences()
        {
            // With no current connections there are no user values to preserve, so a plain rebuild
            // is enough.
            if (autoConnections == null || autoConnections.Count == 0)
            {
                SetAutomaticConnections();
                return;
            }

            // A connection from heading "D1" to heading "D2" gets the key "D1~D2". Unnamed
            // headings use the fallbacks in GetHeadingCode.
            Func<AutomaticConnection, string> automaticConnectionKey
                = sequence => GetHeadingCode(sequence.Primary) + "~" + GetHeadingCode(sequence.Secondary);

            // Builds the same projection as SetAutomaticConnections, plus Distinct, into a
            // dictionary keyed by automaticConnectionKey via ListTools.SafeToDictionary.
            var connections = ListTools.SafeToDictionary(design.Headings.Where(primary => primary.AutoSuccesors.Count > 0)
                .SelectMany(primary => primary.AutoSuccesors, (primary, autoSuccessor) => new { primary, autoSuccessor })
                .Select(a => new { a, secondary = a.autoSuccessor.First })
                .Select(a => new { a, distance = a.a.autoSuccessor.Second })
                .OrderBy(a => a.a.a.primary)
                .ThenBy(a => a.distance)
                .Select(a => new AutomaticConnection(a.a.a.primary, a.distance, 0D, a.a.secondary, 0D, 0D, 0D, String.Empty, true))
                .Distinct()
                .ToList(), automaticConnectionKey);
            if (historicAutomaticConnections == null)
            {
                historicAutomaticConnections = new Dictionary<string, AutomaticConnection>();

            }
            // First pass: records the current connections' user values in the history. An unseen
            // key is stored as a clone only when the connection holds user-entered data. A known
            // key has its stored entry refreshed from the current connection.
            foreach (var connection in autoConnections)
            {
                var key = automaticConnectionKey(connection);
                AutomaticConnection value;
                historicAutomaticConnections.TryGetValue(key, out value);
                if (value == null)
                {
                    if (connection.ContainsUserEnteredData)
                    {
                        historicAutomaticConnections.Add(key, connection.Clone());
                    }
                }
                else
                {
                    value.CopyUserEnteredValues(connection);
                }
            }
            // Second pass: copies the stored user values onto freshly built connections with the
            // same key. History entries whose key no longer matches any connection stay in the
            // dictionary for later rebuilds.
            foreach (var historicAutomaticConnection in historicAutomaticConnections)
            {
                var key = historicAutomaticConnection.Key;
                AutomaticConnection value;
                connections.TryGetValue(key, out value);
                if (value != null)
                {
                    value.CopyUserEnteredValues(historicAutomaticConnection.Value);
                }
            }
            // Replaces the list through the setter, so listeners get PropertyChanged unless both
            // the old and new lists are empty.
            this.AutomaticConnections = new FixedBindingList<AutomaticConnection>(connections.Values.ToList());
        }

        /// <summary>
        /// Gets the heading code.
        /// </summary>
        /// <param name="newHeading">The new heading.</param>
        /// <returns></returns>
        private string GetHeadingCode(Heading newHeading)
        {
            // A null heading yields "". A named heading yields its name. An unnamed heading yields
            // the name of the existing heading it maps to in NewToExistingHeadings, or else its
            // hash code in invariant-culture digits.
            string returnValue;
            if (newHeading == null)
            {
                returnValue = string.Empty;
            }
            else if (string.IsNullOrEmpty(newHeading.Name))
            {
                Heading heading;
                if (NewToExistingHeadings.TryGetValue(newHeading, out heading)
                    && !string.IsNullOrEmpty(heading.Name))
                {
                    returnValue = heading.Name;
                }
                else
                {
                    returnValue = newHeading.GetHashCode().ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                returnValue = newHeading.Name;
            }
            return returnValue;
        }

        /// <summary>
        /// Resets the historic automatic sequences.
        /// </summary>
        public void ResetHistoricAutoSequences()
        {
            // Because the history is static, this discards saved user values for every
            // DevelopmentSetup instance, not just this one.
            historicAutomaticConnections = null;
        }

        /// <summary>
        /// Gets the DTMC definitions.
        /// </summary>
        /// <value>The DTMC definitions.</value>
        public FixedBindingList<DTMDefinition> DTMDefinitions
        {
            get { return dtmDefinitions; }
        }
        public DTMDefinition WallSolidsDTMDefinition
        {
            get { return wallSolidsDTMDefinition; }
        }

        public DTMDefinition MiningLocationsDTMDefinition
        {
            get { return miningLocationsDTMDefinition; }
        }

        /// <summary>
        /// The DefaultValue attribute matches the constructor, which sets this to true.
        /// </summary>
        [DefaultValue(true)]
        public bool AdjustLengthValues
        {
            get
            {
                return adjustLengthValues;
            }
            set
            {
                if (adjustLengthValues != value)
                {
                    adjustLengthValues = value;
                    OnPropertyChanged("AdjustLengthValues");
                }
            }
        }

        [DefaultValue(true)]
        public bool ShortenHeadings
        {
            get { return shortenHeadings; }
            set
            {
                if (shortenHeadings != value)
                {
                    shortenHeadings = value;
                    OnPropertyChanged("ShortenHeadings");
                }
            }
        }
        #endregion
        #region Event handlers

        /// <summary>
        /// Handles the HeadingsChanged event of the design.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void design_HeadingsChanged(object sender, EventArgs e)
        {
            // While the design has headings, both display option sets are reset and the priority
            // definitions are left alone.
            if (design.Headings.Any())
            {
                displayOptions.ResetDisplayOptions();
                userDisplayOptions.ResetDisplayOptions();
                return;
            }
            // If the headings were cleared out, make sure that the priority definitions are too.
            this.DevelopmentInitialPriorityDefinitions.Clear();
        }
        #endregion

        /// <summary>
        /// Gets or sets the automatic tolerance.
        /// </summary>
        /// <value>The automatic tolerance.</value>
        public decimal AutomaticTolerance
        {
            get { return automaticTolerance; }
            set
            {
                if (automaticTolerance != value)
                {
                    automaticTolerance = value;
                    OnPropertyChanged("AutomaticTolerance");
                    // AutomaticToleranceCentimetres is derived from this value, so listeners get a
                    // notification for it too.
                    OnPropertyChanged("AutomaticToleranceCentimetres");
                }
            }
        }

        // Automatic Model Builder Tolerance value should be user entered in Centimetres
        public decimal AutomaticToleranceCentimetres
        {
            // Converts between the stored value and centimetres. A stored 0.1 reads as 10, and
            // writing 25 stores 0.25 through AutomaticTolerance, which raises both notifications.
            get { return this.AutomaticTolerance * 100; }
            set
            {
                if (this.AutomaticToleranceCentimetres != value)
                {
                    this.AutomaticTolerance = (value / 100);
                }
            }
        }
        /// <summary>
        /// Gets or sets the tracking end date.
        /// </summary>
        /// <value>The tracking end date.</value>
        public DateTime TrackingEndDate
        {
            get { return trackingEndDate; }
            set
            {
                // Unlike most setters here, this one notifies even when the value is unchanged.
                // TrackingEnabled behaves the same way.
                trackingEndDate = value;
                OnPropertyChanged("TrackingEndDate");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [tracking enabled].
        /// </summary>
        /// <value><c>true</c> if [tracking enabled]; otherwise, <c>false</c>.</value>
        public bool TrackingEnabled
        {
            get { return trackingEnabled; }
            set
            {
                trackingEnabled = value;
                OnPropertyChanged("TrackingEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [tracked actuals in mass update].
        /// </summary>
        /// <value>
        /// <c>true</c> if [tracked actuals in mass update]; otherwise, <c>false</c>.
        /// </value>
        public bool TrackedActualsInMassUpdate
        {
            get { return trackedActualsInMassUpdate; }
            set
            {
                // A static flag, so entering mass-update mode silences events on all TrackedActual
                // objects. No PropertyChanged is raised for this property.
                TrackedActual.RaiseEventsFlag = !value;
                trackedActualsInMassUpdate = value;
            }
        }



        /// <summary>
        /// Gets or sets a value indicating whether [use partial percentages].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use partial percentages]; otherwise, <c>false</c>.
        /// </value>
        public bool UsePartialPercentages
        {
            get { return usePartials; }
            set
            {
                if (usePartials != value)
                {
                    usePartials = value;
                    OnPropertyChanged("UsePartialPercentages");
                }
            }
        }

        /// <summary>
        /// Gets or sets the partial percentages precision.
        /// </summary>
        /// <value>The partial percentages precision.</value>
        public decimal PartialPercentagesPrecision
        {
            get { return partialsPrecision; }
            set
            {
                if (partialsPrecision != value)
                {
                    partialsPrecision = value;
                    OnPropertyChanged("PartialPercentagesPrecision");
                }
            }
        }

        public Dictionary<Heading, Heading> NewToExistingHeadings
        {
            get
            {
                // Creates and keeps an empty dictionary on first read, so callers never receive
                // null unless they assigned it through the setter.
                return newToExistingHeadings
                       ?? (newToExistingHeadings = new Dictionary<Heading, Heading>());
            }
            set
            {
                newToExistingHeadings = value;
            }
        }

        #region Private Methods

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="name">The name.</param>
        private void OnPropertyChanged(string name)
        {
            // Raising is skipped when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        public void StoreHeadingsDetailData(IDictionary<string, SummaryData> data)
        {
            // Stores the caller's dictionary by reference, so later changes the caller makes to it
            // show through GetHeadingsDetailData.
            headingsDetailData = data;
        }

        public IDictionary<string, SummaryData> GetHeadingsDetailData()
        {
            // When nothing is stored, a new empty dictionary is returned on each call. Additions
            // to it are not kept by this object.
            return headingsDetailData ?? new Dictionary<string, SummaryData>();
        }

        public void SuspendPrepareModelMonitoring()
        {
            // Only the headings present at call time are affected. Headings added afterwards are
            // not switched off by this call.
            if (Design != null)
            {
                foreach (var heading in Design.Headings)
                {
                    heading.MonitorPrepareModelStatus = false;
                }
            }
        }

        /// <summary>
        /// Reverses SuspendPrepareModelMonitoring by switching MonitorPrepareModelStatus back on
        /// for every current heading.
        /// </summary>
        public void ResumePrepareModelMonitoring()
        {
            if (Design != null)
            {
                foreach (var heading in Design.Headings)
                {
                    heading.MonitorPrepareModelStatus = true;
                }
            }
        }
    }
}
