/*
 * Builds the tree of workflow buttons on a WorkflowControl and keeps it in step with the
 * scenario's Workflow. On the first UpdateControl call it registers every section definition with
 * the Workflow and builds a tree of WorkflowSectionButton models. It then creates one control item
 * per button and links buttons and items through a pair of dictionaries. Each later call reapplies
 * configuration-dependent images and captions, marks buttons available or hidden for the scenario
 * configuration, selects the item for the current section and moves the workflow off a step that
 * has become unavailable; the constructor, scenario, configuration and workflow changes, and
 * clicks all make such a call. Clicking a group button resolves to a concrete section, preferring
 * the child last used, and the current section is saved to and restored from application settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using MineSched.Logic;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.Development.Sections;
using MineSched.UI.Production.DataSetup;
using MineSched.UI.Production.Results;
using MineSched.UI.Production.ScheduleDashboard;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule;
using MineSched.UI.SetupSchedule.Activities;
using MineSched.UI.SetupSchedule.Haulage;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI
{
    public class WorkflowUpdater : ScenarioReferenceWatcher
    {
        private readonly WorkflowControl workflowControl;
        /// <summary>
        /// Null when ScenarioReference is null; the members below use the result without checking
        /// it.
        /// </summary>
        private Workflow Workflow
        {
            get { return ScenarioReference == null ? null : ScenarioReference.Workflow; }
        }

        private WorkflowControl WorkflowControl
        {
            get { return workflowControl; }
        }

        /// <summary>
        /// Section definitions keyed by section, filled by InitialiseWorkflowControl before any
        /// button is made. Make(WorkflowSections, ...) indexes it directly, so a section that was
        /// not added first throws KeyNotFoundException.
        /// </summary>
        private Dictionary<WorkflowSections, WorkflowSectionDefinition> sections = new Dictionary<WorkflowSections, WorkflowSectionDefinition>();
        /// <summary>
        /// Button-to-item map, written together with itemToButtons in CreateButtons so the two stay
        /// mirrored. Lookups in both index directly, so a button or item not created through
        /// CreateButtons throws KeyNotFoundException. Its keys also serve GetParent as the list of
        /// every button in the tree.
        /// </summary>
        private Dictionary<WorkflowSectionButton, IWorkflowItem> buttonsToItem = new Dictionary<WorkflowSectionButton, IWorkflowItem>();
        private Dictionary<IWorkflowItem, WorkflowSectionButton> itemToButtons = new Dictionary<IWorkflowItem, WorkflowSectionButton>();
        /// <summary>
        /// Top-level buttons only; nested buttons are reached through each button's Children.
        /// </summary>
        private List<WorkflowSectionButton> buttons = new List<WorkflowSectionButton>();

        /// <summary>
        /// Set before InitialiseWorkflowControl runs, so the tree is built and ItemClicked is
        /// subscribed only once per instance.
        /// </summary>
        private bool workflowControlUpdated;

        /// <summary>
        /// UpdateControl runs immediately, so the reference must already resolve to a Workflow,
        /// because building the tree calls Workflow.Register for every section.
        /// </summary>
        public WorkflowUpdater(IScenarioReference scenarioReference, WorkflowControl workflowControl)
        {
            ScenarioReference = scenarioReference;
            this.workflowControl = workflowControl;

            UpdateControl();
        }

        /// <summary>
        /// Stores the current section by its enum name, which OnLoadSettings turns back into a
        /// value with Enum.Parse; for example CreateSchedule is saved as the text "CreateSchedule".
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("workflow",
                new XElement("currentSection", Workflow.CurrentSection.ToString())));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // Stays null when the setting is missing or unreadable. The workflow then falls back
            // to GeologicalModels.
            WorkflowSections? section = null;

            // Reads the shape OnSaveSettings writes: a "workflow" element with a "currentSection"
            // child.
            var workflowSettings = settings["workflow"];
            if (workflowSettings != null)
            {
                var sectionSettings = workflowSettings.Element("currentSection");
                if (sectionSettings != null)
                {
                    // Enum.Parse throws on a name that is not a member of WorkflowSections. The
                    // empty catch turns any such value into the GeologicalModels fallback instead of
                    // failing the load.
                    try
                    {
                        section = (WorkflowSections)Enum.Parse(typeof(WorkflowSections), (string)sectionSettings);
                    }
                    catch
                    {
                    }
                }
            }

            // A parsed value is used as it is, even if no button shows it; the next UpdateControl
            // with a connected scenario sends the workflow to GeologicalModels when no item
            // matches.
            Workflow.ChangeTo(section ?? WorkflowSections.GeologicalModels, null);
        }

        /// <summary>
        /// Scenario, connection, configuration and workflow changes all lead to the same full
        /// refresh, since the configuration decides which buttons are available and which images
        /// and captions they carry.
        /// </summary>
        protected override void OnScenarioUpdated()
        {
            UpdateControl();
        }

        protected override void OnConnectScenario()
        {
            UpdateControl();
        }

        protected override void OnConfigurationChanged()
        {
            UpdateControl();
        }

        protected override void OnWorkflowChanged()
        {
            UpdateControl();
        }

        /// <summary>
        /// Order matters here: the first call builds the tree, then captions and images are
        /// reapplied and availability is recomputed. Only after that is the current section
        /// selected and checked, so EnsureOnAvailableWorkflowStep sees the Available flags from
        /// this pass.
        /// </summary>
        private void UpdateControl()
        {
            if (!workflowControlUpdated)
            {
                workflowControlUpdated = true;
                InitialiseWorkflowControl();
            }
            // All control changes in this pass are made inside the disposable scope returned by
            // UpdateBlock.
            using (WorkflowControl.UpdateBlock())
            {
                UpdateButtonImages();

                UpdateConfigurationDependentButtons();

                // Group buttons have no section, so this only ever finds a leaf item; it returns
                // null for a section that has no button.
                var item = GetItemForStepAndSection(Workflow.CurrentSection);

                // if current section matches no buttons, return to Data Setup
                if (item == null && CurrentScenario != null)
                {
                    // Only done when a scenario is connected. Without one, the selection is left
                    // as it is rather than forcing GeologicalModels.
                    Workflow.ChangeTo(WorkflowSections.GeologicalModels, null);
                }
                else if (item != null)
                {
                    WorkflowControl.SelectedItem = item;
                    // Records the path from the selected leaf up to the root, so each group
                    // remembers which child to reopen.
                    SetLastSelectedChildren(itemToButtons[item]);
                }

                // Runs after selection: if the selected item was just marked unavailable, the
                // workflow moves to the nearest available section instead.
                EnsureOnAvailableWorkflowStep();
            }
        }

        /// <summary>
        /// Adjusts the images and captions that differ by scenario configuration; each block does
        /// nothing when its item is missing or no scenario is connected.
        /// </summary>
        private void UpdateButtonImages()
        {
            var movements = GetItemForStepAndSection(WorkflowSections.MaterialMovement);
            var locations = GetItemForStepAndSection(WorkflowSections.Locations2D);
            var productionMoving = GetItemForStepAndSection(WorkflowSections.ResourcesProduction2D);
            if (movements != null && CurrentScenario != null)
            {
                // Only Surface gets the surface image; Underground and SurfaceAndUnderground both
                // take the underground one.
                movements.Image = CurrentScenario.Configuration == ScenarioConfigurations.Surface  ?
                    Resources._14canvas_material_movement48 : Resources._58_canvas_material_movement48;

                // The parent of the MaterialMovement button is the Movement group built as
                // setupHaulageResources, so that group's control item gets the schedule-setup
                // image chosen by the same configuration test.
                var activities = GetParent(itemToButtons[movements]);
                var act = activities != null ? buttonsToItem[activities] : null;
                if (act != null)
                {
                    act.Image = CurrentScenario.Configuration == ScenarioConfigurations.Surface ?
                        Resources._16step_setup_schedule64 : Resources._29setup_schedule_underground64;
                }
            }

            if (productionMoving != null && CurrentScenario != null)
            {
                if (CurrentScenario.Configuration == ScenarioConfigurations.Surface)
                {
                    locations.Caption = GetSectionCaption(WorkflowSections.ResourcesProduction2D);
                }
                else if (CurrentScenario.Configuration == ScenarioConfigurations.Underground)
                {
                    locations.Caption = GetSectionCaption(WorkflowSections.ResourcesProduction2D, "Underground");
                }
                else
                {
                    locations.Caption = GetSectionCaption(WorkflowSections.ResourcesProduction2D, "Combined");
                }
            }

            // Underground gets the "Underground" caption and the stockpile image; Surface and
            // SurfaceAndUnderground get the plain caption and the pit image.
            if (locations != null && CurrentScenario != null)
            {
                if (CurrentScenario.Configuration == ScenarioConfigurations.Underground)
                {
                    locations.Caption = GetSectionCaption(WorkflowSections.Locations2D, "Underground");
                    locations.Image = Resources._10canvas_stockpile48;
                }
                else
                {
                    locations.Caption = GetSectionCaption(WorkflowSections.Locations2D);
                    locations.Image = Resources._05_canvas_mining_location_pit48;
                }
            }
        }

        /// <summary>
        /// Localises the section name through WorkflowCaptions and returns the resulting
        /// DisplayValue.
        /// </summary>
        private static string GetSectionCaption(WorkflowSections enumValue)
        {
            var value = EnumLocalizer.GetEnumValue<WorkflowSections>(enumValue);
            value.UpdateLocalizedDisplayValue(WorkflowCaptions.ResourceManager);
            return value.DisplayValue;
        }

        /// <summary>
        /// Same as the single-argument overload, but passes a suffix such as "Underground" or
        /// "Combined" to the localisation call, giving a configuration-specific caption for the
        /// same section.
        /// </summary>
        private static string GetSectionCaption(WorkflowSections enumValue, string suffix)
        {
            var value = EnumLocalizer.GetEnumValue<WorkflowSections>(enumValue);
            value.UpdateLocalizedDisplayValue(WorkflowCaptions.ResourceManager, suffix);
            return value.DisplayValue;
        }

        /// <summary>
        /// Walks from the given button to the root, setting each ancestor's LastSelectedChild to
        /// the button one level below it. Selecting Calendars sets SetupSchedule's
        /// LastSelectedChild to Calendars. Selecting Locations2D points the Locations group at
        /// Locations2D and SetupSchedule at the Locations group.
        /// </summary>
        private void SetLastSelectedChildren(WorkflowSectionButton item)
        {
            while (item != null)
            {
                var parent = GetParent(item);
                if (parent != null)
                {
                    parent.LastSelectedChild = item;
                }
                item = parent;
            }
        }

        /// <summary>
        /// Linear scan of the item map for the button whose definition matches. Each section
        /// appears on at most one button in the tree, so the first match is the only one. Returns
        /// null before the tree exists, or for a section without a button such as None.
        /// </summary>
        private IWorkflowItem GetItemForStepAndSection(WorkflowSections section)
        {
            IWorkflowItem result = null;
            foreach (var button in itemToButtons)
            {
                if (button.Value.Section != null
                    && button.Value.Section.Section == section)
                {
                    result = button.Key;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Leaves the Available flags unchanged when no scenario is connected, since availability
        /// depends on its configuration.
        /// </summary>
        private void UpdateConfigurationDependentButtons()
        {
            if (CurrentScenario == null || !workflowControlUpdated)
            {
                return;
            }

            HideUnavailable(buttons, CurrentScenario.Configuration);
        }

        /// <summary>
        /// Worked case: with a Surface scenario and Evaluate3D selected, Evaluate3D is unavailable,
        /// so GetSectionForButton climbs to the Evaluate group. That group's children yield
        /// Evaluate2D, and the workflow changes to it. If nothing available is found, the result is
        /// WorkflowSections.None and that value is passed to ChangeTo.
        /// </summary>
        private void EnsureOnAvailableWorkflowStep()
        {
            if (WorkflowControl.SelectedItem != null && !WorkflowControl.SelectedItem.Available)
            {
                var button = itemToButtons[WorkflowControl.SelectedItem];
                var firstAvailableSection = GetSectionForButton(button, true, true);
                Workflow.ChangeTo(firstAvailableSection, null);
            }
        }

        /// <summary>
        /// Sets the Available flag of each button's item for the configuration. It returns true
        /// only when every button in the list ended up hidden, which lets a parent group hide
        /// itself when none of its children is shown. An empty list returns true.
        /// </summary>
        private bool HideUnavailable(IEnumerable<WorkflowSectionButton> list, ScenarioConfigurations config)
        {
            var availablePerConfig = true;

            foreach (var item in list)
            {
                var available = IsAllowedByConfiguration(item, config);
                bool show;
                // A modal section, here GraphicalSequencing, does not take the configuration into
                // account. It is shown only while the workflow is in a modal section and that
                // section is the current one.
                if (item.Section != null && item.Section.Modal == WorkflowSectionDefinition.Modality.Modal)
                {
                    if (Workflow.InModalSection && Workflow.CurrentSection == item.Section.Section)
                    {
                        show = true;
                    }
                    else
                    {
                        show = false;
                    }
                }
                else if (!available || (item.Children.Length > 0 && HideUnavailable(item.Children, config)))
                {
                    show = false;
                }
                else
                {
                    show = true;
                }

                buttonsToItem[item].Available = show;

                // Stays true only while every button so far is hidden.
                availablePerConfig = availablePerConfig && !show;
            }

            return availablePerConfig;
        }

        /// <summary>
        /// A button without a definition, that is a group, is allowed in every configuration;
        /// otherwise the configuration must appear in the definition's AllowedConfigurations.
        /// </summary>
        private bool IsAllowedByConfiguration(WorkflowSectionButton item, ScenarioConfigurations config)
        {
            return item.Section == null || item.Section.AllowedConfigurations.Any(c => c == config);
        }

        /// <summary>
        /// Must run before any button is made: the Add calls fill sections and register each
        /// definition with the Workflow, and the Make calls below look sections up there. Sections
        /// added without configurations pass an empty array to WorkflowSectionDefinition.
        /// </summary>
        private void InitialiseWorkflowControl()
        {
            sections.Clear();
            Add(sections, WorkflowSections.GeologicalModels, typeof(DataSourceStep));
            Add(sections, WorkflowSections.GeologicalValidate, typeof(DataResultsReviewStep));
            Add(sections, WorkflowSections.Headings, typeof(HeadingsSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Names, typeof(NamesSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Connections, typeof(CorrectionsSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.ParametersDevelopment, typeof(ParametersSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.EvaluateDevelopment, typeof(EvaluateSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Tracking, typeof(TrackingSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Activities, typeof(ActivitiesSetupSection));
            Add(sections, WorkflowSections.Locations2D, typeof(LocationSetupStep));
            Add(sections, WorkflowSections.Locations3D, typeof(Location3DSetupStep),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.MaterialMovement, typeof(MovementSetupStep));
            Add(sections, WorkflowSections.Haulage, typeof(HaulageSection));
            Add(sections, WorkflowSections.Evaluate2D, typeof(EvaluateStep),
                ScenarioConfigurations.Surface, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Evaluate3D, typeof(EvaluateLocationsSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Precedences2D, typeof(Precedences2DSection),
                ScenarioConfigurations.Surface, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.Precedences3D, typeof(SequencesSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.ResourcesDevelopment, typeof(ResourcesSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.ResourcesDevelopmentStockpiles, typeof(ProductionSetupStep),
                ScenarioConfigurations.Underground);
            Add(sections, WorkflowSections.ResourcesProduction2D, typeof(ProductionSetupStep),
                ScenarioConfigurations.Surface, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.ResourcesProduction3D, typeof(UndergroundProductionResourcesSection),
                ScenarioConfigurations.Underground, ScenarioConfigurations.SurfaceAndUnderground);
            Add(sections, WorkflowSections.ResourcesActivities2D, typeof(ActivityResources2D));
            Add(sections, WorkflowSections.Parameters, typeof(PrecedencesStep));
            Add(sections, WorkflowSections.Calendars, typeof(WorkingCalendarsSetupStep));
            Add(sections, WorkflowSections.Targets, typeof(TargetsSetupStep));
            Add(sections, WorkflowSections.CreateSchedule, typeof(ScheduleStep));
            Add(sections, WorkflowSections.GraphicalResults, typeof(GraphicalResultsStep));
            Add(sections, WorkflowSections.HaulageResults, typeof(HaulageResultsSection));
            Add(sections, WorkflowSections.Animations, typeof(AnimationTask));
            Add(sections, WorkflowSections.StandardReports, typeof(StandardReportsStep));
            Add(sections, WorkflowSections.CustomReports, typeof(CustomReportsStep));
            Add(sections, WorkflowSections.GanttCharts, typeof(GanttChartsStep));
            Add(sections, WorkflowSections.ModelUpdates, typeof(BlockModelUpdatesStep));
            AddModal(sections, WorkflowSections.GraphicalSequencing, typeof(PolygonSequencesSection));

            // The tree is built from nested Make calls. Group buttons take a localized
            // WorkflowCategories or WorkflowSectionGroups value and no definition; leaf buttons
            // take a section and its registered definition. Child order here is the order
            // GetSectionForButton tries when a group has no usable last-selected child.
            buttons = new List<WorkflowSectionButton>();

            // The Movement group is built separately so its caption wrapping can be switched off
            // before it is placed among the SetupSchedule children.
            var setupHaulageResources = Make(
                EnumLocalizer.GetEnumValue(WorkflowSectionGroups.Movement),
                Resources._20task_lags48,

                Make(WorkflowSections.MaterialMovement, Resources._58_canvas_material_movement48),
                Make(WorkflowSections.Haulage, Resources.Haulage48)
            );
            setupHaulageResources.ReplaceSpaceInCaptionWithNewLine = false;

            Add(buttons,
                Make(EnumLocalizer.GetEnumValue(WorkflowCategories.DefineGeology), Resources._19step_define_geology64,

                    Make(WorkflowSections.GeologicalModels, Resources._03model_block48),
                    Make(WorkflowSections.GeologicalValidate, Resources._25task_validate48)
                ),
                Make(EnumLocalizer.GetEnumValue(WorkflowCategories.SetupDevelopment), Resources._42setupdevelopment64,

                    Make(WorkflowSections.Headings, Resources._43heading48),
                    Make(WorkflowSections.Names, Resources._44names48),
                    Make(WorkflowSections.Connections, Resources._45corrections48),
                    Make(WorkflowSections.ParametersDevelopment, Resources._24_task_parameters48),
                    Make(WorkflowSections.EvaluateDevelopment, Resources._26task_evaluate48),
                    Make(WorkflowSections.Tracking, Resources._47tracking48)
                ),
                Make(EnumLocalizer.GetEnumValue(WorkflowCategories.SetupSchedule), Resources._16step_setup_schedule64,

                    Make(WorkflowSections.Activities, Resources._02task_activities48),
                    Make(EnumLocalizer.GetEnumValue(WorkflowSectionGroups.Locations), Resources._11_task_locations48,

                        Make(WorkflowSections.Locations3D, Resources._21canvas_mining_location_stope48),
                        Make(WorkflowSections.Locations2D, Resources._05_canvas_mining_location_pit48)
                    ),
                    Make(WorkflowSections.GraphicalSequencing, Resources._10polygonsequence48),
                    setupHaulageResources,
                    Make(EnumLocalizer.GetEnumValue(WorkflowSectionGroups.Evaluate), Resources._26task_evaluate48,

                        Make(WorkflowSections.Evaluate3D, Resources._26task_evaluate48),
                        Make(WorkflowSections.Evaluate2D, Resources._26task_evaluate48)
                    ),
                    Make(EnumLocalizer.GetEnumValue(WorkflowSectionGroups.Precedences), Resources._20task_lags48,

                        Make(WorkflowSections.Precedences3D, Resources._03precedencesunder48),
                        Make(WorkflowSections.Precedences2D, Resources._02precedencessurface48)
                    ),
                    Make(WorkflowSections.ResourcesDevelopment, Resources._48developmentresources48),
                    Make(EnumLocalizer.GetEnumValue(WorkflowSectionGroups.ProductionResources), Resources._12task_resources48,

                        Make(WorkflowSections.ResourcesProduction3D, Resources._09undergroundproductionresource48),
                        Make(WorkflowSections.ResourcesDevelopmentStockpiles, Resources._12task_resources48),
                        Make(WorkflowSections.ResourcesProduction2D, Resources._12task_resources48),
                        Make(WorkflowSections.ResourcesActivities2D, Resources._02task_activities48)
                    ),
                    Make(WorkflowSections.Parameters, Resources._24_task_parameters48),
                    Make(WorkflowSections.Calendars, Resources._01_task_calendars48),
                    Make(WorkflowSections.Targets, Resources._04_task_targets48)
                ),

                Make(WorkflowSections.CreateSchedule, Resources._06step_create_schedule64),

                Make(EnumLocalizer.GetEnumValue(WorkflowCategories.PublishResults), Resources._28step_publish_results64,

                    Make(WorkflowSections.GraphicalResults, Resources._32graphicalresults48),
                    Make(WorkflowSections.HaulageResults, Resources.Graphical_Haulage_Results48),
                    Make(WorkflowSections.Animations, Resources._27task_graphical_results48),
                    Make(WorkflowSections.StandardReports, Resources._13_task_reports48),
                    Make(WorkflowSections.CustomReports, Resources._31customreports48),
                    Make(WorkflowSections.GanttCharts, Resources._07task_gantt_charts48),
                    Make(WorkflowSections.ModelUpdates, Resources._03model_block48)
                )
            );

            // The click handler is attached here, inside the one-time initialisation, so it is
            // subscribed once; CreateButtons then adds items for the whole tree from the top level
            // down.
            using (WorkflowControl.UpdateBlock())
            {
                WorkflowControl.ItemClicked += WorkflowControlItemClicked;
                CreateButtons(null, buttons);
            }
        }

        /// <summary>
        /// A click on a group item resolves to a section through the group's last-selected child or
        /// its first available child. A click on an unavailable leaf falls back through its parent.
        /// UpdateControl is then called to refresh selection and availability.
        /// </summary>
        private void WorkflowControlItemClicked(IWorkflowItem item)
        {
            WorkflowSectionButton button = itemToButtons[item];
            WorkflowSections section = GetSectionForButton(button, true, true);

            Workflow.ChangeTo(section, null);
            
            UpdateControl();
        }

        /// <summary>
        /// Depth-first: each button's item is added under its parent's item, then its own children
        /// are added under it. Both maps are written for every button, so later lookups in either
        /// direction succeed. A null parent adds top-level items.
        /// </summary>
        private void CreateButtons(IWorkflowItem parent, IEnumerable<WorkflowSectionButton> buttons)
        {
            foreach (var button in buttons)
            {
                var item = WorkflowControl.Add(parent, button.Name, button.Caption, button.Image, button.ReplaceSpaceInCaptionWithNewLine);
                buttonsToItem[button] = item;
                itemToButtons[item] = button;
                CreateButtons(item, button.Children);
            }
        }

        /// <summary>
        /// Resolves a button to a section. A button with a usable definition returns it directly;
        /// with onlyAvailable this happens only if its item is Available. A group tries its
        /// LastSelectedChild, then each child in order, and returns None if none gives a section,
        /// without climbing further. A leaf with no usable section climbs to its parent only when
        /// lookInParents is true. Children are searched with lookInParents false, so the recursion
        /// cannot climb back up.
        /// </summary>
        private WorkflowSections GetSectionForButton(WorkflowSectionButton button, bool lookInParents, bool onlyAvailable)
        {
            if (button == null)
            {
                return WorkflowSections.None;
            }
            if (button.Section != null)
            {
                if (!onlyAvailable || buttonsToItem[button].Available)
                {
                    return button.Section.Section;
                }
            }
            if (button.Children.Length > 0)
            {
                if (button.LastSelectedChild != null)
                {
                    var result = GetSectionForButton(button.LastSelectedChild, false, onlyAvailable);
                    if (result != WorkflowSections.None)
                    {
                        return result;
                    }
                }
                foreach (var item in button.Children)
                {
                    var result = GetSectionForButton(item, false, onlyAvailable);
                    if (result != WorkflowSections.None)
                    {
                        return result;
                    }
                }
                return WorkflowSections.None;
            }
            if (lookInParents)
            {
                return GetSectionForButton(GetParent(button), true, onlyAvailable);
            }
            return WorkflowSections.None;
        }

        /// <summary>
        /// Finds the parent by scanning every button in buttonsToItem for one whose Children
        /// contains this button. Top-level buttons return null, as does any call made before
        /// CreateButtons has filled the map. Each call costs time in proportion to the size of the
        /// tree.
        /// </summary>
        private WorkflowSectionButton GetParent(WorkflowSectionButton button)
        {
            foreach (var item in buttonsToItem)
            {
                if (item.Key.Children.Contains(button))
                {
                    return item.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Leaf overload: looks up the definition registered for the section, so the section must
        /// already be in sections.
        /// </summary>
        private WorkflowSectionButton Make(WorkflowSections section, Image image, params WorkflowSectionButton[] buttons)
        {
            return Make(sections[section], EnumLocalizer.GetEnumValue(section), image, buttons);
        }

        /// <summary>
        /// Group overload: passes no definition, so the resulting button has a null Section and the
        /// availability and selection logic treats it as a group.
        /// </summary>
        private WorkflowSectionButton Make(EnumValue value, Image image, params WorkflowSectionButton[] buttons)
        {
            return Make(null, value, image, buttons);
        }

        /// <summary>
        /// Calls GetWorkflowSectionKeyAndDisplayText, which runs UpdateLocalizedDisplayValue on
        /// value, then builds the button with value's StringValue as the name and its DisplayValue
        /// as the caption.
        /// </summary>
        private WorkflowSectionButton Make(WorkflowSectionDefinition section, EnumValue value, Image image, params WorkflowSectionButton[] buttons)
        {
            string key;
            string text;
            GetWorkflowSectionKeyAndDisplayText(value, out key, out text);
            return new WorkflowSectionButton(section, value.StringValue, value.DisplayValue, image, buttons, true);
        }

        /// <summary>
        /// Localises the enum value through WorkflowCaptions, then outputs its StringValue as the
        /// key and its DisplayValue as the text, unless a runtime customisation component is found
        /// for the workflow control.
        /// </summary>
        private void GetWorkflowSectionKeyAndDisplayText(EnumValue enumValue, out string key, out string text)
        {
            enumValue.UpdateLocalizedDisplayValue(WorkflowCaptions.ResourceManager);

            key = enumValue.StringValue;
            text = enumValue.DisplayValue;

            // If customisation is in effect use the text from the runtime resource manager rather
            // than the displayed text.
            var resourceComponent = RuntimeResourceComponent.FindCustomisationComponent(workflowControl);
            if (resourceComponent != null)
            {
                // The label is looked up by the parent control's name, the enum's StringValue and
                // the "label" kind in the current UI culture. A result that is null or not an
                // ITextResource leaves the localized text in place.
                var currentCulture = Thread.CurrentThread.CurrentUICulture;
                var workflowLabelResource = resourceComponent.ResourceManager.GetResource(
                    resourceComponent.ParentControlName, enumValue.StringValue, "label",
                    currentCulture) as ITextResource;
                if (workflowLabelResource != null)
                {
                    text = workflowLabelResource.Text;
                }
            }
        }

        /// <summary>
        /// Appends the given buttons in order; this order becomes the order of the top-level items.
        /// </summary>
        private void Add(List<WorkflowSectionButton> list, params WorkflowSectionButton[] buttons)
        {
            list.AddRange(buttons);
        }

        /// <summary>
        /// Creates the definition, stores it by section (a repeated section replaces the earlier
        /// entry) and registers it with the Workflow, so Workflow must not be null here.
        /// </summary>
        private void Add(Dictionary<WorkflowSections, WorkflowSectionDefinition> sections, WorkflowSections section, Type type, params ScenarioConfigurations[] configurations)
        {
            var definition = new WorkflowSectionDefinition(section, type, configurations);
            sections[section] = definition;
            Workflow.Register(definition);
        }

        /// <summary>
        /// Like Add, but with no configuration list and Modal modality, which HideUnavailable
        /// treats specially: the button is shown only while the workflow is in that section.
        /// </summary>
        private void AddModal(Dictionary<WorkflowSections, WorkflowSectionDefinition> sections, WorkflowSections section, Type type)
        {
            var definition = new WorkflowSectionDefinition(section, type, null, WorkflowSectionDefinition.Modality.Modal);
            sections[section] = definition;
            Workflow.Register(definition);
        }
    }
}
