/*
 * Draws a scenario by owning a fixed, ordered list of object drawers built once in the
 * constructor, forwarding their redraw requests through NeedsRedrawing and fanning scenario,
 * filter, view and display-option events out to each of them. Handlers are attached by Connect at
 * construction and again whenever the scenario reference reconnects, and removed by Disconnect
 * before a scenario is swapped out or on dispose, so the two must stay paired or handlers would be
 * attached twice. Draw first fixes the view datum from the first drawer that offers one, then lets
 * every drawer draw in list order and raises SceneDrawn. A few drawers are also held in typed
 * fields so entity lookups and mesh counts reach them without searching the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Logic;
using MineSched.Util;
using System.ComponentModel;
using MineSched.Logic.Development;
using MineSched.Maths;

namespace MineSched.Graphics
{
    public class ScenarioScene : IDisposable
    {
        /// <summary>
        /// Raised whenever any drawer raises its own NeedsRedrawing; Dispose drops every
        /// subscriber.
        /// </summary>
        public event Action NeedsRedrawing;
        
        /// <summary>
        /// Occurs whenever a redraw request have been completed.
        /// </summary>
        public event Action SceneDrawn;

        /// <summary>
        /// Shared with every drawer; it supplies the scenario, setups and view that each handler
        /// reads.
        /// </summary>
        private readonly ICanvasView canvasView;
        
        /// <summary>
        /// Typed handles on drawers that also sit in the drawers list; they are assigned inside the
        /// array initializer in CreateDrawers and set to null in Dispose.
        /// </summary>
        private HeadingsDrawer headingsDrawer;

        private LocationDrawer locationDrawer;
        
        private SequencedPolygonsDrawer graphicalSequencingDrawer;

        private WallOutlinesDrawer headingWallsDrawer;
        private WallSolidsDrawer headingSolidsDrawer;

        /// <summary>
        /// List order is the order in which drawers draw, receive events and are asked for a datum.
        /// </summary>
        private readonly List<ObjectDrawer> drawers = new List<ObjectDrawer>();

        /// <summary>
        /// Null means no datum has been applied yet; UpdateDatum only searches while it is null,
        /// and Disconnect resets it so a newly connected scenario gets its own datum.
        /// </summary>
        private Vector3? lastDatum = null;

        public ScenarioScene (ICanvasView canvasView, IResourceAllocationImageCache resourceAllocationImageCache)
        {
            this.canvasView = canvasView;

            CreateDrawers(resourceAllocationImageCache);

            // These two subscriptions live for the whole life of the scene and are not removed in
            // Dispose; they re-run Connect and Disconnect around each scenario swap.
            this.canvasView.ScenarioReference.ConnectScenario += (s, e) => Connect();
            this.canvasView.ScenarioReference.DisconnectingScenario += (s, e) => Disconnect();

            // Connect reads canvasView.Scenario members directly, so a scenario must already be
            // attached when the scene is constructed.
            Connect();
        }

        private void Connect()
        {
            canvasView.DevelopmentSetup.DisplayOptions.DisplayOptionsChanged += DisplayOptionsChanged;
            canvasView.DevelopmentSetup.Design.HeadingPropertiesChanged += DesignOnHeadingPropertiesChanged;
            canvasView.FilteredScheduleSetup.FilterChanged += FilteredScheduleSetup_FilterChanged;
            canvasView.View.VisibleSceneChanged += ViewVisibleSceneChanged;
            canvasView.DevelopmentSetup.Design.Profiles.ListChanged += Profiles_ListChanged;
            // Both lists share one handler, because any change to either only requires heading
            // parameters to be reset in every drawer.
            canvasView.Scenario.ScheduleDefinition.GeologicalModels.ListChanged += DisplayedParameterDependency_ListChanged;
            canvasView.Scenario.ScheduleDefinition.UserDefinedParameters.ListChanged += DisplayedParameterDependency_ListChanged;
        }

        private void Disconnect()
        {
            canvasView.DevelopmentSetup.DisplayOptions.DisplayOptionsChanged -= DisplayOptionsChanged;
            canvasView.DevelopmentSetup.Design.HeadingPropertiesChanged -= DesignOnHeadingPropertiesChanged;
            canvasView.FilteredScheduleSetup.FilterChanged -= FilteredScheduleSetup_FilterChanged;
            canvasView.View.VisibleSceneChanged -= ViewVisibleSceneChanged;
            canvasView.DevelopmentSetup.Design.Profiles.ListChanged -= Profiles_ListChanged;
            canvasView.Scenario.ScheduleDefinition.GeologicalModels.ListChanged -= DisplayedParameterDependency_ListChanged;
            canvasView.Scenario.ScheduleDefinition.UserDefinedParameters.ListChanged -= DisplayedParameterDependency_ListChanged;
            lastDatum = null;
        }


        public ICanvasView Canvas { get { return canvasView; } }

        private void CreateDrawers(IResourceAllocationImageCache resourceAllocationImageCache)
        {
            // Every drawer gets the same canvas plus its own layer name; the order here sets draw
            // order and datum search order.
            drawers.AddRange(new ObjectDrawer[] 
            {
                new HaulRoutesDrawer(canvasView, "haulroutes"),
                new HaulLineDrawer(canvasView, "haullines"),
                new HaulageResultsDrawer(canvasView, "haulageresults"),
                headingsDrawer = new HeadingsDrawer(canvasView, "centrelines"),
                new HeadingSummaryDrawer (canvasView, "headingsummaries"),
                new LocationSummaryDrawer(canvasView, "locationsummaries"),
                new HeadingParameterDrawer(canvasView, "parameterschanges"),
                new StartPointsDrawer(canvasView, "startpoints"),
                new TrackingDatesDrawer(canvasView, "trackingdates"),
                new ConnectionsDrawer(canvasView, "corrections"),
                new SequencesDrawer(canvasView, "manualsequences"),
                new ResourcesDrawer(canvasView, "resources", resourceAllocationImageCache),
                new ProductionResourcesDrawer(canvasView, "productionresources", resourceAllocationImageCache),
                new DTMDrawer(canvasView, "dtms"),
                locationDrawer = new LocationDrawer(canvasView, "locations"),
                new ResourceRateChangesDrawer(canvasView, "resourceratechanges"),
                headingWallsDrawer = new WallOutlinesDrawer(canvasView, "outlines"),
                headingSolidsDrawer = new WallSolidsDrawer(canvasView, "solids"),
                graphicalSequencingDrawer = new SequencedPolygonsDrawer(canvasView, "sequencedpolygons")
            }); ;

            // Each drawer's redraw request is forwarded through OnNeedsRedrawing to this scene's
            // NeedsRedrawing.
            drawers.ForEach(d => d.NeedsRedrawing += OnNeedsRedrawing);
        }


        public HeadingsDrawer HeadingsDrawer
        {
            get { return this.headingsDrawer; }
        }

        
        public SequencedPolygonsDrawer GraphicalSequencingDrawer
        {
            get { return this.graphicalSequencingDrawer; }
        }

        public int EstimatedMeshCount
        {
            // Only the solids and location drawers count; for example 120 solid meshes and 30
            // location meshes give 150.
            get { return headingSolidsDrawer.EstimatedMeshCount + locationDrawer.EstimatedMeshCount; }
        }

        private void OnNeedsRedrawing()
        {
            if (NeedsRedrawing != null) NeedsRedrawing();
        }

        private void OnSceneDrawn()
        {
            if (this.SceneDrawn != null)
            {
                this.SceneDrawn();
            }
        }

        /// <summary>
        /// SceneDrawn is raised even though nothing was drawn, so listeners also learn that the
        /// graphics were emptied.
        /// </summary>
        public void ClearGraphics()
        {
            drawers.ForEach(d => d.ClearGraphics());

            OnSceneDrawn();
        }


        public void Dispose()
        {
            // Unsubscribing walks the scenario's lists, so it is only attempted while a scenario
            // is attached; drawers are disposed and the list cleared in either case.
            if (this.canvasView.Scenario != null)
            {
                Disconnect();

                drawers.ForEach(d => d.Disconnect());
            }

            drawers.ForEach(d => d.Dispose());
            drawers.Clear();

            NeedsRedrawing = null;

            this.headingsDrawer = null;
            this.locationDrawer = null;
            this.headingWallsDrawer = null;
            this.headingSolidsDrawer = null;
            this.graphicalSequencingDrawer = null;
        }
        

        public void Draw()
        {
            // The datum is set on the view before any drawer adds entities.
            UpdateDatum();

            drawers.ForEach(d => d.Draw());

            OnSceneDrawn();
        }

        private void UpdateDatum()
        {
            // Drawers are asked in list order and the first non-null PreferredDatum is applied and
            // kept, so later draws skip the search; if all return null the search runs again on
            // the next Draw. A drawer whose property throws is logged and skipped, and the search
            // moves on.
            if (lastDatum == null)
            {
                // First pass to see if we have real datum chosen
                foreach (var drawer in drawers)
                {
                    try
                    {
                        lastDatum = drawer?.PreferredDatum;
                        if (lastDatum != null)
                        {
                            Canvas.View.SetDatum((Vector3)lastDatum);
                            break;
                        }
                    }
                    catch (Exception exception)
                    {
                        MSLog.Message("Error while finding datum from {0}: {1}", drawer.GetType().FullName, exception);
                    }
                }
            }

        }

        /// <summary>
        /// Collects a heading's entities from the centreline, solids and wall outline drawers, in
        /// that order.
        /// </summary>
        public IEnumerable<IGraphicsEntity> GetEntities(Heading heading)
        {
            var graphicsEntities = new List<IGraphicsEntity>();
            graphicsEntities.AddRange(headingsDrawer.GetItemEntities(heading));
            graphicsEntities.AddRange(headingSolidsDrawer.GetItemEntities(heading));
            graphicsEntities.AddRange(headingWallsDrawer.GetItemEntities(heading));

            return graphicsEntities;
        }

        public IEnumerable<IGraphicsEntity> GetEntities(LocationDefinition location)
        {
            return locationDrawer.GetItemEntities(location);
        }

        private void DesignOnHeadingPropertiesChanged(object sender, Heading[] headings)
        {
            // The drawer that raised the change, when the sender is one, is excluded from the
            // notification.
            var otherDrawers = this.drawers.Except(sender as ObjectDrawer).ToList();
            otherDrawers.ForEach(m => m.OnHeadingPropertiesChanged(headings));
        }

        private void FilteredScheduleSetup_FilterChanged(object sender, EventArgs eventArgs)
        {
            drawers.ForEach(m => m.OnFilteredScheduleSetupChanged());
            // The display menu is refreshed after all drawers have reacted to the new filter.
            Canvas.UpdateDisplayMenuItems();
        }

        private void ViewVisibleSceneChanged(object sender, EventArgs eventArgs)
        {
            drawers.ForEach(m => m.OnVisibleSceneChanged());
        }

        private void DisplayOptionsChanged(object sender, DisplayOptionsChangedArgs e)
        {
            // Only these three change types are handled; any other change type is ignored.
            switch (e.Change)
            {
                case DisplayOptionsChangedArgs.ChangeType.DisplayOption:
                    drawers.ForEach(m => m.OnDisplayOptionChanged(e.DisplayOption));
                    break;

                case DisplayOptionsChangedArgs.ChangeType.Names:
                case DisplayOptionsChangedArgs.ChangeType.Tool_tips:
                    drawers.ForEach(m => m.OnDisplayOptionParametersChanged());
                    break;

            }
        }

        private void Profiles_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A reload is needed on an add, or on a delete only while
            // DevelopmentHelper.LastReferencedDeletedProfile is set. Otherwise a property named
            // filename (any case) forces it, and any other property forces it only when the
            // profile is referenced by parameter rows and the property is not exactly Name;
            // renaming a linked profile therefore reloads nothing, but changing another of its
            // properties does.
            bool requireUpdate = e.ListChangedType == ListChangedType.ItemAdded ||
                (e.ListChangedType == ListChangedType.ItemDeleted && DevelopmentHelper.LastReferencedDeletedProfile != null);
            if (e.PropertyDescriptor != null && e.PropertyDescriptor.Name.ToLower().Equals("filename"))
            {
                // This is a property we use so re-applying geological model values is required.
                requireUpdate = true;
            }
            if (!requireUpdate && e.PropertyDescriptor != null)
            {
                var design = this.canvasView.DevelopmentSetup.Design;
                // For a property change NewIndex is the position of the changed profile in the
                // list.
                var profile = design.Profiles[e.NewIndex];
                bool isLinked = profile != null && DevelopmentHelper.GetParameterRowsReferencingProfile(design, profile).Any();
                requireUpdate = isLinked && !e.PropertyDescriptor.Name.Equals("Name");
            }
            if (requireUpdate)
            {
                // Reload all profile points so the linked parameter values are re-applied
                DevelopmentHelper.ReloadAllProfilePoints(Canvas.Scenario);
                drawers.ForEach(m => m.OnHeadingParametersReset());
            }
        }

        private void DisplayedParameterDependency_ListChanged(object sender, EventArgs e)
        {
            // Any change of any kind to these lists resets heading parameters in every drawer.
            drawers.ForEach(m => m.OnHeadingParametersReset());
        }
    }

}
