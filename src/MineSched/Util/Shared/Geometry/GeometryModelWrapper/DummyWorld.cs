/*
 * World stub that reports an empty undo stack by returning 0.
 */
using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GeometryModelWrapper
{
    internal class DummyWorld : SharedWorld
    {
        public override int getUndoStackSize()
        {
            return 0;
        }
    }
}
