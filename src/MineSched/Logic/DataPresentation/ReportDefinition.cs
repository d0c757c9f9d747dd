/*
 * Base for report definitions, holding an optional DataTable, which is null at construction, and
 * an XML Layout.
 */
using System.Data;
using System.Xml.Linq;

namespace MineSched.Logic.DataPresentation
{
    public abstract class ReportDefinition
    {
        public ReportDefinition()
        {
            DataTable = null;
        }

        public DataTable DataTable { get; set; }

        public XElement Layout { get; set; }
    }
}
