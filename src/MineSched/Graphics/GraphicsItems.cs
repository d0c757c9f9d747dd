/*
 * Holds the graphics entities and labels created for one drawn item, in two separate lists. A
 * GraphicsTypes mask selects which of the lists an operation touches. Contents can be merged from
 * other instances, split off into a new instance, or erased from a canvas view.
 */
using System.Collections.Generic;
using MineSched.Graphics3D;

namespace MineSched.Graphics
{
    public class GraphicsItems
    {
        private readonly List<IGraphicsEntity> entities = new List<IGraphicsEntity>();
        private readonly List<IGraphicsLabel> labels = new List<IGraphicsLabel>();

        public GraphicsItems()
        {
        }

        public GraphicsItems(GraphicsTypes types, params GraphicsItems[] others)
        {
            Add(types, others);
        }

        public void Add(params GraphicsItems[] others)
        {
            Add(GraphicsTypes.All, others);
        }

        public void Add(GraphicsTypes types, params GraphicsItems[] others)
        {
            foreach (var other in others)
            {
                // Null sources are skipped, so callers can pass optional containers directly.
                if (other != null)
                {
                    // A kind is included only when every bit of its flag is present in the mask.
                    // For example, a mask of Labels copies no entities.
                    if ((types & GraphicsTypes.Entities) == GraphicsTypes.Entities)
                    {
                        entities.AddRange(other.Entities);
                    }

                    if ((types & GraphicsTypes.Labels) == GraphicsTypes.Labels)
                    {
                        labels.AddRange(other.Labels);
                    }
                }
            }
        }

        public GraphicsItems RemoveElements(GraphicsTypes types)
        {
            // The selected lists are copied into a new container before they are cleared here. The
            // returned object therefore still holds the removed references.
            var removedItems = new GraphicsItems(types, this);

            if ((types & GraphicsTypes.Entities) == GraphicsTypes.Entities)
            {
                entities.Clear();
            }
            if ((types & GraphicsTypes.Labels) == GraphicsTypes.Labels)
            {
                labels.Clear();
            }

            return removedItems;
        }

        public void Erase(ICanvasView view)
        {
            // Items are removed from the view first, then disposed one by one, then dropped from
            // this container, which is left empty.
            view.View.Remove(entities);
            foreach (var entity in entities)
            {
                view.View.Dispose(entity);
            }
            entities.Clear();

            view.View.Remove(labels);
            foreach (var label in labels)
            {
                view.View.Dispose(label);
            }
            labels.Clear();
        }

        public void AddEntity(IGraphicsEntity entity)
        {
            entities.Add(entity);
        }

        public void AddLabel(IGraphicsLabel label)
        {
            labels.Add(label);
        }

        public IEnumerable<IGraphicsEntity> Entities
        {
            get { return entities; }
        }

        public IEnumerable<IGraphicsLabel> Labels
        {
            get { return labels; }
        }

        public bool HasContent(GraphicsTypes types = GraphicsTypes.All)
        {
            // For example, with 3 entities, 0 labels and a mask of Labels, the result is false.
            // With the All mask, the result is true.
            return (((types & GraphicsTypes.Entities) == GraphicsTypes.Entities) && entities.Count > 0) || (((types & GraphicsTypes.Labels) == GraphicsTypes.Labels) && labels.Count > 0);
        }

        public override string ToString()
        {
            return string.Format("Entities: {0}, Labels: {1}", entities.Count, labels.Count);
        }
    }
}
