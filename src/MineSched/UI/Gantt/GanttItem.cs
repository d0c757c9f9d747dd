using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MineSched.UI.Gantt
{
    /// <summary>
    /// Item in the gantt diagram.
    /// </summary>
    internal class GanttItem
    {
        #region members

        /// <summary>
        /// Holds this item's own span; once the item has children the Range getter ignores it and
        /// derives the span from them.
        /// </summary>
        private DateRange? range = null;
        private List<GanttItem> children = new List<GanttItem>();
        private List<GanttItem> predecessors = new List<GanttItem>();
        private List<GanttItem> successors = new List<GanttItem>();

        #endregion

        #region construction

        /// <summary>
        /// Creates a new item that is a leaf in the item tree.
        /// </summary>
        public GanttItem(int id, string caption, DateTime start, DateTime end)
        {
            this.ID = id;
            this.Name = caption;
            this.Parent = null;
            // Unlike the parent constructor, a leaf always gets a range, so Start, End and
            // Duration are non-null for it.
            this.Range = new DateRange(start, end);
        }

        /// <summary>
        /// Creates a new item that is the parent node of the given children.
        /// </summary>
        public GanttItem(int id, string caption, IEnumerable<GanttItem> children)
        {
            this.ID = id;
            this.Name = caption;
            // Children are added in the order given, and each child's Parent is overwritten, so a
            // child passed to two parents ends up pointing only at the last one.
            this.Children.AddRange(children);
            foreach (GanttItem child in this.Children)
            {
                child.Parent = this;
            }
        }

        /// <summary>
        /// Creates a new item with the given data.
        /// </summary>
        internal GanttItem(int id, string caption, DateRange? range)
        {
            this.ID = id;
            this.Name = caption;
            this.Parent = null;
            this.range = range;
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the id of the item.
        /// </summary>
        public int ID 
        { 
            get; 
            set;
        }

        /// <summary>
        /// Returns the id if this item's parent or -1 if the item has no parent.
        /// </summary>
        public int ParentID
        {
            get
            {
                if (this.Parent == null) return -1;

                return this.Parent.ID;
            }
        }

        /// <summary>
        /// Returns the name of the item.
        /// </summary>
        public string Name 
        { 
            get; 
            set;
        }

        /// <summary>
        /// Returns the full name of the item.
        /// </summary>
        public string FullName
        {
            get
            {
                // Names are prepended from this item up to the root, so the root comes first and
                // the result ends in a trailing space, e.g. "Pit A Bench 3 ".
                string full = string.Empty;
                GanttItem current = this;
                while (current != null)
                {
                    full = current.Name + " " + full;
                    current = current.Parent;
                }
                return full;
            }
        }

        /// <summary>
        /// Returns the parent of this item or null if this is the root item.
        /// </summary>
        public GanttItem Parent 
        { 
            get; 
            set;
        }

        /// <summary>
        /// Returns the start if the item or null if the item defines just a name without time data.
        /// </summary>
        public DateTime? Start
        {
            get
            {
                DateRange? range = this.Range;
                if (range == null) return null;

                return range.Value.Start;
            }
        }

        /// <summary>
        /// Returns the end if the item or null if the item defines just a name without time data.
        /// </summary>
        public DateTime? End
        {
            get
            {
                DateRange? range = this.Range;
                if (range == null) return null;

                return range.Value.End;
            }
        }

        /// <summary>
        /// Returns the duration overall the item points.
        /// </summary>
        public double? Duration
        {
            get
            {
                DateRange? range = this.Range;
                if (range == null) return null;

                // Fractional days, e.g. a range from 06:00 to 18:00 on the same day gives 0.5.
                return (range.Value.End - range.Value.Start).TotalDays;
            }
        }

        /// <summary>
        /// Returns the range this item describes or null if the item defines just a name without time data.
        /// </summary>
        public DateRange? Range
        {
            get
            {
                // A parent's span is the combined span of its children, recomputed on every read,
                // so setting Range on a parent has no visible effect while it has children.
                if(children.Count > 0)
                {
                    // Children are evaluated recursively here, so the cost grows with the size of
                    // the subtree on each access.
                    return DateRange.FindRange(from c in children select c.Range);
                }
                return this.range;
            }

            set
            {
                this.range = value;
            }
        }

        /// <summary>
        /// Returns the draw bounds of the item that are set during the chart drawing.
        /// </summary>
        public RectangleF DrawBounds 
        { 
            get; 
            set;
        }

        /// <summary>
        /// Returns true if the grid shall display the children in the same column as their parent.
        /// </summary>
        public bool IsInlineChildren
        {
            get; set;
        }

        /// <summary>
        /// Returns the children of the item.
        /// </summary>
        public List<GanttItem> Children 
        { 
            get
            {
                return this.children;
            }
        }

        /// <summary>
        /// Returns the predecessors of the item.
        /// </summary>
        public List<GanttItem> Predecessors
        {
            get
            {
                return this.predecessors;
            }
        }

        /// <summary>
        /// Returns the successors of the item.
        /// </summary>
        public List<GanttItem> Successors
        {
            get
            {
                return this.successors;
            }
        }

        /// <summary>
        /// Access the item with the given index.
        /// </summary>
        public GanttItem this[int index]
        {
            get
            {
                return this.children[index];
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns all items of the tree.
        /// </summary>
        public static IEnumerable<GanttItem> GetAllItems(IEnumerable<GanttItem> items)
        {
            // A null sequence yields nothing rather than throwing.
            if (items != null)
            {
                foreach (GanttItem item in items)
                {
                    yield return item;

                    // Items flagged IsInlineChildren are yielded but their children are not, since
                    // the grid shows those children in the parent's own column.
                    if (!item.IsInlineChildren)
                    {
                        // Depth-first pre-order: each parent is yielded before its descendants.
                        foreach (GanttItem child in GetAllItems(item.Children))
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            // Items without time data print with an empty range part; root items show a ParentID
            // of -1.
            return string.Format("{0}.{1} {2} {3}",this.ParentID,this.ID,this.Name,this.Range != null ? this.Range.Value.ToString() : string.Empty);
        }
        #endregion
    }

}
