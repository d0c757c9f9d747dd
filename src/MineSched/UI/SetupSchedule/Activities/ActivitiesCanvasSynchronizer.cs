/*
 * Keeps an activities diagram in step with the current scenario's schedule definition. Each
 * UpdateDiagram call fills in missing activity colors and drops every link. It then removes nodes
 * whose model object is no longer listed, adds or refreshes one node per activity, redraws
 * precedence links and adds small resource icons under activity nodes. Nodes are found from model
 * objects through SchemaPanel.GetWrapper, so activity nodes must exist before links and icons look
 * them up. Images come from two caches built in the constructor.
 */
using System;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using Diagram;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.Model.Activities;
using System.Drawing;
using MineSched.UI.Canvas2D;

namespace MineSched.UI.SetupSchedule.Activities
{
    internal class ActivitiesCanvasSynchronizer : IDiagramSynchronizer
    {
        readonly ActivityResourceImageCache resourceImageCache;
        /// <summary>
        /// Keyed by activity type and color; built from the scenario current at construction.
        /// </summary>
        readonly ActivitiesImageCache imageCache;
        private readonly ActivitiesCanvas2D canvas;

        protected IDiagram Diagram { get { return canvas.Diagram; } }

        /// <summary>
        /// Every activity passes, so the filters in UpdateDiagram and UpdateActivityElements keep
        /// all activities.
        /// </summary>
        private bool ShouldShowInDiagram(MineSched.Model.Activities.Activity activity)
        {
            return true;
        }

        protected Scenario CurrentScenario { get { return canvas.CurrentScenario;}}

        public ActivitiesCanvasSynchronizer(ActivitiesCanvas2D canvas)
        {
            this.canvas = canvas;
            imageCache = new ActivitiesImageCache(canvas.CurrentScenario);
            resourceImageCache = new ActivityResourceImageCache();
        }

        public void Dispose()
        {
        }

        public void UpdateDiagram(bool organizeClutteredElements)
        {
            // Colors are filled in first because images below are looked up by activity color.
            ActivityHelper.EnsureNonNullColors(CurrentSchedule.ActivitySetup);

            // Links are always rebuilt from the precedences, so a removed precedence leaves no
            // stale link.
            this.Diagram.RemoveAllLinks();
            // Resource icons carry an ActivityResource rather than an activity, so they are
            // removed here too and recreated by UpdateResourceAllocations on every update.
            this.RemoveDeletedItems(CurrentScenario.ScheduleDefinition.ActivitySetup.Activities, ShouldShowInDiagram);

            this.UpdateActivityElements();
            this.UpdateActivityLinks();
            this.UpdateResourceAllocations();
        }

        public void UpdateLinkVisibility()
        {
        }

        public void OrganizeClutteredElements()
        {
        }

        /// <summary>
        /// Update the specific activity elements on the diagram.
        /// </summary>
        private void UpdateActivityElements()
        {
            foreach (MineSched.Model.Activities.Activity activity in CurrentScenario.ScheduleDefinition.ActivitySetup.Activities)
            {
                if (ShouldShowInDiagram(activity))
                {
                    UpdateActivity(this.Diagram.Elements, activity);
                }
            }
        }

        private void UpdateActivityLinks()
        {
            foreach (var link in CurrentScenario.ScheduleDefinition.ActivitySetup.Precedences)
            {
                // A precedence whose predecessor or successor has no node gets no link.
                var source = SchemaPanel.GetWrapper<IDiagramElement>(this.Diagram.Elements, link.Predecessor)
                             as IDiagramNode;
                var target = SchemaPanel.GetWrapper<IDiagramElement>(this.Diagram.Elements, link.Successor)
                             as IDiagramNode;
                if (source != null && target != null)
                {
                    var newLink = this.Diagram.AddLink(source, target, link, LinkStyle.Bezier);
                    newLink.Colors = new[] { Color.LightGray };
                }
            }
        }

