/*
 * Turns scenario settings, summary results and helper values into LINQ to XML content, and writes
 * heading centrelines and heading parameters into the scenario archive. Most methods return object
 * arrays of XElement and XAttribute children, which a caller places inside a parent element. Item
 * methods here are passed as delegates to WriteList, which builds one list from a collection and a
 * per-item writer. File paths are resolved through this writer acting as IPathResolver, and
 * directory paths through the old and new base paths it holds. WriteHeadingCentrelines builds a
 * binary stream in memory and stores it as one archive entry.
 */
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared;
using MineSched.Util.Shared.Geometry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MineSched.Model.Results;

namespace MineSched.Model.IO.XML
{
    public partial class ScenarioWriter : IPathResolver
    {
        #region Construction and Initialisation

        /// <summary>
        /// Groups the four report outputs (CSV, Access, ODBC, haulage) under their own elements,
        /// each with its prefix and an output location; a null reference becomes an empty path
        /// attribute in the helpers below.
        /// </summary>
        object[] WriteStandardReportSettings(StandardReportsSettings s)
        {
            return new object[]
                       {
                           new XElement("csv",
                               new XElement("prefix", s.CSVPrefix),
                               new XElement("outputfolder", WriteDirectoryReference(s.CSVOutputFolder))),
                           new XElement("access", new XElement("prefix", s.MSAccessTableNamePrefix),
                               new XElement("outputdatabase", WriteFileReference(s.MSAccessDatabase, this))),
                           new XElement("odbc", new XElement("prefix", s.ODBCTableNamePrefix), WriteODBCSource(s.ODBCSource)),
                           new XElement("haulage", new XElement("outputfolder",
                               WriteFileReference(s.HaulageOutputFolder, this)))
                       };
        }

        /// <summary>
        /// A null source still yields both elements, with empty text, so the odbc element has the
        /// same two children either way.
        /// </summary>
        object[] WriteODBCSource(ODBCSource odbcSource)
        {
            return new object[]
                        {
                            new XElement("servername", odbcSource!=null? odbcSource.ServerName: string.Empty),
                            new XElement("drivername", odbcSource!= null? odbcSource.DriverName: string.Empty)
                        };
        }

        object[] WriteBlockModelUpdateSettings(BlockModelUpdatesSettings s)
        {
            return new[]
                       {
                           new XElement("locations", WriteItemFilter(s.LocationsWildcard)),
                           new XElement("blockmodelattribute", s.BlockModelAttributeName),
                           new XElement("clearattribute", s.ClearAttribute),
                       };
        }

        private object[] WriteAdvancedWorkbookSettings(AdvancedWorkbookSettings s)
        {
            return new[]
                       {
                           new XElement("advancedmode", WriteAdvancedSettings(s.AdvancedSettings)),
                           new XElement("externalworkbooks", WriteList(s.ExternalWorkbooks, "workbook", WriteExternalWorkbook)),
                           new XElement("lastselectedworkbook", s.LastSelectedWorkbookName),
                           new XElement("lastinternalactivesheet", s.LastSelectedInternalSheetName),
                           new XElement("autoreloadlinkedworkbooks", s.AutoReloadLinkedWorkbooks)                                                 
                       };
        }

        /// <summary>
        /// Each kept setting is written as a new XElement built from it, which copies the element
        /// with its attributes and children rather than moving the stored one into the output tree.
        /// </summary>
        private object[] WriteApplicatinSettings(ApplicationSettings s)
        {
            // An empty element, as reading a setting never saved leaves, holds nothing to write.
            return
                s.AllSettings.Where(setting => setting.HasAttributes || !setting.IsEmpty).Select(
                    setting => new XElement(setting)).ToArray();
        }

        #region Results

        /// <summary>
        /// Writes one list of geological model summaries and one of location details, each entry
        /// produced by the item method handed to WriteList.
        /// </summary>
        object[] WriteSummaries()
        {
            return new[]
                       {
                           WriteList(_Scenario.ScheduleDefinition.GeologicalModels, "geologicalmodel", WriteGeologicalModelSourceSummary),
                           WriteList(_Scenario.ScheduleDefinition.Locations, "location", WriteLocationDetail),
                       };
        }

        object[] WriteGeologicalModelSourceSummary(GeologicalModelSource s)
        {
            // A model whose summary data is null or empty returns null rather than a target
            // attribute with an empty summary list.
            if (
                s.GetSummaryData() != null && s.GetSummaryData().Any())
            {
                return new object[]
                           {
                               new XAttribute("target", s.Name),
                               WriteList(s.GetSummaryData(), "summary", WriteSummaryData)
                           };
            }
            return null;
        }

        /// <summary>
        /// Each summary type becomes its key as the type attribute plus one data element per value
        /// from ToKeyValuePair.
        /// </summary>
        object[] WriteSummaryData(KeyValuePair<string, SummaryData> s)
        {
            return new object[]
                       {
                           new XAttribute("type", s.Key),
                           WriteList(ToKeyValuePair(s.Value),
                               "data", WriteSummaryDataItem)
                       };
        }

