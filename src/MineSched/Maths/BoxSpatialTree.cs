/*
 * Indexes items in a binary tree of axis-aligned boxes; each split halves a node's longest axis,
 * and each item lives in the leaves whose bounds contain its box centre. Adding one item walks to
 * the leaves that overlap its box and lets each leaf accept it, drop duplicates and split. Bulk
 * loading into an empty tree instead fills the root and splits it recursively. Queries gather the
 * leaves near a point, segment or box and return their items, which can repeat when an item sits
 * in more than one leaf. AddRange prints timing and tree statistics to the console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MineSched.Reflection;

namespace MineSched.Maths
{
    // a spatial map that uses boxes to group items
    // the boxes are not the same dimension on all axii
    // the structure is tracked as a binary tree of iterated octants
    public class BoxSpatialTree<T> : ISpatialIndex<T>
    {
        /// <summary>
        /// Maps an item to the bounding box used to place it; it is called when the item is added.
        /// </summary>
        private readonly Func<T, AABox> getSegments;
        private readonly BoxSpatialTreeNode<T> root;

        public BoxSpatialTree(AABox bounds, Func<T, AABox> getSegments)
        {
            this.getSegments = getSegments;
            this.root = new BoxSpatialTreeNode<T>(bounds);
        }

        internal BoxSpatialTreeNode<T> Root => root;

        public void Add(T obj)
        {
            Add(this.getSegments(obj), obj);
        }

        public void AddRange(IEnumerable<T> objs)
        {
            var sw = new Stopwatch();
            sw.Start();

            // The bulk path expects an empty, unsplit root. Once items exist, each goes through
            // Add so that duplicate checks and per-leaf splits apply.
            if (root.ObjectCount > 0 || !root.IsLeaf)
                // the root contains items or has been split. Do this the slow way
                foreach (var obj in objs)
                    this.Add(obj);
            else
                root.AddRange(objs, this.getSegments);

            sw.Stop();

            this.WriteDiagnostics(sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Items are placed by their box centre, so distance must cover how far an item's box
        /// reaches past its centre for the item to be found.
        /// </summary>
        public T[] GetItemsNear(Vector3 pos, double distance)
        {
            var nodes = GetLeafNodesContaining(pos, distance);
            var items = new List<T>();
            foreach (var node in nodes)
                items.AddRange(node.Objects);

            // may contain duplicates here
            return items.ToArray();
        }

        /// <summary>
        /// Distinct, using the item type's equality, removes items stored in more than one matched
        /// leaf.
        /// </summary>
        public T[] GetItemsNear(Segment pos, double distance)
        {
            var nodes = GetLeafNodesContaining(pos, distance);

            return nodes.SelectMany(n => n.Objects).Distinct().ToArray();
        }

        public T[] GetItemsNear(AABox box, double distance)
        {
            var nodes = GetLeafNodesContaining(box, distance);
            var items = new List<T>();
            foreach (var node in nodes)
                items.AddRange(node.Objects);

            // may contain duplicates here
            return items.ToArray();
        }

        /// <summary>
        /// Writing into one dictionary keyed by item keeps each item once, with the box from the
        /// last leaf visited.
        /// </summary>
        public KeyValuePair<T, AABox>[] GetItemsAndSegmentsNear(Vector3 pos, double distance)
        {
            var nodes = GetLeafNodesContaining(pos, distance);

            var dictionary = new Dictionary<T, AABox>();
            foreach (var node in nodes)
                node.GetObjectsAndSegments(dictionary);

            return dictionary.ToArray();
        }

        /// <summary>
        /// Walks the tree depth-first from the root at level 0; the right child is pushed last, so
        /// it is visited first.
        /// </summary>
        internal IEnumerable<KeyValuePair<int, BoxSpatialTreeNode<T>>> GetNodes()
        {
            var stack = new Stack<KeyValuePair<int, BoxSpatialTreeNode<T>>>();
            stack.Push(new KeyValuePair<int, BoxSpatialTreeNode<T>>(0, root));

            while (stack.Count > 0)
            {
                var node = stack.Pop();
                var level = node.Key;
                var n = node.Value;
                yield return new KeyValuePair<int, BoxSpatialTreeNode<T>>(level, n);

                if (!n.IsLeaf)
                {
                    stack.Push(new KeyValuePair<int, BoxSpatialTreeNode<T>>(level + 1, n.Left));
                    stack.Push(new KeyValuePair<int, BoxSpatialTreeNode<T>>(level + 1, n.Right));
                }
            }
        }

        /// <summary>
        /// The 0.001 tolerance also picks leaves that only touch the box. Each leaf keeps the item
        /// only if it contains the box centre, and may split afterwards.
        /// </summary>
        private void Add(AABox boundingBox, T obj)
        {
            var leafNodes = GetLeafNodesContaining(boundingBox, 0.001);
            foreach (var node in leafNodes)
            {
                node.Add(boundingBox, obj, BoxSpatialTreeNode<T>.DuplicateCheck.CheckForDuplicate);
                node.SplitIfNeeded(0);
            }
        }

        private BoxSpatialTreeNode<T>[] GetLeafNodesContaining(Vector3 pos, double distance)
        {
            var returnNodes = new List<BoxSpatialTreeNode<T>>();
            var nodes = new Stack<BoxSpatialTreeNode<T>>();
            nodes.Push(this.root);

            while (nodes.Count > 0)
            {
                var node = nodes.Pop();
                var bounds = node.Bounds;
                // Extend adds to the full size, so 2 x distance pushes each face out by distance:
                // with distance 1, a leaf spanning X 0 to 4 covers -1 to 5.
                if (bounds.Extend(distance * 2, distance * 2, distance * 2).Contains(pos))
                {
                    if (node.IsLeaf)
                        returnNodes.Add(node);
                    else
                    {
                        nodes.Push(node.Left);
                        nodes.Push(node.Right);
                    }
                }
            }

            return returnNodes.ToArray();
        }

        private BoxSpatialTreeNode<T>[] GetLeafNodesContaining(Segment pos, double distance)
        {
            var returnNodes = new List<BoxSpatialTreeNode<T>>();
            var nodes = new Stack<BoxSpatialTreeNode<T>>();
            nodes.Push(this.root);

            while (nodes.Count > 0)
            {
                var node = nodes.Pop();
                var bounds = node.Bounds;
                if (bounds.Extend(distance * 2, distance * 2, distance * 2).Intersects(pos))
                {
                    if (node.IsLeaf)
                        returnNodes.Add(node);
                    else
                    {
                        nodes.Push(node.Left);
                        nodes.Push(node.Right);
                    }
                }
            }

            return returnNodes.ToArray();
        }

        /// <summary>
        /// Overlap is judged through a Smidgen built from distance rather than by growing the node
        /// bounds.
        /// </summary>
        private BoxSpatialTreeNode<T>[] GetLeafNodesContaining(AABox box, double distance)
        {
            var smidgen = new Smidgen(distance);
            var returnNodes = new List<BoxSpatialTreeNode<T>>();
            var nodes = new Stack<BoxSpatialTreeNode<T>>();
            nodes.Push(this.root);

            while (nodes.Count > 0)
            {
                var node = nodes.Pop();
                var bounds = node.Bounds;
                if (bounds.Intersects(box, smidgen))
                {
                    if (node.IsLeaf)
                        returnNodes.Add(node);
                    else
                    {
                        nodes.Push(node.Left);
                        nodes.Push(node.Right);
                    }
                }
            }

            return returnNodes.ToArray();
        }


        /// <summary>
        /// Inner nodes hold no contents, so once the root has split the minimum objects per node
        /// reads 0. The tree always has at least one leaf, so the integer average never divides by
        /// zero.
        /// </summary>
        private void WriteDiagnostics(long elapsed)
        {
            var maxDepth = 0;
            var nodeCount = 0;
            var leafNodeCount = 0;
            var objectCount = 0;
            var maxObjectsInNode = 0;
            var minObjectsInNode = int.MaxValue;
            var maxSegmentCount = 0;

            var minSegmentCount = int.MaxValue;

            foreach (var node in this.GetNodes())
            {
                var depth = node.Key;
                maxDepth = Math.Max(depth, maxDepth);

                var tree = node.Value;
                nodeCount++;
                if (tree.IsLeaf)
                {
                    leafNodeCount++;
                }

                objectCount += tree.ObjectCount;
                maxObjectsInNode = Math.Max(maxObjectsInNode, tree.ObjectCount);
                minObjectsInNode = Math.Min(minObjectsInNode, tree.ObjectCount);
            }

            Console.Out.WriteLine("{0} ms to call AddRange() spatial tree", elapsed);
            Console.Out.WriteLine("{0} nodes across {1} levels", nodeCount, maxDepth);
            Console.Out.WriteLine("{0} leaf nodes", leafNodeCount);
            Console.Out.WriteLine("Between {0} and {1} objects in nodes", minObjectsInNode, maxObjectsInNode);
            Console.Out.WriteLine("Between {0} and {1} segments in nodes", minSegmentCount, maxSegmentCount);
            Console.Out.WriteLine("Total objects {0}", objectCount);
            Console.Out.WriteLine("Average {0} objects in leafs", objectCount / leafNodeCount);
        }
    }
}
