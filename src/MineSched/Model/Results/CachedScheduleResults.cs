/*
 * Keeps a schedule run's result tables, quality targets and reported column values in one
 * serializable object, so they can be stored with the workbook. Each table property hands out an
 * empty DataTable rather than null. Its setter skips a replacement when both the current and the
 * new table have no rows, so PropertyChanged is raised only when data is involved. Reported values
 * live in a CachedResultValues instance that Set, Add and Clear replace as a whole rather than
 * modify, and none of those three raises an event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using MineSched.Expression;
using MineSched.Util;

namespace MineSched.Model.Results
{
    /// <summary>
    /// Holds results in memory between sessions, save with workbook (instead of MineSched.Repository)
    /// </summary>
    [Serializable]
    public class CachedScheduleResults : INotifyPropertyChanged
    {
        /// <summary>
        /// Replaced, never modified in place, by the methods below, so a reference taken from
        /// ReportedValues before a Set, Add or Clear keeps the old values.
        /// </summary>
        CachedResultValues reportedValues = new CachedResultValues();

        public DataTable ProductionDetailedResources
        {
            // Creates a fresh empty table whenever the backing field is null, so callers can read
            // Rows without a null check.
            get => this._ProductionDetailedResources ?? (this._ProductionDetailedResources = new DataTable());
            set
            {
                // Reading the property first makes sure the backing table exists. For example, 0
                // rows replaced by 0 rows keeps the old instance and raises nothing, while 5 rows
                // replaced by 0 rows swaps the table and notifies.
                if (ProductionDetailedResources.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._ProductionDetailedResources = value;
                    RaisePropertyChangedEvent(nameof(ProductionDetailedResources));
                }
            }
        }

        /// <summary>
        /// Unlike the other backing tables, this one has no initializer and is first created by its
        /// getter.
        /// </summary>
        private DataTable _ProductionSummaryResources;

        public DataTable ProductionSummaryResources
        {
            get => this._ProductionSummaryResources ?? (this._ProductionSummaryResources = new DataTable());
            set
            {
                if (ProductionSummaryResources.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._ProductionSummaryResources = value;
                    RaisePropertyChangedEvent(nameof(ProductionSummaryResources));
                }
            }
        }

        public DataTable DevelopmentProgress
        {
            get => this._DevelopmentProgress ?? (this._DevelopmentProgress = new DataTable());
            set
            {
                if (DevelopmentProgress.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._DevelopmentProgress = value;
                    RaisePropertyChangedEvent(nameof(DevelopmentProgress));
                }
            }
        }

        public DataTable DevelopmentSummary
        {
            get => this._DevelopmentSummary ?? (this._DevelopmentSummary = new DataTable());
            set
            {
                if (DevelopmentSummary.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._DevelopmentSummary = value;
                    RaisePropertyChangedEvent(nameof(DevelopmentSummary));
                }
            }
        }

        public DataTable DevelopmentSummaryResources
        {
            get => this._DevelopmentSummaryResources ?? (this._DevelopmentSummaryResources = new DataTable());
            set
            {
                if (DevelopmentSummaryResources.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._DevelopmentSummaryResources = value;
                    RaisePropertyChangedEvent(nameof(DevelopmentSummaryResources));
                }
            }
        }

        public DataTable DevelopmentDetailed
        {
            get => this._DevelopmentDetailed ?? (this._DevelopmentDetailed = new DataTable());
            set
            {
                if (DevelopmentDetailed.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._DevelopmentDetailed = value;
                    RaisePropertyChangedEvent(nameof(DevelopmentDetailed));
                }
            }
        }

        public DataTable MaterialMovement
        {
            get => this._MaterialMovement ?? (this._MaterialMovement = new DataTable());
            set
            {
                if (MaterialMovement.Rows.Count != 0 || value.Rows.Count != 0)
                {
                    this._MaterialMovement = value;
                    RaisePropertyChangedEvent(nameof(MaterialMovement));
                }
            }
        }

        /// <summary>
        /// These start as empty tables, so their getters' null fallback matters only if a field
        /// later becomes null.
        /// </summary>
        private DataTable _ProductionDetailedResources = new DataTable();
        private DataTable _DevelopmentProgress = new DataTable();
        private DataTable _DevelopmentSummary = new DataTable();
        private DataTable _DevelopmentSummaryResources = new DataTable();
        private DataTable _DevelopmentDetailed = new DataTable();
        private DataTable _MaterialMovement = new DataTable();
        private List<QualityTarget> _QualityTargets;

        private void RaisePropertyChangedEvent(string propertyName)
        {
            // The null-conditional call covers having no subscribers, including after
            // deserialization, when the non-serialized event field comes back null.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public CachedResultValues ReportedValues
        {
            get { return reportedValues; }
        }

        public void ClearReportedValues()
        {
            reportedValues = new CachedResultValues();
        }

        /// <summary>
        /// Kept out of serialization so subscribed handlers and the objects that own them are not
        /// written along with the results.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void SetReportedValues(Dictionary<CachedReportingColumn, string[]> values)
        {
            // Wrapping one dictionary in a one-element array lets the same sequence-of-sources
            // constructor serve both setting and adding.
            reportedValues = new CachedResultValues(new[] { values });
        }

        public void AddReportedValues(Dictionary<CachedReportingColumn, string[]> newValues)
        {
            // The existing values are passed as one source and the new dictionary as another;
            // CachedResultValues decides how overlapping columns are combined.
            reportedValues = new CachedResultValues(new IEnumerable<KeyValuePair<CachedReportingColumn, string[]>>[] { reportedValues, newValues });
        }

        #pragma warning disable S2365 // Property setters should not accept mutable array- or collection-type parameters
        public List<QualityTarget> QualityTargets
        {
            get
            {
                // A null list, whether it is the initial state or was assigned, is replaced by a
                // new empty list on read.
                return _QualityTargets ?? (this._QualityTargets = new List<QualityTarget>());
            }
            set
            {
                // Unlike the table setters, this one assigns and raises PropertyChanged every
                // time, even for the same list or for null.
                this._QualityTargets = value;
                RaisePropertyChangedEvent(nameof(QualityTargets));
            }
        }
        #pragma warning restore S2365 // Property setters should not accept mutable array- or collection-type parameters

    }

}
