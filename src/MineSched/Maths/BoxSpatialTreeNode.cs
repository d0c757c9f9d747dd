/*
 * Holds one node of the box tree: a leaf keeps items with their boxes, and an inner node keeps two
 * children made by halving its bounds. A leaf accepts an item only when its bounds contain the
 * item's box centre within a tolerance. It splits once it holds more than three items and some
 * side exceeds 2. Splitting moves each item into the first child that contains its centre and
 * drops the parent's list, so items live only in leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Maths
{
    internal class BoxSpatialTreeNode<T>
    {
        public readonly AABox Bounds;
        /// <summary>
        /// Null until the first item arrives, and set back to null when the node splits.
        /// </summary>
        private List<Content> contents;
        private BoxSpatialTreeNode<T> left;
        private BoxSpatialTreeNode<T> right;

        public BoxSpatialTreeNode(AABox bounds)
        {
            this.Bounds = bounds;
        }

        private BoxSpatialTreeNode()
        {
        }

        /// <summary>
        /// Left and right are assigned together, so checking left alone is enough.
        /// </summary>
        public bool IsLeaf => this.left == null;

        public int ObjectCount
        {
            get
            {
                if (this.contents == null)
                    return 0;

                return this.contents.Count;
            }
        }

        public IEnumerable<T> Objects
        {
            get
            {
                if (this.contents != null)
                    return this.contents.Select(c => c.Object);
                
                return Enumerable.Empty<T>();
            }
        }

        public BoxSpatialTreeNode<T> Left => this.left;

        public BoxSpatialTreeNode<T> Right => this.right;

        /// <summary>
        /// Empty leaves stay unsplit. The children from AABox.Split2 meet exactly at the cut, so
        /// shrinking one of them by 0.001 must remove any overlap; if it does not, the split is
        /// refused with an exception.
        /// </summary>
        public void Split()
        {
            if (!this.IsLeaf)
                throw new InvalidOperationException("Can't split a node that has already been split");

            if (this.ObjectCount > 0)
            {
                var twoBoxes = this.Bounds.Split2();
                var child0 = new BoxSpatialTreeNode<T>(twoBoxes.A);
                var child1 = new BoxSpatialTreeNode<T>(twoBoxes.B);

                if (twoBoxes.A.Intersects(twoBoxes.B.Extend(-0.001, -0.001, -0.001)))
                    throw new InvalidOperationException();

                if (twoBoxes.B.Intersects(twoBoxes.A.Extend(-0.001, -0.001, -0.001)))
                    throw new InvalidOperationException();

                this.SplitBy2(child0, child1);
            }
        }

        /// <summary>
        /// Returns true when this node or a descendant contains the centre, even if the duplicate
        /// check skipped the insert. On a shared boundary, both children of an inner node can take
        /// the item.
        /// </summary>
        public bool Add(AABox box, T obj, DuplicateCheck check)
        {
            var returnValue = false;
            if (this.Bounds.Contains(box.Centre, Smidgen.Within00005))
            {
                if (!this.IsLeaf)
                {
                    returnValue = this.left.Add(box, obj, check) || returnValue;
                    returnValue = this.right.Add(box, obj, check) || returnValue;
                }
                else
                {
                    this.EnsureList();
                    if ((check == DuplicateCheck.DontCheckForDuplicate) || !this.contents.Any(c => obj.Equals(c.Object)))
                        this.contents.Add(new Content(obj, box));

                    returnValue = true;
                }
            }

            return returnValue;
        }

        public void GetObjectsAndSegments(Dictionary<T, AABox> results)
        {
            if ((this.contents != null) && (results != null))
                foreach (var content in this.contents)
                    results[content.Object] = content.BoundingBox;
        }

        internal void AddRange(IEnumerable<T> objs, Func<T, AABox> getBox)
        {
            if (!this.IsLeaf)
                throw new InvalidOperationException("Can only call BoxSpatialTreeNode<T>.AddRange() on a leaf node");

            // take a snapshot of the objs. If they are coming from a linq query, then the query may execute several times, which could cause duplicates
            this.EnsureList();
            foreach (var obj in objs)
                this.contents.Add(new Content(obj, getBox(obj)));

            this.SplitIfNeeded(0);
        }

        /// <summary>
        /// For example, bounds sized (3,1,1) holding four items split into two (1.5,1,1) leaves,
        /// which cannot split again however many items they hold.
        /// </summary>
        internal void SplitIfNeeded(int level)
        {
            var canSplit = Bounds.Size.X > 2 || Bounds.Size.Y > 2 || Bounds.Size.Z > 2;

            if (this.ObjectCount > 3)
            {
                if (canSplit)
                {
                    this.Split();
                    if (!this.IsLeaf)
                    {
                        this.Left.SplitIfNeeded(level + 1);
                        this.Right.SplitIfNeeded(level + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Child1 is tried only when child0 refuses, so an item whose centre lies on the cut goes
        /// to child0 alone.
        /// </summary>
        private void SplitBy2(BoxSpatialTreeNode<T> child0, BoxSpatialTreeNode<T> child1)
        {
            for (var index = 0; index < this.contents.Count; index++)
            {
                var obj = this.contents[index].Object;
                var box = this.contents[index].BoundingBox;
                var added = child0.Add(box, obj, DuplicateCheck.DontCheckForDuplicate);
                if (!added)
                    child1.Add(box, obj, DuplicateCheck.DontCheckForDuplicate);
            }

            this.left = child0;
            this.right = child1;

            this.contents = null;
        }

        private void EnsureList()
        {
            if (this.contents == null)
                this.contents = new List<Content>();
        }

        public enum DuplicateCheck
        {
            CheckForDuplicate,
            DontCheckForDuplicate
        }

        private struct Content
        {
            public readonly T Object;
            public readonly AABox BoundingBox;

            public Content(T obj, AABox box)
            {
                this.Object = obj;
                this.BoundingBox = box;
            }
        }
    }
}
