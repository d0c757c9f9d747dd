using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MineSched.Graphics3DEyeshot;
using MineSched.UI.Visualisation.Properties;
using MineSched.UI.Visualisation.Tools;

namespace MineSched.UI.Visualisation
{
	/// <summary>
	/// The toolbar that sits over the top right corner of a 3D view: zoom to extents, zoom to
	/// selected, zoom to point, the standard views, the projection and the display options menu.
	/// </summary>
	[ToolboxItem(true)]
	public class Canvas3DViewportControls : UserControl
	{
		private const int Margin3D = 4;

		private readonly ToolStrip toolStrip;
		private readonly ToolStripButton buttonZoomToSelected;
		private readonly ToolStripButton buttonZoomToPoint;
		private readonly ToolStripButton buttonProjection;
		private readonly ToolStripButton buttonDisplayOptions;
		private Graphics3DEyeshotControl graphics3DControl;
		private bool showZoomToSelectedButton = true;

		public Canvas3DViewportControls()
		{
			toolStrip = new ToolStrip
			{
				Dock = DockStyle.None,
				AutoSize = true,
				GripStyle = ToolStripGripStyle.Hidden,
				RenderMode = ToolStripRenderMode.System,
				BackgroundImage = Resources._3d_toolbar_background,
				BackgroundImageLayout = ImageLayout.Stretch,
				Location = Point.Empty
			};
			AddButton(Resources.OGMP_zoom_all16, "Zoom to extents", (s, e) => ZoomToExtents(false));
			buttonZoomToSelected = AddButton(Resources.OGMP_node_zoom_to_selected16, "Zoom to selected", (s, e) => ZoomToExtents(true));
			buttonZoomToPoint = AddButton(Resources.OGMP_view_target16, "Zoom to point", (s, e) => ToggleZoomToPoint());
			toolStrip.Items.Add(new ToolStripSeparator());
			AddButton(Resources.OGMP_plan16, "Plan view", (s, e) => WithControl(c => c.ViewXY()));
			AddButton(Resources.OGMP_section16, "Section view", (s, e) => WithControl(c => c.ViewXZ()));
			AddButton(Resources.OGMP_long_section16, "Long section view", (s, e) => WithControl(c => c.ViewYZ()));
			AddButton(Resources.view_isometric, "Isometric view", (s, e) => WithControl(ViewIsometric));
			AddButton(Resources.ortho_and_grid, "Orthographic view of the closest plane, with grid", (s, e) => WithControl(ViewOrthographicWithGrid));
			buttonProjection = AddButton(Resources.OGMP_perspective16, "Perspective projection", (s, e) => WithControl(ToggleProjection));
			toolStrip.Items.Add(new ToolStripSeparator());
			buttonDisplayOptions = AddButton(Resources.OGMP_display_special16, "Display options", (s, e) => ShowDisplayOptions());
			Controls.Add(toolStrip);
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			UpdateButtons();
		}

		/// <summary>The 3D view the buttons act on; null disables them.</summary>
		[DefaultValue(null)]
		public Graphics3DEyeshotControl Graphics3DControl
		{
			get { return graphics3DControl; }
			set
			{
				if (graphics3DControl != null)
				{
					graphics3DControl.CurrentToolChanged -= Graphics3DControlCurrentToolChanged;
					graphics3DControl.SizeChanged -= Graphics3DControlSizeChanged;
				}
				graphics3DControl = value;
				if (graphics3DControl != null)
				{
					graphics3DControl.CurrentToolChanged += Graphics3DControlCurrentToolChanged;
					graphics3DControl.SizeChanged += Graphics3DControlSizeChanged;
				}
				UpdateButtons();
				UpdatePosition();
			}
		}

		/// <summary>Creates the zoom to point tool; without one a plain <see cref="ZoomToPointTool"/> is used.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IZoomToPointToolFactory ZoomToPointFactory { get; set; }

		[DefaultValue(true)]
		public bool ShowZoomToSelectedButton
		{
			get { return showZoomToSelectedButton; }
			set
			{
				showZoomToSelectedButton = value;
				buttonZoomToSelected.Visible = value;
				UpdatePosition();
			}
		}

