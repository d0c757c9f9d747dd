/*
 * Abstract serializable base that gives derived resources a name, set through a protected
 * constructor or reassigned later by same-assembly code.
 */
using System;

namespace MineSched.Results.Types.ResourceTypes
{
    [Serializable]
    public abstract class Resource
    {
        #region Fields / Properties
        public String Name { get; internal set; }
        #endregion


        #region Constructors
        protected Resource(String name)
        {
            Name = name;
        }

        /// <summary>
        /// Leaves Name null until it is assigned.
        /// </summary>
        protected Resource() { }
        #endregion
    }
}
