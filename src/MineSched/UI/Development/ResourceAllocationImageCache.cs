/*
 * Caches one composite resource icon per sequence node, covering both development headings and
 * underground locations, for a scenario. Allocations come from active MAX_RATE rules whose Length
 * is 0. Each mining resource gets a bit from its position in the resource list, and each node gets
 * a Resources mask of the resources that apply to it and an ActiveRuleResources mask of those
 * whose rule value is nonzero. These masks are then drawn as bitmaps, and nodes with equal masks
 * share one bitmap. Headings and locations keep separate invalid flags: list-change events mark a
 * side stale, remove its entries and raise its update event, and the next Get or UpdateCache
 * rebuilds each stale side whose display option is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Graphics;
using MineSched.UI.DX.Grids;
using MineSched.UI.Production;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.Maths;
using MineSched.Util;

namespace MineSched.UI.Development
{
    // Cache can contain headings or locations based on updt mode
    internal class ResourceAllocationImageCache : IResourceAllocationImageCache
    {
        private readonly Scenario scenario;
        /// <summary>
        /// Headings and locations share this single dictionary, keyed by node.
        /// </summary>
        Dictionary<ISequenceNode, Bitmap> allocationImages = new Dictionary<ISequenceNode, Bitmap>();

        /// <summary>
        /// Both flags start as true so the constructor's forced update builds both sides.
        /// </summary>
        bool headingsInvalid = true;
        bool locationsInvalid = true;
        
        public event EventHandler UpdatedHeadingResources;
        public event EventHandler UpdatedLocationResources;
        
        /// <summary>
        /// The scenario must not be null, because DevelopmentSetup and CurrentSchedule are
        /// dereferenced here to attach the handlers.
        /// </summary>
        public ResourceAllocationImageCache(Scenario scenario)
        {
            this.scenario = scenario;

            // Listen for changes so we can set cache invalid
            DevelopmentSetup.DevelopmentRateRules.ListChanged += HeadingsDependencyListChanged;
            DevelopmentSetup.Design.HeadingPropertiesChanged += DesignHeadingPropertiesChanged;
            CurrentSchedule.Locations.ListChanged += LocationsDependencyListChanged;
            CurrentSchedule.ProductionRateRules.ListChanged += LocationsDependencyListChanged;
            CurrentSchedule.MiningResources.ListChanged += MiningResourcesChanged;

            // Forcing the update builds both sides now, even when their display options are off.
            UpdateCache(true);
        }

        public Scenario Scenario
        {
            get { return scenario; }
        }

        public DevelopmentSetup DevelopmentSetup
        {
            get { return Scenario == null ? null : Scenario.ScheduleDefinition.DevelopmentSetup; }
        }

        protected ScheduleDefinition CurrentSchedule
        {
            get { return Scenario == null ? null : Scenario.ScheduleDefinition; }
        }

        /// <summary>
        /// Returns null for a node that has no resources allocated or whose image could not be
        /// created.
        /// </summary>
        public Bitmap Get(ISequenceNode node)
        {
            UpdateCache(false);

            Bitmap result;
            allocationImages.TryGetValue(node, out result);
            return result;
        }

        /// <summary>
        /// Force only bypasses the display-option check. UpdateHeadings and UpdateLocations still
        /// do nothing unless their invalid flag is set.
        /// </summary>
        public void UpdateCache(bool force = false)
        {
            if (force || DevelopmentSetup.DisplayOptions[DisplayOptions.Option.ResourcesOnMeshSolid])
            {
                UpdateHeadings();
            }

            if (force || DevelopmentSetup.DisplayOptions[DisplayOptions.Option.ResourcesOnClearance])
            {
                UpdateLocations();
            }
        }

        /// <summary>
        /// When developmentLocations is true, the design's headings are matched against
        /// DevelopmentRateRules. When it is false, the underground location lookup is matched
        /// against ProductionRateRules. In both cases each rule's LocationWildcard selects the
        /// nodes and its ResourceWildcard selects the resources.
        /// </summary>
        private Dictionary<ISequenceNode, Allocation> GetResourceAllocations(bool developmentLocations)
        {
            // Based on: MiningResourceStore

            // Note: This design widget is used for both headings and locations, so there's 
            // a bit of switcheroo in the acquisition of some things and iteration of rate rules.
            this.DevelopmentSetup.Design.Locations = CurrentSchedule.Locations.Where(l => l.Configuration == LocationDefinition.LocationConfiguration.Rectangle).ToArray();

            Dictionary<ISequenceNode, Allocation> result = new Dictionary<ISequenceNode, Allocation>();

            IDictionary<string, LocationDefinition> undergroundLocations = new Dictionary<string, LocationDefinition>();
            IEnumerable<MiningRateRule> rateRules = DevelopmentSetup.DevelopmentRateRules;
            if (!developmentLocations)
            {
                undergroundLocations = this.DevelopmentSetup.Design.GetUndergroundLocationsLookup();
                rateRules = CurrentSchedule.ProductionRateRules;
            }

            // We only care about maximum rate rules...
            // Note: skipping all of those rate rules kind of invalidates all the resource field business below, 
            // so we can just punt 'Allocation' if we aren't using it. But we keep the support for now.
            IEnumerable<MiningRateRule> maxRateRules = rateRules.Where(rule =>
                rule.Active && rule.Parameter == "MAX_RATE" && rule.Length == 0);

            // Map resources to keys...
            Dictionary<MiningResource, int> resourceToInt = new Dictionary<MiningResource, int>();
            // Indices follow the enumeration order of MiningResources; for example, with three
            // resources the third gets index 2 and bit 4. GetAllocationImages decodes bits by
            // indexing the same list, so both rely on this order.
            foreach (var resource in CurrentSchedule.MiningResources)
            {
                resourceToInt[resource] = resourceToInt.Count;
            }

            // Iterate though all rate rules and set the necessary flags on headings.
            var resourcesAsDictionary = CurrentSchedule.MiningResources.SafeToDictionary(r => r.Name);
            foreach (MiningRateRule rule in maxRateRules)
            {
                double d = 0;
                // A rule counts as active only if Value parses as a double that is not zero under
                // Smidgen.Within0005. For example, "12" is active, while "0" and non-numeric text
                // are not.
                bool isActive = double.TryParse(rule.Value, out d) && !Smidgen.Within0005.Equals(d, 0);

                IEnumerable<MiningResource> resources =
                    resourcesAsDictionary.Filter(rule.ResourceWildcard);

                List<ISequenceNode> locationsList = new List<ISequenceNode>();
                locationsList.AddRange(developmentLocations
                    ? DevelopmentSetup.Design.HeadingsLookup.Filter(rule.LocationWildcard).Cast<ISequenceNode>()
                    : undergroundLocations.Filter(rule.LocationWildcard).Cast<ISequenceNode>());

                foreach (MiningResource resource in resources)
                {
                    // Turns the resource's index into its mask bit; index 3 gives 8.
                    long bit = (long)Math.Pow(2, resourceToInt[resource]);

                    foreach (ISequenceNode location in locationsList)
                    {
                        // Allocation is a struct, so this is a copy, and the assignment at the end
                        // of the loop is what stores the change.
                        Allocation allocation = result.ContainsKey(location) ? result[location] : new Allocation();
                        // The bit check stops a second rule for the same resource and node from
                        // adding the bit twice.
                        if ((allocation.Resources & bit) == 0)
                        {
                            allocation.Resources += bit;
                            
                        }
                        // When several rules hit the same resource and node, the last one
                        // processed decides the active bit. For example, a rule with value 5 sets
                        // it and a later rule with value 0 clears it.
                        if ((allocation.ActiveRuleResources & bit) == 0)
                        {
                            if (isActive)
                            {
                                allocation.ActiveRuleResources += bit;
                            }
                        }
                        else if (!isActive)
                        {
                            allocation.ActiveRuleResources -= bit;
                        }
                        result[location] = allocation;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Produces one bitmap per node, reusing a single bitmap for every node whose allocation
        /// masks are equal.
        /// </summary>
        private Dictionary<ISequenceNode, Bitmap> GetAllocationImages(Dictionary<ISequenceNode, Allocation> allocationMap)
        {
            // Based on: MiningResourceStore

            // If we have proper Icons that match the known MiningResources, then use them.
            // The Graphics methods will deal with the rest.
            SchemaPanel.CheckForDefaultResourceImages(Scenario);

            // The key is the Allocation struct, compared by its two mask values, so two nodes with
            // Resources 5 and ActiveRuleResources 1 share one image.
            Dictionary<Allocation, Bitmap> imageCache = new Dictionary<Allocation, Bitmap>();
            Dictionary<ISequenceNode, Bitmap> result = new Dictionary<ISequenceNode, Bitmap>();

            foreach (ISequenceNode node in allocationMap.Keys)
            {
                Allocation allocation = allocationMap[node];
                if (imageCache.ContainsKey(allocation))
                {
                    result[node] = imageCache[allocation];
                }
                else
                {
                    Dictionary<MiningResource, bool> dimensionMap = new Dictionary<MiningResource, bool>();

                    int i = 0;
                    long resources = allocation.Resources;
                    // Walks the set bits from lowest to highest and clears each one as it goes, so
                    // the loop stops after the highest set bit. For Resources 5 (binary 101), it
                    // takes resources 0 and 2 and then ends.
                    while (resources > 0)
                    {
                        long bit = 1L << i;
                        if ((resources & bit) > 0)
                        {
                            MiningResource resource = CurrentSchedule.MiningResources[i];
                            bool isActive = (allocation.ActiveRuleResources & bit) > 0;
                            dimensionMap[resource] = isActive;
                            resources -= bit;
                        }
                        i++;
                    }

                    if (dimensionMap.Any())
                    {
                        Bitmap compositeResourcesImage =
                            CanvasGraphicsHelper.
                            CreateCompositeResourcesImage(dimensionMap, 
                            ResourcesDrawer.LabelImageSize);
                        // If no image is created, the node gets no entry and the allocation is not
                        // cached, so the next node with the same masks tries again.
                        if (compositeResourcesImage != null)
                        {
                            imageCache[allocation] = compositeResourcesImage;
                            result[node] = compositeResourcesImage;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Two bit masks that share bit positions: Resources lists the resources that apply, and
        /// ActiveRuleResources lists those among them with an active rule value.
        /// </summary>
        private struct Allocation
        {
            public long Resources;
            public long ActiveRuleResources;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in the constructor and empties the image
        /// dictionary.
        /// </summary>
        public void Dispose()
        {
            DevelopmentSetup.DevelopmentRateRules.ListChanged -= HeadingsDependencyListChanged;
            DevelopmentSetup.Design.HeadingPropertiesChanged -= DesignHeadingPropertiesChanged;
            CurrentSchedule.Locations.ListChanged -= LocationsDependencyListChanged;
            CurrentSchedule.ProductionRateRules.ListChanged -= LocationsDependencyListChanged;
            CurrentSchedule.MiningResources.ListChanged -= MiningResourcesChanged;
            allocationImages.Clear();
        }

        /// <summary>
        /// Entries are only added or overwritten here; removing old entries is left to Invalidate.
        /// </summary>
        public void UpdateLocations()
        {
            if (locationsInvalid)
            {
                var allocationMap = GetResourceAllocations(false);
                var imageMap = GetAllocationImages(allocationMap);
                foreach (var item in imageMap)
                {
                    allocationImages[item.Key] = item.Value;
                }

                locationsInvalid = false;
                OnUpdatedLocationResources();
            }
        }

        public void UpdateHeadings()
        {
            if (headingsInvalid)
            {
                var allocationMap = GetResourceAllocations(true);
                var imageMap = GetAllocationImages(allocationMap);
                foreach (var item in imageMap)
                {
                    allocationImages[item.Key] = item.Value;
                }

                headingsInvalid = false;
                OnUpdatedHeadingResources();
            }
        }

        private void OnUpdatedHeadingResources()
        {
            if (UpdatedHeadingResources != null)
            {
                this.UpdatedHeadingResources(this, EventArgs.Empty);
            }
        }

        private void OnUpdatedLocationResources()
        {
            if (UpdatedLocationResources != null)
            {
                this.UpdatedLocationResources(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Any change to the location list or the production rate rules marks every location as
        /// stale.
        /// </summary>
        private void LocationsDependencyListChanged(object sender, ListChangedEventArgs e)
        {
            InvalidateLocations(this.CurrentSchedule.Locations.ToArray());
        }

        private void HeadingsDependencyListChanged(object sender, ListChangedEventArgs e)
        {
            // A change to the development rate rules marks every heading in the design as stale.
            InvalidateHeadings(this.DevelopmentSetup.Design.Headings);
        }

        /// <summary>
        /// Only the headings named in the event are removed, although the whole headings side is
        /// flagged for a rebuild.
        /// </summary>
        private void DesignHeadingPropertiesChanged(object sender, Heading[] headings)
        {
            InvalidateHeadings(headings);
        }

        /// <summary>
        /// Both sides are invalidated, because each resource's bit position depends on its place in
        /// the resource list.
        /// </summary>
        private void MiningResourcesChanged(object sender, ListChangedEventArgs e)
        {
            InvalidateLocations(this.CurrentSchedule.Locations.ToArray());
            InvalidateHeadings(this.DevelopmentSetup.Design.Headings);
        }

        /// <summary>
        /// The update event fires here and again after the rebuild, so listeners hear about both
        /// the staleness and the refresh.
        /// </summary>
        private void InvalidateLocations(LocationDefinition[] locations)
        {
            this.locationsInvalid = true;            
            Invalidate(locations);
            OnUpdatedLocationResources();
        }

        private void InvalidateHeadings(Heading[] headings)
        {
            this.headingsInvalid = true;
            Invalidate(headings);
            OnUpdatedHeadingResources();
        }

        /// <summary>
        /// Removes only the given nodes; the invalid flags set by the callers are what trigger the
        /// rebuild.
        /// </summary>
        private void Invalidate(params ISequenceNode[] nodes)
        {
            foreach (ISequenceNode node in nodes)
            {
                if (allocationImages.ContainsKey(node))
                {
                    allocationImages.Remove(node);
                }
            }
        }
    }
}
