/*
 * Progress bar that only records its message and range; updates have no effect and return 0.
 */
using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GeometryModelWrapper
{
    public class DummyProgressBar : SharedProgressBar
    {
        /// <summary>
        /// The defaults 0 and 1 are what bars started as indeterminate by DummyProgressBarManager
        /// end up with.
        /// </summary>
        public DummyProgressBar(string message, double minimum = 0, double maximum = 1)
        {
            Message = message;
            Minimum = minimum;
            Maximum = maximum;
        }

        public string Message { get; private set; }

        public double Minimum { get; private set; }

        public double Maximum { get; private set; }

        public override int update(double value)
        {
            return 0;
        }

        public override int updateIndeterminate()
        {
            return 0;
        }
    }
}
