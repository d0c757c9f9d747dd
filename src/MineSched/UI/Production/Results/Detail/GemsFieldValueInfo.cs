using System;
using System.Collections.Generic;

namespace MineSched.UI.Production.Results.Detail
{
    /// <summary>
    /// A value written into a GEMS table by a graphical output, offered for mapping to a column:
    /// its key, the text shown for it, and the column types that can hold it.
    /// </summary>
    public class GemsFieldValueInfo
    {
        public GemsFieldValueInfo(object key, string description, params Type[] allowableTypes)
        {
            Key = key;
            Description = description;
            AllowableTypes = allowableTypes;
        }

        public object Key { get; private set; }

        public string Description { get; private set; }

        public ICollection<Type> AllowableTypes { get; private set; }
    }
}
