/*
 * Adds a public BenchElevation field, left at its default until assigned, for elevation-based
 * methods.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class MiningMethodWithElevation : MiningMethod
    {
        public MiningMethodElevation BenchElevation;

        public MiningMethodWithElevation()
        {
        }
    }
}
