/*
 * Adds a description to a location. When the constructor receives a null description, it
 * substitutes one shared static description in which blocks are not consolidated and the mining
 * method is a default instance.
 */
#region Namespace Imports

using System;
using MineSched.Results.Tables;

#endregion

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public abstract class SpatialLocation :  Location
    {
        public SpatialLocationDescription Description
        {
            get;
            internal set;
        }

        /// <summary>
        /// A single instance shared by every location built with a null description, so any change
        /// to its public fields is seen by all of them.
        /// </summary>
        static readonly SpatialLocationDescription UnknownDescription = new SpatialLocationDescription
        {
            ConsolidateBlocks        = false,
            MiningMethod             = new MiningMethodTypes.MiningMethod(),
        };

        protected SpatialLocation(
            String name,
            SpatialLocationDescription description)
            : base(name)
        {
            Description = description ?? UnknownDescription;
        }
        /// <summary>
        /// Leaves Description null, since the fallback is applied only in the constructor that
        /// takes a description.
        /// </summary>
        protected SpatialLocation()
        {

        }
    }

    [Serializable]
    public class SpatialLocationDescription
    {
        public Boolean ConsolidateBlocks;
        public MiningMethodTypes.MiningMethod MiningMethod;
        public Boolean AllowBlocksToBeForcedAvailable;
    }

}
