/*
 * A wizard step for production setup: a resource list, a canvas of locations (`schema`), and tabs
 * summarising production rates, resource capacities and group constraints. After
 * `OnConnectScenarioReference` hands the scenario reference to every child, `OnConnectScenario`
 * binds the summaries to the canvas and wires events, and `OnDisconnectScenario` unwires them.
 * Dropping a mining resource onto a material holder on the canvas creates a production rate rule,
 * selects its link, and opens a max-rate popup whose value is written back to that rule when the
 * editor hides. The resource list is disabled while a spreadsheet-driven rates or capacities tab
 * is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Linq;


using Diagram;
using Diagram.Tools;


using MineSched.Logic;

using MineSched.Model;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.DX;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.UI.Production.ScheduleSetup
{
    [ToolboxItem(false)]
    public partial class ProductionSetupStep : TaskPanel
    {
        /// <summary>
        /// Rule created by the last successful drop. It is set before the max-rate popup opens,
        /// read when its editor hides, and cleared when the popup closes.
        /// </summary>
        MiningRateRule _ResourceJustDropped;

        public IDiagram Diagram
        {
            get { return schema.Diagram; }
        }

        public ProductionSetupStep()
        {
            InitializeComponent();
            Diagram.CurrentTool = new MoveTool();
            // Gives the capacities grid on this step its own layout key string.
            resourceRatesSummary1.GridLayoutKey = "ProductionResourceCapacitiesGrid";
            schema.MaterialMovementOptionSystem = CanvasSettings.SettingValues.OverridesSystem;

        }

        protected override void OnConnectScenarioReference()
        {
            schema.ScenarioReference = ScenarioReference;
            productionRatesSummary.ScenarioReference = ScenarioReference;
            resourceList.ScenarioReference = ScenarioReference;
            resourceRatesSummary1.ScenarioReference = ScenarioReference;
            groupLocationConstraintsSummary1.ScenarioReference = ScenarioReference;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The child element names written here must match the ones `OnLoadSettings` reads
            // back.
            settings.Set(new XElement("productionsetup",
                new XElement("mainsplit", splitContainerMain.Save()),
                new XElement("resourcesandschemasplit", splitContainerResourcesAndSchema.Save())
                ));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            var productionsetup = settings["productionsetup"];
            splitContainerMain.Load(productionsetup.Element("mainsplit"));
            splitContainerResourcesAndSchema.Load(productionsetup.Element("resourcesandschemasplit"));
        }

        protected override void OnConnectScenario()
        {
            // Each subscription here has a matching removal in `OnDisconnectScenario`. Add or
            // remove both together, or handlers pile up across reconnects.
            productionRatesSummary.SetSchema(schema);
            groupLocationConstraintsSummary1.SetSchema(schema);
            AddVisibleScenarioListChanged(CurrentSchedule.MiningResources, Resources_ListChanged);
            resourceList.AddNewResource += resourceList_AddNewResource;
            resourceList.DeleteSelectedResource += resourceList_DeleteSelectedResource;
            resourceRatesSummary1.VisibleChanged += OnTabVisibilityChanged; 
            productionRatesSummary.VisibleChanged += OnTabVisibilityChanged; 
            groupLocationConstraintsSummary1.VisibleChanged += OnTabVisibilityChanged;
        }

        void OnTabVisibilityChanged(object sender, EventArgs e)
        {
            UpdateView(sender);
        }

        /// <summary>
        /// With a sender, the type of the summary whose visibility changed decides. With no sender,
        /// the current `Visible` flags decide. Example: rates are spreadsheet-driven and capacities
        /// are not. Sender `ProductionRatesSummary` disables the list, sender
        /// `ResourceCapacitiesSummary` enables it, and the group constraints summary always enables
        /// it.
        /// </summary>
        void UpdateView(object sender = null)
        {
            bool productionSpreadsheetDriven = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.ProductionRates);
            bool resourceCapacitySpreadsheetDriven = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettings.Category.ResourceCapacities);
            var disableResourceList =
                // Sender == null -> called after the advanced settings changed,
                // otherwise the tab specific spreadsheet tables are visible:
                sender == null ? (productionSpreadsheetDriven && productionRatesSummary.Visible) || (resourceCapacitySpreadsheetDriven && resourceRatesSummary1.Visible) :
                (productionSpreadsheetDriven && sender is ProductionRatesSummary) || (resourceCapacitySpreadsheetDriven && sender is ResourceCapacitiesSummary);
            this.resourceList.Enabled = !disableResourceList;
        }

        protected override void OnAdvancedSettingsChanged()
        {
            // No sender, so the tabs that are visible right now decide the list's enabled state.
            UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            productionRatesSummary.SetSchema(null);
            groupLocationConstraintsSummary1.SetSchema(null);
            resourceList.AddNewResource -= resourceList_AddNewResource;
            resourceList.DeleteSelectedResource -= resourceList_DeleteSelectedResource;
            resourceRatesSummary1.VisibleChanged -= OnTabVisibilityChanged;
            productionRatesSummary.VisibleChanged -= OnTabVisibilityChanged;
            groupLocationConstraintsSummary1.VisibleChanged -= OnTabVisibilityChanged;
        }

        void resourceList_AddNewResource(object sender, EventArgs e)
        {
            // Creates a resource whose name starts with "resource_". Key is the resource and Value
            // is passed to the capacities summary to start editing its capacity.
            var pair = MiningResourceHelper.CreateSurfaceProductionResource(CurrentSchedule, "resource_");
            var resource = pair.Key;
            resource.SetImage(ScenarioImageMaker.MakeResourceImage(resource), false);
            resourceRatesSummary1.EditCapacity(pair.Value);
        }

        void resourceList_DeleteSelectedResource(object sender, EventArgs e)
        {
            // Only `MiningResource` selections are acted on. Anything else, including no
            // selection, does nothing.
            var resource = this.resourceList.SelectedItem as MiningResource;
            if (resource != null)
            {
                var expr = (Expression<Func<string>>)(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteResource);
                // Development resources get their own confirmation text. The resource name is
                // passed as the dialog argument, and deletion happens only on Yes.
                if (resource is DevelopmentResource)
                {
                    expr = (Expression<Func<string>>)(() => MineSched.UI.Properties.DialogResources.ScheduleSetup_ConfirmDeleteDevResource);
                }
                DialogResult result = VistaDialog.ShowFromXML(expr, resource.Name);
                if (result == DialogResult.Yes)
                {
                    MiningResourceHelper.DeleteMiningResource(CurrentSchedule, resource);
                }
            }
        }

        void Resources_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Edits to an existing resource refresh both grids. Additions switch to the capacities
            // tab. Other list change types are ignored.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                resourceRatesSummary1.RefreshGrid();
                productionRatesSummary.RefreshGrid();
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.xtraTabControl1.SelectedTabPage = xtraTabPageResourceCapacities;
            }
        }

        void SelectToolButton_Click(object sender, EventArgs e)
        {
            Diagram.CurrentTool = new MoveTool();
        }

        DataObject MakeDataObject(PictureBox pb)
        {
            // Packs the picture's image and its `Tag` text. `Tag` must be non-null, or `ToString`
            // throws.
            DataObject result = new DataObject();
            result.SetImage(pb.Image);
            result.SetText(pb.Tag.ToString());
            return result;
        }

        private void panel1_DragEnter(object sender, DragEventArgs e)
        {
            // This is only the initial cursor effect; `panel1_DragOver` refines it per position.
            if (e.Data.GetMiningResourceData() != null)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void panel1_DragDrop(object sender, DragEventArgs e)
        {
            MiningResource resource = e.Data.GetMiningResourceData();
            if (resource != null)
            {
                // Besides the three checks `DragOver` makes, this also refuses a pair that already
                // has a production rate rule. A drop can therefore do nothing even though the
                // cursor showed Link.
                var target = GetResourceDropTarget(e);
                if (target != null &&
                    MiningResourceHelper.CanAcceptResourceAllocation(CurrentSchedule, target) &&
                    !MiningResourceHelper.ResourceAllocationExists(CurrentSchedule, target, resource) &&
                    !MiningResourceHelper.ProductionRateRuleExistsBetween(CurrentSchedule, target, resource))
                {
                    var rule = MiningResourceHelper.CreateProductionRateRule(CurrentSchedule, target, resource, RuleCreationOption.AddToList);
                    e.Effect = DragDropEffects.Link;

                    // The diagram must be synchronised first, so the new rule has a diagram
                    // element for `GetWrapper` to find and select.
                    schema.SyncDiagram(false);
                    var diagramElement = SchemaPanel.GetWrapper<IDiagramElement>(Diagram.Elements, rule);
                    if (diagramElement != null)
                    {
                        // select the link
                        Diagram.SelectedElements = new[] { diagramElement };
                    }

                    xtraTabControl1.SelectedTabPage = xtraTabPageProductionRates;

                    // The rule and the seeded editor value are stored before the popup opens,
                    // because the hide handler writes into `_ResourceJustDropped`.
                    _ResourceJustDropped = rule;
                    this.itemEditMaxRate.EditValue = rule.Value;
                    popupMenuMaxRate.ShowPopup(new Point(e.X, e.Y));
                    // Deferred through the message queue so focusing happens after the popup has
                    // been shown.
                    BeginInvoke(new MethodInvoker(focusMaxRatePopup));
                }
            }
        }

        void focusMaxRatePopup()
        {
            // Shows and focuses the editor of each link, then selects all its text so typing
            // replaces the seeded rate. `ActiveEditor` is the one `ShowEditor` just opened.
            foreach (DevExpress.XtraBars.BarEditItemLink link in itemEditMaxRate.Links)
            {
                link.ShowEditor();
                link.Focus();
                barManager1.ActiveEditor.SelectAll();
            }
        }

        /// <summary>
        /// Converts screen coordinates to canvas client coordinates, then to diagram coordinates,
        /// and hit-tests. It returns null when there is no resource data, no element at the point,
        /// or the element's user object is not an `IMaterialHolder`.
        /// </summary>
        IMaterialHolder GetResourceDropTarget(DragEventArgs e)
        {
            if (e.Data.GetMiningResourceData() == null)
            {
                return null;
            }

            Point coords = schema.PointToClient(new Point(e.X, e.Y));
            PointD diag = schema.DiagramView.ScreenToDiagram(coords.X, coords.Y);
            IDiagramElement element = Diagram.GetElementAt(diag);
            if (element != null)
            {
                // Any hit sets the effect to None. Callers overwrite it with Link only when the
                // target qualifies.
                e.Effect = DragDropEffects.None;
                if (element.UserObject is IMaterialHolder)
                {
                    return element.UserObject as IMaterialHolder;
                }
            }

            // failed
            return null;
        }

        private void panel1_DragOver(object sender, DragEventArgs e)
        {
            MiningResource resource = e.Data.GetMiningResourceData();
            if (resource != null)
            {
                var target = GetResourceDropTarget(e);
                if (target != null &&
                    MiningResourceHelper.CanAcceptResourceAllocation(CurrentSchedule, target) &&
                    !MiningResourceHelper.ResourceAllocationExists(CurrentSchedule, target, resource))
                {
                    // Link only when the holder accepts allocations and this resource is not
                    // already allocated to it.
                    e.Effect = DragDropEffects.Link;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

            }
            else
            {
                // Non-resource data keeps a Copy effect.
                e.Effect = DragDropEffects.Copy;
            }

            // Runs on every drag-over, whatever effect was chosen, so the canvas can update its
            // hover feedback.
            schema.SetDragTargetHoverStatus(e);
        }

        void schema_DiagramSynchronised(object sender, EventArgs e)
        {
            // The helper label shows only while the diagram has no elements.
            LabelHelper.Visible = Diagram.Elements.FirstOrDefault() == null;
        }

        void schema_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Validates the focused control, so a pending edit is checked when the canvas
            // selection changes.
            Validate();
        }

        void schema_SelectedObjectChanging(object sender, Diagram.SelectedObjectsChangingArgs e)
        {
            // Material movement rules cannot be selected on this step; the change is cancelled.
            if (e.NewSelectedObject is MaterialMovementRule)
            {
                e.Cancel = true;
                return;
            }
        }

        private void popupMenuMaxRate_CloseUp(object sender, EventArgs e)
        {
            _ResourceJustDropped = null;
        }

        void schema_ShowingPopup(object sender, ShowingPopupEventArgs e)
        {
            // Context menus are enabled for both the selection and the empty view.
            e.ShowMenuForSelection = true;
            e.ShowMenuForView = true;
        }

        private void itemEditMaxRate_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // `Convert.ToDecimal` uses the current culture. An input of "12.5" is stored as
                // "12.5", and a null edit value becomes "0". Text that does not parse throws and
                // is swallowed, leaving the rule unchanged.
                _ResourceJustDropped.Value = Convert.ToDecimal(this.itemEditMaxRate.EditValue).ToString();
                Console.WriteLine("Setting value to " + this.itemEditMaxRate.EditValue);
            }
            catch (Exception)
            {
                // ignore
            }
        }

        private void LabelHelper_MouseDown(object sender, MouseEventArgs e)
        {
            // translate and click on the canvas
            Point pt = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            // Button, clicks and delta are kept; only the location is mapped. The label thus
            // passes clicks through to the canvas underneath it.
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            schema.SendMouseDown(ee);
        }

        private void LabelHelper_MouseUp(object sender, MouseEventArgs e)
        {
            // translate and click on the canvas
            Point pt = schema.PointToClient(LabelHelper.PointToScreen(e.Location));
            // The same mapping as mouse-down, so a press and release on the label reach the canvas
            // as one click.
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            schema.SendMouseUp(ee);
        }
    }
}
