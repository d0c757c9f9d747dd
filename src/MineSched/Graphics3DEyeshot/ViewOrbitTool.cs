/*
 * Provides a mouse-driven camera tool for the Eyeshot viewport behind args.Viewport: left drag
 * orbits, right drag zooms, and middle drag or left-plus-right drag pans. OnMouseDown clears
 * cameraHasChanged, and each move records whether the display changed. OnMouseUp raises
 * CameraChanged once if the last move changed the display, then clears the flag.
 */
using System;
using devDept.Geometry;
using MineSched.Graphics3D;
using MineSched.WinForms;
using OpenGL;

namespace MineSched.Graphics3DEyeshot
{
    internal class ViewOrbitTool : Tool3D
    {
        private bool cameraHasChanged;
        public ViewOrbitTool()
        {
            OverlayIcon = Properties.Resources._49orbit24;
            ToolbarIcon = Properties.Resources._49orbit32;
        }


        public event EventHandler CameraChanged;

        public override void OnMouseDown(Mouse3DArgs args)
        {
            cameraHasChanged = false;
        }

        public override void OnMouseUp(Mouse3DArgs args)
        {
            if (cameraHasChanged)
                {
                    cameraHasChanged = false;
                    OnCameraChanged();
                }
        }

        public override void OnMouseMove(Mouse3DArgs args)
        {
            // A move during which the set of held buttons changed is ignored, so the press or
            // release does not act on that move's delta.
            if (args.ButtonsDown == args.PreviousButtonsDown)
                {
                    if (args.ButtonsDown == System.Windows.Forms.MouseButtons.Left)
                        {
                            Orbit(args);
                        }
                    else if (args.ButtonsDown == System.Windows.Forms.MouseButtons.Right)
                        {
                            Zoom(args);
                        }
                    else if (args.ButtonsDown == System.Windows.Forms.MouseButtons.Middle
                             || args.ButtonsDown == (System.Windows.Forms.MouseButtons.Left | System.Windows.Forms.MouseButtons.Right))
                        {
                            Pan(args);
                        }
                }
            // This is overwritten on every move rather than accumulated, so only the last move
            // before release decides whether CameraChanged fires.
            cameraHasChanged = args.DisplayChanged;
        }

        private static void Orbit(Mouse3DArgs args)
        {
            var view = ((Graphics3DEyeshotControl)(args.Viewport)).Viewport;
            Transformation t = view.Camera.Rotation.ToTransformation();
            Vector3D up = t*new Vector3D(0, 1, 0);
            // Vertical motion rotates about the camera's current up vector and horizontal motion
            // about world Z, each at half the pixel delta; for example, a 10-pixel horizontal move
            // gives an angle argument of 5 about Z.
            var q1 = new Quaternion(up, 0.5 * (args.CurrentPos.Y - args.PreviousPos.Y));
            var q2 = new Quaternion(new Vector3D(0, 0, 1), 0.5 * (args.CurrentPos.X - args.PreviousPos.X));
            // The rotation q1 is applied before q2, and both are premultiplied onto the current
            // camera rotation.
            view.Camera.Rotation = q1 * view.Camera.Rotation;
            view.Camera.Rotation = q2 * view.Camera.Rotation;
            view.AdjustNearAndFarPlanes();
            args.ToolActivated = true;
            args.DisplayChanged = true;
        }

        private static void Zoom(Mouse3DArgs args)
        {
            var view = ((Graphics3DEyeshotControl)(args.Viewport)).Viewport;
            // Zoom is exponential in vertical motion: a 10-pixel move gives 1.01^10 ≈ 1.105, so
            // distance grows by about 10.5% while ZoomFactor shrinks by the same ratio, and equal
            // opposite moves cancel exactly.
            double zoom = Math.Pow(1.01, args.CurrentPos.Y - args.PreviousPos.Y);
            view.Camera.Distance *= zoom;
            view.Camera.ZoomFactor /= zoom;
            // This runs after distance and zoom factor are set, and before the clip planes are
            // refitted.
            view.Camera.UpdateLocation();
            view.AdjustNearAndFarPlanes();
            args.ToolActivated = true;
            args.DisplayChanged = true;
        }

        private static void Pan(Mouse3DArgs args)
        {
            var view = ((Graphics3DEyeshotControl)(args.Viewport)).Viewport;
            // Both mouse positions become local-space rays that are hit against the target plane,
            // and the target then moves by start minus stop, opposite to the cursor's motion on
            // that plane.
            Segment3D segment1 = view.GetSegment(args.PreviousPos, CoordinateSpace.Local).ToEyeshot();
            Segment3D segment2 = view.GetSegment(args.CurrentPos, CoordinateSpace.Local).ToEyeshot();

            Plane expectedPlane = view.GetTargetPlane(CoordinateSpace.Local);
            Point3D start;
            Point3D stop;
            var intersect1 = segment1.IntersectWith(expectedPlane, out start);
            var intersect2 = segment2.IntersectWith(expectedPlane, out stop);
            // If either ray misses the plane the target is left unchanged, but the tool still
            // reports a display change.
            if (intersect1 && intersect2)
            {
                view.Camera.Target += (start - stop);
            }
            view.AdjustNearAndFarPlanes();
            args.ToolActivated = true;
            args.DisplayChanged = true;
        }

        protected virtual void OnCameraChanged()
        {
            if (CameraChanged != null)
                {
                    CameraChanged.Invoke(this, EventArgs.Empty);
                }
        }


    }
}
