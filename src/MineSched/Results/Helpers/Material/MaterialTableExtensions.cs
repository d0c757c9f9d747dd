/*
 * Builds material class subsets (all, none, or a given list of classes) and a case-insensitive
 * class lookup by name, all from one material table reader, as extension methods so callers can
 * write family.AllMaterials().
 */
using MineSched.Results.Tables.Reading;
using System;
using MineSched.Results.Types.MaterialTypes;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Results.Helpers.Material
{
    public static class MaterialTableExtensions
    {
        /// <summary>
        /// This differs from NoMaterials only in passing true instead of false to the same subset
        /// constructor.
        /// </summary>
        public static MaterialClassSubset AllMaterials(this IMaterialTableReader family)
        {
            return new MaterialClassSubset(family, true);
        }

        public static MaterialClassSubset NoMaterials(this IMaterialTableReader family)
        {
            return new MaterialClassSubset(family, false);
        }

        public static IDictionary<string, MaterialClass> MaterialClassesLookup(this IMaterialTableReader family)
        {
            // Names match ignoring case under the current culture. Two classes whose names differ
            // only by case make ToDictionary throw ArgumentException.
            return family.MaterialClasses.ToDictionary(mc => mc.Name, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Here the subset is built from the given classes rather than from a flag.
        /// </summary>
        public static MaterialClassSubset MaterialSubset(this IMaterialTableReader family, IEnumerable<MaterialClass> materials)
        {
            return new MaterialClassSubset(family, materials);
        }
    }
}
