// Stand-in for the Eyeshot renderer: the entities a viewport keeps. Drawing an entity hands its
// points, lines and triangles to the viewport's Scene, which projects and paints them with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Eyeshot.Triangulation;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum regenType
    {
        RegenOnly
    }

    public class Entity : IDisposable
    {
        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; }
        public colorMethodType LineTypeMethod { get; set; }
        public Material Material { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public bool Visible { get; set; } = true;
        public object EntityData { get; set; }
        public int LayerIndex { get; set; }
        public regenType RegenMode { get; set; }
        public Point3D BoxMin { get; private set; } = new Point3D();
        public Point3D BoxMax { get; private set; } = new Point3D();

        /// <summary>Hands the entity's points and lines to the scene being drawn.</summary>
        public virtual void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
        }

        public void UpdateBoundingBox()
        {
            var scene = new Scene(null);
            scene.Collect(this);
            var points = scene.Primitives.SelectMany(p => p.Points).ToList();
            if (points.Count == 0)
                return;
            BoxMin = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            BoxMax = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
        }

        public virtual void Dispose()
        {
        }

        /// <summary>The colour the entity is drawn in: the selection colour, its parent's or its own.</summary>
        internal Color DrawColor(Scene scene)
        {
            if (Selected && scene.View != null)
                return scene.View.SelectionColor;
            if ((ColorMethod == colorMethodType.byParent) && scene.ParentColor.HasValue)
                return scene.ParentColor.Value;
            return Color;
        }
    }

    public class Point : Entity
    {
        public Point(Point3D position, float size)
        {
            Position = position;
            Size = size;
        }

        public Point3D Position { get; set; }
        public float Size { get; set; }

        public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            var scene = Scene.Current;
            scene.Add(this, DrawColor(scene), Math.Max(Size, 1), null, false, Position);
        }
    }

    /// <summary>A polyline through its vertices.</summary>
    public class LinearPath : Entity
    {
        public LinearPath(Point3D[] vertices)
        {
            Vertices = vertices;
        }

        public Point3D[] Vertices { get; set; }

        /// <summary>Line width in pixels.</summary>
        public float LineWeight { get; set; } = 1;

        /// <summary>Dash and gap lengths in line widths; null draws a solid line.</summary>
        public float[] LinePattern { get; set; }

        public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            var scene = Scene.Current;
            var color = DrawColor(scene);
            for (int i = 0; i + 1 < Vertices.Length; i++)
                scene.Add(this, color, LineWeight, LinePattern, false, Vertices[i], Vertices[i + 1]);
        }

        /// <summary>The side walls swept by moving the path by (dx, dy, dz).</summary>
        public Mesh Extrude(double dx, double dy, double dz, double tolerance, meshNatureType nature)
        {
            var mesh = new Mesh(nature);
            var n = Vertices.Length;
            var delta = new Vector3D(dx, dy, dz);
            mesh.Vertices = Vertices.Concat(Vertices.Select(v => v + delta)).ToArray();
            var triangles = new List<IndexTriangle>();
            for (int i = 0; i + 1 < n; i++)
            {
                triangles.Add(new IndexTriangle(i, i + 1, n + i + 1));
                triangles.Add(new IndexTriangle(i, n + i + 1, n + i));
            }
            mesh.Triangles = triangles.ToArray();
            mesh.UpdateBoundingBox();
            return mesh;
        }
    }

    /// <summary>A triangle mesh: filled triangles when rendered, their outlines as edges.</summary>
    public class Mesh : Entity
    {
        public Mesh()
        {
        }

        /// <summary>Every nature of mesh is drawn alike.</summary>
        public Mesh(meshNatureType nature)
        {
        }

        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];
        public meshNormalAveragingType NormalAveragingMode { get; set; }
        public meshEdgeStyleType EdgeStyle { get; set; }

        /// <summary>Fills the triangles, in the vertex colours where the vertices carry them.</summary>
        public virtual void Render(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            var scene = Scene.Current;
            if (!scene.FirstRender(this))
                return;
            var color = scene.RenderColor ?? DrawColor(scene);
            foreach (var t in Triangles)
            {
                var a = Vertices[t.V1];
                var b = Vertices[t.V2];
                var c = Vertices[t.V3];
                var fill = color;
                if (!Selected && a is PointRGB && b is PointRGB && c is PointRGB)
                {
                    var rgb = new[] { (PointRGB)a, (PointRGB)b, (PointRGB)c };
                    fill = Color.FromArgb(color.A, (int)rgb.Average(p => p.R), (int)rgb.Average(p => p.G), (int)rgb.Average(p => p.B));
                }
                scene.Add(this, fill, 0, null, true, a, b, c);
            }
        }

        /// <summary>Outlines the triangles in a darker shade of the mesh colour.</summary>
        public virtual void DrawEdges()
        {
            var scene = Scene.Current;
            var color = DrawColor(scene);
            var edge = Color.FromArgb(color.A, color.R / 2, color.G / 2, color.B / 2);
            foreach (var t in Triangles)
            {
                scene.Add(this, edge, 1, null, false, Vertices[t.V1], Vertices[t.V2]);
                scene.Add(this, edge, 1, null, false, Vertices[t.V2], Vertices[t.V3]);
                scene.Add(this, edge, 1, null, false, Vertices[t.V3], Vertices[t.V1]);
            }
        }

        public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            DrawEdges();
        }

        public void Translate(double dx, double dy, double dz)
        {
            var delta = new Vector3D(dx, dy, dz);
            Vertices = Vertices.Select(v => v + delta).ToArray();
            UpdateBoundingBox();
        }

        public void FlipNormal()
        {
            foreach (var t in Triangles)
            {
                var v = t.V2;
                t.V2 = t.V3;
                t.V3 = v;
            }
        }

        /// <summary>Makes this mesh the face inside the points' outline in the XY plane (at Z = 0).</summary>
        public void MakeFace(Point3D[] outline, bool closed)
        {
            var points = outline.Select(p => new Point2D(p.X, p.Y)).ToList();
            if (closed && points.Count > 1 && points[0].DistanceTo(points[points.Count - 1]) == 0)
                points.RemoveAt(points.Count - 1);
            Vertices = points.Select(p => (Point3D)new Point3D(p.X, p.Y, 0)).ToArray();
            Triangles = Delaunay.TriangulatePolygon(points).ToArray();
            UpdateBoundingBox();
        }

        /// <summary>Makes this mesh a cylinder along +Z from the origin.</summary>
        public void MakeCylinder(double radius, double height, int slices)
        {
            MakeCone(radius, radius, height, slices);
        }

        /// <summary>Makes this mesh a cone along +Z from the origin, radius1 at the base and radius2 at the top.</summary>
        public void MakeCone(double radius1, double radius2, double height, int slices)
        {
            var vertices = new List<Point3D>();
            var triangles = new List<IndexTriangle>();
            for (int i = 0; i < slices; i++)
            {
                var angle = 2 * Math.PI * i / slices;
                vertices.Add(new Point3D(radius1 * Math.Cos(angle), radius1 * Math.Sin(angle), 0));
                vertices.Add(new Point3D(radius2 * Math.Cos(angle), radius2 * Math.Sin(angle), height));
            }
            vertices.Add(new Point3D(0, 0, 0));
            vertices.Add(new Point3D(0, 0, height));
            int bottom = 2 * slices, top = bottom + 1;
            for (int i = 0; i < slices; i++)
            {
                int b0 = 2 * i, t0 = b0 + 1, b1 = (2 * i + 2) % bottom, t1 = b1 + 1;
                triangles.Add(new IndexTriangle(b0, b1, t1));
                triangles.Add(new IndexTriangle(b0, t1, t0));
                triangles.Add(new IndexTriangle(bottom, b1, b0));
                triangles.Add(new IndexTriangle(top, t0, t1));
            }
            Vertices = vertices.ToArray();
            Triangles = triangles.ToArray();
            UpdateBoundingBox();
        }
    }

    /// <summary>An instance of a viewport block, placed by a transformation.</summary>
    public class BlockReference : Entity
    {
        public BlockReference(double x, double y, double z, string blockName, double sx, double sy, double sz, double rotationAngleInRadians)
            : this(new Point3D(x, y, z), blockName, sx, sy, sz, rotationAngleInRadians)
        {
        }

        public BlockReference(Point3D insertionPoint, string blockName, double sx, double sy, double sz, double rotationAngleInRadians)
            : this(new Translation(insertionPoint.X, insertionPoint.Y, insertionPoint.Z)
                   * new Rotation(rotationAngleInRadians, new Vector3D(0, 0, 1))
                   * new Transformation(new double[,] { { sx, 0, 0 }, { 0, sy, 0 }, { 0, 0, sz } }), blockName)
        {
        }

        public BlockReference(Transformation transformation, string blockName)
        {
            Transformation = transformation;
            BlockName = blockName;
        }

        protected BlockReference(BlockReference another)
            : this(another.Transformation, another.BlockName)
        {
            Color = another.Color;
            ColorMethod = another.ColorMethod;
            LineTypeMethod = another.LineTypeMethod;
            Material = another.Material;
        }

        /// <summary>Blocks are not saved by the stand-in; a deserialised reference places nothing.</summary>
        public BlockReference(SerializationInfo info, StreamingContext context)
            : this(new Translation(0, 0, 0), null)
        {
        }

        public Transformation Transformation { get; set; }
        public string BlockName { get; set; }

        /// <summary>Draws the block's entities moved by the transformation, in this reference's colour where they take it.</summary>
        public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            var scene = Scene.Current;
            var block = scene.View?.Blocks.FirstOrDefault(b => b.Name == BlockName);
            if (block == null)
                return;
            var oldTransform = scene.Transform;
            var oldParent = scene.ParentColor;
            scene.Transform = oldTransform == null ? Transformation : oldTransform * Transformation;
            scene.ParentColor = DrawColor(scene);
            foreach (var entity in block.Entities)
                scene.Collect(entity);
            scene.Transform = oldTransform;
            scene.ParentColor = oldParent;
        }
    }
}
