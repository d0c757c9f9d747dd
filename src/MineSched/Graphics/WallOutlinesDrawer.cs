/*
 * Draws a heading's wall outlines as gray polylines that cannot be selected or hot-tracked, shown
 * only while the wall-outlines display option is on. DrawEntities picks a shorten method,
 * CreateWalls splits the heading into chunks and builds one outline per chunk, and each outline
 * becomes a canvas entity tagged with its heading.
 */
using System.Collections.Generic;
using System.Drawing;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Graphics
{
    public class WallOutlinesDrawer : FilteredHeadingsDrawer
    {
        public WallOutlinesDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
        {

        }
        protected override bool IsEntityDisplayEnabled
        {
            get
            {
                return this.Canvas.DevelopmentSetup.DisplayOptions[DisplayOptions.Option.WallOutlines];
            }
        }
        /// <summary>
        /// Marks every graphics type on all items for redrawing.
        /// </summary>
        public override void OnHeadingParametersReset()
        {
            base.MarkAllItemsToNeedRedrawing(GraphicsTypes.All);
        }

        protected override void DrawEntities(Heading heading, GraphicsItems graphics)
        {
            // Centreline shortening applies only when the setup's ShortenHeadings flag is set.
            var shorten = Scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ? HeadingShortenMethod.Centreline : HeadingShortenMethod.None;
            foreach (var vectors in CreateWalls(heading, shorten))
            {
                var line = base.View.CreatePolyLineEntity(vectors, true, this.EntityLayerName);
                line.AllowHotTracking = false;
                line.Selectable = false;
                line.Color = Color.Gray;
                line.Data = heading;
                graphics.AddEntity(line);
            }
        }

        private IEnumerable<Vector3[]> CreateWalls(Heading heading, HeadingShortenMethod method)
        {
            // A new cache is made on each call, so cached centrelines are never shared between
            // headings.
            var centrelineCache = new CentrelineCache();

            DevelopmentHelper.EnsureProfilePoints(this.Scenario);
            // Chunks a single heading, sized as long as possible.
            var chunks = Chunking.CreateChunks(new[] { heading }, this.Scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters, ChunkSizing.LongAsPossible, method, centrelineCache);
            foreach (var chunk in chunks)
            {
                var vectors = WallGeneration.CreateWall(this.Scenario, chunk);
                // A chunk whose wall is null or empty yields nothing, so no entity is drawn for
                // it. The method is a lazy iterator, so this work runs as DrawEntities enumerates
                // it.
                if (vectors != null && vectors.Length > 0) { yield return vectors; }
            }
        }
    }
}