        /// <summary>
        /// Reuses the node already wrapping the activity or adds one. A new node binds its text and
        /// location to the model, so moving it writes CanvasLocation back. An existing wrapper that
        /// is not a node is left untouched.
        /// </summary>
        private void UpdateActivity(System.Collections.Generic.IEnumerable<IDiagramElement> nodes, MineSched.Model.Activities.Activity h)
        {
            var element = SchemaPanel.GetWrapper<IDiagramElement>(nodes, h);
            IDiagramNode node = null;
            if (element == null)
            {
                node = this.Diagram.AddNode(h);
                node.BindText(() => h.Name);
                node.BindLocation(() => h.CanvasLocation, v => h.CanvasLocation = v);
            }
            else if (element is IDiagramNode)
            {
                node = element as IDiagramNode;
            }

            if (node != null)
            {
                // Set on every update so renamed activities and changed images show on existing
                // nodes.
                node.Text = h.Name;
                node.Image = GetImage(h);
            }
        }

        private void UpdateResourceAllocations()
        {
            // Only activities that can accept an allocation get icons, one per resource returned
            // as its highest rate.
            var rateRules = ActivityHelper.GetRateRulesForActivities(CurrentSchedule);
            foreach (var pair in rateRules)
            {
                var activity = pair.Key;
                if (ActivityHelper.CanAcceptResourceAllocation(CurrentSchedule, activity))
                {
                    var highestRates = MiningResourceHelper.GetHighestResourceRates<MineSched.Model.Activities.ActivityResource>(
                        pair.Value, CurrentSchedule.ActivitySetup.Resources);
                    foreach (var highestResource in highestRates)
                    {
                        CreateResourceAllocationIcon(activity, highestResource.Key, highestResource.Value);
                    }
                }
            }
        }

        private void CreateResourceAllocationIcon(MineSched.Model.Activities.Activity holder, MineSched.Model.Activities.ActivityResource resource, decimal rate)
        {
            // Looks among nodes only; an activity without a node gets no icon.
            IDiagramNode holderWrapper = SchemaPanel.GetWrapper<IDiagramNode>(this.Diagram.Nodes, holder);

            if (holderWrapper != null)
            {
                var wrapper = this.Diagram.AddNode(resource);
                wrapper.Image = GetImage(resource);
                wrapper.Size = 30;
                wrapper.Text = String.Empty;
                wrapper.Parent = holderWrapper;

                // A zero rate greys the icon even for an active resource, and an inactive resource
                // is greyed at any rate.
                if (rate == 0 || !resource.Active)
                {
                    this.Diagram.AddStyle(wrapper, Styles.NonActive);
                }
                else
                {
                    this.Diagram.RemoveStyle(wrapper, Styles.NonActive);
                }
            }
        }

        protected MineSched.Model.ScheduleDefinition CurrentSchedule
        {
            get { return CurrentScenario.ScheduleDefinition; }
        }

        /// <summary>
        /// Copies the element list and drops from the copy each element whose UserObject is a
        /// listed item that should be shown; whatever remains is removed. Example: elements A, B
        /// and icon R with items {A} removes B and R.
        /// </summary>
        private void RemoveDeletedItems<T>(System.Collections.Generic.IEnumerable<T> items, Func<T, bool> shouldShow)
            where T : class
        {
            var children = new System.Collections.Generic.List<IDiagramElement>(this.Diagram.Elements);

            foreach (var holder in items)
            {
                children.RemoveAll(n => n.UserObject == holder && shouldShow(holder));
            }

            foreach (var item in children)
            {
                this.Diagram.RemoveNode((IDiagramNode)item);
            }
        }

        private System.Drawing.Image GetImage(MineSched.Model.Activities.Activity activity)
        {
            // A custom image is used only when the flag is set and an image exists; otherwise the
            // shared cache supplies one.
            if (activity.UseCustomImage && activity.Image != null)
            {
                return activity.Image;
            }

            return imageCache[activity.Type, activity.ImageColor];
        }

        private Image GetImage(MineSched.Model.Activities.ActivityResource resource)
        {
            if (resource.UseCustomImage && resource.Image != null)
            {
                return resource.Image;
            }

            // Resource images vary only by color, unlike activity images, which also vary by type.
            return resourceImageCache[resource.ImageColor];
        }
    }
}
