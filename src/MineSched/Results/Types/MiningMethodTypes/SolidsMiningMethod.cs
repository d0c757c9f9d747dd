/*
 * Mining method carrying a public SolidsFilename field, null until assigned.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class SolidsMiningMethod : MiningMethod
    {
        public string SolidsFilename;

        public SolidsMiningMethod()
        {
        }
    }
}
