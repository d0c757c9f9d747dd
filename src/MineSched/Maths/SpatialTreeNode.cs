using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Maths
{
    /// <summary>
    /// A node in a recursively-subdivided spatial tree; this avoids the need for messy
    /// bounds-checking in the tree's API, by letting each node deal with its own bounds
    /// and handle any item that intersects those; it also makes it easier to deal with objects
    /// that span a boundary.
    /// </summary>
    internal class SpatialTreeNode<T>
    {
        /// <summary>
        /// Null until the first add, and set back to null once the node splits, so only leaves hold
        /// contents.
        /// </summary>
        private List<Content> contents;
        private Box bounds;
        private SpatialTreeNode<T> left, right;

        public SpatialTreeNode(Box bounds)
        {
            this.bounds = bounds;
        }

        private SpatialTreeNode()
        {
        }

        public bool IsLeaf
        {
            get
            {
                // Split always assigns both children together, so checking left alone is enough to
                // tell a leaf.
                return this.left == null;
            }
        }

        public Box Bounds
        {
            get
            {
                return this.bounds;
            }
        }

        public int ObjectCount
        {
            get
            {
                if (null == contents)
                    return 0;
                else
                    return contents.Count;
            }
        }

        public int SegmentCount
        {
            get
            {
                if (null == contents)
                    return 0;
                // Counts segments by start index, so a segment shared by several contents is
                // counted once for each.
                return contents.Sum(s => s.LineSegments.StartIndexes.Length);
            }
        }

        public IEnumerable<T> Objects
        {
            get 
            {
                if (null != contents)
                    return contents.Select(c => c.Object);
                else
                    return Enumerable.Empty<T>();
            }
        }

        public SpatialTreeNode<T> Left
        {
            get
            {
                return this.left;
            }
        }

        public SpatialTreeNode<T> Right
        {
            get
            {
                return this.right;
            }
        }

        /// <summary>
        /// Splits this node into two; after this call, the node will no longer
        /// be a leaf node, and the objects that were once in this node's bounds will be
        /// found in the two new children. A node without objects is left as it is.
        /// Calling add very high up in tree will be expensive
        /// </summary>
        public void Split()
        {
            // A leaf with no objects stays a leaf after Split, so callers must check IsLeaf
            // afterwards, as SplitIfNeeded does.
            if (!this.IsLeaf)
                throw new InvalidOperationException("Can't split a node that has already been split");

            if (this.ObjectCount > 0)
            {
                BoxPair split = this.bounds.Split2();
                SpatialTreeNode<T> node0 = new SpatialTreeNode<T>(split.A);
                SpatialTreeNode<T> node1 = new SpatialTreeNode<T>(split.B);
                SplitBy2(node0, node1);
            }
        }

        /// <summary>
        /// Add the obj with the part of its segments inside the bounds of the current node or its children.
        /// returns true if obj is added anywhere.
        /// </summary>
        public bool Add(LineSegmentList segments, T obj, DuplicateCheck check)
        {
            // Only the parts inside this node's box go further down, so each child sees a subset
            // and an object that spans a boundary is stored in both children.
            LineSegmentList intersectingSegments = segments.Inside(bounds);

            // We don't want points outside of this node.
            bool ret = false;
            if (intersectingSegments.StartIndexes.Length > 0)
            {
                if (this.IsLeaf == false)
                {
                    // Uses |= and not || so the object is added to both children even when the
                    // left one takes it.
                    ret |= this.Left.Add(intersectingSegments, obj, check);
                    ret |= this.Right.Add(intersectingSegments, obj, check);
                }
                else
                {
                    this.EnsureList();

                    //don't allow the same object to be added twice to an object tree; if you want to
                    //add to be set against one another and then look up later by a different object,
                    //need a completely separate tree (a vertex-walking tree is set against vertex
                    //indices, and a tree for intersection tests is set against an object instance).
                    if (DuplicateCheck.DontCheckForDuplicate == check || !this.contents.Any(c => obj.Equals(c.Object)))
                    {
                        this.contents.Add(new Content(obj, intersectingSegments));
                    }
                    // Returns true even when a duplicate is skipped, since the object is already
                    // present.
                    ret = true;
                }
            }  
            return ret;
        }

        /// <summary>
        /// Adds the objects of this node and their line segments to results, merging
        /// the segments with any already stored for the same object.
        /// </summary>
        public void GetObjectsAndSegments(Dictionary<T, LineSegmentList> results)
        {
            // Only leaves contribute; interior nodes have null contents, so the caller must walk
            // down to the leaves.
            if ((null != this.contents) && (null != results))
            {
                for (int i = 0; i < contents.Count; ++i)
                {
                    T obj = this.contents[i].Object;
                    LineSegmentList segments = this.contents[i].LineSegments;

                    List<int> newStartIndexes = new List<int>(segments.StartIndexes);
                    LineSegmentList existingValue;
                    if (results.TryGetValue(obj, out existingValue))
                    {
                        newStartIndexes.AddRange(existingValue.StartIndexes);
                    }

                    // Keeps the Points array of the last content seen and merges the start
                    // indexes. This only holds if every entry for an object uses the same Points
                    // array, as happens when its lists all come from one Inside chain.
                    results[obj] = new LineSegmentList()
                    {
                        Points = segments.Points,
                        StartIndexes = newStartIndexes.Distinct().ToArray()
                    };
                }
            }
        }

        internal void AddRange(IEnumerable<T> objs, Func<T, Vector3[]> getSegments, bool splitAfterAdd = true)
        {
            if (!this.IsLeaf)
            {
                throw new InvalidOperationException("Can only call SpatialTreeNode<T>.AddRange() on a leaf node");
            }

            this.EnsureList();
            foreach (var o in objs)
            {
                var segments = getSegments(o);
                // Objects with no points are skipped, so they never show up in any node.
                if (segments.Count() > 0)
                {
                    this.contents.Add(new Content(o, new LineSegmentList(segments)));
                }
            }

            if (splitAfterAdd)
            {
                SplitIfNeeded(0);
            }
        }

        internal void SplitIfNeeded(int level = 0)
        {
            // Don't split if it's too small.
            bool shallSplit = this.Bounds.XExtent > 2.0 ||
                              this.Bounds.YExtent > 2.0 ||
                              this.Bounds.ZExtent > 2.0;
            if (shallSplit)
            {
                // There is a limit to the amount of memory being used.
                if (ObjectCount > 7 || ObjectCount > 0 && SegmentCountMoreThan(200))
                {
                    Split();
                    if (this.IsLeaf == false)
                    {
                        Left.SplitIfNeeded(level + 1);
                        Right.SplitIfNeeded(level + 1);
                    }
                }
            }

        }

        /// <summary>
        /// Returns if the number of segments is greater than a number.
        /// </summary>
        private bool SegmentCountMoreThan(int number)
        {
            // Count the number of line segments.
            int counter = 0;
            if (contents != null)
            {
                foreach (Content content in contents)
                {
                    counter += content.LineSegments.StartIndexes.Length;
                    // Stops early at the threshold so the count need not cover every content.
                    if (counter > number)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void EnsureList()
        {
            if (null == this.contents)
            {
                this.contents = new List<Content>();
            }
        }

        private void SplitBy2(SpatialTreeNode<T> child0, SpatialTreeNode<T> child1)
        {
            for (int i = 0; i < this.contents.Count; ++i)
            {
                T obj = contents[i].Object;
                var segments = contents[i].LineSegments;

                // Each child clips the segments to its own half, so an object that crosses the
                // split lands in both children.
                child0.Add(segments, obj, DuplicateCheck.DontCheckForDuplicate);
                child1.Add(segments, obj, DuplicateCheck.DontCheckForDuplicate);
            
            }

            this.left = child0;
            this.right = child1;

            // Contents are dropped only after both children are filled, since the loop above reads
            // them.
            this.contents = null;
        }

        public enum DuplicateCheck
        {
            CheckForDuplicate,
            DontCheckForDuplicate,
        }
       
        private struct Content
        {
            public readonly T Object;
            public readonly LineSegmentList LineSegments;
            public Content(T obj, LineSegmentList segments)
            {
                Object = obj;
                LineSegments = segments;
            }
        }
    }
}
