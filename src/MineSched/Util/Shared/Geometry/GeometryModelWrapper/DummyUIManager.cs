/*
 * UI manager returning dummy graphics, progress and world objects; each getter returns the same
 * instance for the manager's whole lifetime.
 */
using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GeometryModelWrapper
{
    public class DummyUIManager : SharedUIManager
    {
        private readonly DummyGraphicsWindow _graphics = new DummyGraphicsWindow();
        /// <summary>
        /// Built with no translation callback, so progress messages stay untranslated.
        /// </summary>
        private readonly DummyProgressBarManager _progress = new DummyProgressBarManager(null);
        private readonly DummyWorld _world = new DummyWorld();

        public override SharedGraphicsWindow getGraphicsWindow()
        {
            return _graphics;
        }

        public override SharedProgressBarManager getProgressBarManager()
        {
            return _progress;
        }

        public override SharedWorld getWorld()
        {
            return _world;
        }
    }
}
