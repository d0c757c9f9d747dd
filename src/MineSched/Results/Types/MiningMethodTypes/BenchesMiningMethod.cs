/*
 * Mining method with elevation adding only a public StringFilename field, null until assigned.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class BenchesMiningMethod : MiningMethodWithElevation
    {
        public string StringFilename;

        public BenchesMiningMethod()
        {
        }
    }
}
