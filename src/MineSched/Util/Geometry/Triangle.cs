/*
 * Holds three 3D points as a triangle, fixed at construction because the setters are private.
 */
namespace MineSched.Util.Geometry
{
    public class Triangle
    {
        public Triangle(Point3D p1, Point3D p2, Point3D p3)
        {
            this.P1 = p1;
            this.P2 = p2;
            this.P3 = p3;
        }
        public Point3D P1
        {
            get;
            private set;
        }

        public Point3D P2
        {
            get;
            private set;
        }

        public Point3D P3
        {
            get;
            private set;
        }
    }
}