        /// <summary>
        /// Flattens a summary into named decimals: Mass, Volume and Length first, then one entry
        /// per quality in the order of data.Qualities. Each value goes through double before
        /// decimal, and a double-to-decimal cast throws OverflowException for NaN, infinity or
        /// values beyond decimal's range.
        /// </summary>
        IEnumerable<KeyValuePair<string, decimal>> ToKeyValuePair(SummaryData data)
        {
            var result = new List<KeyValuePair<string, decimal>>();

            result.Add(new KeyValuePair<string, decimal>("Mass", (decimal)(double)data.Mass));
            result.Add(new KeyValuePair<string, decimal>("Volume", (decimal)(double)data.Volume));
            result.Add(new KeyValuePair<string, decimal>("Length", (decimal)(double)data.Length));

            foreach (var genericValue in data.Qualities)
            {
                var value = data[genericValue].Value;
                // A NaN quality is left out, so the list can be shorter than data.Qualities
                // suggests; for example, three qualities with one NaN give five entries, not six.
                if (!double.IsNaN(value))
                {
                    result.Add(new KeyValuePair<string, decimal>(genericValue.Name, (decimal)(double)data[genericValue].Value));
                }
            }

            return result;
        }

        /// <summary>
        /// Location detail lines reuse WriteSummaryData, so each report line has the same type
        /// attribute and data layout as a model summary.
        /// </summary>
        object[] WriteLocationDetailData(LocationDefinition l)
        {
            return new object[]
                       {
                           new XElement("detailreport", WriteList(l.GetLocationDetailData(), "reportline",
                                                      WriteSummaryData))
                       };
        }

        /// <summary>
        /// When IsV60 is set the detail report is left out; a null placed as XElement content adds
        /// nothing, so only the target attribute remains.
        /// </summary>
        object[] WriteLocationDetail(LocationDefinition l)
        {
            return new object[]
                       {
                           new XAttribute("target", l.Name),
                           IsV60 ? null : WriteLocationDetailData(l)                           
                       };
        }
        #endregion

        #endregion

        #region Writing Methods
        /// <summary>
        /// Stores every heading's centreline in a binary layout: a version number and heading
        /// count, then per heading its name, ID, SubID, a flag and value for GemsIndexPk, a
        /// forwards flag, the point count and each point's X, Y and Z. A reader has to consume the
        /// fields in exactly this order.
        /// </summary>
        void WriteHeadingCentrelines()
        {
            // Write the centrelines to a binary file.
            var ms = new MemoryStream();
            using (var sw = new BinaryWriter(ms))
            {
                // Write out the centrelines
                DevelopmentDesign design = _Scenario.ScheduleDefinition.DevelopmentSetup.Design;
                Heading[] headings = design.Headings;
                // The progress sub-task text is set only when there are headings, but the version
                // and a count of zero are still written for an empty design.
                if(headings.Length > 0)
                {
                    progress.SubTask = Util.Localization.Localizer.Format(() => Properties.Resources.SaveScenario_Progress_Writing_Heading_Centrelines);
                }
                
                sw.Write(4/*MineSched version*/);
                sw.Write(headings.Length);
                foreach (Heading item in headings)
                {
                    sw.Write(item.Name);
                    sw.Write(item.Centreline.ID);
                    sw.Write(item.Centreline.SubID);
                    sw.Write(item.Centreline.GemsIndexPk.HasValue);
                    // A missing GemsIndexPk still takes its slot, written as 0 after a false flag,
                    // so every heading record keeps the same field sequence.
                    sw.Write(item.Centreline.GemsIndexPk.HasValue? item.Centreline.GemsIndexPk.Value: 0);
                    sw.Write(item.Direction == LineDirection.Forwards);
                    sw.Write(item.Centreline.Points.Length);
                    // Write out the line always forward. Directionality ignored
                    foreach (var point in item.Centreline.Points)
                    {
                        sw.Write(point.X);
                        sw.Write(point.Y);
                        sw.Write(point.Z);
                    }
                }
            }
            // The bytes are taken after the using block so the BinaryWriter has flushed;
            // MemoryStream.ToArray still returns the data once the stream is closed.
            _Archive.WriteFile("centrelines", ms.ToArray());
        }

        /// <summary>
        /// Collects the design's headings, parameters and initial parameters, the development
        /// profiles, geological models and user-defined parameters, and hands them with the archive
        /// and progress to the overload that writes them.
        /// </summary>
        void WriteHeadingParameters()
        {
            var s = _Scenario.ScheduleDefinition; 
            var design = s.DevelopmentSetup.Design;
            var header = design.Headings;
            var devProfiles = developmentProfiles;           
            var devModels = s.GeologicalModels;
            var headingParams = design.Parameters;
            var initialParams = design.InitialParameters;
            WriteHeadingParameters(_Archive, initialParams, headingParams, header,
                                   devProfiles, devModels, s.UserDefinedParameters,
                                   progress);
        }

