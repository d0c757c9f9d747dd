/*
 * Draws each filtered mining location as a selectable DTM mesh with a name label. The colour comes
 * from the location's own ImageColor or the shared DTM definition's Colour1, with the shared
 * alpha. Location property edits map to a recolour, a full redraw or a label-only redraw. Edits to
 * the shared DTM definition cause either a redraw or a recolour of every item, followed by a
 * deferred repaint.
 */
using System;
using System.Linq;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Graphics3D;
using System.ComponentModel;
using System.Drawing;
using MineSched.Model.Development;

namespace MineSched.Graphics
{

    public class LocationDrawer : FilteredLocationsDrawer
    {
        public LocationDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            // Attaches to the schedule's location list so edits to locations reach
            // OnListItemChanged.
            this.Connect(this.Scenario.ScheduleDefinition.Locations);
        }

        /// <summary>
        /// Uses the first vertex of the first element's mesh, loading its DTM first if needed.
        /// Returns null when there are no elements or no cached mesh is found.
        /// </summary>
        public override Vector3? PreferredDatum
        {
            get
            {
                var dtm = this.AllElements.FirstOrDefault();
                if (dtm != null)
                {
                    if (dtm.DTM == null)
                        LocationHelper.LoadDTM(dtm, this.Scenario);
                    var dtmMesh = TriangleMeshCache.Get(dtm);
                    if (dtmMesh != null)
                        return dtmMesh.Points.FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Connect and Disconnect add and remove the same handler on the shared DTM definition, so
        /// they must be called in pairs.
        /// </summary>
        public override void Connect()
        {// call the base
            this.DevelopmentSetup.MiningLocationsDTMDefinition.PropertyChanged += MiningLocationsDTMDefinition_PropertyChanged;

            base.Connect();
        }

        public override void Disconnect()
        {// call the base
            this.DevelopmentSetup.MiningLocationsDTMDefinition.PropertyChanged -= MiningLocationsDTMDefinition_PropertyChanged;

            base.Disconnect();
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Locations]; }
        }

        /// <summary>
        /// Labels need both options: with locations hidden, names are hidden too.
        /// </summary>
        protected override bool IsLabelDisplayEnabled
        {
            get { return this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Locations] && this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.LocationNames]; }
        }

        /// <summary>
        /// Counts every location in the filtered setup, including inactive ones that BeforeDrawItem
        /// later skips; with no filtered setup it returns 0.
        /// </summary>
        public int EstimatedMeshCount
        {
            get
            {
                if (Canvas.FilteredScheduleSetup == null)
                    return 0;
                else
                    return Canvas.FilteredScheduleSetup.Locations.Count();
            }
        }

        /// <summary>Drawing font of all object's name label.</summary>
        public static readonly Font ObjectNameLabelFont = new Font("Tahoma", 8);

        /// <summary>Colour of all object's name label.</summary>
        public static readonly Color NameLabelColour = Color.Black;

        /// <summary>
        /// Appearance fields only need a recolour, while geometry and colour-mode fields rebuild
        /// the mesh and a rename only redraws the label. Any property not listed returns None.
        /// </summary>
        protected override ItemChangeResult OnListItemChanged(LocationDefinition item, PropertyDescriptor property)
        {
            switch (property.Name)
            {
                case "Active":
                case "ImageColor":
                case "Image":
                case "UseCustomImage":
                    return ItemChangeResult.Update;
                case "ColourMode":
                case "DTMFilePath":
                case "DTMObject":
                    return ItemChangeResult.Redraw;
                case "Name":
                    return ItemChangeResult.RedrawOnlyLabels;
            }
            return ItemChangeResult.None;
        }

        /// <summary>
        /// Short-circuits, so inactive locations never load a DTM; a failed load also skips the
        /// location.
        /// </summary>
        protected override bool BeforeDrawItem(LocationDefinition location)
        {
            return location.Active && LocationHelper.LoadDTM(location, this.Scenario);
        }

        /// <summary>
        /// Recolours the existing meshes in place instead of rebuilding them, and always reports
        /// success.
        /// </summary>
        protected override bool TryUpdateEntities(LocationDefinition item, GraphicsItems graphics)
        {
            this.ApplyColours(item);
            return true;
        }

        /// <summary>
        /// Copies the shared colour mode and transparency onto the location's DTM before building
        /// the entity, so the mesh is created with the current shared settings. Data links the
        /// entity back to its location; a null entity adds nothing.
        /// </summary>
        protected override void DrawEntities(LocationDefinition location, GraphicsItems graphics)
        {
            var dtmDef = DevelopmentSetup.MiningLocationsDTMDefinition;
            location.DTM.ColourMode = dtmDef.ColourMode;
            location.DTM.Transparency = dtmDef.Transparency;
            var entity = CanvasGraphicsHelper.CreateDTMEntity(this.View, location.DTM, this.EntityLayerName);
            if (entity != null)
            {
                entity.Data = location;
                entity.Selectable = true;
                graphics.AddEntity(entity);
                this.ApplyColours(location);
            }
        }

        /// <summary>
        /// Places the name at the triangle midpoint nearest the cached mesh's centre, and only when
        /// that point is visible.
        /// </summary>
        protected override void DrawLabels(LocationDefinition location, GraphicsItems graphics)
        {
            var dtm = TriangleMeshCache.Get(location);
            var point = CanvasGraphicsHelper.GetTriangleMidPointNearestToCentre(dtm);
            if (this.IsPointVisible(point))
            {
                var label = this.View.CreateLabel(point, location.Name, LocationDrawer.ObjectNameLabelFont, LocationDrawer.NameLabelColour, 0, this.EntityLayerName);
                graphics.AddLabel(label);
            }
        }

        /// <summary>
        /// Does nothing, and leaves the DTM colours unchanged, when the location has no entities.
        /// For example, alpha 128 with ImageColor red gives ARGB(128,255,0,0). Without an
        /// ImageColor, the shared Colour1 is used with the same alpha.
        /// </summary>
        private void ApplyColours(LocationDefinition locationDefinition)
        {
            var entities = this.GetItemEntities(locationDefinition);
            if (entities.Any())
            {
                var dtmDef = DevelopmentSetup.MiningLocationsDTMDefinition;
                var appearance =
                    new MeshAppearanceOptions(Color.FromArgb(dtmDef.Alpha, (locationDefinition.ImageColor ?? dtmDef.Colour1)));
                // The computed colours are also stored on the DTM itself, not just applied to the
                // drawn entities.
                locationDefinition.DTM.Colour1 = appearance.Color1;
                locationDefinition.DTM.Colour2 = appearance.Color2;
                foreach (var entity in entities)
                {
                    this.View.SetMeshEntityAppearance(entity, appearance);
                }
            }
        }

        /// <summary>
        /// ColourMode rebuilds every mesh, colour and transparency edits only recolour, and any
        /// other property marks nothing. A deferred repaint is requested in every case.
        /// </summary>
        private void MiningLocationsDTMDefinition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ColourMode")
            {
                MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
            }
            else if (e.PropertyName == "Colour1" || e.PropertyName == "Colour2" || e.PropertyName == "Transparency")
            {
                MarkAllItemsForUpdate();
            }
            View.UpdateCameraAndRepaintViewLater();
        }
    }

}
