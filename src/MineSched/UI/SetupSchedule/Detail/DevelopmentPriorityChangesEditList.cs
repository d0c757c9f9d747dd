/*
 * Edits development priority definitions tied to headings: a list of priority changes, a fixed
 * list of initial priorities with one row per heading, and a canvas filter for group location
 * rules. While a canvas is connected, its selection feeds ModeController.FilteredObjects, which
 * decides which grid rows show. The synchronizer maps the hovered row to headings to highlight,
 * and selected canvas objects back to grid rows. Layout is saved as one settings element named by
 * GridLayoutKey, with grid, autofilter and commonListControls children. Loading reads
 * ModeController, so it relies on the canvas having been connected first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.DX.Grids;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.Development;
using MineSched.Util;
using MineSched.Util.Localization;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using System.Xml.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns.Procedures;
using MineSched.Logic.ScheduleSetup;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// Grid of development priority changes; the parameterless constructor marks it as a priority
    /// changes grid by passing true to the base.
    /// </summary>
    [ToolboxItem(true)]
    public class DevelopmentPriorityChangesEditList : BasePrioritiesEditList
    {
        /// <summary>
        /// Created in OnConnectCanvas and disposed and cleared in OnDisconnectCanvas, so it exists
        /// only while a canvas is attached.
        /// </summary>
        private CanvasSelectionSyncronizer syncronizer;

        public DevelopmentPriorityChangesEditList() : base(true)
        {
            Init();
        }

        /// <summary>
        /// Lets InitialDevelopmentPrioritiesEditList pass false. Init is virtual, so a derived
        /// override runs from here, before the derived constructor body.
        /// </summary>
        public DevelopmentPriorityChangesEditList(bool isPriorityChangesGrid) : base(isPriorityChangesGrid)
        {
            Init();
        }

        public override string ControlTitle
        {
            get { return Localizer.Format(() => Resources.DevelopmentPriorityChangesEditList_ControlTitle_Development_Priority_Changes); }
        }

        public override string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Resources.Headings_Column_Caption); }
        }

        /// <summary>
        /// Builds a new array of the current design's headings on each read.
        /// </summary>
        protected override MineSched.Model.INamedObject[] LocationWildcardSource
        {
            get
            {
                return new List<MineSched.Model.INamedObject>(CurrentDevelopment.Design.Headings).ToArray();
            }
        }

        protected override Category AdvancedSettingsCategory
        {
            get { return Category.DevelopmentPriorityDefinitions; }
        }

        protected override bool RequireCanvas
        {
            get { return true; }
        }

        /// <summary>
        /// Builds a new name-keyed dictionary of the filtered headings on every access.
        /// </summary>
        protected IDictionary<string, Heading> FilteredHeadingsLookup
        {
            get
            {
                return FilteredScheduleSetup.Headings.SafeToDictionary(h => h.Name);
            }
        }

        /// <summary>
        /// Keeps only definitions whose wildcard text is itself a key of the filtered lookup.
        /// Example: with filtered headings H1 and H2, a definition for H1 stays, while one for H3
        /// or for a pattern such as H* is left out.
        /// </summary>
        protected override List<MineSched.Model.PriorityDefinition> FilteredPriorityDefinitions
        {
            get
            {
                // Read once so the dictionary is built once, not once per definition.
                IDictionary<string, Heading> filteredHeadingsLookup = FilteredHeadingsLookup;

                return PriorityDefinitions.Where(pd => filteredHeadingsLookup.ContainsKey(pd.LocationWildcard.ToString())).ToList();
            }
        }

        /// <summary>
        /// Set in OnConnectCanvas and cleared in OnDisconnectCanvas; null while no canvas is
        /// attached.
        /// </summary>
        protected DevelopmentPrioritiesFilterModeController ModeController { get; set; }

        public override object CreateDataRow()
        {
            return NewPriorityDefinition();
        }

        #region Event handlers/connections

        /// <summary>
        /// Re-binds wildcards after the design changes, in two passes. First every definition with
        /// non-empty wildcard text is reset to a plain WildcardFilter and grouped by that text.
        /// Then each heading whose name matches a group turns that group's filters into
        /// SpecificItemFilter of the heading. Example: definitions "H1" and "H*" with heading H1
        /// present become SpecificItemFilter(H1) and WildcardFilter("H*"). A definition whose
        /// heading is gone keeps its text as a wildcard. A sender that isn't a DevelopmentDesign
        /// changes nothing.
        /// </summary>
        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
            DevelopmentDesign design = sender as DevelopmentDesign;
            if (design != null)
            {
                //Don't rebuild the development list for now, but need to update any wildcards

                IEnumerable<INamedObject> headings = new List<INamedObject>(design.HeadingsSortedByName);

                var priorityDefinitions = PriorityDefinitions;

                // Uses the scenario's name comparer so keys match heading names the same way the
                // model compares names.
                var wildcardMap = new Dictionary<string, List<MineSched.Model.PriorityDefinition>>(MineSched.Model.Scenario.NameEqualityComparer);

                // Definitions with a null or empty wildcard are neither grouped nor reset.
                foreach (var pd in priorityDefinitions.Where(pd => pd.LocationWildcard != null && !string.IsNullOrEmpty(pd.LocationWildcard.ToString())))
                {
                    string key = pd.LocationWildcard.ToString();
                    
                    List<MineSched.Model.PriorityDefinition> existing;
                    
                    if (!wildcardMap.TryGetValue(key, out existing))
                    {
                        existing = new List<MineSched.Model.PriorityDefinition>();
                        wildcardMap.Add(key, existing);
                    }
                    
                    // This reset happens outside the update block below.
                    pd.LocationWildcard = new WildcardFilter(key);
                    existing.Add(pd);
                }

                // The second pass runs inside an update block on the list.
                using (priorityDefinitions.UpdateBlock(true))
                {
                    foreach (INamedObject h in headings)
                    {
                        var key = h.Name;
                        
                        List<MineSched.Model.PriorityDefinition> existing;
                        
                        if (wildcardMap.TryGetValue(key, out existing))
                        {
                            foreach (var pd in existing)
                            {
                                pd.LocationWildcard = new SpecificItemFilter(h);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The mode controller must exist before the synchronizer, which receives it. Subscribing
        /// last means selection events only arrive once both are ready.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            ModeController = new DevelopmentPrioritiesFilterModeController(Canvas, PriorityDefinitionsGridView, CommonListControls);

            syncronizer = new PriorityDefinitionCanvasSelectionSyncronizer(Canvas, PriorityDefinitionsGridView, ModeController);

            Canvas.Selection.SelectionChanged += SelectionSelectionChanged;
        }

        /// <summary>
        /// Unsubscribes before disposing, so a late selection event can't reach a disposed or null
        /// ModeController.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.Selection.SelectionChanged -= SelectionSelectionChanged;

            ModeController.Dispose();
            ModeController = null;

            syncronizer.Dispose();
            syncronizer = null;
        }

        /// <summary>
        /// Pushes the canvas selection into the mode controller, which uses it to choose visible
        /// rows.
        /// </summary>
        private void SelectionSelectionChanged(object sender, EventArgs e)
        {
            if (Canvas != null)
            {
                ModeController.FilteredObjects = Canvas.Selection.SelectedObjects;
            }
        }
        #endregion

        /// <summary>
        /// Binds this grid to the schedule's priority change list.
        /// </summary>
        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges;
        }

        /// <summary>
        /// Name of the settings element; the initial list overrides it so the two grids keep
        /// separate layouts.
        /// </summary>
        protected override string GridLayoutKey
        {
            get
            {
                return "DevelopmentPriorityChangesGrid";
            }
        }

        /// <summary>
        /// Copies the stored element and gives each child to its owner. It reads ModeController, so
        /// the canvas must already be connected.
        /// </summary>
        protected override void OnDeferredLoadSettings(MineSched.Model.ApplicationSettings settings)
        {
            XElement key = new XElement(settings[GridLayoutKey]);
            commonListControls.SetLayoutXML(key.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(PriorityDefinitionsGridView, key.Element("grid"));
            ModeController.LoadSettings(key.Element("autofilter"));
        }

        /// <summary>
        /// Writes the same three children that OnDeferredLoadSettings reads back.
        /// </summary>
        protected override void OnSaveSettings(MineSched.Model.ApplicationSettings settings)
        {
            settings.Set(
                new XElement(GridLayoutKey,
                    new XElement("grid", GridLayoutHelper.GetLayoutXML(PriorityDefinitionsGridView)),
                    new XElement("autofilter", ModeController.SaveSettings()),
                    new XElement("commonListControls", commonListControls.GetLayoutXML())
                )
            );
        }

        #region Initialisation

        /// <summary>
        /// Called from both constructors; links the advanced mode controller to this list's
        /// settings category.
        /// </summary>
        protected virtual void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;

            this.advancedModeController.Category = this.AdvancedSettingsCategory;
        }

        #endregion

        /// <remarks>
        /// Filter the rows shown to only allow selected headings to have their priorities edited
        /// </remarks>
        public class DevelopmentPrioritiesFilterModeController : CanvasSelectionFilterModeController<MineSched.Model.PriorityDefinition>
        {
            /// <summary>
            /// Grid filtering allows grouping and uses the DontShowInNewGroup button style.
            /// </summary>
            public DevelopmentPrioritiesFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
                : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }

            /// <summary>
            /// A definition can appear if it matches no heading at all, or if at least one matched
            /// heading passes the canvas filter. Example: SpecificItemFilter of a heading outside
            /// the filter gives all = {h} and filtered = {}, so it is hidden; the Nothing filter
            /// gives two empty sets, so it stays visible.
            /// </summary>
            protected override bool CanObjectBeVisible(MineSched.Model.PriorityDefinition priorityDefinition)
            {
                IEnumerable<Heading> allHeadings;
                IEnumerable<Heading> filteredHeadings;
                this.GetAllHeadingsMatchingPriorityDefinition(priorityDefinition, out allHeadings, out filteredHeadings);
                
                return !allHeadings.Any() || filteredHeadings.Any();
            }

            /// <summary>
            /// When the selection holds a priority definition, the first one's wildcard text
            /// decides. Otherwise the selected headings with names are matched against this
            /// definition's wildcard. With neither, or no match, the row is hidden.
            /// </summary>
            protected override bool ShouldObjectBeVisible(MineSched.Model.PriorityDefinition priorityDefinition, IDictionary<object, bool> selectedObjects)
            {
                var pd = selectedObjects.Keys.OfType<MineSched.Model.PriorityDefinition>().FirstOrDefault();
                
                if (pd != null)
                {
                    if (priorityDefinition.LocationWildcard.AcceptItem(pd.LocationWildcard.ToString()))
                    {
                        return true;
                    }
                }
                else
                {
                    var headings = selectedObjects.Keys.OfType<Heading>().Where(l => !String.IsNullOrEmpty(l.Name)).ToList();

                    if (headings.Any())
                    {
                        return headings.Filter(priorityDefinition.LocationWildcard).Any();
                    }
                }

                return false;
            }

            /// <summary>
            /// Only a heading in first place sets the new row's wildcard; any other first object
            /// leaves the default.
            /// </summary>
            protected override void InitNewFilterModeRow(MineSched.Model.PriorityDefinition priorityDefinition)
            {
                //Default new priority definitions to the first heading being filtered
                if (FilteredObjects.FirstOrDefault() is MineSched.Model.Development.Heading)
                {
                    MineSched.Model.Development.Heading dev = FilteredObjects.FirstOrDefault() as MineSched.Model.Development.Heading;
                    priorityDefinition.LocationWildcard = new SpecificItemFilter(dev);
                }
            }

            /// <summary>
            /// Splits into four cases: a specific heading, All, Nothing, or a general wildcard.
            /// Each case gives every heading the definition matches in the design, and those of
            /// them that survive the canvas filter.
            /// </summary>
            private void GetAllHeadingsMatchingPriorityDefinition(MineSched.Model.PriorityDefinition priorityDefinition, out IEnumerable<MineSched.Model.Development.Heading> allHeadingsMatchingPriorityDefinition, out IEnumerable<MineSched.Model.Development.Heading> filteredHeadingsMatchingPriorityDefinition)
            {
                if (priorityDefinition.LocationWildcard is SpecificItemFilter)
                {
                    Heading item = ((SpecificItemFilter)priorityDefinition.LocationWildcard).Item as Heading;
                    
                    if (item != null)
                    {
                        allHeadingsMatchingPriorityDefinition = new MineSched.Model.Development.Heading[] { item };
                        // The filtered result is either the same one-heading array or an empty
                        // one.
                        filteredHeadingsMatchingPriorityDefinition = Canvas.FilteredScheduleSetup.CurrentFilter.AcceptItem(item) ? allHeadingsMatchingPriorityDefinition : new MineSched.Model.Development.Heading[0];
                    }
                    else
                    {
                        // A specific filter whose item isn't a Heading matches nothing.
                        allHeadingsMatchingPriorityDefinition = new MineSched.Model.Development.Heading[0];
                        filteredHeadingsMatchingPriorityDefinition = new MineSched.Model.Development.Heading[0];
                    }
                }
                else if (priorityDefinition.LocationWildcard == FilterHelper.All)
                {
                    // All matches every design heading, and every filtered heading on the canvas
                    // side.
                    allHeadingsMatchingPriorityDefinition = Canvas.CurrentSchedule.DevelopmentSetup.Design.Headings;
                    filteredHeadingsMatchingPriorityDefinition = Canvas.FilteredScheduleSetup.Headings;

                }
                else if (priorityDefinition.LocationWildcard == FilterHelper.Nothing)
                {
                    allHeadingsMatchingPriorityDefinition = new MineSched.Model.Development.Heading[0];
                    filteredHeadingsMatchingPriorityDefinition = new MineSched.Model.Development.Heading[0];
                }
                else
                {
                    // The filtered side matches by wildcard text, and empty text matches no
                    // headings.
                    allHeadingsMatchingPriorityDefinition = Canvas.CurrentSchedule.DevelopmentSetup.Design.Headings.Filter(priorityDefinition.LocationWildcard);
                    filteredHeadingsMatchingPriorityDefinition = Canvas.FilteredScheduleSetup.Headings.Filter(priorityDefinition.LocationWildcard.ToString(), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone);
                }
            }
        }

        /// <remarks>
        /// Syncs the canvas selection with selections in the grid.
        /// </remarks>
        private class PriorityDefinitionCanvasSelectionSyncronizer : CanvasSelectionSyncronizer
        {
            public PriorityDefinitionCanvasSelectionSyncronizer(DevelopmentCanvas canvas, GridView grid, IGridFilterModeController filterController)
                : base(canvas, grid, filterController)
            {
            }

            /// <summary>
            /// Highlights follow the hovered row only: every filtered heading its wildcard matches
            /// is added. A hover over a non-definition row adds nothing.
            /// </summary>
            protected override void GetObjectsToHighlight(int hoverRowHandle, int[] selectedRowHandles, Dictionary<object, bool> objects)
            {
                MineSched.Model.PriorityDefinition priorityDefinitionHover = Grid.GetRow(hoverRowHandle) as MineSched.Model.PriorityDefinition;
                if (priorityDefinitionHover != null)
                {
                    foreach (Heading heading in Canvas.FilteredScheduleSetup.Headings.Filter(priorityDefinitionHover.LocationWildcard))
                    {
                        objects[heading] = true;
                    }
                }
            }

            /// <summary>
            /// Marks each visible row whose wildcard matches at least one selected heading. An
            /// empty selection marks no rows.
            /// </summary>
            protected override void GetRowsForObjects(IDictionary<object, bool> selected, Dictionary<int, bool> rows)
            {
                if (selected.Any())
                {
                    // Built once per call and reused for every row.
                    IDictionary<string, Heading> headings = Canvas.FilteredScheduleSetup.Headings.SafeToDictionary(h => h.Name);

                    foreach (var row in GetVisibleRows<MineSched.Model.PriorityDefinition>())
                    {
                        var objectsInRow = headings.Filter(row.Value.LocationWildcard);

                        if (objectsInRow.Any(selected.ContainsKey))
                        {
                            rows[row.Key] = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Initial priorities list, with one definition per named heading kept in name order; passes
    /// false to the base.
    /// </summary>
    public class InitialDevelopmentPrioritiesEditList : DevelopmentPriorityChangesEditList
    {
        /// <summary>
        /// Created in OnConnectScenarioReference.
        /// </summary>
        private PriorityDefinitionsSheetEditingController modalSheetEditingController;

        public InitialDevelopmentPrioritiesEditList() : base(false)
        {
        }

        public override string ControlTitle
        {
            get { return Localizer.Format(() => Resources.InitialDevelopmentPrioritiesEditList_ControlTitle_Initial_Development_Priorities); }
        }

        public override string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Resources.Heading_Column_Caption); }
        }

        /// <summary>
        /// Ignores sender and rebuilds from the current schedule's design.
        /// </summary>
        public override void RebuildPriorityDefinitions(object sender, EventArgs e)
        {
            RebuildPriorityDefinitions();
        }

        /// <summary>
        /// Rebuilds the list as one definition per heading with a name, in name order. An existing
        /// definition is reused when its wildcard text equals the heading name; otherwise a new one
        /// is made from the design's priority columns. Example: existing H1 and OLD with headings
        /// H1 and H2 gives [H1 reused, H2 new], and OLD is dropped. Does nothing when there is no
        /// current schedule.
        /// </summary>
        private void RebuildPriorityDefinitions()
        {
            DevelopmentDesign design = CurrentSchedule != null ? CurrentSchedule.DevelopmentSetup.Design : null;
            if (design != null)
            {
                IEnumerable<INamedObject> headings = new List<INamedObject>(design.HeadingsSortedByName);

                var priorityDefinitions = PriorityDefinitions;

                // Every definition's LocationWildcard is dereferenced here, so none may be null.
                // The map keeps the old objects so they can be reused after Clear.
                var wildcardMap = priorityDefinitions.SafeToDictionary(pd => pd.LocationWildcard.ToString(), MineSched.Model.Scenario.NameEqualityComparer);
                using (priorityDefinitions.UpdateBlock(true))
                {
                    // Clearing happens inside the block, so the list is emptied and refilled as
                    // one update.
                    priorityDefinitions.Clear();

                    foreach (INamedObject h in headings)
                    {
                        var key = h.Name;

                        if (!string.IsNullOrEmpty(key))
                        {
                            MineSched.Model.PriorityDefinition pd;

                            if (!wildcardMap.TryGetValue(key, out pd))
                            {
                                pd = NewPriorityDefinition(design.PriorityColumns);
                            }

                            pd.LocationWildcard = new SpecificItemFilter(h);
                            priorityDefinitions.Add(pd);
                        }
                    }
                }
            }
        }

        #region Event handlers/connections

        /// <summary>
        /// New rows are disabled because the row set comes from the headings. The controller takes
        /// whatever ModeController holds at this moment.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            modalSheetEditingController = new PriorityDefinitionsSheetEditingController(PriorityDefinitionsGridView, commonListControls, CommonListControls.ItemCount - 2)
            {
                AllowNewRows = false,
                FilterModeController = ModeController,
                ScenarioReference = ScenarioReference,
                DevelopmentSetup = CurrentDevelopment,
                BasePrioritiesEditList = this
            };
        }

        #endregion

        /// <summary>
        /// Rebuilds only when the row count differs from the heading count. Example: 5 headings and
        /// 4 definitions triggers a rebuild. Equal counts with different headings do not.
        /// </summary>
        protected override void InitPriorityDefinitions()
        {
            PriorityDefinitions = CurrentSchedule.DevelopmentSetup.DevelopmentInitialPriorityDefinitions;

            if (PriorityDefinitions.Count != CurrentSchedule.DevelopmentSetup.Design.Headings.Length)
            {
                RebuildPriorityDefinitions();
            }
        }

        /// <summary>
        /// When the setup swaps in a new initial list, the grid is re-pointed to it and its data
        /// sources are refreshed.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("DevelopmentInitialPriorityDefinitions"))
            {
                MethodInvoker mi = delegate()
                {
                    PriorityDefinitions.ListChanged -= PriorityDefinitionsListChanged;
                    PriorityDefinitions = CurrentDevelopment.DevelopmentInitialPriorityDefinitions;
                    // The handler moves from the old list to the list that was just swapped in.
                    PriorityDefinitions.ListChanged += new ListChangedEventHandler(PriorityDefinitionsListChanged);
                    UpdateDataSources();
                };

                // Queued on the control's thread rather than run now, so this handler returns
                // before the swap happens.
                BeginInvoke(mi);
            }
        }

        protected override string GridLayoutKey
        {
            get
            {
                return "InitialDevelopmentPrioritiesGrid";
            }
        }

        #region Initialisation

        /// <summary>
        /// Runs from the base constructor instead of the base Init. It clears the category and
        /// turns off the spreadsheet view for this list.
        /// </summary>
        protected override void Init()
        {
            ResourceWildcardEdit.ShowWildcardNothing = true;

            this.advancedModeController.Category = null;
            this.advancedModeController.EnableSpreadsheetView = false;
        }
        #endregion
    }

    /// <remarks>
    /// Filter the rows shown to the rules matching the selected headings or locations
    /// </remarks>
    public class GroupLocationsFilterModeController : CanvasSelectionFilterModeController<MineSched.Model.GroupLocationConstraintRule>
    {
        /// <summary>
        /// Grid filtering allows grouping and uses the DontShowInNewGroup button style.
        /// </summary>
        public GroupLocationsFilterModeController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
            : base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup)
        {
        }

        /// <summary>
        /// A rule with Nothing on both sides is always visible. Otherwise it is visible when any
        /// matched underground location with geometry passes the canvas filter, or, failing that,
        /// when its headings match none or any matched heading passes the filter.
        /// </summary>
        protected override bool CanObjectBeVisible(MineSched.Model.GroupLocationConstraintRule r)
        {
            if (r.Locations == FilterHelper.Nothing && r.Headings == FilterHelper.Nothing)
            {
                return true;
            }

            var allLocations = Canvas.CurrentScenario.ScheduleDefinition.Locations
                .Filter(r.Locations)
                .Where(l => l.Configuration == Model.LocationDefinition.LocationConfiguration.Underground && l.GeometrySource != null)
                .ToArray();

            // A rule is visible when any matched location passes the canvas filter. The heading
            // side is checked only if that fails.
            if (allLocations.AnyMatchFilter(Canvas.FilteredScheduleSetup.CurrentFilter))
            {
                return true;
            }

            var allHeadings = Canvas.CurrentDevelopment.Design.Headings.Filter(r.Headings).ToArray();

            // Example: a rule whose heading filter matches no headings is shown even when none of
            // its locations pass.
            if (!allHeadings.Any() || allHeadings.AnyMatchFilter(Canvas.FilteredScheduleSetup.CurrentFilter))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selected headings take precedence. Locations are checked only when no heading is
        /// selected, and an empty selection hides every rule.
        /// </summary>
        protected override bool ShouldObjectBeVisible(MineSched.Model.GroupLocationConstraintRule r, IDictionary<object, bool> selectedObjects)
        {
            var headings = selectedObjects.Keys.OfType<Heading>();

            if (headings.Any())
            {
                return headings.Filter(r.Headings).Any();
            }
            else
            {
                var locations = selectedObjects.Keys.OfType<LocationDefinition>();
                return locations.Any() && locations.Filter(r.Locations).Any();
            }
        }

        /// <summary>
        /// Only one side of the new rule is set; the other keeps its default.
        /// </summary>
        protected override void InitNewFilterModeRow(MineSched.Model.GroupLocationConstraintRule rule)
        {
            //Default new rules to the first heading or location being filtered
            if (FilteredObjects.FirstOrDefault() is MineSched.Model.Development.Heading)
            {
                MineSched.Model.Development.Heading heading = FilteredObjects.FirstOrDefault() as Heading;
                rule.Headings = new SpecificItemFilter(heading);
            }
            else if (FilteredObjects.FirstOrDefault() is LocationDefinition)
            {
                LocationDefinition location = FilteredObjects.FirstOrDefault() as LocationDefinition;
                rule.Locations = new SpecificItemFilter(location);
            }
        }
    }
}
