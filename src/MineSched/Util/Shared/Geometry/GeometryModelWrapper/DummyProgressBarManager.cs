/*
 * Hands out a new DummyProgressBar for every start call, passing the message through an optional
 * translation callback. No bars are tracked, so stop has nothing to close.
 */
using System;
using System.Collections.Generic;

using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GeometryModelWrapper
{
    public class DummyProgressBarManager : SharedProgressBarManager
    {
        /// <summary>
        /// May be null, in which case messages are used unchanged.
        /// </summary>
        private readonly Func<string, List<string>, string> _translateCallback;

        public DummyProgressBarManager(Func<string, List<string>, string> translateCallback)
        {
            _translateCallback = translateCallback;
        }

        /// <summary>
        /// Overloads without arguments pass null here, so a callback must accept a null argument
        /// list.
        /// </summary>
        private string Translate(string message, List<string> arguments = null)
        {
            if (_translateCallback == null)
            {
                return message;
            }

            return _translateCallback(message, arguments);
        }

        public override SharedProgressBar start(string msg, List<string> args, double min, double max)
        {
            return new DummyProgressBar(Translate(msg, args), min, max);
        }

        public override SharedProgressBar start(string msg, double min, double max)
        {
            return new DummyProgressBar(Translate(msg), min, max);
        }

        public override SharedProgressBar startIndeterminate(string msg, List<string> args)
        {
            // Indeterminate bars keep the default 0 to 1 range.
            return new DummyProgressBar(Translate(msg, args));
        }

        public override SharedProgressBar startIndeterminate(string msg)
        {
            return new DummyProgressBar(Translate(msg));
        }

        public override void stop()
        {
            // Do nothing
        }
    }
}
