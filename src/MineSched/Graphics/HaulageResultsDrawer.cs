/*
 * Renders each haulage result line as a selectable polyline through the positions of its points.
 * Visibility comes from the filtered schedule's haulage result cache. Colour and thickness follow
 * selectability and the current canvas selection, and a selection change marks all items for
 * update. There is no label override, so only entities are produced.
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
using MineSched.Util.DynamicProperties;
using MineSched.Util;


namespace MineSched.Graphics
{
    public class HaulageResultsDrawer : BindingListDrawer<HaulageResultLine>
    {
        public HaulageResultsDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {
            Canvas.Selection.SelectionChanged += OnSelectionChanged;

            // The same list is returned by AllElements, so connected items and the draw set match.
            Connect(Scenario.ScheduleDefinition.HaulageResultLines);
        }

        public override void Disconnect()
        {
            Canvas.Selection.SelectionChanged -= OnSelectionChanged;

            base.Disconnect();
        }

        protected override bool IsEntityDisplayEnabled
        {
            get { return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HaulageResults]; }
        }

        protected override IEnumerable<HaulageResultLine> AllElements
        {
            get { return Scenario.ScheduleDefinition.HaulageResultLines; }
        }

        protected override IDictionary<HaulageResultLine, bool> CreateAllElementsLookup()
        {
            return Canvas.FilteredScheduleSetup.HaulageResultsCache.VisibilityLookup;
        }

        public override Vector3? PreferredDatum
        {
            get
            {
                var allElements = AllElements.ToArray();
                if (allElements.Any())
                {
                    // Result points wrap a position in their Point member. FirstOrDefault yields
                    // null for a line without points, and the datum is then null.
                    var haulLinePoint = allElements.First().Points.FirstOrDefault();
                    if(haulLinePoint!=null)
                    return haulLinePoint.Point.ToVector3();
                }

                return null;
            }
        }


        private void UpdateLineEntities(GraphicsItems graphics)
        {
            var lineEntities = graphics.Entities.OfType<IGraphicsLineEntity>();
            UpdateHaulLineSelectability(lineEntities);
        }

        protected override bool TryUpdateEntities(HaulageResultLine haulageResultsLine, GraphicsItems graphics)
        {
            // Existing entities are restyled in place, and true reports that no rebuild is needed.
            this.UpdateLineEntities(graphics);
            return true;
        }

        protected override void DrawEntities(HaulageResultLine haulageResultsLine, GraphicsItems graphics)
        {
            
                // Each result point contributes its Point, in list order, to the polyline
                // vertices.
                var polyLine = View.CreatePolyLineEntity(haulageResultsLine.Points.Select(p => p.Point).ToVectors().ToArray(), false, EntityLayerName);
                polyLine.Selectable = true;
                // Data links the entity back to its result line, so a picked entity can be
                // resolved to the model object.
                polyLine.Data = haulageResultsLine;
                graphics.AddEntity(polyLine);

            this.UpdateLineEntities(graphics);
        }
  

        private void UpdateHaulLineSelectability(IEnumerable<IGraphicsLineEntity> lineEntities)
        {
            foreach (var lineEntity in lineEntities)
            {
                // For example, a selected, selectable line gets the normal colour and the normal
                // weight times SelectedLineWeight.
                lineEntity.Color = lineEntity.Selectable ? DrawingConstants.NormalLineColour : DrawingConstants.UnselectableLineColour;
                lineEntity.LineThickness = Canvas.IsSelected(lineEntity) ? DrawingConstants.NormalLineWeight * DrawingConstants.SelectedLineWeight : DrawingConstants.NormalLineWeight;
            }
        }

        private void OnSelectionChanged(object sender, EventArgs eventArgs)
        {
            // Selection affects only styling, so items are marked for update, which leads to
            // TryUpdateEntities.
            MarkAllItemsForUpdate();
        }
    }
}
