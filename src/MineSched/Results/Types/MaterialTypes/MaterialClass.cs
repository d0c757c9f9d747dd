using System;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.Types.MaterialTypes
{
    /// <summary>
    /// A named class of material. Its grade calculation is governed by options.
    /// </summary>
    [Serializable]
    public class MaterialClass
    {
        // Access to the material table is provided purely to support internal MiniSched
        // table component building - users should not attempt to access this member
        // and it may be deleted in a future release of MiniSched
        internal MaterialTable MaterialTable;

        internal int MaterialTableIndex;

        public string Name { get; internal set; }

        public bool CalculateGrades { get; internal set; }

        #region Core

        /// <summary>
        /// Omitting the options argument turns grade calculation on.
        /// </summary>
        public MaterialClass(string name, MaterialClassOptions options = MaterialClassOptions.CalculateGrades)
        {
            Name = name;
            // True only for exactly CalculateGrades. Any other option value, including combined
            // flags, gives false.
            CalculateGrades = options == MaterialClassOptions.CalculateGrades;
        }
        #endregion

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        public MaterialClass()
        {
        }

        #endregion

        #region Core overrides

        public override string ToString()
        {
            return string.Format("MaterialClass|{0}", Name);
        }

        #endregion
    }
}
