/*
 * Shows the current schedule's material movement rules in an editable grid and keeps it in step
 * with a diagram canvas. OnConnectScenario binds the grid and its editors to CurrentSchedule, and
 * OnDisconnectScenario sets them back to bare types. Canvas selection goes two ways:
 * CanvasSelectionChanged passes named objects to the filter controller, which decides which rows
 * show, and the nested synchronizer maps canvas elements to grid rows and back. The synchronizer
 * exists only between OnConnectCanvas and OnDisconnectCanvas, and it may select rows only while
 * the filter mode is Default. Grid layout, filter state and list-control layout are saved and
 * loaded as one XML element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Diagram;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.UI.DX.Editors;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	public partial class MaterialMovementSummary : Canvas2DAwareControl
	{
		private class MaterialMovementSelectionSyncronizer : GridSchemaSelectionSyncronizer
		{
			public MaterialMovementSelectionSyncronizer(SchemaPanel schema, GridView grid) : base(schema, grid)
			{
			}

			/// <summary>
			/// Collects visible row indices for a canvas element's user object, and returns an
			/// empty list for a null element or user object. The LocationDefinition and
			/// StockpileDefinition tests are separate ifs, while the rest form one else-if chain,
			/// so an object passing an early test is still tested against the chain.
			/// </summary>
			protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
			{
				var rows = new List<int>();
				if (elem != null && elem.UserObject != null)
				{
					if (elem.UserObject is LocationDefinition)
					{
						rows.AddRange(GetMiningOrFillLocationRows(elem.UserObject as LocationDefinition));
					}
					if (elem.UserObject is StockpileDefinition)
					{
						rows.AddRange(GetStockPileRows(elem.UserObject as StockpileDefinition));
					}
					if (elem.UserObject is ProcessDefinition)
					{
						rows.AddRange(GetProcessRows(elem.UserObject as ProcessDefinition));
					}
					else if (elem.UserObject is MaterialMovementRule)
					{
						//A material movement rule is selected. Return that in grid.
						rows.AddRange(GetMaterialFlowRows(elem.UserObject as MaterialMovementRule));
					}
					else if (elem.UserObject is DevelopmentDefinition)
					{
						rows.AddRange(GetDevelopmentDefinitionRows(elem.UserObject as DevelopmentDefinition));
					}
					else if (elem.UserObject is MiningLocationsCollection)
					{
						rows.AddRange(GetMiningLocationsCollectionRows(elem.UserObject as MiningLocationsCollection));
					}
				}
				return rows;
			}

			/// <summary>
			/// Maps the other way, from a grid row to canvas elements: the rule itself (matched
			/// with SameSourceDestinationAndMaterial), every material holder its source wildcard
			/// matches, and its destination's element.
			/// </summary>
			protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
			{
				var materialMovementRule = Grid.GetRow(row) as MaterialMovementRule;
				if (materialMovementRule != null)
				{
					var rules = new List<IDiagramElement>();
					rules.AddRange(Schema.GetElementsWithUserObject(materialMovementRule, MaterialMovementRule.SameSourceDestinationAndMaterial));
					rules.AddRange(Schema.GetMaterialHolderElementsMatching(materialMovementRule.SourceLocationWildcard));
					rules.AddRange(Schema.GetElementsWithUserObject(materialMovementRule.DestinationLocation));
					return rules;
				}
				// A handle with no rule behind it gives no elements.
				return new IDiagramElement[] { };
			}

			/// <summary>
			/// A row matches if the location passes the rule's source wildcard or has the same name
			/// as the destination. The destination test compares names, not references. Rules
			/// lacking either a source wildcard or a destination are skipped even if the other part
			/// would match.
			/// </summary>
			private IEnumerable<int> GetMiningOrFillLocationRows(LocationDefinition locationDefinition)
			{
				var gridRows = new List<int>();
				if (locationDefinition != null)
				{
					for (int i = 0; i < Grid.RowCount; i++)
					{
						var rule = Grid.GetRow(i) as MaterialMovementRule;
						if (rule != null && rule.SourceLocationWildcard != null && rule.DestinationLocation != null)
						{
							if (rule.SourceLocationWildcard.AcceptItem(locationDefinition) ||
							    (locationDefinition as BaseLocationDefinition).Name == rule.DestinationLocation.Name)
							{
								gridRows.Add(i);
							}
						}
					}
				}
				return gridRows;
			}

			/// <summary>
			/// Process rows match only by destination name; the source wildcard is never consulted.
			/// </summary>
			private IEnumerable<int> GetProcessRows(ProcessDefinition processDefinition)
			{
				var gridRows = new List<int>();
				if (processDefinition != null)
				{
					for (int i = 0; i < Grid.RowCount; i++)
					{
						var rule = Grid.GetRow(i) as MaterialMovementRule;
						if (rule != null && rule.DestinationLocation != null &&
						    (processDefinition as BaseLocationDefinition).Name == rule.DestinationLocation.Name)
						{
							gridRows.Add(i);
						}
					}
				}
				return gridRows;
			}

			/// <summary>
			/// Matches on source wildcard only, yet rules with no destination are still excluded.
			/// </summary>
			private IEnumerable<int> GetDevelopmentDefinitionRows(DevelopmentDefinition dev)
			{
				var gridRows = new List<int>();
				if (dev != null)
				{
					for (int i = 0; i < Grid.RowCount; i++)
					{
						var rule = Grid.GetRow(i) as MaterialMovementRule;
						if (rule != null && rule.SourceLocationWildcard != null && rule.DestinationLocation != null && rule.SourceLocationWildcard.AcceptItem(dev))
						{
							gridRows.Add(i);
						}
					}
				}
				return gridRows;
			}

			/// <summary>
			/// Same test as for development definitions, applied to a whole collection passed to
			/// AcceptItem.
			/// </summary>
			private IEnumerable<int> GetMiningLocationsCollectionRows(MiningLocationsCollection collection)
			{
				var gridRows = new List<int>();
				if (collection != null)
				{
					for (int i = 0; i < Grid.RowCount; i++)
					{
						var rule = Grid.GetRow(i) as MaterialMovementRule;
						if (rule != null && rule.SourceLocationWildcard != null && rule.DestinationLocation != null && rule.SourceLocationWildcard.AcceptItem(collection))
						{
							gridRows.Add(i);
						}
					}
				}
				return gridRows;
			}

			/// <summary>
			/// Unlike location matching, a missing destination does not skip the rule; it only
			/// turns off the name comparison, so the source wildcard test alone can still match.
			/// </summary>
			private IEnumerable<int> GetStockPileRows(StockpileDefinition stockpileDefinition)
			{
				var gridRows = new List<int>();
				if (stockpileDefinition != null)
				{
					for (int i = 0; i < Grid.RowCount; i++)
					{
						var rule = Grid.GetRow(i) as MaterialMovementRule;
						if (rule != null)
						{
							if (rule.SourceLocationWildcard.AcceptItem(stockpileDefinition) ||
								(rule.DestinationLocation != null && (stockpileDefinition as BaseLocationDefinition).Name == rule.DestinationLocation.Name))
							{
								gridRows.Add(i);
							}
						}
					}
				}
				return gridRows;
			}

			//Given a bucket rule get the corresponding position in grid rows. 
			private IEnumerable<int> GetMaterialFlowRows(MaterialMovementRule materialMovementRule)
			{
				List<int> gridRows = new List<int>();
				if (materialMovementRule != null)
				{
					for (int gridRow = 0; gridRow < Grid.RowCount; gridRow++)
					{
						var rule = Grid.GetRow(gridRow) as MaterialMovementRule;
						if (rule != null)
						{
							if (materialMovementRule == rule)
							{
								//we have a rule in the grid matching the selected bucket rule
								gridRows.Add(gridRow);
								break;
							}
						}
					}
				}
				return gridRows;
			}
		}

		/// <summary>
		/// Non-null only while a canvas is connected; code touching it outside that window must
		/// check for null.
		/// </summary>
		private GridSchemaSelectionSyncronizer gridSchemaSync;

		/// <summary>
		/// Created once in the constructor and kept for the control's lifetime; OnConnectCanvas
		/// reads its FilterMode, so it must exist before any canvas connects.
		/// </summary>
		private MaterialMovementGridFilterModeController modeController;

		public MaterialMovementSummary()
		{
			InitializeComponent();

			modeController = new MaterialMovementGridFilterModeController(gridView1, commonListControls1);
			modeController.FilterModeChanged += ModeController_FilterModeChanged;
			// The handler is attached here, but the grid raises CustomColumnSort for UserOrder
			// only because the next line sets that column's SortMode to Custom.
			gridView1.CustomColumnSort += (s, e) => GridHelper.OptionalNumericSortCallback(s, e, colUserOrder);
			colUserOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

			//Workaround for 10.2.5: Setting the button T.T to the RepositoryItemDateEventEdit
			//in the XML results in double T's. So set it from the resource strings.
            repositoryItemDateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => MineSched.UI.Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));
		}

		private class MaterialMovementGridFilterModeController : GridFilterModeController<MaterialMovementRule>
		{
		    public MaterialMovementGridFilterModeController(GridView gridView, CommonListControls listControls)
				: base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
			{
			}

			/// <summary>
			/// A rule is visible if its destination is selected, the rule itself is selected, or
			/// any selected material holder passes its source wildcard. Example: selecting one
			/// stockpile shows rules that deliver to it and rules whose source filter accepts it.
			/// With nothing selected the result is false.
			/// </summary>
			protected override bool ShouldObjectBeVisible(MaterialMovementRule r, IDictionary<object,bool> selectedObjects)
			{
			    if (r.DestinationLocation != null && selectedObjects.ContainsKey(r.DestinationLocation))
			    {
			        return true;
			    }

			    if (selectedObjects.ContainsKey(r))
			    {
			        return true;
			    }

			    foreach (var selectedObject in selectedObjects.Keys)
			    {
			        var locDef = selectedObject as IMaterialHolder;
			        var rule = selectedObject as MaterialMovementRule;

			        if (locDef != null && r.SourceLocationWildcard.AcceptItem(locDef))
			        {
			            return true;
			        }

                    // Identity check alongside the earlier ContainsKey, which goes through the
                    // dictionary's own comparer.
                    if (ReferenceEquals(rule, r))
                    {
                        return true;
                    }
			    }
			    
			    return false;
			}

			/// <summary>
			/// Pre-fills a row added while filtering, using only the first filtered object. A
			/// mining location becomes a single-item source filter, and any other holder becomes
			/// the destination. A selected rule lends its source wildcard (the same instance, not a
			/// copy) and its destination. Any other selection leaves the row as created.
			/// </summary>
			protected override void InitNewFilterModeRow(MaterialMovementRule rule)
			{
				var selectedObject = FilteredObjects.FirstOrDefault();
				if (selectedObject is IMaterialHolder)
				{
					IMaterialHolder loc = selectedObject as IMaterialHolder;
					if (MaterialMovementHelper.IsMiningLocation(loc))
					{
						rule.SourceLocationWildcard = new SpecificItemFilter(loc);
					}
					else
					{
						rule.DestinationLocation = loc;
					}
				}
				else if (selectedObject is MaterialMovementRule)
				{
					var r = selectedObject as MaterialMovementRule;
					rule.SourceLocationWildcard = r.SourceLocationWildcard;
					rule.DestinationLocation = r.DestinationLocation;
				}
			}
		}

		/// <summary>
		/// Points the read-only spreadsheet page at the material-movement advanced category of the
		/// connected scenario.
		/// </summary>
		protected override void  OnConnectScenarioReference()
		{
			mineSchedSpreadsheet1.Category = MineSched.Model.AdvancedSettings.Category.MaterialMovement;
			mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
		}

		protected override void OnConnectCanvas()
		{
			// Row selection from the canvas is allowed only in Default filter mode; in other modes
			// the filter controller decides which rows show.
			gridSchemaSync = new MaterialMovementSelectionSyncronizer(Canvas, gridView1) { AllowRowSelection = (modeController.FilterMode == GridFilterModeController<MaterialMovementRule>.FilterType.Default) };
		}

		protected override void OnDisconnectCanvas()
		{
			gridSchemaSync.Dispose();
			gridSchemaSync = null;
		}

		protected override void OnSaveSettings(MineSched.Model.ApplicationSettings settings)
		{
			// Writes three children under one element; OnLoadSettings reads them back by the same
			// names.
			settings.Set(new System.Xml.Linq.XElement("MaterialMovementSummary", 
				new System.Xml.Linq.XElement("grid", GridLayoutHelper.GetLayoutXML(gridView1)),
				new System.Xml.Linq.XElement("autofilter", modeController.SaveSettings()),
				new System.Xml.Linq.XElement("commonListControls", commonListControls1.GetLayoutXML())
				)
			);
		}

		protected override void OnLoadSettings(MineSched.Model.ApplicationSettings settings)
		{
			// Restores list-control layout, then grid layout, then filter state from the element
			// written by OnSaveSettings.
			var xml = settings["MaterialMovementSummary"];

			commonListControls1.SetLayoutXML(xml.Element("commonListControls"));
			GridLayoutHelper.SetLayoutXML(gridView1, xml.Element("grid"));
			modeController.LoadSettings(xml.Element("autofilter"));
		}

		protected override void OnConnectScenario()
		{
			// Destinations are copied into a list once here and again on each lookup popup, while
			// the wildcard editors use fetchers that run each time they are called.
			materialMovementRuleBindingSource.DataSource = CurrentSchedule.MaterialMovementRules;
			iMaterialHolderBindingSource.DataSource = MaterialMovementHelper.GetMaterialDestinations(CurrentSchedule).ToList();
			LocationsWildcardEdit.DataSourceFetcher = () => MaterialMovementHelper.GetMaterialSources(CurrentSchedule).ToList();
			MaterialsWildcardEdit.DataSourceFetcher = () => CurrentSchedule.MaterialClasses;
			HaulageRouteWildcardEdit.DataSourceFetcher = () => CurrentSchedule.HaulRoutes;

			// Best-fit sizes columns from at most the first 200 rows, which bounds the cost on
			// large rule lists.
			gridView1.BestFitMaxRowCount = 200;
			gridView1.BestFitColumns();

			//Use colActive to anchor the current and fixed columns.
			colActive.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			// Pinning the first two columns to the left keeps the active flag and source visible
			// during horizontal scrolling.
			colSourceLocationWildcard.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
		}

		protected override void OnDisconnectScenario()
		{
			// Resetting to types keeps the column schema while dropping every reference to the old
			// schedule.
			materialMovementRuleBindingSource.DataSource = typeof(MaterialMovementRule);
            iMaterialHolderBindingSource.DataSource = typeof(IMaterialHolder);
			LocationsWildcardEdit.DataSourceFetcher = null;
			MaterialsWildcardEdit.DataSourceFetcher = null;
            HaulageRouteWildcardEdit.DataSourceFetcher = null;
		}

		//Callback to save changes after the schedule cells are edited.
		private void GridView1_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
		{
			// After a committed row edit, tells listeners on the schedule's rule list that its
			// contents changed.
			CurrentSchedule.MaterialMovementRules.ResetBindings();
		}

		protected override void CanvasSelectionChanged()
		{
            // Only canvas selections that are INamedObject reach the filter; other selected items
            // are ignored.
            modeController.FilteredObjects = Canvas.SelectedObjects.OfType<INamedObject>().ToArray();
		}

		void ModeController_FilterModeChanged(object sender, EventArgs e)
		{
			UpdateSelectionSyncSettings();
		}

		/// <summary>
		/// The null check covers filter-mode changes made while no canvas is connected.
		/// </summary>
		private void UpdateSelectionSyncSettings()
		{
			if (gridSchemaSync != null)
			{
				gridSchemaSync.AllowRowSelection = (modeController.FilterMode == GridFilterModeController<MaterialMovementRule>.FilterType.Default);
			}
		}

		/// <summary>
		/// Null when the focused handle has no MaterialMovementRule behind it.
		/// </summary>
		private MaterialMovementRule CurrentMaterialMovementRule
		{
			get { return gridView1.GetRow(gridView1.FocusedRowHandle) as MaterialMovementRule; }
		}

		/// <summary>
		/// Limits the date/event picker to the current rule's scenario and to the schedule's
		/// material holders that pass its source wildcard. With no current rule, the event build is
		/// cancelled.
		/// </summary>
		private void RepositoryItemDateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
		{
			if (CurrentMaterialMovementRule != null)
			{
				e.Scenario = CurrentScenario;
				e.LocationFilter = CurrentMaterialMovementRule.SourceLocationWildcard;
				e.Locations = CurrentSchedule.MaterialHolders.Filter(e.LocationFilter);
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void ItemGridLookUpEditMaterialHolder_QueryPopUp(object sender, CancelEventArgs e)
		{
			//Update the queried destination local with the changes in schedule definition made in the "ScheduleDefinitionControl".
			iMaterialHolderBindingSource.DataSource = MaterialMovementHelper.GetMaterialDestinations(CurrentSchedule).ToList();
		}

		/// <summary>
		/// Destination cells show the object's Name; null or unnamed values show an empty string
		/// instead of the default object text.
		/// </summary>
		private void GridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == colDestinationLocation)
			{
				var namedObject = e.Value as INamedObject;
				e.DisplayText = namedObject != null ? namedObject.Name : string.Empty;
			}
		}

        /// <summary>
        /// One handler serves every popup editor's Closed event (wildcards, destination lookup and
        /// date/event), so each of them commits its value to the cell on close.
        /// </summary>
        private void WildcardEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Fix a bug where the 'wildcard' sub-control within the WildCardEdit would
            // not post changes made to the wildcard back to the source cell.
            gridView1.PostEditor();
        }
	}
}
