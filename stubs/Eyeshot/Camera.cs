// Stand-in for the Eyeshot renderer: the viewport camera.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>
    /// Looks at Target from Distance away along its Rotation's X axis; the rotation's Y axis points to
    /// the right of the screen and its Z axis up the screen. A perspective view has a 50 degree field of
    /// view top to bottom; a parallel view shows as much around the target as a perspective view
    /// from 1240 / ZoomFactor away (the callers keep Distance x ZoomFactor at 1240). It starts looking
    /// down on the XY plane, X to the right and Y up the screen (a plan, as viewType.Top).
    /// </summary>
    public class Camera
    {
        internal const double FieldOfView = 50;
        internal const double ZoomDistance = 1240;

        public Point3D Target { get; set; } = new Point3D();
        public Quaternion Rotation { get; set; } = new Quaternion(0.5, -0.5, -0.5, -0.5);
        public double Distance { get; set; } = 100;
        public double ZoomFactor { get; set; } = ZoomDistance / 100;
        public cameraProjectionType ProjectionMode { get; set; }
        public double Near { get; set; } = 1;
        public double Far { get; set; } = 10000;

        public Point3D Location
        {
            get { return Target + Distance * Axis(0); }
        }

        /// <summary>Location follows Target, Rotation and Distance as they change.</summary>
        public void UpdateLocation()
        {
        }

        /// <summary>Column 0 (towards the viewer), 1 (right) or 2 (up) of the rotation.</summary>
        internal Vector3D Axis(int column)
        {
            if (!ReferenceEquals(matrixRotation, Rotation))
            {
                Rotation.ToMatrix(out matrix);
                matrixRotation = Rotation;
            }
            return new Vector3D(matrix[0, column], matrix[1, column], matrix[2, column]);
        }

        private Quaternion matrixRotation;
        private double[,] matrix;

        /// <summary>Pixels per unit at the target, or for a perspective view the focal length in pixels.</summary>
        internal double Scale(int height)
        {
            var tan = Math.Tan(FieldOfView * Math.PI / 360);
            if (ProjectionMode == cameraProjectionType.Perspective)
                return height / 2.0 / tan;
            return height / (2 * ZoomDistance / ZoomFactor * tan);
        }
    }
}
