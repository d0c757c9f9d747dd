// Stand-in for SpreadsheetGear (not served here): the events of a workbook view.
using System;

namespace SpreadsheetGear.Windows.Forms
{
    public class RangeChangedEventArgs : EventArgs
    {
        internal RangeChangedEventArgs(IRange range) { Range = range; }

        /// <summary>The cells that changed.</summary>
        public IRange Range { get; private set; }
    }

    public delegate void RangeChangedEventHandler(object sender, RangeChangedEventArgs e);

    public class RangeSelectionChangedEventArgs : EventArgs
    {
        internal RangeSelectionChangedEventArgs(IRange rangeSelection) { RangeSelection = rangeSelection; }

        public IRange RangeSelection { get; private set; }
    }

    public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);

    public class ScrollPositionChangedEventArgs : EventArgs
    {
    }

    public delegate void ScrollPositionChangedEventHandler(object sender, ScrollPositionChangedEventArgs e);
}
