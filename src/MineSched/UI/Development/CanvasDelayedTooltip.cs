/*
 * Supplies tooltips for entities on the 3D canvas, using the schedule given at construction. One
 * override filters which entities qualify, and the other fills the tooltip through
 * ScheduleItemTooltips.
 */
using System.Drawing;
using DevExpress.Utils;
using MineSched.Graphics3D;
using MineSched.Model;
using MineSched.UI.Production;
using MineSched.UI.Visualisation.Tooltips;

namespace MineSched.UI.Development {
    /// <summary>
    /// 3D canvas tooltip for schedule items.  
    /// </summary>
    public class CanvasDelayedTooltip : DelayedTooltip {
        readonly ScheduleDefinition schedule;

        public CanvasDelayedTooltip(IGraphics3D view, Point point, ScheduleDefinition schedule) : base(view, point) {
            this.schedule = schedule;
        }

        protected override bool ResolveTooltip(ToolTipControlInfo result, IGraphicsEntity element) {
            // Locations get their info without the name appended; all other data types get the
            // name appended.
            bool appendName = !(element.Data is LocationDefinition);
            return ScheduleItemTooltips.GetObjectInfo(schedule, element.Data, result, appendName);
        }

        protected override bool CanShowTooltipForEntity(IGraphicsEntity entity) {
            var ds = entity.Data as SequencedObject;
            // Sequenced objects qualify only while Visible; data of any other type qualifies, but
            // entities with no data never do.
            bool showForSequencedObject = ds == null || ds.Visible;
            return entity.Data != null && showForSequencedObject;
        }
    }
}
