/*
 * Draws the development design's headings, ordered by name, using the filtered schedule's heading
 * visibility lookup as the element lookup. When heading properties change, only the affected
 * headings are flagged for redrawing.
 */
using System.Collections.Generic;
using System.Drawing;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
namespace MineSched.Graphics
{
    public class FilteredHeadingsDrawer : TypedObjectDrawer<Heading>
    {
        protected FilteredHeadingsDrawer(ICanvasView canvas, string layer)
            : base(canvas, layer)
        {
            // Unlike the other drawers, this one connects inside its own constructor without
            // passing a list.
            Connect();
        }

        protected override IEnumerable<Heading> AllElements
        {
            get { return Canvas.DevelopmentSetup.Design.HeadingsSortedByName; }
        }

        protected override IDictionary<Heading, bool> CreateAllElementsLookup()
        {
            return Canvas.FilteredScheduleSetup.HeadingsCache.VisibilityLookup;
        }

        public override void OnHeadingPropertiesChanged(Heading[] headings)
        {
            SetNeedsRedrawing(headings);
        }
    }
}
