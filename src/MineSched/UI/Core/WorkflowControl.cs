using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MineSched.UI.Core
{
	using Graphics = System.Drawing.Graphics;

	/// <summary>
	/// The main window's step navigator: a column of sections, each with its image above its
	/// caption. The section holding the selected item opens to show its steps (and sub-groups)
	/// beneath it. Clicking an item raises ItemClicked; the owner decides what becomes selected.
	/// </summary>
	public class WorkflowControl : Control
	{
		private const int ItemPadding = 4;
		private const int SectionImageSize = 40;
		private const int StepImageSize = 32;
		private const int IndentPerLevel = 8;

		private readonly List<WorkflowItem> items = new List<WorkflowItem>();
		private readonly HashSet<WorkflowItem> newLineCaptions = new HashSet<WorkflowItem>();
		private readonly Timer animationTimer = new Timer { Interval = 15 };
		private WorkflowItem selectedItem;
		private WorkflowItem hoverItem;
		private int updateCount;
		private float contentHeight;
		private double scrollFraction;
		private double targetScrollFraction;
		private bool scrollToSelected;

		/// <summary>
		/// Raised when an enabled, available item is clicked.
		/// </summary>
		public event Action<IWorkflowItem> ItemClicked;

		public WorkflowControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Appearance = WorkflowControlAppearance.Foggy;
			SectionFont = new Font("Segoe UI", 9F);
			StepFont = new Font("Segoe UI", 10F);
			AnimationEnabled = true;
			Size = new Size(110, 400);
			animationTimer.Tick += AnimationTimerTick;
		}

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WorkflowControlAppearance Appearance { get; set; }

		/// <summary>
		/// Whether scrolling moves smoothly towards TargetScrollFraction or jumps there.
		/// </summary>
		public bool AnimationEnabled { get; set; }

		/// <summary>
		/// Drawn at the right edge of the selected item.
		/// </summary>
		public Image ArrowIcon { get; set; }

		public Font SectionFont { get; set; }

		public Font StepFont { get; set; }

		/// <summary>
		/// The selected item; null selects nothing. Selecting opens the item's section.
		/// </summary>
		public IWorkflowItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				selectedItem = value as WorkflowItem;
				// Scrolled into view by the layout that places it (after an update block, if in one).
				scrollToSelected = selectedItem != null;
				UpdateLayout();
			}
		}

		/// <summary>
		/// The item under the mouse.
		/// </summary>
		public IWorkflowItem HoverItem
		{
			get { return hoverItem; }
			set
			{
				if (hoverItem != value)
				{
					hoverItem = value as WorkflowItem;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// How far the content is scrolled: 0 at the top, 1 at the bottom.
		/// </summary>
		public double ScrollFraction
		{
			get { return scrollFraction; }
			set
			{
				scrollFraction = Math.Max(0, Math.Min(1, value));
				UpdateLayout();
			}
		}

		/// <summary>
		/// The scroll position being moved to; reached at once when animation is off.
		/// </summary>
		public double TargetScrollFraction
		{
			get { return targetScrollFraction; }
			set
			{
				targetScrollFraction = Math.Max(0, Math.Min(1, value));
				if (!AnimationEnabled || !IsHandleCreated)
				{
					ScrollFraction = targetScrollFraction;
				}
				else if (Math.Abs(targetScrollFraction - scrollFraction) > 0.001)
				{
					animationTimer.Start();
				}
			}
		}

		#endregion

		#region Items

		/// <summary>
		/// Adds an item under parent (null for a section). With replaceSpaceWithNewLine each space
		/// of the caption starts a new line when drawn.
		/// </summary>
		public IWorkflowItem Add(IWorkflowItem parent, string name, string caption, Image image, bool replaceSpaceWithNewLine)
		{
			var item = new WorkflowItem
			{
				Workflow = this,
				Name = name,
				Caption = caption,
				Image = image,
				Parent = parent as WorkflowItem,
				ParticipateInLayout = true
			};
			if (item.Parent != null)
			{
				item.Parent.Children.Add(item);
			}
			else
			{
				items.Add(item);
			}
			if (replaceSpaceWithNewLine)
			{
				newLineCaptions.Add(item);
			}
			UpdateLayout();
			return item;
		}

		/// <summary>
		/// Batches changes: layout and painting wait until the last block is disposed.
		/// </summary>
		public IDisposable UpdateBlock()
		{
			updateCount++;
			return new UpdateBlockToken(this);
		}

		private sealed class UpdateBlockToken : IDisposable
		{
			private WorkflowControl owner;

			public UpdateBlockToken(WorkflowControl owner)
			{
				this.owner = owner;
			}

			public void Dispose()
			{
				if (owner != null)
				{
					owner.updateCount--;
					owner.UpdateLayout();
					owner = null;
				}
			}
		}

		internal WorkflowItem GetItemByName(string name)
		{
			return AllItems(items).FirstOrDefault(i => i.Name == name);
		}

		internal WorkflowItem FindItemAt(Point location)
		{
			return AllItems(items).LastOrDefault(i => i.ParticipateInLayout && i.Visible && i.Bounds.Contains(location));
		}

		private static IEnumerable<WorkflowItem> AllItems(IEnumerable<WorkflowItem> list)
		{
			foreach (WorkflowItem item in list)
			{
				yield return item;
				foreach (WorkflowItem child in AllItems(item.Children))
				{
					yield return child;
				}
			}
		}

		private bool IsOnSelectedPath(WorkflowItem item)
		{
			for (WorkflowItem i = selectedItem; i != null; i = i.Parent)
			{
				if (i == item)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Layout

		/// <summary>
		/// Stacks the visible sections, opening the children of each item on the selected path,
		/// and offsets the lot by the scroll position.
		/// </summary>
		private void UpdateLayout()
		{
			if (updateCount > 0)
			{
				return;
			}
			foreach (WorkflowItem item in AllItems(items))
			{
				item.ParticipateInLayout = false;
				item.CaptionToDraw = newLineCaptions.Contains(item) && item.Caption != null
					? item.Caption.Replace(' ', '\n')
					: item.Caption;
			}
			float y = 0;
			using (var measure = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(measure))
			{
				LayoutItems(g, items, ref y);
			}
			contentHeight = y;
			float offset = (float)(Math.Max(0, contentHeight - ClientSize.Height) * scrollFraction);
			foreach (WorkflowItem item in AllItems(items).Where(i => i.ParticipateInLayout))
			{
				item.Bounds = new RectangleF(item.DrawBounds.X, item.DrawBounds.Y - offset, item.DrawBounds.Width, item.DrawBounds.Height);
			}
			Invalidate();
			if (scrollToSelected)
			{
				scrollToSelected = false;
				ScrollIntoView(selectedItem);
			}
		}

		private void LayoutItems(Graphics g, IEnumerable<WorkflowItem> list, ref float y)
		{
			foreach (WorkflowItem item in list.Where(i => i.Visible))
			{
				item.ParticipateInLayout = true;
				item.Font = item.Level == 1 ? SectionFont : StepFont;
				int indent = (item.Level - 1) * IndentPerLevel;
				if (item.TextSize.IsEmpty)
				{
					item.TextSize = g.MeasureString(item.CaptionToDraw, item.Font, Math.Max(1, ClientSize.Width - indent - 2 * ItemPadding),
						new StringFormat { Alignment = StringAlignment.Center });
				}
				int imageSize = item.Level == 1 ? SectionImageSize : StepImageSize;
				float height = ItemPadding + (item.Image != null ? imageSize * item.Scale + ItemPadding : 0) + item.TextSize.Height + ItemPadding;
				item.DrawBounds = new RectangleF(indent, y, Math.Max(0, ClientSize.Width - indent), height);
				y += height;
				if (IsOnSelectedPath(item))
				{
					LayoutItems(g, item.Children, ref y);
				}
			}
		}

		private void ScrollIntoView(WorkflowItem item)
		{
			float overflow = contentHeight - ClientSize.Height;
			if (overflow <= 0)
			{
				return;
			}
			float top = item.DrawBounds.Top;
			// Where the bar is heading: a scroll may still be moving towards an earlier selection.
			float current = (float)(overflow * targetScrollFraction);
			if (top < current || item.DrawBounds.Bottom > current + ClientSize.Height)
			{
				TargetScrollFraction = Math.Min(1, Math.Max(0, (top - ClientSize.Height / 3f) / overflow));
			}
		}

		private void AnimationTimerTick(object sender, EventArgs e)
		{
			double step = (targetScrollFraction - scrollFraction) * 0.3;
			if (Math.Abs(step) < 0.002)
			{
				animationTimer.Stop();
				ScrollFraction = targetScrollFraction;
			}
			else
			{
				ScrollFraction = scrollFraction + step;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			foreach (WorkflowItem item in AllItems(items))
			{
				item.TextSize = SizeF.Empty;
			}
			UpdateLayout();
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			WorkflowControlAppearance app = Appearance ?? WorkflowControlAppearance.Foggy;
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (var back = new SolidBrush(app.BackgroundColor))
			{
				g.FillRectangle(back, ClientRectangle);
			}
			foreach (WorkflowItem item in AllItems(items).Where(i => i.ParticipateInLayout))
			{
				DrawItem(g, app, item);
			}
			// The seam towards the panel beside the navigator.
			using (var pen = new Pen(app.AdjoiningControlColor))
			{
				g.DrawLine(pen, ClientSize.Width - 1, 0, ClientSize.Width - 1, ClientSize.Height);
			}
		}

		private void DrawItem(Graphics g, WorkflowControlAppearance app, WorkflowItem item)
		{
			RectangleF bounds = item.Bounds;
			Color background = item.Level == 1 ? app.TabBackgroundColor : app.SelectedTabBackgroundColor;
			if (item.Level == 1 && IsOnSelectedPath(item))
			{
				background = app.SelectedTabBackgroundColor;
			}
			if (item == hoverItem && item.Enabled)
			{
				background = app.HoveredItemBackgroundColor;
			}
			if (item == selectedItem)
			{
				background = app.SelectedItemBackground;
			}
			using (var brush = new SolidBrush(background))
			{
				g.FillRectangle(brush, bounds);
			}
			if (item.Level == 1 && IsOnSelectedPath(item))
			{
				using (var tint = new LinearGradientBrush(bounds.Height > 0 ? bounds : new RectangleF(0, 0, 1, 1),
					Color.FromArgb(80, app.SelectedTabBackgroundTintColor), Color.Transparent, LinearGradientMode.Vertical))
				{
					g.FillRectangle(tint, bounds);
				}
				using (var pen = new Pen(app.SelectedTabSideHighlightColor, 2))
				{
					g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
				}
			}
			else if (item.Level > 1 && IsOnSelectedPath(item) && item != selectedItem)
			{
				using (var pen = new Pen(app.SelectedSubgroupHighlightColor, 3))
				{
					g.DrawLine(pen, bounds.Left + 1, bounds.Top, bounds.Left + 1, bounds.Bottom);
				}
			}

			float y = bounds.Top + ItemPadding;
			if (item.Image != null)
			{
				int imageSize = item.Level == 1 ? SectionImageSize : StepImageSize;
				float size = imageSize * item.Scale;
				var imageBounds = new RectangleF(bounds.Left + (bounds.Width - size) / 2, y, size, size);
				if (item.Enabled)
				{
					g.DrawImage(item.Image, imageBounds);
				}
				else
				{
					ControlPaint.DrawImageDisabled(g, item.Image, (int)imageBounds.X, (int)imageBounds.Y, background);
				}
				y += size + ItemPadding;
			}
			using (var brush = new SolidBrush(item.Enabled ? app.CaptionColor : SystemColors.GrayText))
			using (var format = new StringFormat { Alignment = StringAlignment.Center })
			{
				g.DrawString(item.CaptionToDraw, item.Font ?? Font, brush,
					new RectangleF(bounds.Left + ItemPadding, y, bounds.Width - 2 * ItemPadding, item.TextSize.Height + 2), format);
			}
			if (item == selectedItem && ArrowIcon != null)
			{
				g.DrawImage(ArrowIcon, bounds.Right - ArrowIcon.Width, bounds.Top + (bounds.Height - ArrowIcon.Height) / 2,
					ArrowIcon.Width, ArrowIcon.Height);
			}
		}

		#endregion

		#region Mouse

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HoverItem = FindItemAt(e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			HoverItem = null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			WorkflowItem item = FindItemAt(e.Location);
			if (e.Button == MouseButtons.Left && item != null && item.Enabled && item.Available && ItemClicked != null)
			{
				ItemClicked(item);
			}
			if (e.Button == MouseButtons.Left)
			{
				// The bar keeps the focus from the step it opened, so the wheel (sent to the focused control) scrolls it.
				Focus();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			float overflow = contentHeight - ClientSize.Height;
			if (overflow > 0)
			{
				TargetScrollFraction = targetScrollFraction - e.Delta / 4f / overflow;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				animationTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
