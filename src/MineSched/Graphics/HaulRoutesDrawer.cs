/*
 * Points a typed-object drawer at the development design's haul routes as its element set. Its
 * draw step is overridden to draw nothing.
 */
using MineSched.Model.Haulage;
using System.Collections.Generic;

namespace MineSched.Graphics
{
    public class HaulRoutesDrawer : TypedObjectDrawer<HaulRoute>
    {
        public HaulRoutesDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
        }

        protected override IEnumerable<HaulRoute> AllElements
        {
            get { return Canvas.DevelopmentSetup.Design.HaulRoutes; }
        }

        protected override void DoDraw()
        {
        }
    }
}
