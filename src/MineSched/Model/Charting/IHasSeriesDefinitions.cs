/*
 * Contract for an object exposing chart series definitions, a change event for them, and a
 * write-only table of values.
 */
using System.Data;
using System.Collections.Generic;

namespace MineSched.Model.Charting
{
    public interface IHasSeriesDefinitions
    {
        IEnumerable<SeriesDefinition> SeriesDefinitions { get; }
        event System.EventHandler SeriesDefinitionsChanged;
        DataTable Values { set; }
    }
}
