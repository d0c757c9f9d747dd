/*
 * Shows group-location constraint rules in a grid and ties that grid to a schema diagram. A
 * filter-mode controller narrows the rows to rules whose locations match the objects selected in
 * the schema. A selection synchronizer maps grid rows to diagram elements and diagram elements
 * back to rows. Attaching a schema is queued and rewires the selection handler, and row-selection
 * sync is enabled only while the filter mode is Default. The mode controller exists between
 * OnAfterInitialized and OnDisconnectScenario, so the event handlers check it for null.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;
    using Diagram;
    using DX;
    using DX.Grids;
    using Model;
    using Model.Validation;
    using SetupSchedule.Detail;
    using Util;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    #endregion

    public class GroupLocationConstraintsSummary : BaseGroupConstraintsSummary
        
    {
        #region Fields

        private SchemaPanel _Schema;
        private GroupLocationsFilterModeController modeController;
        private GridSchemaSelectionSyncronizer gridSchemaSync;

        #endregion

        #region Changed Handlers

        protected override void OnAfterInitialized()
        {
            base.OnAfterInitialized();

            // Built after base initialization because it needs GridView and CommonListControls;
            // OnDeferredLoadSettings and OnSaveSettings use it without a null check.
            this.modeController = new GroupLocationsFilterModeController(this.GridView, this.CommonListControls);
            this.modeController.FilterModeChanged += this.modeController_FilterModeChanged;

            // Structural changes to the constraint list re-apply the current schema selection as
            // the filter.
            this.AddVisibleScenarioListChanged(this.CurrentSchedule.GroupLocationConstraints, this.GroupLocationConstraints_ListChanged);
        }

        protected override void OnDisconnectScenario()
        {
            base.OnDisconnectScenario();

            // Unhooking and nulling the controller turns the list-changed and schema-selection
            // handlers into no-ops until the control is initialized again.
            this.modeController.FilterModeChanged -= this.modeController_FilterModeChanged;
            this.modeController = null;
        }

        private void GroupLocationConstraints_ListChanged(object sender, ListChangedEventArgs e)
        {
            // ItemChanged is skipped, so editing an existing rule keeps the filter set. Adds,
            // deletes and resets rebuild FilteredObjects from the schema's current selection.
            if (this.modeController != null && e.ListChangedType != ListChangedType.ItemChanged &&
                this._Schema != null)
            {
                this.modeController.FilteredObjects = _Schema.SelectedObjects.OfType<INamedObject>().ToArray();
            }
        }

        #endregion

        #region Schema Binding

        public void SetSchema(SchemaPanel schema)
        {
            // The schema swap is deferred through ActionQueue; DoSetSchema does the actual work
            // when the queue runs it.
            ActionQueue.Add(() => this.DoSetSchema(schema));
        }


        private void DoSetSchema(SchemaPanel schema)
        {
            // Passing the schema that is already attached does nothing, which avoids subscribing
            // the same handler twice.
            if (schema != this._Schema)
            {
                if (schema != null)
                {
                    schema.SelectedObjectChanged += this.SchemaSelectedObjectChangedHandler;
                    this.gridSchemaSync = new GroupLocationConstraintsSelectionSyncronizer(schema, GridView);
                    // Applies the current filter mode to the new synchronizer; this does nothing
                    // if the mode controller is not created yet.
                    this.UpdateSelectionSyncSettings();
                }
                else
                {
                    // Detaching drops the synchronizer and unsubscribes from the previously
                    // attached schema.
                    this.gridSchemaSync = null;
                    if ((this._Schema != null))
                    {
                        this._Schema.SelectedObjectChanged -= this.SchemaSelectedObjectChangedHandler;
                    }
                }

                this._Schema = schema;
            }
        }

        #endregion

        #region Layout & settings


        protected override void OnDeferredLoadSettings(ApplicationSettings settings)
        {
            // Each child is looked up by name, and Element returns null when a child is absent;
            // that null is passed on to the layout setters.
            var layoutXml = new XElement(settings["GroupLocationConstraintsGrid"]);


            this.commonListControls1.SetLayoutXML(layoutXml.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(this.GridView, layoutXml.Element("grid"));

            this.modeController.LoadSettings(layoutXml.Element("autofilter"));
        }


        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The child names grid, autofilter and commonListControls must match the names read in
            // OnDeferredLoadSettings.
            settings.Set(new XElement("GroupLocationConstraintsGrid",
                                      new XElement("grid", GridLayoutHelper.GetLayoutXML(this.GridView)),
                                      new XElement("autofilter", this.modeController.SaveSettings()),
                                      new XElement("commonListControls", this.commonListControls1.GetLayoutXML())));
        }

        #endregion

        /// <summary>
        /// Pushes the schema's selected INamedObjects to the mode controller, or an empty array
        /// when no schema is attached.
        /// </summary>
        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            if (this.modeController != null)
            {
                this.modeController.FilteredObjects = this._Schema != null
                                                          ? this._Schema.SelectedObjects.OfType<INamedObject>().ToArray()
                                                          : new INamedObject[0];
            }
        }


        #region Filter mode handling

        private void modeController_FilterModeChanged(object sender, EventArgs e)
        {
            this.UpdateSelectionSyncSettings();
        }

        private void UpdateSelectionSyncSettings()
        {
            if (this.gridSchemaSync != null && this.modeController != null)
            {
                // Row selection syncs with the schema only in Default mode; switching to any other
                // FilterType sets AllowRowSelection to false.
                this.gridSchemaSync.AllowRowSelection = this.modeController.FilterMode ==
                                                        GridFilterModeController<GroupLocationConstraintRule>.FilterType.Default;
            }
        }

        private class GroupLocationsFilterModeController : GridFilterModeController<GroupLocationConstraintRule>
        {
            #region Construction

            public GroupLocationsFilterModeController(GridView gridView,
                                                      CommonListControls listControls)
                : base(
                    gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping,
                    FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {
            }

            #endregion

            /// <summary>
            /// Only LocationDefinition keys count, and other selected objects are ignored. For
            /// example, if only a development is selected, there are no location keys, so every
            /// rule is hidden.
            /// </summary>
            protected override bool ShouldObjectBeVisible(GroupLocationConstraintRule r,
                                                          IDictionary<object, bool> selectedObjects)
            {
                IEnumerable<LocationDefinition> locationsInSchema = selectedObjects.Keys.OfType<LocationDefinition>();
                return locationsInSchema.Any() && FilterHelper.Filter(locationsInSchema, r.Locations).Any();
            }


            protected override void InitNewFilterModeRow(GroupLocationConstraintRule rule)
            {
                // When a row is added in filter mode, its Locations are pre-set to the first
                // filtered object if that object is a LocationDefinition; otherwise the rule is
                // left unchanged.
                if (this.FilteredObjects.FirstOrDefault() is LocationDefinition)
                {
                    LocationDefinition groupLocation = this.FilteredObjects.FirstOrDefault() as LocationDefinition;
                    rule.Locations = new SpecificItemFilter(groupLocation);    
                }
            }
        }

        #endregion


        #region Selection Sync

        private class GroupLocationConstraintsSelectionSyncronizer : GridSchemaSelectionSyncronizer
        {
            #region Construction

            public GroupLocationConstraintsSelectionSyncronizer(SchemaPanel schema, GridView grid) : base(schema, grid)
            {
            }

            #endregion

            #region Overrides of GridSchemaSelectionSyncronizer

            /// <summary>
            /// Only mining-type LocationDefinitions, DevelopmentDefinitions and
            /// MiningLocationsCollections map to rows. Any other user object, a non-mining
            /// location, or a null element yields an empty list.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
            {
                List<int> res = new List<int>();
                if (elem != null && elem.UserObject != null)
                {
                    if (elem.UserObject is LocationDefinition &&
                        ((LocationDefinition) elem.UserObject).LocationType == LocationDefinition.LocationTypes.Mining)
                    {
                        res.AddRange(GetLocationRows(elem.UserObject as LocationDefinition));
                    }
                    else if (elem.UserObject is DevelopmentDefinition)
                    {
                        res.AddRange(GetLocationRows(elem.UserObject as DevelopmentDefinition));
                    }
                    else if (elem.UserObject is MiningLocationsCollection)
                    {
                        res.AddRange(GetLocationRows(elem.UserObject as MiningLocationsCollection));
                    }
                }
                return res;
            }

            protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
            {
                // A row that does not hold a GroupLocationConstraintRule maps to no diagram
                // elements.
                GroupLocationConstraintRule groupLocationConstraintRule = (Grid.GetRow(row)) as GroupLocationConstraintRule;
                if (groupLocationConstraintRule != null)
                {
                    // Works in the reverse direction to FindGridRowsForSchemaElement: it
                    // highlights every material-holder element that the rule's Locations filter
                    // matches.
                    return Schema.GetMaterialHolderElementsMatching(groupLocationConstraintRule.Locations);
                }

                return new IDiagramElement[0];
            }

            /// <summary>
            /// Scans row indices 0 to RowCount-1 in a linear pass and yields each row whose
            /// Locations filter accepts the holder. The scan is lazy and runs when AddRange
            /// enumerates it. A null holder, such as a failed as-cast, yields nothing.
            /// </summary>
            IEnumerable<int> GetLocationRows(IMaterialHolder holder)
            {
                if (holder == null)
                {
                    yield break;
                }

                for (int i = 0; i < Grid.RowCount; i++)
                {
                    GroupLocationConstraintRule groupLocationConstraintRule =
                        (Grid.GetRow(i)) as GroupLocationConstraintRule;
                    if (groupLocationConstraintRule != null && groupLocationConstraintRule.Locations.AcceptItem(holder))
                    {
                        yield return i;
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
