/*
 * Collects temporary feedback that a development tool shows on its canvas: graphics entities,
 * labels and hot-tracked highlights. Add only records an item; putting it into the view is left to
 * the caller. Highlight both records the entity and sets its hot-track flag. Reset calls the
 * DoReset hook, removes every entity and label from the tool's canvas view and clears each
 * hot-track flag. It then empties all three lists, so the painter can be reused.
 */
namespace MineSched.UI.Development.Tools
{
    using System.Collections.Generic;
    using MineSched.Graphics3D;

    public class ToolFeedbackPainter
    {
        private readonly DevelopmentTool3D tool;
        private readonly List<IGraphicsEntity> entities = new List<IGraphicsEntity>();
        private readonly List<IGraphicsLabel> labels = new List<IGraphicsLabel>();
        private IList<IGraphicsHotTrackedEntity> tracked = new List<IGraphicsHotTrackedEntity>();

        public ToolFeedbackPainter(DevelopmentTool3D tool)
        {
            this.tool = tool;
        }

        public void Add(IGraphicsEntity entity)
        {
            this.entities.Add(entity);
        }

        public void Add(IGraphicsLabel label)
        {
            this.labels.Add(label);
        }

        public void Highlight(IGraphicsHotTrackedEntity entity)
        {
            // Duplicates are kept, which is harmless because Reset only clears the flag again.
            this.tracked.Add(entity);
            entity.IsHotTracked = true;
        }

        public void Highlight(IEnumerable<IGraphicsHotTrackedEntity> entities)
        {
            foreach (var entity in entities)
            {
                this.Highlight(entity);
            }
        }

        public void Reset()
        {
            // Runs before anything is removed, so a subclass still sees the lists filled.
            this.DoReset();

            foreach (IGraphicsEntity entity in this.entities)
            {
                this.tool.Canvas.View.Remove(entity);
            }

            foreach (IGraphicsLabel label in this.labels)
            {
                this.tool.Canvas.View.Remove(label);
            }

            foreach (IGraphicsHotTrackedEntity track in this.tracked)
            {
                track.IsHotTracked = false;
            }

            this.entities.Clear();
            this.labels.Clear();
            this.tracked.Clear();
        }

        /// <summary>
        /// Empty hook that subclasses can override for their own teardown.
        /// </summary>
        protected virtual void DoReset()
        {
        }
    }
}
