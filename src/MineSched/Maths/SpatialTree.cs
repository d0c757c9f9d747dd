/*
 * A binary spatial index over a fixed Box. Each object is turned into one polyline per registered
 * function and is stored in every leaf whose bounds that polyline crosses; leaves split through
 * SpatialTreeNode.SplitIfNeeded as they fill. Queries start at the root and descend into both
 * children of any node whose bounds, widened by twice the query distance, contain the point or
 * intersect the segment. They return the de-duplicated objects of the matching leaves, which are
 * candidates from nearby leaves rather than items checked against the exact distance.
 */
namespace MineSched.Maths
{
    using MineSched.Reflection;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public class SpatialTree<T> : ISpatialIndex<T>
    {
        /// <summary>
        /// An object is indexed once per function, so one object can be reached through several
        /// polylines.
        /// </summary>
        private List<Func<T, Vector3[]>> getSegmentsFuncs;

        private SpatialTreeNode<T> root;

        public SpatialTree(Box bounds, Func<T, Vector3[]> getSegments)
            : this(bounds, new Func<T, Vector3[]>[] { getSegments })
        {
        }

        public SpatialTree(Box bounds, params Func<T, Vector3[]>[] getSegmentsFuncs)
        {
            this.getSegmentsFuncs = getSegmentsFuncs.ToList();
            this.root = new SpatialTreeNode<T>(bounds);
        }

        internal SpatialTreeNode<T> Root
        {
            get { return this.root; }
        }

        public void Add(T obj)
        {
            foreach (Func<T, Vector3[]> func in this.getSegmentsFuncs)
            {
                this.Add(new LineSegmentList(func(obj)), obj);
            }
        }

        /// <summary>
        /// The bulk path runs only on an empty tree, meaning a root leaf with no objects. It loads
        /// everything into the root and splits once at the end, instead of after every insert. On
        /// that path the input is enumerated once per function.
        /// </summary>
        public void AddRange(IEnumerable<T> objs)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // Once the tree holds objects or has split, items go through Add one at a time so each
            // lands only in the leaves it crosses.
            if (this.Root.ObjectCount > 0 || !this.Root.IsLeaf)
            {
                // we have stuff porcessed already. Just process one at a time.
                foreach (T thing in objs)
                {
                    this.Add(thing);
                }
            }
            else
            {
                foreach (Func<T, Vector3[]> func in this.getSegmentsFuncs)
                {
                    this.Root.AddRange(objs, func, false);
                }

                this.Root.SplitIfNeeded();
            }

            stopwatch.Stop();

            this.WriteDiagnostics(stopwatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// The same object can sit in several leaves, hence Distinct.
        /// </summary>
        public T[] GetItemsNear(Vector3 pos, double distance)
        {
            SpatialTreeNode<T>[] nodes = this.GetLeafNodesContaining(pos, distance);
            return nodes
            .SelectMany(n => n.Objects)
            .Distinct()
            .ToArray();
        }

        public T[] GetItemsNear(Segment pos, double distance)
        {
            SpatialTreeNode<T>[] nodes = this.GetLeafNodesContaining(pos, distance);
            return nodes
            .SelectMany(n => n.Objects)
            .Distinct()
            .ToArray();
        }

        /// <summary>
        /// Each node adds its entries to the one shared dictionary, which merges objects found in
        /// more than one leaf.
        /// </summary>
        public KeyValuePair<T, LineSegmentList>[] GetItemsAndSegmentsNear(Vector3 pos, double distance)
        {
            SpatialTreeNode<T>[] nodes = this.GetLeafNodesContaining(pos, distance);
            Dictionary<T, LineSegmentList> things = new Dictionary<T, LineSegmentList>();
            foreach (var node in nodes)
            {
                node.GetObjectsAndSegments(things);
            }
            return things.ToArray();
        }

        /// <summary>
        /// Depth-first pre-order walk with the root at depth 0; Right is pushed last, so it is
        /// visited before Left.
        /// </summary>
        internal IEnumerable<KeyValuePair<int, SpatialTreeNode<T>>> GetNodes()
        {
            Stack<KeyValuePair<int, SpatialTreeNode<T>>> stack = new Stack<KeyValuePair<int, SpatialTreeNode<T>>>();
            stack.Push(new KeyValuePair<int, SpatialTreeNode<T>>(0, this.root));
            while (stack.Count > 0)
            {
                KeyValuePair<int, SpatialTreeNode<T>> node = stack.Pop();
                var depth = node.Key;
                var current = node.Value;
                yield return new KeyValuePair<int, SpatialTreeNode<T>>(depth, current);
                if (!current.IsLeaf)
                {
                    stack.Push(new KeyValuePair<int, SpatialTreeNode<T>>(depth + 1, current.Left));
                    stack.Push(new KeyValuePair<int, SpatialTreeNode<T>>(depth + 1, current.Right));
                }
            }
        }

        private void Add(LineSegmentList segments, T obj)
        {
            // Materialised before inserting because SplitIfNeeded changes the tree, which the lazy
            // leaf search would otherwise be walking while it changes.
            SpatialTreeNode<T>[] nodes = this.GetLeafNodesThrough(segments).ToArray();
            foreach (var node in nodes)
            {
                // Duplicate checking matters here because one object can reach the same leaf
                // through another function's polyline.
                node.Add(segments, obj, SpatialTreeNode<T>.DuplicateCheck.CheckForDuplicate);
                node.SplitIfNeeded();
            }
        }

        private SpatialTreeNode<T>[] GetLeafNodesContaining(Vector3 pos, double distance)
        {
            return this.GetLeafNodesContaining(pos, distance, (v, b) => b.Contains(v));
        }

        private SpatialTreeNode<T>[] GetLeafNodesContaining(Segment pos, double distance)
        {
            return this.GetLeafNodesContaining(pos, distance, (s, b) => b.Intersects(s));
        }

        private SpatialTreeNode<T>[] GetLeafNodesContaining<TItem>(TItem item, double distance, Func<TItem, Box, bool> testObjectInBoundsFunc)
        {
            var nodes = new List<SpatialTreeNode<T>>();
            var toTest = new Stack<SpatialTreeNode<T>>();
            toTest.Push(this.root);
            // Example: distance 5 passes 10 to Extend on each axis. Only leaves passing this
            // widened test are returned.
            var maxDist = distance * 2;
            while (toTest.Count > 0)
            {
                var node = toTest.Pop();
                var innerBox = node.Bounds.Extend(maxDist, maxDist, maxDist);
                if (testObjectInBoundsFunc(item, innerBox))
                {
                    if (node.IsLeaf)
                    {
                        nodes.Add(node);
                    }
                    else
                    {
                        toTest.Push(node.Left);
                        toTest.Push(node.Right);
                    }
                }
            }

            return nodes.ToArray();
        }

        private void WriteDiagnostics(long elapsed)
        {
        }

        /// <summary>
        /// Lazily yields the leaves whose bounds intersect the segment, pruning any subtree whose
        /// node bounds it misses.
        /// </summary>
        private IEnumerable<SpatialTreeNode<T>> GetLeafNodesThrough(Segment segment)
        {
            Stack<SpatialTreeNode<T>> nodesToReveiw = new Stack<SpatialTreeNode<T>>();

            nodesToReveiw.Push(this.root);
            while (nodesToReveiw.Count > 0)
            {
                var node = nodesToReveiw.Pop();

                if (node.Bounds.Intersects(segment))
                {
                    if (node.IsLeaf)
                    {
                        yield return node;
                    }
                    else
                    {
                        nodesToReveiw.Push(node.Left);
                        nodesToReveiw.Push(node.Right);
                    }
                }
            }
        }

        /// <summary>
        /// Consecutive segments usually cross the same leaves, so the dictionary ensures each leaf
        /// is yielded once. Segments are read by index from 0 up to StartIndexes.Length.
        /// </summary>
        private IEnumerable<SpatialTreeNode<T>> GetLeafNodesThrough(LineSegmentList segments)
        {
            Dictionary<SpatialTreeNode<T>, bool> returned = new Dictionary<SpatialTreeNode<T>, bool>();

            for (var segmentListNum = 0; segmentListNum < segments.StartIndexes.Length; segmentListNum++)
            {
                var segment = segments[segmentListNum];
                foreach (var node in this.GetLeafNodesThrough(segment))
                {
                    if (returned.ContainsKey(node))
                    {
                        continue;
                    }

                    returned[node] = true;
                    yield return node;
                }
            }
        }
    }
}
