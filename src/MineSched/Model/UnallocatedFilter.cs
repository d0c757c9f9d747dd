/*
 * Three marker filters: unallocated, allocated and assigned. Each is identified only by a fixed
 * bracketed name. AcceptItem returns false for every string and every object. Equality, ordering
 * and hashing all compare that name text, so two instances of the same class are equal. An
 * instance also equals any ItemFilter whose ToString yields the same text.
 */
namespace MineSched.Model
{
    /// <summary>
    /// Filters on unnallocated
    /// </summary>
    public class UnallocatedFilter : ItemFilter
    {
        /// <summary>
        /// This text is also ToString, so it drives equality, ordering and the hash.
        /// </summary>
        public const string Name = "(unallocated)";

        public override string ToString()
        {
            return UnallocatedFilter.Name;
        }

        /// <summary>
        /// Rejects every input, including null.
        /// </summary>
        public bool AcceptItem(string item)
        {
            return false;
        }

        public bool AcceptItem(INamedObject item)
        {
            return false;
        }

        #region ILogicClause Members

        /// <summary>
        /// GetHashCode hashes the same name, so filters that are equal also share a hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var ret = -1;
            // Null and non-filter arguments compare as -1, so Equals returns false for them. The
            // comparison is culture-aware on the display text.
            if (obj != null && obj is ItemFilter)
            {
                ret = string.Compare(this.ToString(), (obj as ItemFilter).ToString());
            }
            return ret;
        }

        public object Clone()
        {
            // There are no instance fields, so the copy is a separate but equal instance.
            return MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// Filters on allocated
    /// </summary>
    public class AllocatedFilter : ItemFilter
    {
        /// <summary>
        /// Same pattern as UnallocatedFilter with its own marker text; any two AllocatedFilter
        /// instances are equal.
        /// </summary>
        public const string Name = "(allocated)";

        public override string ToString()
        {
            return AllocatedFilter.Name;
        }

        /// <summary>
        /// Rejects every item, by name or by object.
        /// </summary>
        public bool AcceptItem(string item)
        {
            return false;
        }

        public bool AcceptItem(INamedObject item)
        {
            return false;
        }

        #region ILogicClause Members

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var ret = -1;
            if (obj != null && obj is ItemFilter)
            {
                ret = string.Compare(this.ToString(), (obj as ItemFilter).ToString());
            }
            return ret;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// Filters on assigned
    /// </summary>
    public class AssignedFilter : ItemFilter
    {
        /// <summary>
        /// Same pattern again; equality and hashing rest only on this text.
        /// </summary>
        public const string Name = "(assigned)";

        public override string ToString()
        {
            return AssignedFilter.Name;
        }

        /// <summary>
        /// Rejects every item, by name or by object.
        /// </summary>
        public bool AcceptItem(string item)
        {
            return false;
        }

        public bool AcceptItem(INamedObject item)
        {
            return false;
        }


        #region ILogicClause Members

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var ret = -1;
            if (obj != null && obj is ItemFilter)
            {
                ret = string.Compare(this.ToString(), (obj as ItemFilter).ToString());
            }
            return ret;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
