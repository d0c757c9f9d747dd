/*
 * Exposes a read-only sequence of timeline segments to the assembly.
 */
using System.Collections.Generic;

namespace MineSched.UI.Gantt
{
    internal interface ITimelineHelper
    {
        IEnumerable<TimelineSegment> Segments { get; }
    }
}
