/*
 * Provides detail data for locations in Individual mode: each LocationDefinition stores its own
 * data through StoreLocationDetailData and returns it through GetLocationDetailData. Data is
 * offered only when all locations are mining or none are. RefreshData sets the progress text and
 * delegates to DataPresentationHelper.UpdateDetailDataFromLocationReports. Incoming keys are
 * accepted only with three segments for Setting locations and four for all others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.DataPresentation.Location
{
    public class LocationDataProvider : CumulativeDataProvider<LocationDefinition>
    {
        public LocationDataProvider( Scenario scenario, LocationDefinition location, SummaryDataFormat dataFormat = SummaryDataFormat.Detail ) :
            base( scenario, new[] { location }, dataFormat, DataStorageModes.Individual )
        {

        }

        public LocationDataProvider( Scenario scenario, IEnumerable<LocationDefinition> locations, SummaryDataFormat dataFormat = SummaryDataFormat.Detail ) :
            base( scenario, locations, dataFormat, DataStorageModes.Individual )
        {

        }

        public override bool CanProvideData
        {
            get
            {
                bool allMining;
                // Only validity matters here; the mining flag is discarded.
                return CheckHasUniformLocationType( out allMining );
            }
        }

        /// <summary>
        /// Example: two mining locations and one non-mining location give false and allMining
        /// false. All mining gives true and true. No items gives false.
        /// </summary>
        public bool CheckHasUniformLocationType( out bool allMining )
        {
            IList<LocationDefinition> mining, setting;
            Items.SplitByCondition( l => l.LocationType == LocationDefinition.LocationTypes.Mining, out mining, out setting );
            // Valid only with at least one item, and with no mix of Mining and non-Mining types.
            bool valid = Items.Count() > 0 && ( mining.Count == 0 || setting.Count == 0 );
            allMining = valid && mining.Count > 0;
            return valid;
        }

        public override bool RefreshData( IScriptedTaskHost host )
        {
            if ( CanRefreshData )
            {
                // A single location is named in the progress text; several get a generic message.
                if ( Items.Count() == 1 )
                {
                    host.Progress.SubTask = Localizer.Format(
                        () => Properties.Resources.ScriptProgress_UpdateLocationCharts,
                        Items.First().Name );
                }
                else
                {
                    host.Progress.SubTask = Localizer.Format(
                        () => Properties.Resources.ScriptProgress_UpdateMultipleLocationCharts );
                }

                return DataPresentationHelper.UpdateDetailDataFromLocationReports( Scenario, this, host );
            }
            return false;
        }

        public override bool Equals( object obj )
        {
            LocationDataProvider compare = obj as LocationDataProvider;
            // Because the cast has already passed, the type check holds only when compare's
            // runtime type is exactly LocationDataProvider, so subclass instances never compare
            // equal.
            return compare != null &&
                   compare.GetType().IsAssignableFrom( typeof( LocationDataProvider ) ) &&
                   ToString() == compare.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override IDictionary<string, SummaryData> GetDetailedItemData( LocationDefinition location )
        {
            // A null location gives an empty dictionary instead of calling into it.
            return location == null ? new Dictionary<string, SummaryData>() : location.GetLocationDetailData();
        }

        protected override void SetData( LocationDefinition location, IDictionary<string, SummaryData> data )
        {
            // A null value is stored as an empty dictionary.
            location.StoreLocationDetailData( data ?? new Dictionary<string, SummaryData>() );
        }

        protected override void ClearAllData( LocationDefinition location )
        {
            // Clearing stores an empty dictionary in the location.
            location.StoreLocationDetailData( new Dictionary<string, SummaryData>() );
        }

        protected override LocationDefinition FindItemForGroupingKey( string[] groups )
        {
            var item = base.FindItemForGroupingKey( groups );
            if ( item != null )
            {
                // Setting locations need three key segments, such as "S1:a:b". Every other type
                // needs four, such as "L1:a:b:c". Other keys are dropped when data is set.
                int requireItems = ( item.LocationType == LocationDefinition.LocationTypes.Setting ? 3 : 4 );
                if ( groups.Length != requireItems )
                {
                    return null;
                }
                return item;
            }
            return null;
        }

    }
}
