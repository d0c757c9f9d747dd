using System;
using System.Collections.Generic;
using MineSched.Util.Localization;

namespace MineSched.Logic.DataPresentation
{
    public class ChartDefinition : IComparable, IComparable<ChartDefinition>
    {
        [NonLocalised]
        public enum ChartType
        {
            Mandatory,
            Quality,
            UserCalc
        }

        public ChartDefinition(string title, string xAxisTitle, string yAxisTitle, ChartType type, int decimals, IEnumerable<DataPoint> data)
        {
            // Copies the sequence, so later changes to the caller's collection don't reach the
            // chart. A null sequence throws.
            dataPoints = new List<DataPoint>(data);

            // Null titles become empty so GetHashCode can call them.
            Title = title ?? string.Empty;
            XAxisTitle = xAxisTitle ?? string.Empty;
            YAxisTitle = yAxisTitle ?? string.Empty;
            Type = type;
            DecimalPlaces = decimals;
        }

        public string Title { get; set; }
        public string XAxisTitle { get; set; }
        public string YAxisTitle { get; set; }
        public ChartType Type { get; set; }
        public int DecimalPlaces { get; set; }
        public List<DataPoint> DataPoints { get { return dataPoints; } }

        /// <summary>
        /// Allows users to cherry pick data points which should be excluded from displaying on the charts. I.e. tramming for quality control chart
        /// </summary>
        public class DataPoint
        {
            public string Name { get; set; }
            public double Value { get; set; }

            // Turning this on and off allows us to keep reusing Excel chart definitions, but not display points in the MineSched charts
            public bool Visible { get; set; }

            // The chart control provided by DevExpress will sort data points, this field allows us to preserve the original order. This
            // is very useful to display step sections .i.e. distance until next pillar on SIPs
            public int VisibleIndex { get; set; }
        }

        public override int GetHashCode()
        {
            // Hashes the same four fields that CompareTo joins.
            return Title.GetHashCode() ^ XAxisTitle.GetHashCode() ^ YAxisTitle.GetHashCode() ^ Type.GetHashCode();
        }


        public override bool Equals(object obj)
        {
            return Equals(obj as ChartDefinition);
        }

        public bool Equals(ChartDefinition other)
        {
            return CompareTo(other) == 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as ChartDefinition);
        }

        public int CompareTo(ChartDefinition other)
        {
            // A null or non-chart argument compares as -1, so a chart sorts before it and Equals
            // returns false.
            int result = -1;

            if (other != null)
            {
                // The category name comes first, so sorting groups charts by category, then title
                // and axis titles. Data points and decimal places take no part in ordering or
                // equality.
                string me = string.Format("{0}|{1}|{2}|{3}", Type.ToString(), Title, XAxisTitle, YAxisTitle);
                string them = string.Format("{0}|{1}|{2}|{3}", other.Type.ToString(), other.Title, other.XAxisTitle, other.YAxisTitle);
                result = string.Compare(me, them);
            }

            return result;
        }

        private List<DataPoint> dataPoints;
    }
}
