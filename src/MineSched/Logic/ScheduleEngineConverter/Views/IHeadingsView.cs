/*
 * Selects development headings by filter and reports, per heading, the shortening amount at its
 * start.
 */
using System.Collections.Generic;
using MineSched.Model;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
    interface IHeadingsView
    {
        IEnumerable<MineSched.Model.Development.Heading> GetDevelopmentHeadings(ItemFilter filter);
        decimal GetShorteningAtStart(MineSched.Model.Development.Heading heading);
    }
}
