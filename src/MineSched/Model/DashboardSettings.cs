/*
 * Holds dashboard configuration: a list of reports, a list of charts, a layout string, print
 * settings as XML and a results period range. Both lists are created on first read, so neither
 * getter returns null. The period range has private setters and changes only through
 * SetResultsPeriodRange. That method sets both ends before raising ResultsRangeChanged, so
 * handlers read a complete new pair.
 */
using System;
using System.Xml.Linq;
using MineSched.Model.Charting;

namespace MineSched.Model
{
    [Serializable]
    public class DashboardSettings
    {
        private FixedBindingList<DashboardReport> _Reports;

        private FixedBindingList<ChartDefinition> _Charts;

        private string _DashboardLayoutXML;

        private XElement _DashboardPrintSettingsXML;

        public FixedBindingList<ChartDefinition> Charts
        {
            get
            {
                if (_Charts == null)
                {
                    _Charts = new FixedBindingList<ChartDefinition>();
                }
                return _Charts;
            }
            // The setter body is empty, so an assigned value is dropped and the current list stays
            // in place.
            set
            {
            }
        }

        public event EventHandler ResultsRangeChanged;

        public string DashboardLayoutXML
        {
            get
            {
                // Gives an empty string when no layout has been stored, so readers never receive
                // null here.
                return _DashboardLayoutXML ?? "";
            }
            set
            {
                _DashboardLayoutXML = value;
            }
        }

        public XElement DashboardPrintSettingsXML
        {
            get
            {
                return _DashboardPrintSettingsXML;
            }
            set
            {
                _DashboardPrintSettingsXML = value;
            }
        }

        public FixedBindingList<DashboardReport> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    _Reports = new FixedBindingList<DashboardReport>();
                }
                return _Reports;
            }
        }

        public Int32 ResultsStartPeriod { get; private set; }
        public Int32 ResultsEndPeriod { get; private set; }

        /// <summary>
        /// Neither value is checked or ordered. The event fires on every call, even when the range
        /// is unchanged.
        /// </summary>
        public void SetResultsPeriodRange(Int32 startPeriod, Int32 endPeriod)
        {
            this.ResultsStartPeriod = startPeriod;
            this.ResultsEndPeriod = endPeriod;
            OnResultsRangeChanged();
        }

        private void OnResultsRangeChanged()
        {
            // Raising is skipped when no handler is subscribed.
            if (this.ResultsRangeChanged != null)
                this.ResultsRangeChanged(this, EventArgs.Empty);
        }
    }
}
