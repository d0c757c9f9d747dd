using System.Collections.Generic;

namespace MineSched.Results.Types.MaterialTypes
{
    /// <summary>
    /// Orders of material classes.
    /// </summary>
    public static class MaterialClassComparer
    {
        /// <summary>
        /// The order the classes were added to the material table in.
        /// </summary>
        public static readonly IComparer<MaterialClass> ByIndex
            = Comparer<MaterialClass>.Create((x, y) => x.MaterialTableIndex.CompareTo(y.MaterialTableIndex));
    }
}
