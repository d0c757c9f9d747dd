using System;
using MineSched.Model;

namespace MineSched.Model {

    /// <summary>Precedence rule to prevent one plan order preceding another one</summary>
    public class PrecedenceDefinition : OptionalEntity, ICloneable {
         /// <summary>Gets or sets the predecessor</summary>
        public LocationDefinition Predecessor { get; set; }

        /// <summary>Gets or sets the successor</summary>
        public LocationDefinition Successor { get; set; }

        #region Implementaion of ICloneable
        /// <summary>Clone this precedence</summary>
        /// <returns>Cloned precedence</returns>
        public PrecedenceDefinition Clone() {
            // Shallow copy: Predecessor and Successor still refer to the same location objects.
            PrecedenceDefinition clone = (PrecedenceDefinition)MemberwiseClone();
            // Removes copied change handlers so listeners of the original are not notified by the
            // clone.
            clone.ClearPropertyChanged();
            return clone;
        }
        object ICloneable.Clone() {
            return Clone();
        }
        #endregion
    }
}
