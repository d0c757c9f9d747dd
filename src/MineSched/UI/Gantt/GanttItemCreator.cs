/*
 * Turns a flat collection of scheduled items into a tree of gantt items by grouping them level by
 * level with the given key functions, then links the leaves through the items' predecessor
 * relations. The public static entry point makes a fresh creator for each call, so IDs restart
 * from one. It builds the tree while recording which leaf each scheduled item ended up in, and
 * only afterwards walks that mapping to add dependencies, since a link needs both ends to exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.UI.Gantt
{
    /// <summary>
    /// Utility class to create a tree of gantt items.
    /// </summary>
    internal class GanttItemCreator
    {
        #region members

        /// <summary>
        /// Counter shared across the recursion; each new node takes the pre-incremented value, so
        /// IDs start at 1 and are unique within one call.
        /// </summary>
        private int lastID = 0;

        #endregion

        #region methods

        /// <summary>
        /// Create the items from sorted items without handling dependencies as hierarchy
        /// </summary>
        /// <param name="elems">unsorted elements</param>
        /// <param name="levels">grouping level with func that returns the value of each level</param>
        public static GanttItem[] CreateItemTree(IEnumerable<ScheduledItem> elems, params Func<ScheduledItem,string>[] levels)
        {
            // A null input yields an empty array rather than an exception.
            if (elems == null) return new GanttItem[0];

            GanttItemCreator creator = new GanttItemCreator();
            return creator.CreateItemTree(elems, levels.AsEnumerable());
        }

        private GanttItem[] CreateItemTree(IEnumerable<ScheduledItem> elems, IEnumerable<Func<ScheduledItem, string>> levels)
        {
            Dictionary<ScheduledItem, GanttItem> mappings = new Dictionary<ScheduledItem, GanttItem>();

            // create tree
            GanttItem[] root = this.CreateItemTree(elems, mappings,levels);

            // now handle dependencies
            this.CreateDependencies(mappings, elems);

            return root;
        }

        /// <summary>
        /// Links join leaves, not scheduled items: two items grouped into the same leaf share one
        /// gantt item, so a relation between them is skipped as a self-link. Items that got no leaf
        /// are ignored, and the Contains checks keep each pair of leaves linked only once.
        /// </summary>
        private void CreateDependencies(Dictionary<ScheduledItem, GanttItem> mappings, IEnumerable<ScheduledItem> elems)
        {
            foreach (ScheduledItem elem in elems)
            {
                foreach (ScheduledItem precedingItem in elem.Predecessors)
                {
                    if (mappings.ContainsKey(elem) && mappings.ContainsKey(precedingItem))
                    {
                        GanttItem precedingElem = mappings[precedingItem];
                        GanttItem currentElem = mappings[elem];
                        if (ReferenceEquals(precedingElem, currentElem) || ReferenceEquals(precedingItem, elem)) continue;

                        if (!precedingElem.Successors.Contains(currentElem))
                        {
                            precedingElem.Successors.Add(currentElem);
                        }

                        if (!currentElem.Predecessors.Contains(precedingElem))
                        {
                            currentElem.Predecessors.Add(precedingElem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups by the first key function, then recurses with the remaining functions on each
        /// group. A group becomes a parent node only if the recursion produced children; otherwise,
        /// including on the last level, it becomes a leaf for all its items. Because the recursion
        /// runs before ++lastID, a parent's ID is higher than its children's: with two leaves below
        /// one group, the leaves get 1 and 2 and the parent gets 3.
        /// </summary>
        private GanttItem[] CreateItemTree(IEnumerable<ScheduledItem> sourceItems, Dictionary<ScheduledItem, GanttItem> mappings, IEnumerable<Func<ScheduledItem, string>> levels)
        {
            // create items
            List<GanttItem> items = new List<GanttItem>();

            Func<ScheduledItem, string> levelFunction = levels.FirstOrDefault();
            if (levelFunction != null)
            {
                if (sourceItems != null)
                {
                    Func<ScheduledItem, string>[] nextStates = levels.Skip(1).ToArray();

                    // we need to group them
                    var grouped = from e in sourceItems
                                  let key = levelFunction(e)
                                  where e != null && key != null
                                  group e by key;
                    if (grouped.Any())
                    {
                        foreach (var level1Group in grouped)
                        {
                            bool addElem = false;
                            // create sub items
                            if (nextStates.Length > 0)
                            {
                                GanttItem[] subitems = CreateItemTree(level1Group, mappings, nextStates);
                                if (subitems.Any())
                                {
                                    addElem = true;
                                    items.Add(new GanttItem(++lastID, level1Group.Key, subitems));
                                }
                            }
                            if (!addElem)
                            {
                                items.Add(this.CreateLeafItem(level1Group.Key, level1Group, mappings));
                            }
                        }
                    }
                }
            }
            return items != null ? items.ToArray() : new GanttItem[0];
        }

        /// <summary>
        /// The leaf's range is whatever DateRange.FindRange derives from the items' work periods.
        /// Each item is mapped to this leaf so CreateDependencies can find it.
        /// </summary>
        private GanttItem CreateLeafItem(string name, IEnumerable<ScheduledItem> items, Dictionary<ScheduledItem, GanttItem> mappings)
        {
            DateRange? range = DateRange.FindRange(items.Select(i => new DateRange(i.Work.Start, i.Work.End)));

            GanttItem item = new GanttItem(++lastID, name, range);

            foreach (ScheduledItem sitem in items)
            {
                mappings[sitem] = item;
            }

            return item;
        }

        #endregion
    }
}
