/*
 * Rebuilds a 2D diagram from the current schedule. UpdateDiagram clears all links and every
 * element not tied to a displayable material holder, then creates or refreshes holder nodes with
 * two-way bindings. It then redraws material movement links, precedence links and resource icons,
 * and can tidy the layout. The order matters because links and icons look up holder nodes already
 * on the diagram. Schedule, scenario and display settings are read live from the owning canvas,
 * and the default-collection setting is also written back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MineSched.Model;
using Diagram;
using System.Diagnostics.Contracts;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Util;
using MineSched.WinForms;
using MineSched.Exceptions;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Windows.Forms;
using MineSched.UI.Configuration;
using MineSched.GanttChartConverter;
using MineSched.UI.Dialogs;
using MineSched.Model.Validation;
using DevExpress.XtraEditors;
using Diagram.Tools;
using ICSharpCode.SharpZipLib.Zip;
using Diagram.GDI;
namespace MineSched.UI.Canvas2D
{
	/// <summary>
	/// This helper class synchronizes the diagram with the underlying schedule.
	/// </summary>
	internal class LocationsCanvasDiagramSynchronizer : IDiagramSynchronizer, IDisposable
	{
		#region Constructors

        public LocationsCanvasDiagramSynchronizer(LocationsCanvas2D locationsCanvas2D)
		{
			LocationsCanvas2D = locationsCanvas2D;
		}

		#endregion

		#region Public Methods and Properties

		public IDiagramView DiagramView
		{
			get { return LocationsCanvas2D.DiagramView; }
		}

		public IDiagram Diagram
		{
			get { return LocationsCanvas2D.Diagram; }
		}

		public Scenario CurrentScenario
		{
			get { return LocationsCanvas2D.CurrentScenario; }
		}

		public ScheduleDefinition CurrentSchedule
		{
			get { return LocationsCanvas2D.CurrentSchedule; }
		}

		public void Dispose()
		{
		}

		public void UpdateDiagram(bool organizeClutteredElements)
		{
			//First remove the links as links auto-adjust when nodes are removed, we do not want to honour that please.
			Diagram.RemoveAllLinks();

			// Nodes of holders that are still shown survive here with their bindings; every other
			// element is deleted and rebuilt by the steps below.
			RemoveNonMaterialHolderElements();

            // Forcing Always must come before UpdateMaterialHolderNodes, because
            // ShouldShowInDiagram reads this setting; otherwise a rule touching a default
            // collection would find no node and its link would be skipped. Nothing here sets the
            // option back.
            bool movementTouchesDefaultCollection = CurrentSchedule.MaterialMovementExists(DevelopmentDefinition.Default) || CurrentSchedule.MaterialMovementExists(MiningLocationsCollection.Default);
            if (movementTouchesDefaultCollection)
            {
                this.DefaultCollectionsOptionUser = CanvasSettings.SettingValues.Always;
            }
            // Runs before the holder nodes are created or refreshed, since those nodes take their
            // images from each holder's Image.
            ScenarioImageMaker.CreateCollectionImages(CurrentScenario);
            UpdateMaterialHolderNodes();

			// Under Hide no movement links are created at all; under the other settings they are
			// created and ShouldLinkBeVisibile decides whether each one is shown.
			if (DisplayedMaterialMovement != CanvasSettings.SettingValues.Hide)
			{
                SyncLinks();
			}

            if (LocationPrecedences != CanvasSettings.SettingValues.Hide)
            {
                SyncPrecedences();
            }

            // Must follow UpdateMaterialHolderNodes because each icon is parented to its holder's
            // node.
            UpdateResourceAllocationNodes();

            if (organizeClutteredElements)
            {
                OrganizeClutteredElements();
            }
		}

        /// <summary>
        /// Recomputes visibility of existing links without rebuilding them. Links missing an
        /// endpoint are skipped because ShouldLinkBeVisibile reads the user objects at both ends.
        /// </summary>
        public void UpdateLinkVisibility()
        {
            foreach (ILink link in Diagram.Elements.OfType<ILink>())
            {
                if (link.From != null && link.To != null)
                {
                    link.Visible = ShouldLinkBeVisibile(link);
                }
            }
        }

		#endregion

		#region Protected Members

        /// <summary>
        /// These settings pass through to the owning canvas, so a change there takes effect on the
        /// next update.
        /// </summary>
        protected CanvasSettings.SettingValues LocationPrecedences { get { return LocationsCanvas2D.LocationPrecedences; } }
        protected CanvasSettings.SettingValues DisplayedMaterialMovement { get { return LocationsCanvas2D.DisplayedMaterialMovement; } }
		protected CanvasSettings.SettingValues DefaultCollectionsOptionUser
		{
			get { return LocationsCanvas2D.DefaultCollectionsOptionUser; }
			set { LocationsCanvas2D.DefaultCollectionsOptionUser = value; }
		}

		#endregion

		#region Private Methods

		private void RemoveNonMaterialHolderElements()
		{
			// Works on a copy so nodes can be removed from the diagram while iterating. Shown
			// holders are taken out of the copy and whatever remains is deleted. Because this runs
			// before the default-collection setting may be forced, a default collection node can
			// be removed here and then recreated.
			var elements = new List<IDiagramElement>(Diagram.Elements);
            foreach (IMaterialHolder h in CurrentScenario.ScheduleDefinition.MaterialHolders)
			{
				var holder = h;
				elements.RemoveAll(n => n.UserObject == holder && ShouldShowInDiagram(holder));
			}
			foreach (IDiagramNode element in elements)
			{
				Diagram.RemoveNode(element);
			}
		}

        private bool UpdateMaterialHolderNodes()
        {
            // Uses |= rather than || so UpdateLocation still runs for every shown holder; the
            // result is true when at least one node was newly created.
            bool created = false;
            foreach (IMaterialHolder h in CurrentScenario.ScheduleDefinition.MaterialHolders)
            {
                if (ShouldShowInDiagram(h))
                {
                    created |= this.UpdateLocation(Diagram.Elements, h);
                }
            }
            return created;
        }

        /// <summary>
        /// Matches by name, so any holder named like either default collection counts as default;
        /// null is never default.
        /// </summary>
        private static bool IsDefaultCollection(IMaterialHolder collection)
        {
            return (collection != null &&
                    (collection.Name.Equals(MiningLocationsCollection.Default.Name) ||
                    collection.Name.Equals(DevelopmentDefinition.Default.Name)));
        }

		/// <summary>
		/// Collections show only when the configuration has underground, and a default collection
		/// also needs the Always option. Other holders show unless they are locations whose
		/// collection is shown or is a default collection. Example: with underground, a location in
		/// a non-default collection is hidden behind its collection node; without underground the
		/// collection is hidden and the location is shown. A location in a default collection is
		/// never shown, while one with no collection is, because the recursive call returns false
		/// for null.
		/// </summary>
		protected virtual bool ShouldShowInDiagram(IMaterialHolder h)
		{
			if (h == null)
				return false;
            if (h is MiningLocationsCollection || h is DevelopmentDefinition)
            {
                bool hasUg = CurrentScenario.Configuration.HasUnderground();
                return hasUg && !(IsDefaultCollection(h) && DefaultCollectionsOptionUser != CanvasSettings.SettingValues.Always);
            }
            else
            {
                return !(h is LocationDefinition) ||
                        (!ShouldShowInDiagram(((LocationDefinition)h).Collection) && !IsDefaultCollection(((LocationDefinition)h).Collection));
                    
            }
		}

        /// <summary>
        /// Does nothing until schedule, diagram and view are all available; the layout work is done
        /// by a new ClutterOrganizer on each call.
        /// </summary>
        public void OrganizeClutteredElements()
        {
            if (this.CurrentSchedule != null && this.Diagram != null && this.DiagramView != null)
            {
               
                    new ClutterOrganizer(this.CurrentSchedule, this.Diagram, DiagramView).OrganizeClutteredElements();
                }
        }

		/// <summary>
		/// Returns true only when a node was created. New nodes get two-way bindings, so edits to
		/// name, image or position on the canvas are written back to the holder. Existing nodes are
		/// refreshed from the holder instead; an existing element that is not a node skips the
		/// refresh but still gets the style.
		/// </summary>
		private bool UpdateLocation(IEnumerable<IDiagramElement> nodes, IMaterialHolder h)
		{
			var existingNode = SchemaPanel.GetWrapper<IDiagramElement>(nodes, h);
			var isCreatingNode = existingNode == null;
			if (isCreatingNode)
			{
				var node = Diagram.AddNode(h);
				node.BindText(() => h.Name, v => h.Name = v);
                node.BindImage(() => h.Image, v => h.SetImage(v, true));
                node.BindLocation(() => h.CanvasLocation, v => h.CanvasLocation = v);
				existingNode = node;
			}
			else if (existingNode is IDiagramNode)
			{
				var node = existingNode as IDiagramNode;
				node.Text = h.Name;
                node.Image = h.Image;
				node.Location = h.CanvasLocation;
                
			}

            // On the creating path existingNode holds the new node here, so the style call gets
            // the new node.
            if (h.Active)
            {
                // Removing the style as well as adding it lets a greyed node recover once its
                // holder becomes active again.
                Diagram.RemoveStyle(existingNode, Styles.Tertiary);
            }
            else
            {
                Diagram.AddStyle(existingNode, Styles.Tertiary);

            }
            return isCreatingNode;
		}
		
        /// <summary>
        /// Rules sharing source, destination and material are collapsed into one link. A source
        /// wildcard can match several holders, so a rule yields one link per active matching source
        /// whose node and destination node are both present and whose movement is allowed.
        /// </summary>
        private void SyncLinks()
		{
            foreach (MaterialMovementRule rule in CurrentScenario.ScheduleDefinition.MaterialMovementRules.Distinct(MaterialMovementRule.SameSourceDestinationAndMaterial))
            {
                if (rule.Active && rule.DestinationLocation != null && rule.DestinationLocation.Active)
                {
                    var sources = CurrentScenario.ScheduleDefinition.MaterialHolders.Filter(rule.SourceLocationWildcard);
                    var eventualMaterials = MaterialMovementHelper.GetEventualMaterials(CurrentSchedule, rule).ToArray();
                    // Colours come from the materials the rule eventually delivers; they are
                    // computed once per rule and shared by all its links.
                    var colors = eventualMaterials.Select(m => m.Color).ToArray();
                    foreach (IMaterialHolder source in sources)
                    {
                        if (source.Active)
                        {
                            var sourceNode = SchemaPanel.GetWrapper<IDiagramNode>(Diagram.Nodes, source);
                            var destinationNode = SchemaPanel.GetWrapper<IDiagramNode>(Diagram.Nodes, rule.DestinationLocation);
                            if (sourceNode != null && destinationNode != null && MaterialMovementHelper.CanCreateMaterialMovement(sourceNode.UserObject as IMaterialHolder, destinationNode.UserObject as IMaterialHolder))
                            {
                                var link = Diagram.AddLink(
                                        sourceNode,
                                        destinationNode,
                                        rule);
                                link.Colors = colors;
                                link.UserObject = rule;
                                link.Text = rule.MaterialClassesWildcard.ToString();
                                // Intersecting both nodes' links leaves the movement links between
                                // this pair in either direction. They are spread again each time a
                                // link is added, so parallel links don't overlap.
                                var links = Diagram.GetVisibleLinksFor(sourceNode).Where(l => l.UserObject is MaterialMovementRule)
                                    .Intersect(Diagram.GetVisibleLinksFor(destinationNode).Where(l => l.UserObject is MaterialMovementRule))
                                    .ToArray();
                             
                                SetLinkSpacing(links);
                                // Only the Selected setting needs a check; while the add-link tool
                                // is active, or under other settings, the new link is left as
                                // created.
                                if (DisplayedMaterialMovement == CanvasSettings.SettingValues.Selected && (!(this.Diagram.CurrentTool is AddLinkTool)))
                                {
                                    link.Visible = ShouldLinkBeVisibile(link);
                                }
                            }
                        }
                    }
                }
            } 
      
		}

        /// <summary>
        /// Spreads offsets over at most 100 units, 15 per extra link. Example: 3 links give maxGap
        /// 30 and gap 10, so offsets are -15, -5 and 5. A single link gets offset 0, and from 8
        /// links on the spread is capped at 100.
        /// </summary>
        private static void SetLinkSpacing(ILink[] links)
        {
            if (links.Length > 0)
            {
                float maxGap = Math.Min(100, ((links.Length - 1)*15));
                float gap = maxGap/links.Length;
                for (int i = 0; i < links.Length; ++i)
                {
                    links[i].Offset = i*gap - maxGap*0.5f;
                }
            }
        }

        /// <summary>
        /// Draws each active precedence that has both ends on the diagram as a dashed red link from
        /// predecessor to successor with no text. Spacing is computed among precedence links only,
        /// apart from movement links.
        /// </summary>
        private void SyncPrecedences()
        {
            foreach (LocationPrecedence precedence in CurrentSchedule.LocationPrecedences)
            {
                if (precedence.Active && precedence.Predecessor != null && precedence.Successor != null)
                {
                    var sourceNode = SchemaPanel.GetWrapper<IDiagramNode>(Diagram.Nodes, precedence.Predecessor);
                    var destinationNode = SchemaPanel.GetWrapper<IDiagramNode>(Diagram.Nodes, precedence.Successor);
                    if (sourceNode != null && destinationNode != null)
                    {
                        var link = Diagram.AddLink(
                                sourceNode,
                                destinationNode,
                                precedence, LinkStyle.Dashed);
                        link.Colors = new Color[] { Color.Red };
                        link.UserObject = precedence;
                        link.Text = string.Empty;
                        var links = Diagram.GetVisibleLinksFor(sourceNode).Where(l => l.UserObject is LocationPrecedence)
                                    .Intersect(Diagram.GetVisibleLinksFor(destinationNode).Where(l => l.UserObject is LocationPrecedence))
                                    .ToArray();
                        SetLinkSpacing(links);
                        if (LocationPrecedences == CanvasSettings.SettingValues.Selected && (!(this.Diagram.CurrentTool is AddLinkTool)))
                        {
                            link.Visible = ShouldLinkBeVisibile(link);
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Visibility is decided by the material movement setting, and precedence links follow
        /// the location precedence setting.
        /// </summary>
        private bool ShouldLinkBeVisibile(ILink link)
        {
            // While the add-link tool is active every link is shown.
            if (this.Diagram.CurrentTool is AddLinkTool)
            {
                return true;
            }

            var setting = link.UserObject is LocationPrecedence ? LocationPrecedences : DisplayedMaterialMovement;
            if (setting != CanvasSettings.SettingValues.Selected)
            {
                return true;
            }
            // Under Selected, a link shows only when the user object at either of its ends is
            // selected.
            return this.Diagram.SelectedObjects.Contains(link.From.UserObject) ||
                   this.Diagram.SelectedObjects.Contains(link.To.UserObject);
        }

        /// <summary>
        /// For each holder with production rules that can accept an allocation, one icon is added
        /// per resource at that resource's highest rate.
        /// </summary>
        private void UpdateResourceAllocationNodes()
        {
            var locationRules = MiningResourceHelper.GetProductionRulesForLocations(CurrentSchedule);
            foreach (var kvp in locationRules)
            {
                 var holder = kvp.Key;
                if (CurrentSchedule.CanAcceptResourceAllocation(holder))
                {
                    var rates = MiningResourceHelper.GetHighestResourceRates(kvp.Value, CurrentSchedule.MiningResources);
                    foreach (var resourceRate in rates)
                    {
                        this.CreateResourceAllocationIcon(holder, resourceRate.Key, resourceRate.Value);
                    }
                }
            }
        }

        /// <summary>
        /// No icon is made for a location whose collection has an element on the canvas, or for a
        /// holder without its own node. Each icon is a new untitled child node of size 30. It is
        /// greyed with the Tertiary style when its rate is zero or the resource is inactive.
        /// </summary>
        private void CreateResourceAllocationIcon(IMaterialHolder holder, MiningResource resource, decimal rate)
        {
            bool createResourceAllocationForLocation;
            if (holder is LocationDefinition)
            {
                if (((LocationDefinition)holder).Collection != null)
                {
                    var location = this.LocationsCanvas2D.GetElementsWithUserObject(((LocationDefinition)holder).Collection).FirstOrDefault();
                    if (location != null)
                    {
                        createResourceAllocationForLocation = false;
                    }
                    else
                    {
                        createResourceAllocationForLocation = true;
                    }
                }
                else
                {
                    createResourceAllocationForLocation = true;
                }
            }
            else
            {
                createResourceAllocationForLocation = true; 
            }

            var parentNode = SchemaPanel.GetWrapper<IDiagramNode>(Diagram.Nodes, holder);

            if (parentNode != null)
            {
                if (createResourceAllocationForLocation)
                {
                    var resourceNode = Diagram.AddNode(resource);
                    resourceNode.Image = resource.Image;
                    resourceNode.Size = 30;
                    resourceNode.Text = string.Empty;
                    resourceNode.Parent = parentNode;
                    if (rate == 0m || !resource.Active)
                    {
                        Diagram.AddStyle(resourceNode, Styles.Tertiary);
                    }
                    else
                    {
                        Diagram.RemoveStyle(resourceNode, Styles.Tertiary);
                    }
                    

                }
            }
        }


	
		#endregion

        #region Fields

        /// <summary>
        /// The owning canvas; every diagram, schedule, scenario and setting accessor here reads
        /// from it.
        /// </summary>
        public readonly LocationsCanvas2D LocationsCanvas2D;

		#endregion
	}
    
}
