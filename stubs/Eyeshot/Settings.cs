// Stand-in for the Eyeshot renderer: the viewport's settings, enums and the objects it keeps
// besides entities (blocks, layers, materials).
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace devDept.Eyeshot
{
    public enum cameraProjectionType
    {
        Perspective,
        Orthographic,
        Parallel = Orthographic
    }

    public enum viewType
    {
        Top,
        Bottom,
        Front,
        Back,
        Left,
        Right
    }

    public enum viewportWaitCursorType
    {
        None
    }

    public enum viewportDisplayType
    {
        Rendered
    }

    public enum viewportActionType
    {
        None
    }

    public enum rotationStyleType
    {
        Turntable
    }

    public enum pickBoxSizeType
    {
        Small
    }

    public enum meshNatureType
    {
        SmoothPlain,
        Wireframe
    }

    public enum meshEdgeStyleType
    {
        None,
        Visible,
        OnlyEdges
    }

    public enum meshNormalAveragingType
    {
        Averaged
    }

    public enum colorMethodType
    {
        byEntity,
        byParent
    }

    /// <summary>Glyph data of a font, handed to entity drawing; the stand-in draws text with GDI+ and keeps none.</summary>
    public class CharData
    {
    }

    public class Material
    {
        public Material(Color diffuse)
        {
            Diffuse = diffuse;
        }

        public Color Diffuse { get; set; }
    }

    /// <summary>Named entities that block references place.</summary>
    public class Block : IDisposable
    {
        public Block(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<Entity> Entities { get; } = new List<Entity>();

        public void Dispose()
        {
            Entities.Clear();
        }
    }

    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class Shadow : IDisposable
    {
        public bool Visible { get; set; }

        public void Dispose()
        {
        }
    }

    public class Background
    {
        public Color TopColor { get; set; } = Color.FromArgb(220, 228, 240);
        public Color BottomColor { get; set; } = Color.White;
    }

    public class GridSettings
    {
        public bool AutoSize { get; set; }
        public double Step { get; set; } = 10;
        public bool Visible { get; set; }
    }

    public class RotateSettings
    {
        public rotationStyleType RotationStyle { get; set; }
    }

    public class OriginSymbol
    {
        public bool Visible { get; set; }
    }

    public class CoordinateSystemIcon
    {
        public Color ArrowColorX { get; set; }
        public Color ArrowColorY { get; set; }
        public Color ArrowColorZ { get; set; }
    }

    public class EntityList : List<Entity>
    {
        public void Add(Entity entity, int layerIndex)
        {
            entity.LayerIndex = layerIndex;
            Add(entity);
        }

        /// <summary>Rebuilds the entities' drawing data; the stand-in builds it on each paint.</summary>
        public void Regen()
        {
        }

        public void UpdateBoundingBox()
        {
            foreach (var entity in this)
                entity.UpdateBoundingBox();
        }
    }

    public class LabelList : List<Label>
    {
    }

    public class BlockList : List<Block>
    {
    }

    public class LayerList : List<Layer>
    {
        public void Remove(int index)
        {
            RemoveAt(index);
        }

        public void Remove(string name)
        {
            RemoveAll(layer => layer.Name == name);
        }
    }
}
