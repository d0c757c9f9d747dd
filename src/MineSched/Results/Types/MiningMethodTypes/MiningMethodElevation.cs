/*
 * Serializable mining method elevation choice: top, bottom or middle.
 */
using System;

namespace MineSched.Results.Types.MiningMethodTypes
{
    [Serializable]
    public enum MiningMethodElevation
    {
        Top, 
        Bottom, 
        Middle
    }
}
