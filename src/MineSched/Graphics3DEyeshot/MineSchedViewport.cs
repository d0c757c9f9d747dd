/*
 * Extends the Eyeshot viewport so that mouse input is routed through `Tool3D` objects, scene
 * coordinates are shifted by a datum, and drawing is skipped while the control or its form cannot
 * show anything. Each mouse event records screen positions, builds a `Mouse3DArgs` with world
 * segments, and offers it in turn to the active tool, the current tool and the orbit tool. The
 * first tool that leaves `ToolActivated` set becomes `activeTool` and receives the rest of the
 * gesture until mouse up clears it. `currentTool`, `activeTool` and `cleanupActiveTool` together
 * make sure a tool swapped out mid-gesture is cleaned up only when its gesture ends. Entities and
 * labels handed to the `Dispose` overloads are queued and released at the start of the next
 * `DrawEntities`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MineSched.Graphics3D;
using MineSched.WinForms;
using System.Linq;
using MineSched.Maths;
using devDept.Eyeshot;
using devDept.Geometry;
using Plane = devDept.Geometry.Plane;

namespace MineSched.Graphics3DEyeshot
{
	public class MineSchedViewport : ViewportProfessional, IGraphics3DOverlay, IPaintedControl
	{
		public event EventHandler<KeyEventArgs> CommandKeyPressed;
		
		/// <summary>
		/// Offset between world coordinates and the coordinates given to Eyeshot; it is subtracted
		/// in `WorldToScreen` and added back for world-space planes.
		/// </summary>
		private Vector3 datum;
		private bool loaded;
		/// <summary>
		/// Filled by `Dispose(IGraphicsEntity)` and emptied at the start of `DrawEntities`.
		/// </summary>
		private List<devDept.Eyeshot.Entities.Entity> entitiesToDispose = new List<devDept.Eyeshot.Entities.Entity>();
		private List<devDept.Eyeshot.Labels.Label> labelsToDispose = new List<devDept.Eyeshot.Labels.Label>();
		/// <summary>
		/// `currentTool` is the selected tool; `activeTool` is whichever tool is handling the
		/// current mouse gesture, and it may be a different tool or `null`.
		/// </summary>
		private Tool3D currentTool;
		private Tool3D activeTool;
		/// <summary>
		/// Key-down events for these keys raise `CommandKeyPressed` instead of reaching the base
		/// handler.
		/// </summary>
		private static Keys[] knownCommandKeys = new Keys[] {Keys.Escape, Keys.Delete, Keys.Left, Keys.Right, Keys.A};
		/// <summary>
		/// Set when `CurrentTool` is replaced while that tool is still `activeTool`, so its
		/// `Cleanup` is postponed until `ActiveTool` is next changed.
		/// </summary>
		private bool cleanupActiveTool;
		/// <summary>
		/// Cached by `ContainingForm` and reset in `OnParentChanged`.
		/// </summary>
		private Form containingForm;
		private OrbitHotKeyHandler orbitKeyHandler;

		internal bool UseFastTransparency { get; set; }

		public MineSchedViewport()
		{
			OrbitTool = new ViewOrbitTool();
			OriginSymbol.Visible = false;
			CoordinateSystemIcon.ArrowColorX = Color.FromArgb(0xff, 0x00, 0x00);
			CoordinateSystemIcon.ArrowColorY = Color.FromArgb(0x00, 0xff, 0x00);
			CoordinateSystemIcon.ArrowColorZ = Color.FromArgb(0x00, 0x00, 0xff);
			Grid.Visible = false;
			orbitKeyHandler = new OrbitHotKeyHandler(this);
		}

		public event EventHandler PrePaint;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Control Control
		{
			get { return this; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D OrbitTool { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D DoubleClickTool { get; set; }

		public event EventHandler ToolFeedbackChanged;

		public event EventHandler CurrentToolChanged;

		public IGraphics3D Graphics3D { get; set; }

		private bool recreateShadow;
		private bool gridVisible;

		[DefaultValue(false)]
		public bool GridVisible
		{
			get { return gridVisible; }
			set { gridVisible = value; Invalidate(); }
		}

		private Point gridAxisOffset;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point GridAxisOffset
		{
			get { return gridAxisOffset; }
			set { gridAxisOffset = value; Invalidate(); }
		}

		public string ToolFeedback
		{
			get { return currentTool == null ? string.Empty : currentTool.ToolFeedback; }
		}

		public Vector3 Datum
		{
			get { return datum; }
			set
			{
				// Keeps the camera target at the same world position when the datum changes.
				// Example: a local target (10,0,0) with datum (100,0,0) is world (110,0,0); with a
				// new datum (105,0,0) the target becomes (5,0,0).
				Vector3 oldCameraTarget = EyeshotHelper.ToMineSchedVector(Camera.Target);
				oldCameraTarget = oldCameraTarget + datum;
				datum = value;
				oldCameraTarget = oldCameraTarget - datum;
				Camera.Target = EyeshotHelper.ToEyeshotPoint(oldCameraTarget);
			}
		}

		public Plane GetTargetPlane(CoordinateSpace space)
		{
			// The normal points from the target toward the camera, so the plane faces the viewer.
			return GetPlaneOnTarget(Vector3D.Subtract(Camera.Location, Camera.Target), space);
		}

		public Tool3D CurrentTool
		{
			get { return currentTool; }
			set
			{
				if (currentTool != value)
				{
					string oldToolFeedback = ToolFeedback;
					// `Cleanup` and `Initialise` run only once the control is created. A tool that
					// is mid-gesture is not cleaned up here; the `ActiveTool` setter does it
					// later.
					if (currentTool != null && loaded)
					{
						if (object.ReferenceEquals(currentTool, activeTool))
						{
							cleanupActiveTool = true;
						}
						else
						{
							cleanupActiveTool = false;
							currentTool.Cleanup(Graphics3D);
						}
					}
					if (currentTool != null)
					{
						// Unhooks the outgoing tool so its feedback changes no longer raise this
						// control's event.
						currentTool.ToolFeedbackChanged -= currentTool_ToolFeedbackChanged;
					}
					currentTool = value;
					if (currentTool != null && loaded)
					{
						currentTool.Initialise(Graphics3D);
					}
					if (currentTool != null)
					{
						currentTool.ToolFeedbackChanged += currentTool_ToolFeedbackChanged;
					}
					UpdateCursor();
					OnCurrentToolChanged();
					Invalidate();
					// `ToolFeedbackChanged` is raised only when the text actually changed across
					// the swap.
					if (ToolFeedback != oldToolFeedback)
						OnToolFeedbackChanged();
				}
			}
		}

		void currentTool_ToolFeedbackChanged(object sender, EventArgs e)
		{
			OnToolFeedbackChanged();
		}

		internal Tool3D ActiveTool
		{
			get { return activeTool; }
			set
			{
				if (!object.ReferenceEquals(activeTool, value))
				{
					// Runs the cleanup that the `CurrentTool` setter postponed; the flag is then
					// cleared for the next tool.
					if (activeTool != null && cleanupActiveTool)
					{
						activeTool.Cleanup(Graphics3D);
					}
					activeTool = value;
					cleanupActiveTool = false;
				}
			}
		}

		internal bool CancelTool()
		{
			bool result = false;
			// If there is no tool, or its `Cancel` returns false, both the active and the current
			// tool are cleared; the result of `Cancel` is returned.
			if (CurrentTool != null)
			{
				result = CurrentTool.Cancel();
			}
			if (!result)
			{
				ActiveTool = null;
				CurrentTool = null;
			}
			return result;
		}

		public Plane GetPlaneOnTarget(Plane p, CoordinateSpace space)
		{
			// World space adds the datum to the target; otherwise the plane is left in the
			// viewport's shifted coordinates.
			if (space == CoordinateSpace.World)
				return new Plane(Camera.Target + EyeshotHelper.ToEyeshotPoint(Datum), p.AxisZ);
			return new Plane(Camera.Target, p.AxisZ);
		}

		public Plane GetPlaneOnTarget(Vector3D norm, CoordinateSpace space)
		{
			Vector3 target;
			// Orthographic views use the camera target. Perspective views use the point halfway
			// between the near and far distances along the view direction; for example, near 1 and
			// far 101 give a point 51 units from the camera.
			if (Camera.ProjectionMode == devDept.Eyeshot.cameraProjectionType.Orthographic)
				target = EyeshotHelper.ToMineSchedVector(Camera.Target);
			else
			{
				Vector3 dir = (EyeshotHelper.ToMineSchedVector(Camera.Target) - EyeshotHelper.ToMineSchedVector(Camera.Location)).Normalised();
				target = 0.5 * (Camera.Near + Camera.Far) * dir + EyeshotHelper.ToMineSchedVector(Camera.Location);
			}
			if (space == MineSched.Graphics3D.CoordinateSpace.World)
				return new Plane(EyeshotHelper.ToEyeshotPoint(target + this.Datum), norm);
			return new Plane(EyeshotHelper.ToEyeshotPoint(target), norm);
		}

		protected override void Dispose(bool disposing)
		{
			orbitKeyHandler.Dispose();
			base.Dispose(disposing);
		}

		private bool sizeChangedWhenAvailable;
		protected override void OnSizeChanged(EventArgs e)
		{
			// Remembers whether this resize reached the base class; if it did not, `OnPrePaint`
			// later forces a resize so the base can catch up.
			sizeChangedWhenAvailable = IsAvailable;
			if (!IsAvailable)
				return;
			base.OnSizeChanged(e);
		}

		#region IGraphics3DOverlay Interface

		void IGraphics3DOverlay.DrawScreenBox(float x1, float y1, float x2, float y2)
		{
			this.DrawScreenBox(x1, y1, x2, y2);
		}

		void IGraphics3DOverlay.DrawScreenCircle(float x, float y, float radius)
		{
			this.DrawScreenCircle(x, y, radius);
		}

		void IGraphics3DOverlay.DrawLine(PointF a, PointF b, System.Drawing.Color color)
		{
			this.DrawLine(a, b, color);
		}

		void IGraphics3DOverlay.DrawText(PointF pos, string text, System.Drawing.Color color)
		{
			this.SetupScreenSpace();
			// `pos` uses the y axis produced by `WorldToScreen`, so y is flipped against `Height`
			// for the base text call.
			base.DrawText((int)pos.X, Height - (int)pos.Y, text, SystemFonts.SmallCaptionFont, color, System.Drawing.ContentAlignment.MiddleLeft);
			ViewportExtensions.UnsetupScreenSpace();
		}

		PointF IGraphics3DOverlay.WorldToScreen(MineSched.Maths.Vector3 world)
		{
			return WorldToScreen(world);
		}

		#endregion

		public PointF WorldToScreen(Vector3 point)
		{
			// Removes the datum before projecting. The result is shifted 1 pixel right and y is
			// flipped; for example, `Height` 400 and an Eyeshot y of 100 give 299.
			point -= Datum;
			var p = base.WorldToScreen(EyeshotHelper.ToEyeshotPoint(point));
			return new PointF((float)p.X + 1f, Height - 1 - (float)p.Y);
		}

		internal void UpdateCursor()
		{
			// The cursor is left alone until a window handle exists.
			if (!IsHandleCreated)
			{
				return;
			}
			Cursor cursor = Cursors.Default;
			// Overlay cursors appear only while the outer form is active and the pointer is inside
			// the client area. The active tool wins over the current tool, which wins over the
			// orbit hot key. The icon sits 5 px right of and 8 px below the arrow hotspot.
			if (ContainingForm != null && ContainingForm == Form.ActiveForm)
			{
				if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
				{
					Cursor defaultCursor = Cursors.Arrow;
					Point offset = new Point(defaultCursor.HotSpot.X + 5, defaultCursor.HotSpot.Y + 8);
					if (Visible && activeTool != null && activeTool.OverlayIcon != null && activeTool.ShowOverlayIcon)
						cursor = CursorCache.Default.Get(Cursors.Arrow, activeTool.OverlayIcon, offset.X, offset.Y);
					else if (Visible && currentTool != null && currentTool.OverlayIcon != null && currentTool.ShowOverlayIcon)
						cursor = CursorCache.Default.Get(Cursors.Arrow, currentTool.OverlayIcon, offset.X, offset.Y);
					else if (Visible && orbitKeyHandler.IsOrbitHotKey(Control.ModifierKeys) && OrbitTool.OverlayIcon != null && OrbitTool.ShowOverlayIcon)
						cursor = CursorCache.Default.Get(Cursors.Arrow, OrbitTool.OverlayIcon, offset.X, offset.Y);
				}
			}
			Cursor = cursor;
		}

		private void OnPrePaint()
		{
			if (!IsAvailable)
				return;
			// Grows the control by one pixel and restores it, so the base class handles a resize
			// that was skipped while the viewport was unavailable.
			if (!sizeChangedWhenAvailable)
			{
				Size size = Size;
				Size = new Size(Size.Width + 1, Size.Height + 1);
				Size = size;
			}
			// The shadow is rebuilt lazily on the first paint after `InvalidateShadow`.
			if (recreateShadow)
			{
				recreateShadow = false;
				Shadow.Dispose();
				Shadow = new devDept.Eyeshot.Shadow();
			}
			if (PrePaint != null)
				PrePaint(this, EventArgs.Empty);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			OnPrePaint();
			base.OnPaint(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			UpdateCursor();
		}

		protected override void DrawEntities(float drawScale)
		{
			// Queued items are released before the availability check, so they are freed even
			// while the viewport cannot draw.
			foreach (devDept.Eyeshot.Entities.Entity ent in entitiesToDispose)
			{
				ent.Dispose();
			}
			foreach (devDept.Eyeshot.Labels.Label label in labelsToDispose)
			{
				label.Dispose();
			}
			entitiesToDispose.Clear();
			labelsToDispose.Clear();
			if (!IsAvailable)
				return;
			// The 2D grid is drawn only in perspective projection.
			if (GridVisible && Camera.ProjectionMode == devDept.Eyeshot.cameraProjectionType.Perspective)
				Grid2D.DrawGrid(this);
			ReAddChangedTransparentEntities();
			base.DrawEntities(drawScale);
		}

		private void ReAddChangedTransparentEntities()
		{
			List<devDept.Eyeshot.Entities.Entity> ents = new List<devDept.Eyeshot.Entities.Entity>();
			List<bool> visibleStates = new List<bool>();
			List<int> layers = new List<int>();
			// Walks backwards so `RemoveAt` does not shift entries not yet visited. Each
			// translucent mesh whose colour differs from `LastColor` is removed and appended again
			// with its layer and visibility, in reverse of its original order.
			for (int i = Entities.Count - 1; i >= 0; i--)
			{
				MineSchedMesh mesh = Entities[i] as MineSchedMesh;
				if (mesh != null)
				{
					if (mesh.Color.A != 255 && !ColorEqual(mesh.Color, mesh.LastColor))
					{
						mesh.LastColor = mesh.Color;
						visibleStates.Add(mesh.Visible);
						layers.Add(mesh.LayerIndex);
						ents.Add(mesh);
						Entities.RemoveAt(i);
					}
				}
			}
			if (ents.Count > 0)
			{
				for (int i = 0; i < ents.Count; i++)
				{
					Entities.Add(ents[i], layers[i]);
					ents[i].Visible = visibleStates[i];
				}
			}
		}

		/// <summary>
		/// Compares only the ARGB channels, unlike `Color.Equals`, which also compares how a colour
		/// was created, such as a named colour.
		/// </summary>
		private static bool ColorEqual(Color x, Color y)
		{
			return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B;
		}

		protected override void DrawElastic()
		{
			if (!IsAvailable)
				return;
			base.DrawElastic();
			// Any exception from the tool's elastic drawing is caught and discarded, so painting
			// continues.
			try
			{
				if (CurrentTool != null)
					CurrentTool.DrawElastic(this);
			}
			catch (Exception)
			{ }
		}

		private Form ContainingForm
		{
			get
			{
				// Climbs from form to parent form until it reaches one with no parent, then caches
				// the outermost form.
				if (containingForm == null)
				{
					containingForm = FindForm();
					while (containingForm != null && containingForm.Parent != null)
					{
						containingForm = containingForm.Parent.FindForm();
					}
				}
				return containingForm;
			}
		}

		internal bool IsAvailable
		{
			get
			{
				var form = ContainingForm;
				// True only when the control and its outer form are created, visible, not
				// minimised and larger than 10 pixels in each direction; every drawing override
				// returns early otherwise.
				return (Created &&
						IsHandleCreated &&
						Width > 10 &&
						Height > 10 &&
						Visible &&
						form != null &&
						form.Visible &&
						form.WindowState != FormWindowState.Minimized &&
						form.DesktopBounds.Width > 10 &&
						form.DesktopBounds.Height > 10);
			}
		}

		protected override void DrawElasticOverlay()
		{
			if (!IsAvailable)
				return;
			base.DrawElasticOverlay();
		}

		protected override void DrawShadow(float drawScale)
		{
			if (!IsAvailable)
				return;
			base.DrawShadow(drawScale);
		}

		protected override void DrawOverlay()
		{
			if (!IsAvailable)
				return;
			base.DrawOverlay();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// `loaded` gates the `Initialise` and `Cleanup` calls in the `CurrentTool` setter.
			loaded = true;
			SelectionColor = Color.Red;
		}

		Point currentPos;
		Point previousPos;
		Point leftDownPos;
		Point leftUpPos;
		Point middleDownPos;
		Point middleUpPos;
		Point rightDownPos;
		Point rightUpPos;
		/// <summary>
		/// World-space segments under the cursor for the latest and previous mouse positions.
		/// </summary>
		Segment currentWorld;
		Segment previousWorld;
		System.Windows.Forms.MouseButtons previousButtons;

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The old current position becomes the previous one before the new position is
			// recorded.
			previousPos = currentPos;
			previousWorld = currentWorld;
			currentPos = e.Location;
			currentWorld = ViewportExtensions.GetSegment(this, e.Location, CoordinateSpace.World);
			OnMouseMove();
			base.OnMouseMove(e);
		}

		private void OnMouseMove()
		{
			Mouse3DArgs args = MakeMouseArgs(MouseButtons.None);
			// During a gesture only the active tool sees moves; otherwise the first allowed tool
			// that activates becomes the active tool.
			if (activeTool != null)
			{
				activeTool.OnMouseMove(args);
			}
			else
			{
				activeTool = ApplyTool(args, (t, a) => { t.OnMouseMove(a); }, GetAllowedTools(Control.ModifierKeys));
			}
			UpdateCursor();
			// `Refresh` repaints immediately, so a tool's visible change is not held back until
			// the next idle paint.
			if (args.SelectionChanged || args.DisplayChanged || args.ToolActivated)
			{
				Invalidate();
				Refresh();
			}
			previousButtons = args.ButtonsDown;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (DoubleClickTool != null)
			{
				// Applies only while orbiting is selected or the orbit hot key is held. It swaps
				// in `DoubleClickTool`, replays a move and a left click, then restores both tools
				// through their setters.
				if (currentTool == OrbitTool || orbitKeyHandler.IsOrbitHotKey(Control.ModifierKeys))
				{
					Tool3D oldTool = CurrentTool;
					Tool3D oldActiveTool = ActiveTool;
					CurrentTool = DoubleClickTool;
					ActiveTool = DoubleClickTool;
					OnMouseMove();
					OnMouseDown(MakeMouseArgs(MouseButtons.Left));
					OnMouseUp(MakeMouseArgs(MouseButtons.Left));
					CurrentTool = oldTool;
					ActiveTool = oldActiveTool;
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			UpdateMouseLocations(e, ref leftDownPos, ref middleDownPos, ref rightDownPos);
			Mouse3DArgs args = MakeMouseArgs(e.Button);
			OnMouseDown(args);
		}

		private void OnMouseDown(Mouse3DArgs args)
		{
			// The orbit hot key overrides whichever tool activated, and `KeyUsedForOrbit` is set
			// on the orbit key handler.
			activeTool = ApplyTool(args, (t, a) => { t.OnMouseDown(a); }, GetAllowedTools(Control.ModifierKeys));
			if (orbitKeyHandler.IsOrbitHotKey(Control.ModifierKeys))
			{
				activeTool = OrbitTool;
				orbitKeyHandler.KeyUsedForOrbit = true;
			}
			UpdateCursor();
			if (args.SelectionChanged || args.DisplayChanged || args.ToolActivated)
			{
				Invalidate();
				Refresh();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			UpdateMouseLocations(e, ref leftUpPos, ref middleUpPos, ref rightUpPos);
			Mouse3DArgs args = MakeMouseArgs(e.Button);
			OnMouseUp(args);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			// Forces `ContainingForm` to search again after reparenting.
			containingForm = null;
			base.OnParentChanged(e);
		}

		private void OnMouseUp(Mouse3DArgs args)
		{
			// Mouse up ends the gesture: setting `ActiveTool` to `null` also runs any postponed
			// cleanup.
			if (activeTool != null)
			{
				activeTool.OnMouseUp(args);
			}
			else
			{
				ApplyTool(args, (t, a) => { t.OnMouseUp(a); }, GetAllowedTools(Control.ModifierKeys));
			}
			ActiveTool = null;
			UpdateCursor();
			if (args.SelectionChanged || args.DisplayChanged || args.ToolActivated)
			{
				Invalidate();
				Refresh();
			}
		}

		protected virtual void OnToolFeedbackChanged()
		{
			if (ToolFeedbackChanged != null)
				ToolFeedbackChanged(this, EventArgs.Empty);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (knownCommandKeys.Contains(e.KeyCode))
				OnCommandKeyPressed(e);
			else
				base.OnKeyDown(e);
		}

		/// <summary>
		/// These overrides are empty, so the base handling for key press, key up, click and mouse
		/// double-click does not run.
		/// </summary>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{ }

		protected override void OnKeyUp(KeyEventArgs e)
		{ }

		protected override void OnMouseClick(MouseEventArgs e)
		{ }

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{ }

		/// <summary>
		/// Tools are tried in order. `ToolActivated` is preset true only for the current
		/// `activeTool`, and each tool may change it. Example: for `{null, currentTool,
		/// OrbitTool}`, the `null` is skipped; if `currentTool` sets the flag it is returned and
		/// `OrbitTool` is never called.
		/// </summary>
		private Tool3D ApplyTool(Mouse3DArgs args, Action<Tool3D, Mouse3DArgs> action, params Tool3D[] tools)
		{
			foreach (Tool3D tool in tools)
			{
				args.ToolActivated = object.ReferenceEquals(tool, activeTool);
				if (tool != null)
				{
					action(tool, args);
					if (args.ToolActivated)
						return tool;
				}
			}
			return null;
		}

		private Mouse3DArgs MakeMouseArgs(MouseButtons buttonChanged)
		{
			// World segments for stored positions are recomputed from the current camera on each
			// call; only `PreviousWorld` reuses a stored segment.
			return new Mouse3DArgs
				{
					Viewport = Graphics3D,
					AltDown = (ModifierKeys & Keys.Alt) == Keys.Alt,
					ShiftDown = (ModifierKeys & Keys.Shift) == Keys.Shift,
					ControlDown = (ModifierKeys & Keys.Control) == Keys.Control,
					LeftDownPos = leftDownPos,
					LeftDownWorld = ViewportExtensions.GetSegment(this, leftDownPos, CoordinateSpace.World),
					LeftUpPos = leftUpPos,
					LeftUpWorld = ViewportExtensions.GetSegment(this, leftUpPos, CoordinateSpace.World),
					MiddleDownPos = middleDownPos,
					MiddleDownWorld = ViewportExtensions.GetSegment(this, middleDownPos, CoordinateSpace.World),
					MiddleUpPos = middleUpPos,
					MiddleUpWorld = ViewportExtensions.GetSegment(this, middleUpPos, CoordinateSpace.World),
					RightDownPos = rightDownPos,
					RightDownWorld = ViewportExtensions.GetSegment(this, rightDownPos, CoordinateSpace.World),
					RightUpPos = rightUpPos,
					RightUpWorld = ViewportExtensions.GetSegment(this, rightUpPos, CoordinateSpace.World),
					ButtonChanged = buttonChanged,
					CurrentPos = currentPos,
					CurrentWorld = ViewportExtensions.GetSegment(this, currentPos, CoordinateSpace.World),
					PreviousPos = previousPos,
					PreviousWorld = previousWorld,
					PreviousButtonsDown = previousButtons,
					ButtonsDown = MouseButtons,
				};
		}

		private Tool3D[] GetAllowedTools(Keys modifierKeys)
		{
			// With the hot key held and no gesture in progress, the current tool is left out so
			// the orbit tool gets the event.
			if (activeTool == null && orbitKeyHandler.IsOrbitHotKey(modifierKeys))
			{
				return new Tool3D[] { activeTool, OrbitTool };
			}
			else
			{
				return new Tool3D[] { activeTool, currentTool, OrbitTool };
			}
		}

		private void UpdateMouseLocations(MouseEventArgs e, ref Point leftPos, ref Point middlePos, ref Point rightPos)
		{
			previousPos = currentPos;
			previousWorld = currentWorld;
			currentPos = e.Location;
			currentWorld = ViewportExtensions.GetSegment(this, e.Location, CoordinateSpace.World);
			// Only the position for the button that changed is updated.
			if (e.Button == MouseButtons.Left)
				leftPos = e.Location;
			if (e.Button == MouseButtons.Middle)
				middlePos = e.Location;
			if (e.Button == MouseButtons.Right)
				rightPos = e.Location;
		}

		private void OnCurrentToolChanged()
		{
			if (CurrentToolChanged != null)
				CurrentToolChanged(this, EventArgs.Empty);
		}

		private void OnCommandKeyPressed(KeyEventArgs e)
		{
			if (CommandKeyPressed != null)
				CommandKeyPressed(this, e);
		}

		internal void InvalidateShadow()
		{
			recreateShadow = true;
			Invalidate();
		}

		#region IGraphics3DOverlay Members
		public void Dispose(IGraphicsEntity entity)
		{
			// The entity must be an `EyeshotEntityWrapper`; its Eyeshot entity is freed at the
			// next `DrawEntities`.
			entitiesToDispose.Add(((EyeshotEntityWrapper)entity).BaseEntity);
		}

		public void Dispose(IGraphicsLabel label)
		{
			// Labels of any other wrapper type are not queued.
			if (label is EyeshotLabelWrapper)
				labelsToDispose.Add(((EyeshotLabelWrapper)label).BaseLabel);
			else if (label is EyeshotImageWrapper)
				labelsToDispose.Add(((EyeshotImageWrapper)label).BaseLabel);
		}
		#endregion IGraphics3DOverlay
	}
}