		/// <summary>The menu the display options button drops down; the button is hidden without one.</summary>
		[DefaultValue(null)]
		public PopupMenu DisplayOptionsDropDown { get; set; }

		/// <summary>
		/// Keeps the toolbar at the top right corner of the 3D view (of the parent while there is no
		/// view), above the view in the z-order.
		/// </summary>
		public void UpdatePosition()
		{
			buttonDisplayOptions.Visible = DisplayOptionsDropDown != null;
			if (Parent == null)
			{
				return;
			}
			var bounds = graphics3DControl != null && graphics3DControl.Parent == Parent ? graphics3DControl.Bounds : Parent.ClientRectangle;
			Location = new Point(Math.Max(bounds.Left, bounds.Right - Width - Margin3D), bounds.Top + Margin3D);
			BringToFront();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			UpdatePosition();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdatePosition();
		}

		private ToolStripButton AddButton(Image image, string toolTip, EventHandler click)
		{
			var button = new ToolStripButton(image)
			{
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				ToolTipText = toolTip,
				AutoToolTip = false
			};
			button.Click += click;
			toolStrip.Items.Add(button);
			return button;
		}

		private void WithControl(Action<Graphics3DEyeshotControl> action)
		{
			if (graphics3DControl == null)
			{
				return;
			}
			action(graphics3DControl);
			UpdateButtons();
		}

		private void ZoomToExtents(bool selectedOnly)
		{
			WithControl(c => c.ZoomToExtents(selectedOnly));
		}

		private void ToggleZoomToPoint()
		{
			WithControl(c =>
			{
				var current = c.CurrentTool;
				if (IsZoomTool(current))
				{
					// A second click leaves the zoom tool for the orbit tool.
					c.CurrentTool = c.OrbitTool;
				}
				else
				{
					c.CurrentTool = ZoomToPointFactory != null ? ZoomToPointFactory.CreateTool(current) : new ZoomToPointTool(current);
				}
			});
		}

		private bool IsZoomTool(MineSched.Graphics3D.Tool3D tool)
		{
			return ZoomToPointFactory != null ? ZoomToPointFactory.IsZoomTool(tool) : tool is ZoomToPointTool;
		}

		private static void ViewIsometric(Graphics3DEyeshotControl control)
		{
			// Isometric views are shown in perspective and without the grid.
			control.PerspectiveProjection = true;
			control.GridVisible = false;
			control.ViewIsometric();
		}

		private static void ViewOrthographicWithGrid(Graphics3DEyeshotControl control)
		{
			control.ViewClosestMajorPlane();
			control.OrthographicProjection = true;
			control.GridVisible = true;
		}

		private static void ToggleProjection(Graphics3DEyeshotControl control)
		{
			if (control.PerspectiveProjection)
			{
				control.OrthographicProjection = true;
			}
			else
			{
				control.PerspectiveProjection = true;
				control.GridVisible = false;
			}
			control.UpdateCameraAndRepaintViewLater();
		}

		private void ShowDisplayOptions()
		{
			if (DisplayOptionsDropDown == null)
			{
				return;
			}
			var bounds = buttonDisplayOptions.Bounds;
			DisplayOptionsDropDown.ShowPopup(toolStrip.PointToScreen(new Point(bounds.Left, bounds.Bottom)));
		}

		private void Graphics3DControlCurrentToolChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void Graphics3DControlSizeChanged(object sender, EventArgs e)
		{
			// A parent can lay the view out after its own size change has been handled (the
			// development canvas posts its layout), so the toolbar also follows the view.
			UpdatePosition();
		}

		private void UpdateButtons()
		{
			var enabled = graphics3DControl != null;
			foreach (ToolStripItem item in toolStrip.Items)
			{
				item.Enabled = enabled;
			}
			buttonZoomToPoint.Checked = enabled && IsZoomTool(graphics3DControl.CurrentTool);
			var perspective = !enabled || graphics3DControl.PerspectiveProjection;
			buttonProjection.Image = perspective ? Resources.OGMP_perspective16 : Resources.OGMP_orthographic16;
			buttonProjection.ToolTipText = perspective ? "Perspective projection" : "Orthographic projection";
		}
	}
}
