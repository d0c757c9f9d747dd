/*
 * Renders each haul line of the schedule definition as a selectable polyline, with its name as a
 * label at the halfway point. Line colour depends on whether the entity is selectable. Line
 * thickness depends on whether the canvas currently selects it. A selection change marks every
 * item for update. TryUpdateEntities restyles existing entities in place, and DrawEntities creates
 * them and then applies the same styling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;
namespace MineSched.Graphics
{
    public class HaulLineDrawer : BindingListDrawer<HaulLine>
    {
        public HaulLineDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {
            // The selection handler is attached before connecting, and Disconnect detaches it
            // again before the base teardown.
            Canvas.Selection.SelectionChanged += OnSelectionChanged;

            Connect(Scenario.ScheduleDefinition.HaulLines);
        }

        public override void Disconnect()
        {
            Canvas.Selection.SelectionChanged -= OnSelectionChanged;

            base.Disconnect();
        }

        protected override bool IsLabelDisplayEnabled
        {
            get { return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HaulLineNames]; }
        }
        protected override bool IsEntityDisplayEnabled
        {
            get { return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HaulLines]; }
        }

        protected override IEnumerable<HaulLine> AllElements
        {
            get { return Scenario.ScheduleDefinition.HaulLines; }
        }

        public override Vector3? PreferredDatum
        {
            get
            {
                var allElements = AllElements.ToArray();
                if (allElements.Any() && allElements.First().Points.Any())
                {
                    // The first haul line is used only when it has points, like the result
                    // drawer's null check.
                    var haulLinePoint = allElements.First().Points.First();
                    return haulLinePoint.ToVector3();
                }

                return null;
            }
        }

        protected override void DrawLabels(HaulLine haulLine, GraphicsItems graphics)
        {
            var pointsArray = new PointsArray(haulLine.Points.ToVectors().ToArray());
            // The label sits at half the line's Length, measured along the polyline. For a
            // 200-unit line, it goes at 100 units from the first point.
            var middlePoint = DistanceHelpers.GetPointAlong(pointsArray, haulLine.Length / 2);
            var label = View.CreateLabel(middlePoint,
                                         haulLine.Name, DrawingConstants.ObjectNameLabelFont,
                                         DrawingConstants.NameLabelColour, 0, EntityLayerName);
            graphics.AddLabel(label);
        }

        private void UpdateLineEntities(GraphicsItems graphics)
        {
            var lineEntities = graphics.Entities.OfType<IGraphicsLineEntity>();
            UpdateHaulLineSelectability(lineEntities);
        }

        protected override bool TryUpdateEntities(HaulLine haulLine, GraphicsItems graphics)
        {
            // Styling is reapplied to the existing entities without rebuilding them, and true
            // reports that the update succeeded.
            this.UpdateLineEntities(graphics);
            return true;
        }

        protected override void DrawEntities(HaulLine haulLine, GraphicsItems graphics)
        {
                // Data links the entity back to its haul line, so a picked entity can be resolved
                // to the model object.
                var polyLine = View.CreatePolyLineEntity(haulLine.Points.ToVectors().ToArray(), false, EntityLayerName);
                polyLine.Selectable = true;
                polyLine.Data = haulLine;
                graphics.AddEntity(polyLine);

            this.UpdateLineEntities(graphics);
        }

        private void UpdateHaulLineSelectability(IEnumerable<IGraphicsLineEntity> lineEntities)
        {
            foreach (var lineEntity in lineEntities)
            {
                // Selected lines get the normal weight multiplied by SelectedLineWeight.
                // Unselected lines keep the normal weight.
                lineEntity.Color = lineEntity.Selectable ? DrawingConstants.NormalLineColour : DrawingConstants.UnselectableLineColour;
                lineEntity.LineThickness = Canvas.IsSelected(lineEntity) ? DrawingConstants.NormalLineWeight * DrawingConstants.SelectedLineWeight : DrawingConstants.NormalLineWeight;
            }
        }

        private void OnSelectionChanged(object sender, EventArgs eventArgs)
        {
            // Only the appearance depends on selection, so items are marked for update rather than
            // for a full redraw.
            MarkAllItemsForUpdate();
        }
    }
}
