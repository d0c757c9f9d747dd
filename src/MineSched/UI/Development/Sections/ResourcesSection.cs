using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;
using MineSched.Model.Development;
using static MineSched.Model.DisplayOptions;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.Util.Localization;

namespace MineSched.UI.Development.Sections {
	class ResourcesSection : DevelopmentSection {
		[DevelopmentPanel("F6611997-0272-4352-91D2-C75D65562E2B")]
		public ResourcesList ResourcesList { get; set; }

		[DevelopmentPanel("DAA0C650-07D6-49e6-8237-F267DD5DCC29")] // Capacity List
		public ResourceCapacitiesList ResourcesCapacitiesList { get; set; }

		[DevelopmentPanel("224A28E9-4B39-4752-AC10-4E44BF09A3AF")] // Development Rates Summary
		public DevelopmentRatesSummary DevelopmentRatesSummary { get; set; }

		[DevelopmentPanel("37689604-331F-4aa2-A659-335F32FB0CB2")] //Group Heading Constraints Summary
		public GroupHeadingConstraintsSummary GroupHeadingConstraintsSummary { get; set; }

		public override Tool3D[] AllowedTools {
			get {
				// disable all selection capability if outputs are spreadsheet driven
				bool tabsEnabled = (CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.DevelopmentRates)
					&& DevelopmentRatesSummary.Visible) || (CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.ResourceCapacities)
					&& ResourcesCapacitiesList.Visible);

