using System.Collections.Generic;

namespace MineSched.Util
{
    /// <summary>
    /// Something that carries named text attributes (a string point, a CSV row, a polygon), read
    /// by attribute name when material totals are worked out.
    /// </summary>
    public interface IAttributeStore
    {
        IDictionary<string, string> Attributes { get; }
    }
}
