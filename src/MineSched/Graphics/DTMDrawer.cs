/*
 * Draws one non-selectable mesh entity for each DTM definition in the development setup and
 * records each definition's load status while doing so. A Visible change, or an edit to Colour1 or
 * Transparency, updates the existing entities through TryUpdateEntities. Any other property change
 * rebuilds the entity. The first vertex of the first DTM's mesh is offered as the preferred datum.
 */
using System;
using System.Linq;
using MineSched.Model;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model.Development;

namespace MineSched.Graphics
{
    public class DTMDrawer : BindingListDrawer<DTMDefinition>
    {
        public DTMDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            this.Connect(this.Scenario.ScheduleDefinition.DevelopmentSetup.DTMDefinitions);
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return this.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.DTM]; }
        }

        public override MineSched.Maths.Vector3? PreferredDatum
        {
            // Only the first definition is consulted; the result is null when there are no DTMs or
            // the first has no cached mesh.
            get
            {
                DTMDefinition dtm = this.AllElements.FirstOrDefault();
                if (dtm != null)
                {
                    MineSched.Maths.TriangleMesh mesh = TriangleMeshCache.Get(dtm);
                    if (mesh != null)
                    {
                        return mesh.Points.FirstOrDefault();
                    }
                }

                return null;
            }
        }

        protected override bool GetItemVisibility(DTMDefinition item)
        {
            // An entity is shown only when the base drawer allows it and the definition's own
            // Visible flag is set.
            return base.GetItemVisibility(item) && item.Visible;
        }

        protected override ItemChangeResult OnListItemChanged(DTMDefinition item, System.ComponentModel.PropertyDescriptor property)
        {
            // A Visible change also schedules a visibility refresh. The Update cases reapply
            // appearance without rebuilding the mesh, and every other property triggers Redraw.
            switch (property.Name)
            {
                case "Visible":
                    this.SetRefreshEntityVisibilityNextDraw();
                    return ItemChangeResult.Update;
                case "Colour1":
                case "Transparency": return ItemChangeResult.Update;
                default: return ItemChangeResult.Redraw;
            }
        }

        protected override bool TryUpdateEntities(DTMDefinition dtm, GraphicsItems graphics)
        {
            this.ApplyDTMColoursToEntities(dtm, graphics);
            return true;
        }

        /// <summary>
        /// Sets Status to Loading, then to Ok once the mesh fetch returns, and to InvalidData if
        /// loading or entity creation throws. If CreateDTMEntity returns null because no mesh
        /// exists, setting Selectable throws and the catch records InvalidData. The status writes
        /// happen inside the DTM list's UpdateBlock.
        /// </summary>
        protected override void DrawEntities(DTMDefinition dtm, GraphicsItems graphics)
        {
            IGraphicsEntity entity;

            using (this.Scenario.ScheduleDefinition.DevelopmentSetup.DTMDefinitions.UpdateBlock(false))
            {
                dtm.Status = DTMDefinition.DtmFileStatus.Loading;
                try
                {
                    //The mesh should be cached anyway
                    TriangleMeshCache.Get(dtm);
                    dtm.Status = DTMDefinition.DtmFileStatus.Ok;

                    entity = this.View.CreateDTMEntity(dtm, this.EntityLayerName);
                    entity.Selectable = false;
                    graphics.AddEntity(entity);
                }
                catch (Exception)
                {
                    dtm.Status = DTMDefinition.DtmFileStatus.InvalidData;
                }
            }
        }

        /// <summary>
        /// Reapplies the GetAppearance result to every entity of the item, so colour edits take
        /// effect without recreating the mesh.
        /// </summary>
        private void ApplyDTMColoursToEntities(DTMDefinition dtm, GraphicsItems graphics)
        {
            MeshAppearanceOptions options = dtm.GetAppearance();

            foreach (IGraphicsEntity entity in graphics.Entities)
            {
                this.View.SetMeshEntityAppearance(entity, options);
            }
        }
    }
}