				return new Tool3D[]{
					Canvas.View.OrbitTool,
					new SelectTool(Canvas) { EnabledButton = !tabsEnabled },
					new ChangeRateTool(this) { EnabledButton = !tabsEnabled }
				};
			}
		}

		protected override Option[] AvailableDisplayOptions {
			get {
				return new[]{
					Option.HeadingResources,
					Option.Task,
					Option.Unit,
					Option.ShutdownSingleResource,
					Option.Outage,
					Option.TraceElements,
					Option.ElementNumbers,
					Option.Numbers,
					Option.Links,
					Option.HeadingRates,
					Option.GroupHeadingConstraints,
					Option.ConveyorRouting,
					Option.Multiplexers,
					Option.ShutdownGroup,
					Option.ShutdownResource
				};
			}
		}

		protected override Option[] AutoDisplayOptions {
			get {
				return new Option[] { Option.HeadingRates, Option.GroupHeadingConstraints, Option.Multiplexers };
			}
		}

		protected override IScheduleItemFilter SectionFilter {
			get {
				// This filter includes everything, then excludes nothing.
				return new AndFilter(new IScheduleItemFilter[] {
					new NameFilter(FilterHelper.All, ScheduleItemFilterOption.Both),
					new NameFilter(FilterHelper.All, ScheduleItemFilterOption.Both)
				});
			}
		}

		protected override void OnConnectScenario() {
			// This must be set before the grid loads so its layout is saved and restored under
			// this key. Every handler attached here is detached in OnDisconnectScenario.
			ResourcesCapacitiesList.GridLayoutKey = "DevelopmentResourceCapacitiesGrid";
			CurrentSchedule.MiningResources.ListChanged += Resources_ListChanged;
			ResourcesList.ResourceCapacityRuleCreated += ResourcesList_ResourceCapacityRuleCreated;

			SetupStep.ToolboxUpdated += SetupStep_ToolboxUpdated;
			ResourcesCapacitiesList.VisibleChanged += OnTabVisibilityChanged;
			this.DevelopmentRatesSummary.VisibleChanged += OnTabVisibilityChanged;
			this.GroupHeadingConstraintsSummary.VisibleChanged += OnTabVisibilityChanged;
		}

		void OnTabVisibilityChanged(object sender, EventArgs e) {
			UpdateView(sender);
		}

		protected override void OnDisconnectScenario() {
			CurrentSchedule.MiningResources.ListChanged -= Resources_ListChanged;
			ResourcesList.ResourceCapacityRuleCreated -= ResourcesList_ResourceCapacityRuleCreated;

			SetupStep.ToolboxUpdated -= SetupStep_ToolboxUpdated;
			ResourcesCapacitiesList.VisibleChanged -= OnTabVisibilityChanged;
			this.DevelopmentRatesSummary.VisibleChanged -= OnTabVisibilityChanged;
			this.GroupHeadingConstraintsSummary.VisibleChanged -= OnTabVisibilityChanged;
		}

		protected override void OnConnectCanvas() {
			Canvas.DevelopmentRatesAdded += Canvas_DevelopmentRatesAdded;
			Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
			Canvas.CurrentToolChanged += Canvas_CurrentToolChanged;

			Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Resources.Development_Resources_Section_Orbit_Tool_Feedback);
		}

		protected override void OnDisconnectCanvas() {
			// if we deselect this section, clear the selected mining rate rule so that
			// when/if we return to this section, we have a clean slate
			Canvas.Selection.SetSelectionSingle(SelectedMiningRateRule, MineSched.Logic.ScheduleSetup.SelectionAction.Subtract);

			Canvas.DevelopmentRatesAdded -= Canvas_DevelopmentRatesAdded;
			Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
			Canvas.CurrentToolChanged -= Canvas_CurrentToolChanged;
			Canvas.View.OrbitTool.ToolFeedback = string.Empty;

			ValidateLastMiningRateRule();
		}

		protected override void OnAdvancedSettingsChanged() {
			UpdateView();
		}

		void Canvas_DevelopmentRatesAdded(object sender, EventArgs e) {
			ShowPanel(DevelopmentRatesSummary);
		}

		void ResourcesList_ResourceCapacityRuleCreated(object sender, ResourceCapacityRuleCreatedEventArgs e) {
			ResourcesCapacitiesList.EditCapacity(e.Rule);
		}

		void Resources_ListChanged(object sender, ListChangedEventArgs e) {
			// listen out for capacity rules 
			if (e.ListChangedType == ListChangedType.ItemChanged) {
				ResourcesCapacitiesList.RefreshGrid();
				DevelopmentRatesSummary.RefreshGrid();
			} else if (e.ListChangedType == ListChangedType.ItemAdded) {
				ShowPanel(ResourcesCapacitiesList);
			}
		}

		void Canvas_CurrentToolChanged(object sender, EventArgs e) {
			if (Canvas.CurrentTool is ChangeRateTool) {
				// Going through the property setter first validates, and possibly removes, any
				// previous blank rule before clearing it.
				LastCreatedMiningRateRule = null;
			} else {
				ValidateLastMiningRateRule();
			}
		}

		/// <summary>If the last created <see cref="MiningRateRule"/> is deselected, reset it as we're using it to track deselect rates </summary>
		void Selection_SelectionChanged(object sender, EventArgs e) {
			// A blank rule that is no longer selected has served its purpose and is removed.
			if (!Selection.SelectedObjects.Contains(LastCreatedMiningRateRule)) {
				// if the newly selected object isn't the same as the last created rule, we can validate it 
				ValidateLastMiningRateRule();
			}
		}

		/// <summary>
		/// Update this view's enabled state to match the underlying high-level behaviour 
		/// from the <see cref="ResourcesList"/> and <see cref="ResourceCapacitiesList"/> panels.
		/// </summary>
		void UpdateView(object sender = null) {
			// Nothing is updated while the canvas is unavailable.
			if (CanvasIsAvailable) {
				// disable all selection capability if outputs are spreadsheet driven
				bool developmentRatesFrozen = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.DevelopmentRates);
				bool capacitiesFrozen = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.ResourceCapacities);
				// some events supposedly occur before OnConnectScenario sets up 
				// the signaling event handlers, so don't let the state be 
				// globally enabled at that time
				bool frozen = sender == null ? (developmentRatesFrozen && DevelopmentRatesSummary.Visible)
					|| (capacitiesFrozen && ResourcesCapacitiesList.Visible)
					: (developmentRatesFrozen && sender is DevelopmentRatesSummary)
					|| (capacitiesFrozen && sender is ResourceCapacitiesList);
				ResourcesList.Enabled = !frozen;
				AllowSelection = !frozen;
				AllowFiltering = !frozen;
				foreach (DevExpress.XtraBars.BarButtonItem button in SetupStep.ToolItems) {
					if (button.Tag is ChangeRateTool || button.Tag is SelectTool) {
						button.Enabled = !frozen;
						if (button.Tag is Tool3D) {
							((Tool3D)button.Tag).EnabledButton = !frozen;
						}
					}
				}
				// The orbit tool is forced when frozen so a locked tool cannot stay active.
				if (frozen && Canvas != null) {
					Canvas.CurrentTool = Canvas.View.OrbitTool;
				}
				SetupStep.UpdateSelectionAndFilterToolbars();
			}
		}

		void SetupStep_ToolboxUpdated(object sender, EventArgs e) {
			UpdateView();
		}

		/// <summary>
		/// Of several rules within tolerance of the point, the one added last wins because the list
		/// is walked in reverse.
		/// </summary>
		internal MiningRateRule FindMiningRateRule(PointOnHeading p) {
			// only find rules whose location accepts the heading of the point
			IEnumerable<MiningRateRule> rulesWithParameter = CurrentDevelopment.DevelopmentRateRules.Where(r => r.LocationWildcard.AcceptItem(p.Heading));
			foreach (MiningRateRule r in rulesWithParameter.Reverse()) {
				if (MineSched.Maths.Smidgen.Within05.Equals(r.Length, Convert.ToDecimal(p.DistanceAlongHeading))) {
					return r;
				}
			}
			return null;
		}

		/// <summary>
		/// The new rule has no Value or resource filter, so it counts as blank until edited and is
		/// removed by ValidateLastMiningRateRule if abandoned.
		/// </summary>
		internal MiningRateRule CreateMaxRateMiningRateRule(PointOnHeading p) {
			MiningRateRule rule = new DevelopmentRateRule();
			rule.LocationWildcard = new SpecificItemFilter(p.Heading);
			rule.Length = Convert.ToDecimal(p.DistanceAlongHeading);
			rule.Parameter = "MAX_RATE";
			CurrentDevelopment.DevelopmentRateRules.Add(rule);
			LastCreatedMiningRateRule = rule; // for clearing later if we decide to deselect it instead of selecting/moving the mrr
			return rule;
		}

		private MiningRateRule lastCreatedMiningRateRule = null;
		private MiningRateRule LastCreatedMiningRateRule {
			get { return lastCreatedMiningRateRule; }
			set {
				// clear the last set value if it was being used for tracking an deselect rate
				ValidateLastMiningRateRule();
				// assign the new value
				lastCreatedMiningRateRule = value;
			}
		}

		/// <summary>puts <see cref="LastCreatedMiningRateRule"/> back to null if we don't need it anymore</summary>
		private void ValidateLastMiningRateRule() {
			// if something apart from adding a mining rate rule has happened, the previous mining rate rule can be deleted if
			if (lastCreatedMiningRateRule != null && string.IsNullOrEmpty(lastCreatedMiningRateRule.Value)) {
				// it's blank and just was created for tracking, so clear it
				if (lastCreatedMiningRateRule.ResourceWildcard == null
					|| lastCreatedMiningRateRule.ResourceWildcard == FilterHelper.Nothing) {
					CurrentDevelopment.DevelopmentRateRules.Remove(lastCreatedMiningRateRule);
					lastCreatedMiningRateRule = null;
				}
			}
		}

		/// <summary>
		/// Setting this replaces the whole selection, and setting null clears it. Reading it
		/// returns the first selected rule or null.
		/// </summary>
		internal MiningRateRule SelectedMiningRateRule {
			set {
				Selection.SetSelectionSingle(value, MineSched.Logic.ScheduleSetup.SelectionAction.Set);
			}
			get {
				var rules = Canvas.Selection.SelectedObjects.OfType<MiningRateRule>();
				if (rules.Count() == 0) {
					return null;
				}
				return rules.First();
			}
		}

		/// <summary>
		/// The result is null when no rule is selected, so callers must check
		/// SelectedMiningRateRule first.
		/// </summary>
		internal IEnumerable<Heading> SelectedMiningRateRuleHeadings {
			get {
				if (SelectedMiningRateRule == null) {
					return null;
				} else {
					return FilterHelper.Filter(CurrentDevelopment.Design.Headings, SelectedMiningRateRule.LocationWildcard);
				}
			}
		}
	}
}
