/*
 * Holds a float rectangle together with one Pen and one SolidBrush, both white at start, for
 * drawing a shape with GDI+. Position and size live in four float fields, and Right and Bottom are
 * computed from them. The RectangleF and Rectangle properties build a new struct on each read.
 * Color, PenColor and PenStyle write straight through to the cached drawing objects, which Dispose
 * releases and clears.
 */
using System;
using System.Drawing;

namespace MineSched.WinForms.Shapes
{
    public class RectangleShape : IDisposable
    {
        private float _Left;
        private float _Top;
        private float _Width;
        private float _Height;
        /// <summary>
        /// Created once and handed out by the Pen and Brush properties, so callers draw with these
        /// same instances.
        /// </summary>
        private Pen cachedPen = new Pen(Color.White);
        private SolidBrush cachedBrush = new SolidBrush(Color.White);

        public RectangleShape()
        {
        }

        /// <summary>
        /// Runs the same release as Dispose; Dispose's null checks let it follow an earlier
        /// explicit call.
        /// </summary>
        ~RectangleShape()
        {
            Dispose();
        }

        public RectangleF RectangleF
        {
            get
            {
                return new RectangleF(Left, Top, Width, Height);
            }
        }

        public Rectangle Rectangle
        {
            get
            {
                // The int casts truncate toward zero: Left 10.7 gives 10 and Left -2.5 gives -2.
                return new Rectangle((int)Left, (int)Top, (int)Width, (int)Height);
            }
        }

        public Color Color
        {
            get
            {
                return this.cachedBrush.Color;
            }
            set
            {
                // After Dispose the brush is null, so the new color is dropped.
                if (this.cachedBrush != null)
                {
                    this.cachedBrush.Color = value;
                }
            }
        }

        public System.Drawing.Drawing2D.DashStyle PenStyle
        {
            get
            {
                return this.cachedPen.DashStyle;
            }
            set
            {
                if (this.cachedPen != null)
                {
                    this.cachedPen.DashStyle = value;
                }
            }
        }

        public Color PenColor
        {
            get
            {
                return this.cachedPen.Color;
            }
            set
            {
                if (this.cachedPen != null)
                {
                    this.cachedPen.Color = value;
                }
            }
        }

        public float Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }
        public float Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }
        public float Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }
        /// <summary>
        /// Not stored; setting it keeps Left fixed and changes Width instead.
        /// </summary>
        public float Right
        {
            get
            {
                return this.Left + Width;
            }
            set
            {
                // Example: with Left 10, setting Right to 25 gives Width 15; a value below Left
                // gives a negative Width, which is not clamped.
                Width = value - Left;
            }
        }
        public float Bottom
        {
            get
            {
                return Top + Height;
            }
            set
            {
                // Works like Right: with Top 5, setting Bottom to 3 gives Height -2.
                Height = value - Top;
            }
        }

        /// <summary>
        /// Returns the shared pen itself, not a copy, and null after Dispose.
        /// </summary>
        public Pen Pen
        {
            get
            {
                return this.cachedPen;
            }
        }
        public Brush Brush
        {
            get
            {
                return this.cachedBrush;
            }
        }

        /// <summary>
        /// Each assignment sets one independent field, so the order of the four has no effect on
        /// the result.
        /// </summary>
        internal void SetBounds(System.Drawing.RectangleF rectangleF)
        {
            this.Width = rectangleF.Width;
            this.Height = rectangleF.Height;
            this.Left = rectangleF.Left;
            this.Top = rectangleF.Top;
        }

        /// <summary>
        /// Each field is set to null after its object is disposed, so a later call, including the
        /// one from the finalizer, skips both objects.
        /// </summary>
        public void Dispose()
        {
            if (this.cachedPen != null)
            {
                this.cachedPen.Dispose();
                this.cachedPen = null;
            }
            if (this.cachedBrush != null)
            {
                this.cachedBrush.Dispose();
                this.cachedBrush = null;
            }
        }
    }
}
