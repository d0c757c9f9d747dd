/*
 * Base of the mining method types; it holds no data itself.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class MiningMethod
    {
        public MiningMethod()
        {
        }
    }
}
