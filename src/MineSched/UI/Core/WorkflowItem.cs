using System.Collections.Generic;
using System.Drawing;

namespace MineSched.UI.Core
{
	/// <summary>
	/// Represents item in <see cref="WorkflowControl"/>. 
	/// </summary>
	internal class WorkflowItem : IWorkflowItem
	{
		private string captionToDraw;
		private string itemCaption;
		private List<WorkflowItem> children = new List<WorkflowItem>();
		private bool visible = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkflowItem"/> class.
		/// </summary>
		public WorkflowItem()
		{
			// New items start at full scale, enabled and available, so they show unless something
			// turns them off.
			Scale = 1f;
			Enabled = true;
			Available = true;
		}

		/// <summary>
		/// WorkflowControl that owns this item.
		/// </summary>
		public WorkflowControl Workflow { get; set; }

		/// <summary>
		/// Gets or sets whether control is enabled
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// Item that holds this item as a child.
		/// </summary>
		public WorkflowItem Parent { get; set; }

		/// <summary>
		/// Current item screen bounds
		/// </summary>
		public RectangleF Bounds { get; set; }

		public RectangleF DrawBounds { get; set; }


		/// <summary>
		/// Gets or sets picture's scale.
		/// </summary>
		public float Scale { get; set; }


		/// <summary>
		/// Gets or sets item's name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the item's caption.
		/// </summary>
		public string Caption
		{
			get { return itemCaption; }
			set
			{
				itemCaption = value;
				// Caption may be set before the item is attached to a control; then no repaint is
				// requested.
				if (Workflow != null)
				{
					Workflow.Invalidate();
				}
			}
		}

		internal string CaptionToDraw
		{
			// Never returns null; an unset caption draws as an empty string.
			get { return captionToDraw ?? string.Empty; }
			set
			{
				// Measured text size is kept until the text to draw changes, when it is reset to
				// zero so it is measured again.
				if (captionToDraw != value)
				{
					captionToDraw = value;
					TextSize = new SizeF(0, 0);
				}
			}
		}

		/// <summary>
		/// Gets or sets the image, that will be displayed in item's area.
		/// </summary>
		public Image Image { get; set; }


		/// <summary>
		/// Retrieves or sets whether item is visible.
		/// </summary>
		public bool Visible
		{
			// An item shows only when both its own flag and Available are true, so Available false
			// hides it whatever Visible was set to.
			get { return visible && Available; }
			set { visible = value; }
		}

		/// <summary>
		/// Gets or sets whether item is available
		/// </summary>
		public bool Available { get; set; }


		/// <summary>
		/// Gets or sets the item's color.
		/// </summary>
		public Color Color { get; set; }


		/// <summary>
		/// Gets or sets the highlight color for item's area.
		/// </summary>
		public Color HighlightColor { get; set; }


		/// <summary>
		/// Gets or sets the side highlight color of the item.
		/// </summary>
		public Color SideHighlightColor { get; set; }

		/// <summary>
		/// Used for gettting text size before drawing it.
		/// </summary>
		public SizeF TextSize { get; set; }

		public Font Font { get; set; }

		/// <summary>
		/// Retrieves item's nesting level. An item without parent has level = 1, its child has level = 2 etc.
		/// </summary>
		public int Level
		{
			get
			{
				int level = 1;
				// Walks up the parent chain each time it is read, so the cost grows with depth; a
				// cycle in Parent would never end.
				for (WorkflowItem parent = Parent; parent != null; parent = parent.Parent)
				{
					level++;
				}
				return level;
			}
		}

		/// <summary>
		/// Gets item's child items.
		/// </summary>
		public List<WorkflowItem> Children
		{
			get
			{
				// Returns the live list, so callers add and remove children directly; Parent is
				// not set for them.
				return children;
			}
		}

		/// <summary>
		/// Gets or sets whether item participates in layout.
		/// </summary>
		public bool ParticipateInLayout { get; set; }
	}
}
