/*
 * Captures an immutable snapshot of a geometry source's address and modified time, for comparing
 * resource states. Get returns the shared Empty instance when the source does not exist. Equality
 * compares addresses case-insensitively and compares WriteTimeStamp snapshots, which are rebuilt
 * on every read with a checksum taken from the address. The hash uses only the address, so equal
 * states always hash alike.
 */
using System;
using MineSched.Util.Shared.Geometry;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.Model
{
    [Serializable]
    public class GeometrySourceState : IResourceState, IEquatable<IResourceState>
    {
        private readonly string geometrySourceAddress;
        private readonly DateTime modifiedTime;

        /// <summary>
        /// Empty address and DateTime.MinValue; every missing source maps to this one instance.
        /// </summary>
        public static readonly GeometrySourceState Empty = new GeometrySourceState(string.Empty, DateTime.MinValue);

        public static GeometrySourceState Get(IGeometrySource geometrySource)
        {
            if (geometrySource.Exists())
            {
                return new GeometrySourceState(geometrySource.FinalAddress, geometrySource.Modifiedstamp.ModifiedUtc);
            }
            else
            {
                return Empty;
            }
        }

        private GeometrySourceState(string geometrySourceAddress, DateTime modifiedTime)
        {
            this.geometrySourceAddress = geometrySourceAddress;
            this.modifiedTime = modifiedTime;
        }

        public string Address
        {
            get { return geometrySourceAddress; }
        }

        public ModificationSnapshot WriteTimeStamp
        {
            get
            {
                // A new snapshot is built on each access, so the checksum is recomputed from the
                // current address every time.
                return new ModificationSnapshot()
                {
                    ModifiedUtc = modifiedTime.ToUniversalTime(),
                    ModificationCheckSum = WorkspaceHelper.GetChecksum(geometrySourceAddress),
                };
            }
        }

        public bool Equals(IResourceState other)
        {
            // Routes through the object overload, so any IResourceState of another type compares
            // unequal.
            return Equals((object)other);
        }

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            GeometrySourceState otherState = obj as GeometrySourceState;
            if (otherState != null)
            {
                isEqual = Address.Equals(otherState.Address, StringComparison.InvariantCultureIgnoreCase) &&
                    WriteTimeStamp.Equals(otherState.WriteTimeStamp);
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // A null address hashes to a fixed constant instead of throwing from the comparer.
            if (Address == null)
            {
                return 42;
            }
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(Address);
        }
    }
}
