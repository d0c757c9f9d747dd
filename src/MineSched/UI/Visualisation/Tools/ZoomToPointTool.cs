/*
 * Viewport tool that marks the entity under the mouse and, on click, moves the camera to that
 * entity's centre. Each mouse move recomputes the target through GetPointToZoomTo, storing the
 * point and the focused object, and DrawElastic draws a 5-pixel circle at that point. A mouse down
 * moves the camera if a target exists. It then restores the tool given to the constructor unless
 * Control is held. FocusedObjectChanged fires only when the focused object changes by reference.
 */
using System;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.UI.Visualisation.Properties;
using System.Windows.Forms;

namespace MineSched.UI.Visualisation.Tools
{
	public class ZoomToPointTool : Tool3D
	{
		private Tool3D oldTool;
		private Vector3? pointToZoomTo;
		private object focusedObject;

		public ZoomToPointTool(Tool3D oldTool)
		{
			this.oldTool = oldTool;
			this.OverlayIcon = Resources.OGMP_view_target16;
		}

		public object FocusedObject
		{
			get { return focusedObject; }
			set
			{
				if (!ReferenceEquals(focusedObject, value))
				{
					focusedObject = value;
					this.OnFocusedObjectChanged();
				}
			}
		}

		/// <summary>
		/// Returns null when nothing is under the mouse, which clears the target. Subclasses can
		/// override this to choose another point or object.
		/// </summary>
		protected virtual Tuple<Vector3, object> GetPointToZoomTo(Mouse3DArgs args,
																  IGraphicsEntity underMouse)
		{
			if (underMouse != null)
			{
				return new Tuple<Vector3, object>(args.Viewport.GetEntityCentre(underMouse), underMouse);
			}

			return null;
		}

		public override void Cleanup(IGraphics3D view)
		{
			FocusedObject = null;
			pointToZoomTo = null;
			base.Cleanup(view);
		}

		public override void OnMouseMove(Mouse3DArgs args)
		{
			args.DisplayChanged = true;
			pointToZoomTo = null;

			var underMouse = args.Viewport.GetEntityUnderMouse(args.CurrentPos);
			var pointToZoomer = this.GetPointToZoomTo(args, underMouse);

			if (pointToZoomer != null)
			{
				pointToZoomTo = pointToZoomer.Item1;
				FocusedObject = pointToZoomer.Item2;
			}
			else
			{
				pointToZoomTo = null;
				FocusedObject = null;
			}
		}

		public override void OnMouseDown(Mouse3DArgs args)
		{
			if (pointToZoomTo != null)
			{
				args.Viewport.MoveCameraToPoint(pointToZoomTo.Value);
				FocusedObject = null;
				pointToZoomTo = null;
			}

			// Exact comparison: the tool stays active only while Control alone is held. Control
			// combined with Shift, or no modifier at all, switches back to the previous tool.
			if (Control.ModifierKeys != Keys.Control)
			{
				args.Viewport.CurrentTool = oldTool;
			}
		}

		public override void DrawElastic(IGraphics3DOverlay g)
		{
			if (pointToZoomTo != null)
			{
				var xy = g.WorldToScreen(pointToZoomTo.Value);
				g.DrawScreenCircle(xy.X, xy.Y, 5);
			}
		}

		public event EventHandler FocusedObjectChanged;

		private void OnFocusedObjectChanged()
		{
			if (this.FocusedObjectChanged != null)
			{
				this.FocusedObjectChanged(this, EventArgs.Empty);
			}
		}
	}
}
