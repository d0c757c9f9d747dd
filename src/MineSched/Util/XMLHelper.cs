using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace MineSched.Util
{
    public static class XMLHelper
    {
        /// <summary>
        /// Removes every descendant element with no attributes, no child elements and no text,
        /// leaves first, so an element emptied by the removal goes too. The element itself stays.
        /// </summary>
        public static void StripEmptyElements(this XElement element)
        {
            foreach (var child in element.Elements().ToList())
            {
                child.StripEmptyElements();
                if (!child.HasAttributes && !child.HasElements && string.IsNullOrEmpty(child.Value))
                {
                    child.Remove();
                }
            }
        }

        /// <summary>
        /// Reads xml and validates it against the DTD it names; a reference to dtdName is served
        /// from dtd, so no file is needed. Invalid xml throws an XmlSchemaException.
        /// </summary>
        public static XDocument LoadXMLWithDTD(TextReader xml, string dtdName, TextReader dtd)
        {
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                ValidationType = ValidationType.DTD,
                XmlResolver = new NamedDtdResolver(dtdName, dtd.ReadToEnd()),
            };

            using (XmlReader reader = XmlReader.Create(xml, settings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// The columns of the table as an HTML table between the clipboard's fragment markers.
        /// </summary>
        public static string DataTableToHTML(DataTable values, IEnumerable<DataColumn> columns)
        {
            var columnList = columns.ToList();
            var html = new StringBuilder();

            html.Append("<HTML><BODY><!--StartFragment--><TABLE>");
            html.Append("<TR>");
            foreach (DataColumn column in columnList)
            {
                html.AppendFormat("<TH>{0}</TH>", WebUtility.HtmlEncode(column.Caption));
            }

            html.Append("</TR>");

            foreach (DataRow row in values.Rows)
            {
                html.Append("<TR>");
                foreach (DataColumn column in columnList)
                {
                    html.AppendFormat("<TD>{0}</TD>", WebUtility.HtmlEncode(Convert.ToString(row[column])));
                }

                html.Append("</TR>");
            }

            html.Append("</TABLE><!--EndFragment--></BODY></HTML>");
            return html.ToString();
        }

        /// <summary>
        /// Serves one DTD by file name and refuses every other external entity.
        /// </summary>
        private class NamedDtdResolver : XmlResolver
        {
            private readonly string name;
            private readonly string content;

            public NamedDtdResolver(string name, string content)
            {
                this.name = name;
                this.content = content;
            }

            public override System.Net.ICredentials Credentials
            {
                set { }
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                if (absoluteUri != null && absoluteUri.OriginalString.EndsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return new MemoryStream(Encoding.UTF8.GetBytes(content));
                }

                throw new XmlException(string.Format("The external entity {0} is not available.", absoluteUri));
            }
        }
    }
}
