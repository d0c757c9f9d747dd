/*
 * SolidsMiningMethod subtype with no members of its own; it inherits SolidsFilename.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public class SlopingFacesMiningMethod : SolidsMiningMethod
    {
        public SlopingFacesMiningMethod()
        {
        }
    }
}
