/*
 * Collects SummaryData for a set of named items, keyed by colon-joined grouping keys whose first
 * segment is an item name. In Individual mode each item keeps its own data through the abstract
 * GetDetailedItemData, SetData and ClearAllData hooks, with keys stored without the item-name
 * prefix. In Combined mode the full keys are kept in one shared dictionary, allData, and those
 * hooks are not used. Setting DataValues clears the old data and then splits the new data by item.
 * Reading it returns either detail keys or totals per last key segment, depending on DataFormat.
 * Equality and hashing use the sorted item names, so providers over the same names compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Model.Results.Material;

namespace MineSched.Logic.DataPresentation
{
    /// <summary>
    /// T must be a class with a Name; the names are the first segment of every grouping key this
    /// provider accepts.
    /// </summary>
    public abstract class CumulativeDataProvider<T> : SummaryDataProvider where T : class, INamedObject
    {
        [NonLocalised]
        public enum DataStorageModes
        {
            /// <summary>
            /// Each item stores its own detail data through SetData and returns it through
            /// GetDetailedItemData.
            /// </summary>
            Individual,
            /// <summary>
            /// All data stays in allData under its full grouping key; the per-item hooks are not
            /// called by this class.
            /// </summary>
            Combined
        }

        public DataStorageModes DataStorageMode
        {
            get; private set;
        }

        /// <summary>
        /// Item lookup by name; it is filled once in the constructor and is the only source for
        /// Items, ToString and key matching.
        /// </summary>
        private readonly IDictionary<string, T> itemsLookup;

        /// <summary>
        /// Used only in Combined mode; it holds full keys such as "H1:UNDEFINED" and compares them
        /// with Scenario.NameComparer.
        /// </summary>
        private readonly Dictionary<string, SummaryData> allData;

        private readonly Scenario scenario;

        protected CumulativeDataProvider( Scenario scenario, T item, SummaryDataFormat dataFormat, DataStorageModes mode ) : this( scenario, new[] { item }, dataFormat, mode )
        {
        }

        protected CumulativeDataProvider( Scenario scenario, IEnumerable<T> items, SummaryDataFormat dataFormat, DataStorageModes mode )
        {
            // Null items and items with a null or empty Name are dropped here, so they never
            // appear in Items or match any key.
            itemsLookup = ListTools.SafeToDictionary( items.Where( i => null != i && false == String.IsNullOrEmpty( i.Name ) ), i => i.Name );
            allData = new Dictionary<string, SummaryData>( Scenario.NameComparer );
            this.scenario = scenario;
            DataFormat = dataFormat;
            DataStorageMode = mode;
        }

        public IEnumerable<T> Items { get { return itemsLookup.Values; } }

        public SummaryDataFormat DataFormat { get; set; }

        public Scenario Scenario
        {
            get
            {
                return scenario;
            }
        }

        public override bool Equals( object obj )
        {
            CumulativeDataProvider<T> compare = obj as CumulativeDataProvider<T>;
            return compare != null &&
                   typeof( CumulativeDataProvider<T> ).IsAssignableFrom( compare.GetType() ) &&
                   ToString() == compare.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Builds the identity string used by Equals and GetHashCode, e.g. items "B" and "A" give
        /// "A;B"; with no items it is empty.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            if ( itemsLookup.Any() )
            {
                const string delim = ";";
                result = string.Join( delim, Items.OrderBy( l => l.Name ).Select( l => l.Name ).ToArray() );
            }
            return result;
        }

        public abstract IDictionary<string, SummaryData> GetDetailedItemData( T item );

        /// <summary>
        /// In Individual mode this returns per-segment totals for one item. A null item yields only
        /// zero entries for the scenario's material classes. Combined mode always returns an empty
        /// dictionary.
        /// </summary>
        public IDictionary<string, SummaryData> GetSummaryItemData( T item )
        {
            if ( DataStorageMode == DataStorageModes.Individual )
            {
                var itemSet = item != null ? new[] { item } : new T[0];
                return this.RegroupDetailDataByMaterial( itemSet );
            }

            return new Dictionary<string, SummaryData>();
        }

        public virtual bool CanProvideData
        {
            get
            {
                return true;
            }
        }

        public override IDictionary<string, SummaryData> DataValues
        {
            get
            {
                // Detail gives per-key data; any other format gives totals regrouped by the last
                // key segment.
                return DataFormat == SummaryDataFormat.Detail ? DetailDataValues : SummaryDataValues;
            }
            set
            {
                // Clearing comes first so keys missing from the new value do not survive. In
                // Individual mode every item is cleared, then only items named in the value get
                // SetData.
                this.ClearDataValues();
                SplitDataByItem( value );
            }
        }

        /// <summary>
        /// In Individual mode this rebuilds full keys, e.g. item "L1" with detail key "Ore:HG"
        /// becomes "L1:Ore:HG". When CanProvideData is false the result is empty.
        /// </summary>
        private IDictionary<string, SummaryData> DetailDataValues
        {
            get
            {
                var regrouped = new Dictionary<string, SummaryData>( Scenario.NameComparer );

                if ( CanProvideData )
                {
                    if ( DataStorageMode == DataStorageModes.Individual )
                    {
                        foreach ( T item in Items )
                        {
                            var details = GetDetailedItemData( item );
                            foreach ( var material in details )
                            {
                                regrouped[
                                     SummaryDataProvider.GetGroupingKey(
                                         item.Name,
                                         material.Key )] = material.Value;
                            }
                        }
                    }
                    else
                    {
                        // This returns the allData instance itself, not a copy, so writes into the
                        // result change the stored data.
                        return allData;
                    }
                }
                return regrouped;
            }
        }

        /// <summary>
        /// Unlike the detail view, this does not check CanProvideData. Both modes total by the last
        /// key segment.
        /// </summary>
        private IDictionary<string, SummaryData> SummaryDataValues
        {
            get
            {
                if ( DataStorageMode == DataStorageModes.Individual )
                {
                    return RegroupDetailDataByMaterial( Items.ToArray() );
                }
                else
                {
                    return RegroupDetailDataByMaterial( allData );
                }
            }
        }

        private void ClearDataValues()
        {
            if ( DataStorageMode == DataStorageModes.Individual )
            {
                foreach ( T item in Items )
                {
                    ClearAllData( item );
                }
            }
            else
            {
                // Combined mode clears only the shared dictionary; ClearAllData is not called.
                allData.Clear();
            }
        }

        protected abstract void SetData( T item, IDictionary<string, SummaryData> data );

        protected abstract void ClearAllData( T item );

        public override bool CanRefreshData
        {
            get
            {
                return itemsLookup.Any();
            }
        }

        /// <summary>
        /// The first key segment names the item; a name not in the lookup, or an empty key, gives
        /// null and the entry is skipped. Subclasses add segment-count checks.
        /// </summary>
        protected virtual T FindItemForGroupingKey( string[] groups )
        {
            return groups.Length > 0 && itemsLookup.ContainsKey( groups[0] ) ? itemsLookup[groups[0]] : null;
        }

        /// <summary>
        /// Entries whose key does not resolve to an item are dropped silently. Null data, or a
        /// provider with no items, stores nothing, so the preceding clear leaves everything empty.
        /// </summary>
        private void SplitDataByItem( IDictionary<string, SummaryData> data )
        {
            Dictionary<string, IDictionary<string, SummaryData>> splitData = new Dictionary<string, IDictionary<string, SummaryData>>();

            if ( data != null && itemsLookup.Count > 0 )
            {
                foreach ( KeyValuePair<string, SummaryData> group in data )
                {
                    // Example: key "L1:Ore:HG" splits into ["L1","Ore","HG"].
                    var groups = SummaryDataProvider.SplitGroupingKey( group.Key );

                    var item = FindItemForGroupingKey( groups );
                    if ( null != item )
                    {
                        if ( DataStorageMode == DataStorageModes.Individual )
                        {
                            if ( false == splitData.ContainsKey( item.Name ) )
                            {
                                splitData[item.Name] = new Dictionary<string, SummaryData>( Scenario.NameComparer );
                            }
                            // The item-name prefix is removed, e.g. ["L1","Ore","HG"] becomes
                            // "Ore:HG". GetGroupingKey throws on an empty array, so each accepted
                            // key needs at least one segment after the name.
                            string key = SummaryDataProvider.GetGroupingKey(
                                groups.Skip( 1 ).ToArray()
                            );
                            splitData[item.Name][key] = group.Value;
                        }
                        else
                        {
                            // Combined mode keeps the key unchanged, with its item prefix.
                            this.allData[group.Key] = group.Value;
                        }
                    }
                }
                // SetData runs once per item, after all of its entries have been gathered, so each
                // item receives one complete dictionary.
                if ( DataStorageMode == DataStorageModes.Individual )
                {
                    foreach ( string key in splitData.Keys )
                    {
                        SetData( this.itemsLookup[key], splitData[key] );
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the detail data of every item, whose keys have no item prefix, and then
        /// totals it by the last segment. An empty array gives only zero entries for the material
        /// classes.
        /// </summary>
        private IDictionary<string, SummaryData> RegroupDetailDataByMaterial( params T[] items )
        {
            List<KeyValuePair<string, SummaryData>> regroupingArea = new List<KeyValuePair<string, SummaryData>>();
            foreach ( var detail in items.Select( item => GetDetailedItemData( item ) ) )
            {
                regroupingArea.AddRange( detail );
            }
            return RegroupDetailDataByMaterial( regroupingArea );
        }

        /// <summary>
        /// Totals every entry into its last key segment with CumulateFrom. For example, "A:Ore:HG"
        /// and "B:Waste:HG" both add into "HG". Keys with no segments are skipped.
        /// </summary>
        private IDictionary<string, SummaryData> RegroupDetailDataByMaterial( IEnumerable<KeyValuePair<string, SummaryData>> data )
        {
            var regrouped = new Dictionary<string, SummaryData>( Scenario.NameComparer );

            foreach ( KeyValuePair<string, SummaryData> pair in data )
            {
                string[] grouping = SummaryDataProvider.SplitGroupingKey( pair.Key );
                if ( grouping.Length > 0 )
                {
                    string material = grouping[grouping.Length - 1];

                    if ( !regrouped.ContainsKey( material ) )
                    {
                        regrouped[material] = new SummaryData();
                    }
                    regrouped[material].CumulateFrom( pair.Value );
                }
            }
            // Each material class of the scenario that has no data yet is added as an empty
            // SummaryData, so the result always lists every class.
            foreach ( string material in Scenario.ScheduleDefinition.MaterialClassesLookup.Keys.Where( material => regrouped.ContainsKey( material ) == false ) )
            {
                regrouped[material] = new SummaryData();
            }
            return regrouped;
        }
    }
}
