/*
 * Presents summary data held by one geological model source. DataValues reads directly through the
 * source's GetSummaryData and writes through its StoreSummaryData, with a null value stored as an
 * empty dictionary. RefreshData runs only when the source and its Model exist. It sets the
 * progress sub-task text, computes totals with the subclass's DoUpdateSummaryData, and then stores
 * them through host.RunOnUI. The two concrete subclasses bind polygon and CSV sources to their
 * helper classes. Each compares equal to another instance of its own type when their sources match
 * under ==.
 */
using System;
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Logic.GeoData;
using MineSched.Logic.Properties;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Localization;

namespace MineSched.Logic.DataPresentation.GeoData
{
    public abstract class SimpleFileModelSummaryDataProvider<TSource> : SummaryDataProvider where TSource : GeologicalModelSource
    {
        private TSource modelSource;

        public SimpleFileModelSummaryDataProvider( TSource model )
        {
            modelSource = model;
        }

        public TSource ModelSource
        {
            get
            {
                return modelSource;
            }
            protected set
            {
                modelSource = value;
            }
        }

        /// <summary>
        /// False when there is no source, or the source has no loaded Model; RefreshData then does
        /// nothing and returns false.
        /// </summary>
        public override bool CanRefreshData
        {
            get
            {
                return ( modelSource != null && null != modelSource.Model );
            }
        }

        public override IDictionary<string, SummaryData> DataValues
        {
            get
            {
                return ModelSource.GetSummaryData();
            }
            set
            {
                // A null value is stored as an empty dictionary, so the source never receives
                // null.
                ModelSource.StoreSummaryData( ( value == null ? new Dictionary<string, SummaryData>() : value ) );
            }
        }

        public override bool RefreshData( IScriptedTaskHost host )
        {
            if ( CanRefreshData )
            {
                // The sub-task text is set before the possibly long computation, so the progress
                // display names the model being processed.
                host.Progress.SubTask = GetRefreshScriptFeedabckText();
                IDictionary<string, SummaryData> totals = DoUpdateSummaryData( host );
                // Only the store is passed to host.RunOnUI; the totals are computed earlier in the
                // calling context.
                host.RunOnUI( () => { return DataValues = totals; } );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the localised progress text shown while this source's totals are computed.
        /// </summary>
        protected abstract string GetRefreshScriptFeedabckText();

        /// <summary>
        /// Computes the full totals dictionary that RefreshData then stores in the source.
        /// </summary>
        protected abstract IDictionary<string, SummaryData> DoUpdateSummaryData( IScriptedTaskHost host );
    }

    public class PolygonModelSummaryDataProvider : SimpleFileModelSummaryDataProvider<StringPolygonModelSource>
    {
        public PolygonModelSummaryDataProvider( StringPolygonModelSource model )
            : base( model )
        {
        }

        public override bool Equals( object obj )
        {
            PolygonModelSummaryDataProvider check = obj as PolygonModelSummaryDataProvider;
            // Equal only to another PolygonModelSummaryDataProvider whose ModelSource matches this
            // one's under ==.
            return ( check != null && check.ModelSource == ModelSource );
        }

        public override int GetHashCode()
        {
            // Hashes the source, which matches Equals comparing sources.
            return ModelSource.GetHashCode();
        }

        protected override IDictionary<string, SummaryData> DoUpdateSummaryData( IScriptedTaskHost host )
        {
            return StringModelHelper.UpdateSummaryData( this );
        }

        protected override string GetRefreshScriptFeedabckText()
        {
            return Localizer.Format( () => Resources.ScriptProgress_ProcessPolygonModelVolTonReport_Format, ModelSource.Name );
        }
    }

    public class CSVModelSummaryDataProvider : SimpleFileModelSummaryDataProvider<CSVModelSource> 
    {
        public CSVModelSummaryDataProvider( CSVModelSource model )
            : base( model )
        {
        }

        public override bool Equals( object obj )
        {
            CSVModelSummaryDataProvider check = obj as CSVModelSummaryDataProvider;
            // Equal only to another CSVModelSummaryDataProvider whose ModelSource matches this
            // one's under ==.
            return ( check != null && check.ModelSource == ModelSource );
        }

        public override int GetHashCode()
        {
            return ModelSource.GetHashCode();
        }

        protected override IDictionary<string, SummaryData> DoUpdateSummaryData( IScriptedTaskHost host )
        {
            return CSVModelHelper.UpdateSummaryData( this );
        }

        protected override string GetRefreshScriptFeedabckText()
        {
            return Localizer.Format( () => Resources.ScriptProgress_ProcessCSVModelVolTonReport_Format, ModelSource.Name );
        }
    }

}
