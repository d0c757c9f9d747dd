/*
 * MiningMethod subtype with no members; DevelopmentLocation attaches one.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class HeadingMiningMethod : MiningMethod
    {
        public HeadingMiningMethod()
        {
        }
    }
}
