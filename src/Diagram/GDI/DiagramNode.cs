/*
 * A diagram node drawn with a square RectangleShape whose side is Size (80 by default), carrying
 * text, an image, a location and a parent/child tree. Optional getter and setter delegates tie
 * text, image and location to outside data. GetFromBindings pulls the bound values into the
 * fields, and the Location setter passes each new value to its bound setter. ScaledImage builds a
 * thumbnail on first read and caches it: 48 px for child nodes and 128 px for top-level nodes,
 * rebuilt when the source image or the size changes. Dispose frees the thumbnail and the shape
 * before detaching the user object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.WinForms.Shapes;
using MineSched.WinForms;
using System.Drawing;
using MineSched.WinForms.Animation;
namespace Diagram.GDI {
    class DiagramNode : DiagramElement, IDiagramNode {
        public MineSched.WinForms.Shapes.RectangleShape GDIShape;
        PointD _Location;
        public Animator PortsAnimator;
        public bool PortsVisible { get; set; }
        public Color PortsColor { get; set; }
        double _Size;
        /// <summary>
        /// Half the average side length; for the default 80×80 shape this is 0.25 × 160 = 40.
        /// </summary>
        public float Radius { // derived from shape, not visa-versa
            get { return .25f * (GDIShape.Width + GDIShape.Height); }
        }
        Color _SelectedColor;
        Color _HighlightedColor;
        public Color SelectedColor {
            get { return _SelectedColor; }
            set { _SelectedColor = value; }
        }
        public Color HighlightedColor {
            get { return _HighlightedColor; }
            set { _HighlightedColor = value; }
        }
        Func<string> TextGetter;
        Action<string> TextSetter;
        Func<Image> ImageGetter;
        Action<Image> ImageSetter;
        Func<PointD> LocationGetter;
        Action<PointD> LocationSetter;

        string _Text;
        DiagramNodeShape _Shape;
        Image _Image;
        public DiagramNode() {
            _Location = new PointD(0, 0);
             _Size = 80;
            GDIShape = new RectangleShape();
            // _Size was just set, so the shape starts at 80×80.
            GDIShape.Width = (float)Size;
            GDIShape.Height = (float)Size;
            GDIShape.Color = Color.White;
            GDIShape.PenColor = Color.White;
        }
        List<DiagramNode> _Children = new List<DiagramNode>();
        public List<DiagramNode> Children { get { return _Children;} }
        public PointD Location{
            get { return _Location; }
            set {
                // The bound setter is called before the field is stored.
                if (LocationSetter != null) {
                    LocationSetter(value);
                }
                _Location = value;

                // Only top-level nodes trigger a repaint when moved; moving a child calls no
                // Invalidate.
                if (Parent == null)
                    Invalidate();
            }
        }

        public double Size {
            get { return _Size; }
            set { 
                _Size = value;
                // Keeps the shape square, e.g. Size 100 gives 100×100 and a Radius of 50. Changing
                // Size does not repaint.
                GDIShape.Width = (float) Size;
                GDIShape.Height = (float) Size;
            }
        }
        public string Text {
            get { return _Text; }
            set { 
                _Text = value;
                Invalidate();
            }
        }
        #region Shape/Color/etc

        public Color Color {
            get { return GDIShape.Color;}
        }
        public DiagramNodeShape Shape {
            get { return _Shape; }
            set {
                _Shape = value;
                GDIShape.Color = Color;
            }
        }
        public Image Image {
            get { return _Image; }
            set { 
                _Image = value;
            }
        }
        public Image LastSourceImage {
            get { return _LastSourceImage; }
            set { _LastSourceImage = value; }
        }
        Image _LastSourceImage;
        /// <summary>
        /// -1 matches no real size, so the first ScaledImage read always builds a thumbnail, even
        /// when Image is null.
        /// </summary>
        int _LastScaledSize = -1;
        /// <summary>
        /// Overwritten on every UpdateScaledImage call before it is used.
        /// </summary>
        int _ScaledSize = 256;
        Image _ScaledImage;
        public Image ScaledImage { 
            get {
                UpdateScaledImage();
                return _ScaledImage;
            }
        }
        private void UpdateScaledImage() {

            var image = Image;
            // The thumbnail size follows whether the node has a parent.
            if (Parent != null) {
                _ScaledSize = 48;
            } else {
                _ScaledSize = 128;
            }
            // The image is compared by reference, so editing the same Image object in place is not
            // detected. Reparenting a top-level node switches 128 to 48 and forces a rebuild on
            // the next read.
            if (!object.ReferenceEquals(_LastSourceImage, image) || _LastScaledSize != _ScaledSize) {
                // The previous thumbnail is disposed, so references to an older ScaledImage become
                // invalid once a read rebuilds it.
                if (_ScaledImage != null) _ScaledImage.Dispose();

                _ScaledImage = GraphicsHelper.CreateScaledImage(image, _ScaledSize, _ScaledSize, false);
                _LastSourceImage = image;
                _LastScaledSize = _ScaledSize;
            }


        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public IDiagramNode Parent {
            get { return _Parent; }
            // Keeps both sides of the tree consistent, but only parents that are DiagramNode get a
            // Children entry. Reassigning the same parent removes the node and adds it back at the
            // end of the list. Assigning null makes the node top-level.
            set { 
            // remove from old parent
                DiagramNode dp = _Parent as DiagramNode;
                if (dp != null) {
                    dp.Children.Remove(this);
                }
                _Parent = value;
                dp = _Parent as DiagramNode;
                if (dp != null) {
                    dp.Children.Add(this);
                }
            }
        }
        #endregion
        /// <summary>
        /// Only stores the delegates; the getter is read when GetFromBindings runs.
        /// </summary>
        public void BindText(Func<string> getter, Action<string> setter) {
            TextGetter = getter;
            TextSetter = setter;
        }


        public void BindImage(Func<Image> getter, Action<Image> setter) {
            ImageGetter = getter;
            ImageSetter = setter;
        }
        public void BindLocation(Func<PointD> getter, Action<PointD> setter) {
            LocationGetter = getter;
            LocationSetter = setter;
        }

        #region IDisposable Members

        public override void Dispose() {
            // Clearing each field lets Dispose run again from the finalizer without disposing
            // anything twice.
            if (_ScaledImage != null) {
                _ScaledImage.Dispose();
                _ScaledImage = null;
            }
            if (GDIShape != null) {
                GDIShape.Dispose();
                GDIShape = null;
            }
            base.Dispose();
        }
        ~DiagramNode() {
            Dispose();
        }


        #endregion

        IDiagramNode _Parent;

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so it neither calls LocationSetter
        /// nor repaints. Values without a getter are left unchanged.
        /// </summary>
        internal void GetFromBindings() {
            if (TextGetter != null) _Text = TextGetter();
            if (ImageGetter != null) _Image = ImageGetter();
            if (LocationGetter != null) _Location = LocationGetter();
            

        }
    }
}
