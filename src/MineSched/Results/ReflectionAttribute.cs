using System;

namespace MineSched.Results
{
    /// <summary>
    /// Marks a constructor that is there only for persistence and reflection: the results reader
    /// creates the object through it and fills its fields afterwards.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class ReflectionAttribute : Attribute
    {
    }
}
