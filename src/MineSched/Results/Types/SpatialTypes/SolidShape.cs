/*
 * Wraps a single polyhedron. The internal constructor leaves Polyhedron null, and the field is
 * public and writable.
 */
namespace MineSched.Results.Types.SpatialTypes
{
    [System.Serializable]
    public class SolidShape
    {
        public Polyhedron Polyhedron;
        internal SolidShape() { }
        public SolidShape(Polyhedron polyhedron)
        {
            this.Polyhedron = polyhedron;
        }
    }
}
