/*
 * Draws the locations that have graphics, using the filtered schedule's location visibility lookup
 * as its element lookup.
 */
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.Graphics
{
    public class FilteredLocationsDrawer : BindingListDrawer<LocationDefinition>
    {
        protected FilteredLocationsDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {
        }

        protected override IEnumerable<LocationDefinition> AllElements
        {
            get { return Canvas.Scenario.ScheduleDefinition.LocationsWithGraphics; }
        }

        protected override IDictionary<LocationDefinition, bool> CreateAllElementsLookup()
        {
            return Canvas.FilteredScheduleSetup.LocationsCache.VisibilityLookup;
        }
    }
}
