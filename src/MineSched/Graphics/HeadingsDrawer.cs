/*
 * Draws each heading's centreline as a polyline with its name at the midpoint, and styles each
 * line by whether the heading is in the canvas's filtered schedule setup. A lazily built lookup of
 * the filtered headings controls line colour, selectability, label visibility and arrows, and it
 * is cleared when the filtered setup changes. Selection changes, the Directions option and
 * ForceShowHeadingArrows each mark all items for update. That reruns the same styling on existing
 * lines through TryUpdateEntities, which DrawEntities also applies right after it creates a line.
 */
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MineSched.Graphics
{
    public class HeadingsDrawer : FilteredHeadingsDrawer
    {
        /// <summary>
        /// Set of the headings in the filtered schedule setup; only the keys matter, since every
        /// value is true, and null means it is rebuilt on next use.
        /// </summary>
        private Dictionary<Heading, Boolean> selectableHeadings;
        private Boolean forceShowHeadingArrows;

        public HeadingsDrawer(ICanvasView canvas, String layer)
            : base(canvas, layer)
        { }

        public override void Connect()
        {
            // Line thickness depends on selection, so selection changes must restyle lines;
            // Disconnect removes the same handler.
            Canvas.Selection.SelectionChanged += OnSelectionChanged;

            base.Connect();
        }

        public override void Disconnect()
        {
            Canvas.Selection.SelectionChanged -= OnSelectionChanged;

            base.Disconnect();
        }

        protected override Boolean IsEntityDisplayEnabled
        {
            get
            {
                return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Centrelines];
            }
        }

        protected override bool IsLabelDisplayEnabled
        {
            get
            {
                return DevelopmentSetup.DisplayOptions[DisplayOptions.Option.HeadingNames];
            }
        }

        /// <summary>
        /// Every heading is drawn; headings outside the filtered setup are greyed and made
        /// unselectable rather than hidden.
        /// </summary>
        protected override Boolean GetItemVisibility(Heading item)
        {
            return true;
        }

        public override void OnDisplayOptionChanged(DisplayOptions.Option option)
        {
            // Directions only changes arrow styling, so existing entities are restyled instead of
            // passing the option to the base class.
            if (option == DisplayOptions.Option.Directions)
            {
                MarkAllItemsForUpdate();
            }
            else
            {
                base.OnDisplayOptionChanged(option);
            }
        }

        public override void OnHeadingPropertiesChanged(Heading[] headings)
        {
            // Property changes can alter a heading's name or direction, so both its label and its
            // line styling are refreshed.
            SetNeedsRedrawing(headings, GraphicsTypes.Labels);
            MarkItemsForUpdate(headings);
        }

        public override void OnFilteredScheduleSetupChanged()
        {
            // Cleared before marking items so the next restyle rebuilds the lookup from the new
            // setup.
            this.selectableHeadings = null;
            MarkAllItemsForUpdate();

            base.OnFilteredScheduleSetupChanged();
        }

        public override Vector3? PreferredDatum
        {
            get
            {
                if (DevelopmentSetup != null && DevelopmentSetup.Design.Headings.Length > 0)
                {
                    // Datum is the first centreline point of the first heading; null is returned
                    // when there is no setup or no headings.
                    return DevelopmentSetup.Design.Headings[0].Centreline[0];
                }
                return default(Vector3?);
            }
        }

        public Boolean ForceShowHeadingArrows
        {
            get { return forceShowHeadingArrows; }
            set
            {
                if (forceShowHeadingArrows != value)
                {
                    forceShowHeadingArrows = value;
                    MarkAllItemsForUpdate();
                }
            }
        }

        private void UpdateLineEntities(Heading heading, GraphicsItems graphics)
        {
            var lineEntities = graphics.Entities.OfType<IGraphicsLineEntity>();
            UpdateHeadingSelectability(heading, lineEntities);
            UpdateHeadingArrows(heading, lineEntities);
        }

        /// <summary>
        /// Restyles the existing line entities and reports success in every case.
        /// </summary>
        protected override Boolean TryUpdateEntities(Heading heading, GraphicsItems graphics)
        {
            UpdateLineEntities(heading, graphics);
            return true;
        }

        protected override void DrawEntities(Heading heading, GraphicsItems graphics)
        {
            var centrelineLine = View.CreatePolyLineEntity(heading.Centreline.Points, false, EntityLayerName);
            // Starts as selectable, so a heading outside the filter flips to false in the styling
            // that follows and triggers a selection invalidation.
            centrelineLine.Selectable = true;
            // Lets a selected entity be mapped back to its heading.
            centrelineLine.Data = heading;
            graphics.AddEntity(centrelineLine);

            UpdateLineEntities(heading, graphics);
        }

        protected override void DrawLabels(Heading heading, GraphicsItems graphics)
        {
            UpdateSelectableHeadingsLookup();

            var midPoint = HeadingHelper.GetClosestPoint(heading, heading.Length / 2.0).Point;
            // For a heading 40 long, the label sits at the point 20 along it, and it is shown only
            // if that point is visible and the heading is in the filtered set.
            if (IsPointVisible(midPoint) && selectableHeadings.ContainsKey(heading))
            {
                var label = View.CreateLabel(midPoint, heading.Name, DrawingConstants.ObjectNameLabelFont, DrawingConstants.NameLabelColour, 0, EntityLayerName);
                graphics.AddLabel(label);
            }
        }

        private void UpdateSelectableHeadingsLookup()
        {
            if (selectableHeadings == null)
            {
                selectableHeadings = Canvas.FilteredScheduleSetup.Headings.ToDictionary(h => h, h => true);
            }
        }

        private void UpdateHeadingSelectability(Heading heading, IEnumerable<IGraphicsLineEntity> lineEntities)
        {
            UpdateSelectableHeadingsLookup();

            var selectable = selectableHeadings.ContainsKey(heading);

            foreach (var entity in lineEntities)
            {
                var wasSelectable = entity.Selectable;
                entity.Selectable = selectable;

                entity.Color = entity.Selectable ? DrawingConstants.NormalLineColour : DrawingConstants.UnselectableLineColour;
                // Selected lines get the normal weight multiplied by the selected factor; all
                // others keep the normal weight.
                entity.LineThickness = Canvas.IsSelected(entity) ? DrawingConstants.NormalLineWeight*DrawingConstants.SelectedLineWeight : DrawingConstants.NormalLineWeight;

                // invalidate if there was a change to selectability changes
                if (wasSelectable != selectable)
                {
                    // Runs once for each entity whose selectability actually flipped.
                    InvalidateSelection();
                }
            }
        }

        private void UpdateHeadingArrows(Heading heading, IEnumerable<IGraphicsLineEntity> lineEntities)
        {
            var showHeadingArrows = DevelopmentSetup.DisplayOptions[DisplayOptions.Option.Directions] || ForceShowHeadingArrows;
            foreach (var entity in lineEntities)
            {
                // Relies on the lookup having been built by UpdateHeadingSelectability, which
                // UpdateLineEntities calls first. Forwards headings get In arrows and every other
                // direction gets Out.
                if (showHeadingArrows && selectableHeadings.ContainsKey(heading))
                {
                    entity.ArrowDirection = heading.Direction == LineDirection.Forwards ? EntityArrowDirection.In : EntityArrowDirection.Out;
                    entity.ShowArrows = EntityArrowStyle.ThreeDHead;
                }
                else
                {
                    entity.ShowArrows = EntityArrowStyle.NoHead;
                }
            }
        }

        private void OnSelectionChanged(object sender, EventArgs eventArgs)
        {
            // Any line's thickness may change with the selection, so every heading is restyled.
            this.MarkAllItemsForUpdate();
        }
    }
}
