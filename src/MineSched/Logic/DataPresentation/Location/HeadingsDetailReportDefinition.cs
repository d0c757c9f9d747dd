/*
 * Report definition for a non-empty set of headings. Null or empty input throws in the
 * constructor. The sequence is stored as given, and Headings can only be set there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Development;

namespace MineSched.Logic.DataPresentation.Location
{
    public class HeadingsDetailReportDefinition : ReportDefinition
    {

        public HeadingsDetailReportDefinition( IEnumerable<Heading> headings)
        {
            if ( null == headings || false == headings.Any() )
            {
                throw new ArgumentNullException( "Report definition must have some headings." );
            }
            Headings = headings;
        }

        public IEnumerable<Heading> Headings { get; private set; }
    }
}
