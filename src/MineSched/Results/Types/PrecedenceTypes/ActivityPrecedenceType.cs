/*
 * Serializable precedence scope choice: location, group or bench.
 */
using System;

namespace MineSched.Results.Types.PrecedenceTypes
{
    [Serializable]
    public enum ActivityPrecedenceType
    {
        Location, 
        Group, 
        Bench
    }
}
