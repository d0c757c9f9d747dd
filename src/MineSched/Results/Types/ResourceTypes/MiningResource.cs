using System;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents a mining <see cref="Resource"/>.
    /// </summary>
    [Serializable]
    public class MiningResource : Resource
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="MiningResource"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public MiningResource(string name) : base(name) { }

        /// <summary>
        /// Internal parameterless constructor for serialization; outside callers must supply a
        /// name.
        /// </summary>
        internal MiningResource() { }
        #endregion
    }
}
