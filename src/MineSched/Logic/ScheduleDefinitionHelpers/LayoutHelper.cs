/*
 * Places material holders on a diagram canvas in rows that follow the flow of active material
 * movement rules. Each rule becomes links from its matching source holders to its destination.
 * Holders that are the destination of no link start on row 0, and BreadthFirst walks the links to
 * put downstream holders on deeper rows. SpreadItems wraps any row at ten holders. Holders still
 * without a row go on rows after the walked ones, then every row is centred on the given point.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using Diagram;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class LayoutHelper
    {
        public static void LayoutDiagram(ScheduleDefinition result, IEnumerable<IMaterialHolder> materialHolders, PointD centre)
        {
            // Keys are holder names, and ToDictionary throws if two holders share a name.
            var map = materialHolders.ToDictionary(h => h.Name, h => h);
            var roots = new List<IMaterialHolder>();
            roots.AddRange(materialHolders);

            var links = new List<ItemLink>();
            foreach (var r in result.MaterialMovementRules.Where(rule => rule.Active && rule.DestinationLocation != null))
            {
                var sources = materialHolders.Filter(r.SourceLocationWildcard);
                // A rule adds links only if its source wildcard matches at least one holder and
                // its destination's name is among the given holders; its destination then stops
                // being a root.
                if (sources.Any() && r.DestinationLocation != null && map.ContainsKey(r.DestinationLocation.Name))
                {
                    roots.Remove(r.DestinationLocation);
                    links.AddRange(sources.Select(s => new ItemLink(s, r.DestinationLocation)));
                }
            }

            var levels = new Dictionary<IMaterialHolder, int>();
            var maxRowSize = 10;
            var maxLevel = BreadthFirst(roots, links, levels, maxRowSize);
            // Holders only reachable through a cycle of rules get levels after the walked ones.
            var unplaced = materialHolders.Where(h => !levels.ContainsKey(h)).ToArray();
            if (unplaced.Any())
                maxLevel = SpreadItems(levels.Any() ? maxLevel + 1 : 0, unplaced, levels, maxRowSize);

            const double dx = 160;
            const double dy = 180;

            for (int level = 0; level <= maxLevel; level++)
            {
                var items = levels
                    .Where(o => o.Value == level)
                    .Select(o => o.Key);

                var row = new List<IMaterialHolder>(items);
                for (int i = 0; i < row.Count; i++)
                {
                    // Rows are centred on centre. For example, three holders in a row get x
                    // offsets -160, 0 and 160, and with maxLevel 2 the rows sit at y offsets -180,
                    // 0 and 180.
                    row[i].CanvasLocation = new PointD(i * dx - (row.Count - 1) * dx / 2,
                        level * dy - maxLevel * dy / 2) + centre;
                }
            }
        }

        private class ItemLink
        {
            public IMaterialHolder From;
            public IMaterialHolder To;

            public ItemLink(IMaterialHolder f, IMaterialHolder t)
            {
                From = f;
                To = t;
            }
        }

        /// <summary>
        /// Assigns the items consecutive rows of at most maxRowSize, starting at level, and returns
        /// the level counter after the last item. For example, starting at 0 with 12 items and
        /// maxRowSize 10, ten items go on row 0 and two on row 1, and 1 is returned.
        /// </summary>
        private static int SpreadItems(int level,
                                       IEnumerable<IMaterialHolder> items,
                                       Dictionary<IMaterialHolder, int> levels,
                                       int maxRowSize)
        {
            int count = 0;

            foreach (var item in items)
            {
                count++;
                levels[item] = level;

                if (count >= maxRowSize)
                {
                    count = 0;
                    level++;
                }
            }
            return level;
        }

        /// <summary>
        /// Roots fill the first rows. Each pass then places the destinations of links leaving the
        /// previous pass's holders one row lower and removes those links, so a cycle of rules
        /// cannot loop forever. A holder reached again on a later pass moves to the later row,
        /// because SpreadItems overwrites its level.
        /// </summary>
        private static int BreadthFirst(IEnumerable<IMaterialHolder> rootItems, List<ItemLink> links,
                                        Dictionary<IMaterialHolder, int> levels, int maxRowSize)
        {
            int level = SpreadItems(0, rootItems, levels, maxRowSize);

            var tos = links.Join(rootItems, l => l.From, i => i, (l, i) => l.To).Distinct().ToArray();

            while (tos.Any())
            {
                level++;
                level = SpreadItems(level, tos, levels, maxRowSize);

                // Only links leaving the holders just placed are taken, and removing them below
                // means each link is followed once.
                var linked = links.Join(tos, l => l.From, i => i, (l, i) => l).ToArray();

                tos = linked.Select(l => l.To).Distinct().ToArray();

                foreach (var remove in linked)
                {
                    links.Remove(remove);
                }
            }
            return level;
        }
    }
}
