/*
 * Builds the error for a custom report that has a column with no report code, naming the report in
 * its message.
 */
using System.Linq.Expressions;

using MineSched.Model;
using MineSched.Results.Types;

namespace MineSched.Logic.Outputs.CustomReports
{
    public class UndefinedCustomReportCodeException : SystemCustomReportException
    {
        /// <summary>
        /// The {0} placeholder is filled with report.Name, which is read while the constructor
        /// runs, so a null report throws here.
        /// </summary>
        public UndefinedCustomReportCodeException(CustomReportDefinition report, CustomReportCodeGroup codeGroup, CustomReportColumnDefinition column)
            : base(() => "Report '{0}' contains a column with no report code defined", report.Name) 
        { }
    }
}
