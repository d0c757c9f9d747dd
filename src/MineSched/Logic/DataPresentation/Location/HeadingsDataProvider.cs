/*
 * Computes development length, mass and volume per heading and always uses Combined storage, so
 * results live in the base class's shared dictionary under keys such as "H1:UNDEFINED".
 * RefreshData either delegates to DataPresentationHelper.UpdateHeadingsDetailData, when some
 * heading refers to a model, and then adds chunked totals for headings without an initial model,
 * or chunks every heading and replaces all data. The per-item hooks are empty because the base
 * class uses them only in Individual mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Results.Material;
using MineSched.Model.Development;
using MineSched.Util.MineSchedTasks;
using MineSched.Util;
using MineSched.Logic.Development;

namespace MineSched.Logic.DataPresentation.Location
{
    public class HeadingsDataProvider : CumulativeDataProvider<Heading>
    {

        public HeadingsDataProvider( Scenario scenario, Heading heading, SummaryDataFormat dataFormat = SummaryDataFormat.Detail ) :
            base( scenario, new[] { heading }, dataFormat, DataStorageModes.Combined )
        {
            ;
        }

        public HeadingsDataProvider( Scenario scenario, IEnumerable<Heading> headings, SummaryDataFormat dataFormat = SummaryDataFormat.Detail ) :
            base( scenario, headings, dataFormat, DataStorageModes.Combined )
        {
            ;
        }

        public DevelopmentSetup DevelopmentSetup
        {
            get
            {
                // Null when there is no scenario; otherwise it comes from the scenario's schedule
                // definition.
                return Scenario == null ? null : Scenario.ScheduleDefinition.DevelopmentSetup;
            }
        }

        /// <summary>
        /// True when any heading's own initial parameters have a model, or when any design
        /// parameter with a model belongs to one of these headings.
        /// </summary>
        public bool NeedsPrepareModel
        {
            get
            {
                foreach ( Heading heading in Items )
                {
                    if ( null != heading.InitialParameters.Model )
                    {
                        return true;
                    }
                }

                // Used as a set of this provider's headings, for fast membership tests against
                // each design parameter's Heading.
                IDictionary<Heading, bool> lookup = ListTools.SafeToDictionary( Items, true );
                foreach ( HeadingParameter parameter in DevelopmentSetup.Design.Parameters )
                {
                    if ( null != parameter.Model &&
                         lookup.ContainsKey( parameter.Heading ) )
                    {
                        return true;
                    }
                }



                return false;
            }
        }

        /// <summary>
        /// Refreshes the tonnage summary data for the heading.
        /// </summary>
        /// <returns>true if refreshed, false if not</returns>
        public override bool RefreshData( IScriptedTaskHost host )
        {
            // The host is not used, so no progress text is set during this refresh.
            return RefreshData();
        }

        public bool RefreshData()
        {
            if ( CanRefreshData )
            {
                if ( NeedsPrepareModel )
                {
                    // If the helper reports failure, no chunked values are added and false is
                    // returned.
                    bool result = DataPresentationHelper.UpdateHeadingsDetailData( Scenario, this );
                    if ( result )
                    {
                        // Only headings without an initial model are chunked here. With the
                        // default Detail format, DataValues is the shared dictionary, so each
                        // write adds or replaces one key and keeps the helper's other results.
                        var updates = this.CalculateValues( Items.Where( h => null == h.InitialParameters.Model ) );
                        foreach ( var pair in updates )
                        {
                            DataValues[pair.Key] = pair.Value;
                        }
                    }
                    return result;
                }
                else
                {
                    // The setter clears all stored data and keeps only keys of exactly two
                    // segments that name a known heading, which matches keys built in
                    // CalculateValues.
                    DataValues = this.CalculateValues( Items );
                    return true;
                }
            }
            return false;
        }

        private IDictionary<string, SummaryData> CalculateValues( IEnumerable<Heading> headings )
        {
            // One cache is shared by all headings in this call.
            CentrelineCache cache = new CentrelineCache();
            Dictionary<string, SummaryData> rawData = new Dictionary<string, SummaryData>( Scenario.NameComparer );
            foreach ( Heading heading in headings )
            {
                // Chunks are made as long as possible. Ends are flush-shortened only when the
                // development setup enables ShortenHeadings.
                Chunk[] chunks = Chunking.CreateChunks(
                    heading,
                    Scenario.ScheduleDefinition.DevelopmentSetup.Design.Parameters,
                    ChunkSizing.LongAsPossible,
                    Scenario.ScheduleDefinition.DevelopmentSetup.ShortenHeadings ? HeadingShortenMethod.Flush : HeadingShortenMethod.None,
                    cache
                ).ToArray();
                // All chunks of a heading total into one key, e.g. heading "H1" gives
                // "H1:UNDEFINED". A heading with no chunks gets no entry.
                string key = SummaryDataProvider.GetGroupingKey( heading.Name, "UNDEFINED" );
                foreach ( var chunk in chunks )
                {
                    SummaryData data = new SummaryData()
                    {
                        Length = chunk.Length,
                        Mass = chunk.Mass,
                        Volume = chunk.Volume
                    };
                    Cumulate( rawData, key, data );
                }
            }

            return rawData;
        }

        /// <summary>
        /// Adds values into the entry for the key, creating a zeroed entry the first time the key
        /// is seen.
        /// </summary>
        private void Cumulate( Dictionary<string, SummaryData> summary, string key, SummaryData valuesToCumulate )
        {
            SummaryData data;
            if ( false == summary.TryGetValue( key, out data ) )
            {
                data = new SummaryData();
                summary[key] = data;
                data.Mass = data.Volume = data.Length = 0d;
            }
            data.CumulateFrom( valuesToCumulate );
        }

        public override bool Equals( object obj )
        {
            HeadingsDataProvider other = obj as HeadingsDataProvider;
            // Compares the headings in lookup order with their own Equals. GetHashCode is still
            // the base version over the sorted names.
            return ( other != null &&
                   ( ( Items == null && other.Items == null ) ||
                     ( Items != null && Items.SequenceEqual( other.Items ) ) ) );
        }

        /// <summary>
        /// Always empty, so SummaryData views built from per-item detail would contain only zero
        /// material-class entries.
        /// </summary>
        public override IDictionary<string, SummaryData> GetDetailedItemData( Heading heading )
        {
            return new Dictionary<string, SummaryData>();
        }

        protected override void SetData( Heading heading, IDictionary<string, SummaryData> data )
        {
            // Nothing to do
        }

        protected override void ClearAllData( Heading heading )
        {

        }

        protected override Heading FindItemForGroupingKey( string[] groups )
        {
            var item = base.FindItemForGroupingKey( groups );
            // Besides a known heading name, the key must have exactly two segments, e.g.
            // "H1:UNDEFINED"; any other key is dropped when data is set.
            return ( item == null || groups.Length != 2 ) ? null : item;
        }
    }
}
