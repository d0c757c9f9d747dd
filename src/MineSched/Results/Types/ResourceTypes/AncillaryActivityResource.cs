using System;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents an ancillary activity <see cref="Resource"/>.
    /// </summary>
    [Serializable]
    public class AncillaryActivityResource : Resource
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="AncillaryActivityResource"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public AncillaryActivityResource(string name) : base(name) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AncillaryActivityResource"/> class.
        /// </summary>
        public AncillaryActivityResource() { }
        #endregion
    }
}
