/*
 * Wraps a RectangleShape as a diagram decoration: the shape starts with a white fill, a white pen
 * and a dashed outline, and Bounds, FillColor and Style feed it. Only assigning Bounds asks the
 * owning diagram to repaint. Location and Size are read from Bounds.
 */
using System;
using MineSched.WinForms.Shapes;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Diagram.GDI {
    class Decoration : DiagramElement, IDecoration, IDisposable {
        PenStyle penStyle;
        public Decoration() {
            gdiShape = new RectangleShape();
            gdiShape.Color = Color.White;
            gdiShape.PenColor = Color.White;
            gdiShape.PenStyle = DashStyle.Dash;
        }
        ~Decoration() {
            Dispose();
        }
        RectD bounds;

        private MineSched.WinForms.Shapes.RectangleShape gdiShape;
        public MineSched.WinForms.Shapes.RectangleShape GDIShape {
            get { return gdiShape; }
        }

        public PointD Location {
            get {
                return bounds.Centre;
            }
            
        }

        public PointD Size {
            get {
                return bounds.Size;
            }
            
        }

        public RectD Bounds {
            get { return bounds; }
            set { bounds = value; Invalidate(); }
        }

        public DiagramNodeShape Shape {
            get;
            set;
        }

        public Color FillColor {
            get { return gdiShape.Color; }
            set { gdiShape.Color = value; }
        }
       
        public PenStyle Style {
            get { return penStyle; }
            set { 
                penStyle = value;
                // The pen's color and dash style are copied from the PenStyle when it is assigned.
                gdiShape.Pen.Color = penStyle.Color;
                gdiShape.Pen.DashStyle = ToStyle(penStyle.DashStyle);
            }
        }

        public override void Dispose() {
            // Clearing gdiShape lets Dispose run again, for example from the finalizer after an
            // explicit call, without disposing the shape twice. GDIShape returns null afterwards.
            if  (gdiShape != null) {
                gdiShape.Dispose();
                gdiShape = null;
            }
            base.Dispose();
        }
        static DashStyle ToStyle(DashStyles penStyles) {
            switch (penStyles) {
                case DashStyles.Dash:
                    return DashStyle.Dash;
                case DashStyles.Dot:
                    return DashStyle.Dot;

                case DashStyles.Solid:
                    return DashStyle.Solid;
                // Any DashStyles value other than Dash or Dot is drawn as a solid line.
                default:
                    return DashStyle.Solid;
            }
        }
    }
}
