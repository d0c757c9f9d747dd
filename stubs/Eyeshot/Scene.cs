// Stand-in for the Eyeshot renderer: what one paint, pick or bounding box gathers from the entities.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>A point (one vertex), line (two) or filled triangle (three) in viewport coordinates.</summary>
    internal sealed class Primitive
    {
        internal Entity Owner;
        internal Color Color;
        internal float Width;
        internal float[] Pattern;
        internal bool Filled;
        internal Point3D[] Points;
    }

    internal sealed class Scene
    {
        [System.ThreadStatic]
        internal static Scene Current;

        internal readonly Viewport View;
        /// <summary>The world length of a pixel at the camera target; 0 with no view (a bounding box), where screen-sized parts shrink to a point.</summary>
        private readonly float screenToWorld;
        internal readonly List<Primitive> Primitives = new List<Primitive>();
        internal Transformation Transform;
        internal Color? ParentColor;
        internal Color? RenderColor;
        private Entity owner;
        private readonly HashSet<Entity> rendered = new HashSet<Entity>();

        internal Scene(Viewport view)
        {
            View = view;
            if (view != null)
            {
                var camera = view.Camera;
                screenToWorld = (float)((camera.ProjectionMode == cameraProjectionType.Perspective ? camera.Distance : 1) / camera.Scale(Math.Max(view.Height, 1)));
            }
        }

        /// <summary>Draws the entity into this scene: a mesh is rendered (and outlined when its edges show).</summary>
        internal void Collect(Entity entity)
        {
            var previous = Current;
            var topLevel = owner == null;
            Current = this;
            if (topLevel)
            {
                owner = entity;
                rendered.Clear();
            }
            try
            {
                var mesh = entity as Mesh;
                if (mesh != null)
                {
                    mesh.Render(1, null, null);
                    RenderColor = null;
                    if (mesh.EdgeStyle == meshEdgeStyleType.Visible)
                        mesh.DrawEdges();
                }
                else
                {
                    entity.Draw(screenToWorld, null, null);
                }
            }
            finally
            {
                RenderColor = null;
                if (topLevel)
                    owner = null;
                Current = previous;
            }
        }

        /// <summary>False when the mesh was already rendered for the entity being drawn (a second pass adds nothing).</summary>
        internal bool FirstRender(Entity entity)
        {
            return rendered.Add(entity);
        }

        internal void Add(Entity source, Color color, float width, float[] pattern, bool filled, params Point3D[] points)
        {
            if (points.Any(p => p == null))
                return;
            if (Transform != null)
                points = points.Select(p => Transform * p).ToArray();
            Primitives.Add(new Primitive { Owner = owner ?? source, Color = color, Width = width, Pattern = pattern, Filled = filled, Points = points });
        }
    }
}
