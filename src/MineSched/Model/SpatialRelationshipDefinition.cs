/*
 * Holds a pair of names, Primary and Secondary, as a serializable value. Clone returns a shallow
 * copy made by MemberwiseClone, and that copy shares the same string instances.
 */
using System;

namespace MineSched.Model
{
    [Serializable]
    public class SpatialRelationshipDefinition : ICloneable
    {
        private string _Primary;
        public string Primary
        {
            get { return _Primary; }
            set { _Primary = value; }
        }

        private string _Secondary;
        public string Secondary
        {
            get { return _Secondary; }
            set { _Secondary = value; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
