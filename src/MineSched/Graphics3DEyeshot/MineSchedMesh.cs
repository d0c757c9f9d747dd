/*
 * Extends an Eyeshot mesh with appearance options: highlighted edges, a vertical colour gradient
 * or a solid colour, each in a normal and a focused variant. SetMeshAppearance stores both
 * variants and applies the current one through UpdateMeshAppearance. The Focused setter re-applies
 * only when the value actually changes. Render adds a blended two-pass draw for translucent meshes
 * in fast-transparency mode, and DrawEdges turns on depth testing for selected meshes.
 */
using System.Linq;
using MineSched.Graphics3D;
using OpenGL;

namespace MineSched.Graphics3DEyeshot
{
    using System.Drawing;

    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;

    using Color = System.Drawing.Color;

    internal class MineSchedMesh : Mesh
    {
        /// <summary>
        /// Raw OpenGL enum values, passed straight to the gl calls below.
        /// </summary>
        private const int GL_FALSE = 0;

        private const int GL_CW = 2304;

        private const int GL_CCW = 2305;

        private const int GL_CULL_FACE = 2884;

        private const int GL_DEPTH_TEST = 2929;

        private const int GL_BLEND = 3042;

        public MineSchedMesh(bool fastTransparency)
            : base()
        {
            this.LastColor = Color.Empty;
            this.fastTransparency = fastTransparency;
        }

        public MineSchedMesh(meshNatureType meshNature, bool fastTransparency)
            : base(meshNature)
        {
            this.fastTransparency = fastTransparency;
        }

        internal Color LastColor { get; set; }

        internal bool AllowHotTracking { get; set; } = true;

        public bool UseFastTransparency => this.fastTransparency;

        private MeshAppearanceOptions normalAppearance;

        private MeshAppearanceOptions focusedAppearance;

        private bool focused;

        private readonly bool fastTransparency;

        public override void Render(float screenToWorld, float[] pattern, System.Collections.Generic.Dictionary<char, CharData> charDefs)
        {
            // Takes the blended path only when fast transparency is on, a material exists and the
            // opacity is below 255; otherwise it does a single plain render.
            if (UseFastTransparency && this.Material != null && this.normalAppearance.Opacity < 255)
            { 
                gl.Enable(GL_BLEND);

                // The colour stays opaque in UpdateMeshAppearance, so the opacity is applied here,
                // on the diffuse colour used for drawing.
                var c = Color.FromArgb(this.normalAppearance.Opacity, this.Material.Diffuse);

                Viewport.SetColorRendered(this, EyeshotEntityWrapper.GetEyeshotMaterial(c), this.Selected);

                // Remembers whether culling was already on, so that it is switched off afterwards
                // only if it was off to begin with.
                var isCulling = gl.IsEnabled(GL_CULL_FACE);
                if (isCulling == GL_FALSE)
                {
                    gl.Enable(GL_CULL_FACE);
                }

                // With culling on, each pass draws only the faces whose winding matches the
                // current front face. Blended faces are therefore drawn in two separate sets, one
                // set after the other.
                gl.FrontFace(GL_CW);
                base.Render(screenToWorld, pattern, charDefs);

                gl.FrontFace(GL_CCW);
                base.Render(screenToWorld, pattern, charDefs);

                if (isCulling == GL_FALSE)
                {
                    gl.Disable(GL_CULL_FACE);
                }

                gl.Disable(GL_BLEND);
            }
            else
            {
                base.Render(screenToWorld, pattern, charDefs);
            }
        }

        public override void DrawEdges()
        {
            // Depth testing is enabled only for a selected mesh whose edges are visible, and it is
            // disabled again after drawing.
            bool depthTest = this.Selected && this.EdgeStyle == meshEdgeStyleType.Visible;
            if (depthTest) gl.Enable(GL_DEPTH_TEST);

            base.DrawEdges();

            if (depthTest) gl.Disable(GL_DEPTH_TEST);
        }

        public bool Focused
        {
            get => this.focused;
            set
            {
                if (this.focused != value)
                {
                    this.focused = value;
                    UpdateMeshAppearance();
                }
            }
        }

        public void SetMeshAppearance(MeshAppearanceOptions options)
        {
            this.normalAppearance = options;
            // The focused variant is derived from the options once, here, and not each time focus
            // changes.
            this.focusedAppearance = options.MakeFocusedAppearance();
            UpdateMeshAppearance();
        }

        private void UpdateMeshAppearance()
        {
            this.ColorMethod = colorMethodType.byEntity;

            var appearance = this.focused ? this.focusedAppearance : this.normalAppearance;

            var showEdges = (appearance.Style & MeshAppearanceOptions.MeshStyle.HighlightEdges) != 0;
            this.EdgeStyle = showEdges ? meshEdgeStyleType.Visible : meshEdgeStyleType.None;
            var colorByHeight = (appearance.Style & MeshAppearanceOptions.MeshStyle.VerticalGradient) != 0;
            if (colorByHeight)
            {
                var deltaZ = this.BoxMax.Z - this.BoxMin.Z;
                var c1 = appearance.Color1;
                var c2 = appearance.Color2;
                // Apply coloring to vertices.
                foreach (var pos in this.Vertices.OfType<PointRGB>())
                {
                    // Here 0 is the bottom of the bounding box, which gives Color2, and 1 is the
                    // top, which gives Color1. With Color2.R=0 and Color1.R=200, a vertex at
                    // mid-height has relativeZ 0.5, which gives r=100.
                    var relativeZ = (pos.Z - this.BoxMin.Z) / deltaZ;
                    var r = c2.R + (c1.R - c2.R) * relativeZ;
                    var g = c2.G + (c1.G - c2.G) * relativeZ;
                    var b = c2.B + (c1.B - c2.B) * relativeZ;
                    pos.R = (byte)r;
                    pos.G = (byte)g;
                    pos.B = (byte)b;
                }
            }
            else
            {
                var uniformColor = (appearance.Style & MeshAppearanceOptions.MeshStyle.Solid) != 0;
                if (uniformColor)
                {
                    if (UseFastTransparency)
                    {
                        // Alpha is forced to 255 here, because Render applies the transparency
                        // through blending.
                        this.Color = Color.FromArgb(255, appearance.Color1);
                    }
                    else
                    {
                        this.Color = appearance.Color1;
                    }

                    this.Material = EyeshotEntityWrapper.GetEyeshotMaterial(this.Color);
                }
            }

            // Records the first colour applied and keeps it after later appearance changes.
            if (this.LastColor.IsEmpty)
            {
                this.LastColor = this.Color;
            }
        }
    }
}
