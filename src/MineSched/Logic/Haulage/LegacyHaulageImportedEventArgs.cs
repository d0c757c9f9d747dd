/*
 * Carries the result of a legacy haulage import attempt; Success is set once, at construction.
 */
using System;

namespace MineSched.Logic.Haulage
{
    public class LegacyHaulageImportedEventArgs : EventArgs
    {
        public LegacyHaulageImportedEventArgs(bool success)
        {
            Success = success;
        }

        public bool Success { get; private set; }
    }
}
