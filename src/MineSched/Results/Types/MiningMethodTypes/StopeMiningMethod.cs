/*
 * Mining method with a SolidsFilename and a TriobjectNumber; the number defaults to 0 until
 * assigned.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class StopeMiningMethod : MiningMethod
    {
        public string SolidsFilename;
        public int TriobjectNumber;

        public StopeMiningMethod()
        {
        }
    }
}
