/*
 * Holds the legs of one haul cycle and builds its joined paths once, in the constructor, so the
 * properties only hand back stored objects. The three-argument form is for a ramp-only cycle: it
 * leaves both bench paths null, and the complete path is the ramp-full path followed by the
 * ramp-empty path. The five-argument form joins all four legs in travel order.
 */
using MineSched.Model.Haulage;

namespace MineSched.Logic.Haulage
{
    internal class HaulCycle
    {
        private readonly HaulPath benchFullPath;
        private readonly HaulPath rampFullPath;
        private readonly HaulPath rampEmptyPath;
        private readonly HaulPath benchEmptyPath;

        private readonly HaulPath combinedRampPath;
        private readonly HaulPath combinedFullPath;
        private readonly HaulPath completePath;

        /// <summary>
        /// In this form BenchFullPath and BenchEmptyPath return null. CombinedRampPath and
        /// CompleteHaulPath are the same concatenated object, and CombinedFullPath is the ramp-full
        /// path itself rather than a copy.
        /// </summary>
        public HaulCycle(HaulRoute route, HaulPath rampFull, HaulPath rampEmpty)
        {
            HaulRoute = route;
            rampFullPath = rampFull;
            rampEmptyPath = rampEmpty;
            
            completePath = HaulPath.Concatenate(rampFullPath, rampEmptyPath);

            combinedRampPath = completePath;
            combinedFullPath = rampFullPath;
        }

        public HaulCycle(HaulRoute route, HaulPath benchFull, HaulPath rampFull, HaulPath rampEmpty, HaulPath benchEmpty)
        {
            HaulRoute = route;
            rampFullPath = rampFull;
            rampEmptyPath = rampEmpty;
            benchFullPath = benchFull;
            benchEmptyPath = benchEmpty;

            combinedRampPath = HaulPath.Concatenate(rampFullPath, rampEmptyPath);
            combinedFullPath = HaulPath.Concatenate(benchFullPath, rampFullPath);
            // The legs are joined in travel order: bench full, ramp full, ramp empty, then bench
            // empty.
            completePath = HaulPath.Concatenate(benchFullPath, rampFullPath, rampEmptyPath, benchEmptyPath);
        }

        public HaulRoute HaulRoute { get; private set; }

        public HaulPath RampFullPath
        {
            get { return rampFullPath; }
        }

        public HaulPath RampEmptyPath
        {
            get { return rampEmptyPath; }
        }

        public HaulPath BenchFullPath
        {
            get { return benchFullPath; }
        }

        public HaulPath BenchEmptyPath
        {
            get { return benchEmptyPath; }
        }

        public HaulPath CombinedRampPath
        {
            get { return combinedRampPath; }
        }

        public HaulPath CombinedFullPath
        {
            get { return combinedFullPath; }
        }

        public HaulPath CompleteHaulPath
        {
            get { return completePath; }
        }
    }
}
