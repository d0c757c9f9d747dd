/*
 * Pairs two strings, Primary and Secondary, in a serializable record whose Clone is a plain
 * memberwise copy; that is enough because strings are immutable and there are no other fields.
 */
using System;

namespace MineSched.Model
{
    [Serializable]
    public class PolygonPrecedenceDefinition : ICloneable
    {
        private String _Primary;
        private string _Secondary;

        public String Primary
        {
            get { return _Primary; }
            set { _Primary = value; }
        }

        public string Secondary
        {
            get { return _Secondary; }
            set { _Secondary = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
