using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using System;

namespace MineSched.Logic.Parameters
{
    /// <summary>
    /// Contains list of parameters available for use in production rules.
    /// </summary>
    public class BuildingParametersListEventArgs : EventArgs
    {
        private List<string> _ColumnNames;
        private Dictionary<string, List<string>> _ParametersMap;
        private Dictionary<string, bool> _ParametersSortOptionsMap;

        public BuildingParametersListEventArgs(ProductionPropertyRule rule)
        {
            if (rule == null)
            {
                throw new ArgumentNullException("rule");
            }
            _ColumnNames = new List<string>();
            _ParametersMap = new Dictionary<string, List<string>>();
            _ParametersSortOptionsMap = new Dictionary<string, bool>();
            Rule = rule;
            Handled = false;
        }

        /// <summary>
        /// Add parameters to a new column
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="parametersList"></param>
        public void AddColumn(string columnName, IEnumerable<string> parametersList, bool sorted)
        {
            // Drops null and empty entries before the duplicate check.
            parametersList = parametersList.Where(l => !String.IsNullOrEmpty(l)); // prune empty items
            // A repeated column name is added to the name list again, while its parameters and
            // sort flag are replaced by the latest call.
            _ColumnNames.Add(columnName);
            // Duplicates are removed case-insensitively, keeping the first spelling seen; for
            // example "Ore", "ORE" becomes "Ore".
            _ParametersMap[columnName] = new List<string>(parametersList.Distinct(StringComparer.InvariantCultureIgnoreCase));
            _ParametersSortOptionsMap[columnName] = sorted;
        }

        /// <summary>
        /// Retrieve all the column names.
        /// </summary>
        /// <returns> Columns of parameters that can be used to build the new production rule</returns>
        public IEnumerable<string> ColumnNames
        {
            get { return _ColumnNames; }
        }

        /// <summary>
        /// Retrieve all the parameters associated with a column
        /// </summary>
        /// <param name="columnName"></param>
        public IEnumerable<string> GetColumnParameters(string columnName)
        {
            // Returns a copy, so callers cannot change the stored list; an unknown column gives an
            // empty list.
            List<string> list = new List<string>();
            if (_ParametersMap.ContainsKey(columnName))
            {
                list.AddRange(_ParametersMap[columnName]);
            }
            return list;
        }

        public bool IsColumnSorted(string columnName)
        {
            // Unknown columns count as unsorted.
            bool sorted = false;
            if (_ParametersSortOptionsMap.ContainsKey(columnName))
            {
                sorted = _ParametersSortOptionsMap[columnName];
            }
            return sorted;
        }

        /// <summary>
        /// Whether this event has been handled by a subscriber already.
        /// If you've wrote something to handle the updating of the parameters, set this to true to prevent other subscribers from overwriting your modifications.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// The context of this event's handling.
        /// </summary>
        public ProductionPropertyRule Rule { get; set; }
        
    }


}