        /// <summary>
        /// Each reported-value key becomes a series element with that key as its id and one value
        /// element per entry, in the order the entries are stored.
        /// </summary>
        object[] WriteDashboardChartValues()
        {
            return
                _Scenario.CachedResults.ReportedValues.Select(
                    item =>
                        new XElement("series", new XAttribute("id", item.Key),
                                     from value in item.Value select new XElement("value", value))).ToArray();
                        
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Null input returns null; a present value is formatted by the overload below.
        /// </summary>
        internal static String WriteUTCDateTime(DateTime? d)
        {
            if (d.HasValue)
            {
                return WriteUTCDateTime(d.Value);
            }
            return null;
        }

        /// <summary>
        /// The round-trip "O" format keeps full precision and follows DateTimeKind: a Utc value
        /// ends in Z, a Local value carries its offset and an Unspecified one has neither; no
        /// conversion happens here.
        /// </summary>
        static String WriteUTCDateTime(DateTime d)
        {
            return d.ToString("O", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Static so any resolver can be passed in; a null reference writes an empty path attribute
        /// rather than omitting it.
        /// </summary>
        static object[] WriteFileReference(FileReference f, IPathResolver pathResolve)
        {
            return new object[]
                       {
                           new XAttribute("path", f != null ? pathResolve.ResolvePath(f) : "")
                       };
        }

        /// <summary>
        /// A null directory writes an empty path; otherwise the relative form comes from the old
        /// and new base paths held by this writer.
        /// </summary>
        object[] WriteDirectoryReference(DirectoryReference d)
        {
            return new object[]
                       {
                           new XAttribute("path", d != null ? d.GetRelativeTo(_OldBasePath, _NewBasePath) : "")
                       };
        }

        /// <summary>
        /// Chooses an element by the source's runtime type through a map of builders: a file source
        /// gives a file element with its path, a Gems source a gems element with project,
        /// workspace, workspace type and one filter element per filter, and a Gems profile source a
        /// gemsprofile element.
        /// </summary>
        static object[] WriteGeometrySourceBlock(Util.Shared.Geometry.IGeometrySource geometrySource)
        {
            XElement typedFileGeometrySource = null;
            var typeMap = new Dictionary<Type, Action>
                              {
                                  {
                                      typeof (FileGeometrySource),
                                      () =>
                                      typedFileGeometrySource = new XElement("file",
                                                                                new XAttribute("path",
                                                                                               geometrySource.RelativeAddress))
                                      },
                                  {
                                      typeof (GemsGeometrySource),
                                      () =>
                                         {
                                             var gemsModelSource = (GemsGeometrySource)geometrySource;
                                             typedFileGeometrySource = new XElement("gems",
                                                 new XAttribute("project", gemsModelSource.RelativeAddress),
                                                 new XAttribute("workspace", gemsModelSource.Workspace),
                                                 new XAttribute("workspacetype", gemsModelSource.WorkspaceType));

                                             if (gemsModelSource.Filters != null)
                                             {
                                                 typedFileGeometrySource.Add(
                                                     from f in gemsModelSource.Filters
                                                     select new XElement("filter", new XAttribute("object", f)));
                                             }
                                         }
                                  },
                                  {
                                      typeof (GemsProfileGeometrySource),
                                      () =>
                                          {
                                             var gemsProfile = (GemsProfileGeometrySource)geometrySource;
                                             typedFileGeometrySource = new XElement("gemsprofile",
                                                 new XAttribute("project", gemsProfile.RelativeAddress),
                                                 new XAttribute("profilegroup", gemsProfile.ProfileGroup),
                                                 new XAttribute("profilename", gemsProfile.ProfileName));
                                          }
                                  }
                              };

            // The lookup is by exact runtime type, so the dictionary indexer throws
            // KeyNotFoundException for any type not in the map, derived types included; a null
            // source skips the lookup.
            if (geometrySource != null)
                typeMap[geometrySource.GetType()]();

            // A null source leaves the element unset, giving an empty array so the caller adds
            // nothing.
            if (typedFileGeometrySource == null)
            {
                return new object[0];
            }

            return new object[]
                        {
                            typedFileGeometrySource
                        };
        }

        /// <summary>
        /// A null list gives no content; otherwise only the mappings returned by ValidMappings are
        /// written, each with table, column, key and target type as attributes.
        /// </summary>
        static object[] WriteFieldMappings(IList<GemsFieldMapping> fieldMappings)
        {
            if(fieldMappings == null)
            {
                return new object[0];
            }
            return fieldMappings.ValidMappings().Select(
                f => new XElement("fieldmapping",
                    new XAttribute("tablename", f.TableName),
                    new XAttribute("columnname", f.ColumnName),
                    new XAttribute("key", f.Key.ToString()),
                    new XAttribute("targettype", f.TargetType.ToString()))
                ).ToArray<object>();
        }

        /// <summary>
        /// Writes the value's ToString text; for an enum that is the member name rather than its
        /// number.
        /// </summary>
        static object WriteEnumAttribute<T>(string attributeName, T value)
        {
            return new XAttribute(attributeName, value.ToString());
        }

        #endregion
    }
}
