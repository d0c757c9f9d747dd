/*
 * Holds result data kept with a scenario: QualityTarget is a plain serializable record of a
 * destination, quality, material classes and nullable decimal values, while CachedResultValues
 * maps reporting columns to string arrays.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Model.Results
{
    using System.Runtime.CompilerServices;

    [Serializable]
    public class QualityTarget
    {
        private System.Nullable<decimal>[] _Values;
        private string _Destination;
        private string _Quality;
        private string[] _MaterialClasses;

        public string Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }

        public string Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        public string[] MaterialClasses
        {
            get { return _MaterialClasses; }
            set { _MaterialClasses = value; }
        }

        public System.Nullable<decimal>[] Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
    }

    [Serializable]
    public class CachedResultValues : IEnumerable<KeyValuePair<CachedReportingColumn, string[]>>
    {
        Dictionary<CachedReportingColumn, string[]> values = new Dictionary<CachedReportingColumn, string[]>();

        /// <summary>
        /// Merges the sources in order; a column present in more than one source keeps the array
        /// from the last, since assignment by key overwrites rather than throwing.
        /// </summary>
        public CachedResultValues(params IEnumerable<KeyValuePair<CachedReportingColumn, string[]>>[] sourceDictionaries)
        {
            if(sourceDictionaries != null && sourceDictionaries.Length > 0)
            {
                foreach (var dict in sourceDictionaries)
                {
                    foreach (var kvp in dict)
                    {
                        values[kvp.Key] = kvp.Value;
                    }
                }
            }
        }

        public CachedResultValues()
        {
        }

        /// <summary>
        /// Enumeration yields the dictionary's own pairs, so callers receive the stored arrays
        /// themselves.
        /// </summary>
        public IEnumerator<KeyValuePair<CachedReportingColumn, string[]>> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        /// <summary>
        /// A column with no entry returns a new empty array, so callers can iterate the result
        /// without checking for the key first.
        /// </summary>
        public string[] this[CachedReportingColumn column]
        {
            get
            {
                string[] result;
                if(values.TryGetValue(column, out result))
                {
                    return result;
                }
                return new string[0];
            }            
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return values.GetEnumerator();
        }

        #endregion
    }
}
