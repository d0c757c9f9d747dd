/*
 * Describes one dashboard report as a title, a period order and a list of series definitions. The
 * series list is created lazily on first read. Clone builds a fresh report and fills it through
 * AssignFrom, which copies each series by calling its own Clone rather than sharing the source's
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Charting;

namespace MineSched.Model
{
    public class DashboardReport
    {
        private string _Title;

        private FixedBindingList<SeriesDefinition> _Series;

        private CustomReportPeriodOrder _PeriodOrder;

        public DashboardReport()
        {
            this._Title = string.Empty;
            this._PeriodOrder = CustomReportPeriodOrder.Row;
        }
        
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }

        public CustomReportPeriodOrder PeriodOrder
        {
            get
            {
                return this._PeriodOrder;
            }
            set
            {
                this._PeriodOrder = value;
            }
        }

        public FixedBindingList<SeriesDefinition> Series
        {
            get
            {
                // The constructor never sets the field, so this lazy creation is what keeps Series
                // from returning null.
                if (this._Series == null)
                {
                    this._Series = new FixedBindingList<SeriesDefinition>();
                }
                return this._Series;
            }
        }

        public DashboardReport Clone()
        {
            DashboardReport obj = new DashboardReport();
            obj.AssignFrom(this);
            return obj;
        }

        public void AssignFrom(DashboardReport result)
        {
            Title = result.Title;
            PeriodOrder = result.PeriodOrder;
            // Series is read-only, so the copies are added to the target's existing list instead
            // of replacing it. Title and PeriodOrder, by contrast, are overwritten.
            Series.AddRange(result.Series.Select((s) => s.Clone()));
        }
    }
}
