/*
 * Restores heading-related and auxiliary parts of a scenario: summary and location-detail data
 * from XML elements, heading centrelines and heading parameters from binary archive entries, the
 * spreadsheet workbook, and file, directory and geometry-source references. The binary readers
 * check counts and indices against the remaining stream or the target arrays, and throw on data
 * that cannot be valid. Heading parameter rows refer to headings, profiles and geological models
 * by array index, so those collections must already be loaded before the parameters are read.
 * Centreline records are paired with headings purely by position in the design's heading order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using MineSched.Model.GraphicalOutput;
using MineSched.Util;
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.IO;

namespace MineSched.Model.IO.XML {
	/// <summary>
	/// This class provides methods for reading a scenario from a file.
	/// </summary>
	public partial class ScenarioReader : IPathResolver {
		private enum ScenarioVersionStatus {
			Compatible,
			FromTheFuture,
			Unknown
		}

		/// <summary>
		/// The geological model is found by an exact, case-sensitive Name match on the target
		/// attribute; if no model matches, the element is silently ignored. The summary entries are
		/// gathered into a dictionary whose keys are compared case-insensitively.
		/// </summary>
		private void ReadGeologicalModelSourceSummary(XElement x) {
			string target = (string)x.Attribute("target");
			GeologicalModelSource source = _Scenario.ScheduleDefinition.GeologicalModels.FirstOrDefault(g => g.Name == target);
			if (source != null) {
				Dictionary<string, SummaryData> storage = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
				this.ReadList(
					storage,
					x,
					"summary",
					ReadSummaryData
				);
				source.StoreSummaryData(storage);
			}
		}

		/// <summary>
		/// Works like ReadGeologicalModelSourceSummary, but it also needs a detailreport child
		/// element, and the entries are read from that element's reportline children.
		/// </summary>
		private void ReadLocationDetail(XElement x) {
			string target = (string)x.Attribute("target");
			LocationDefinition locationDefinition = _Scenario.ScheduleDefinition.Locations.FirstOrDefault(g => g.Name == target);
			if (locationDefinition != null && x.Element("detailreport") != null) {
				Dictionary<string, SummaryData> storage = new Dictionary<string, SummaryData>(StringComparer.InvariantCultureIgnoreCase);
				this.ReadList(
					storage,
					x.Element("detailreport"),
					"reportline",
					ReadSummaryData
				);
				locationDefinition.StoreLocationDetailData(storage);
			}
		}

		/// <summary>
		/// Returns null when the element is missing. On platforms whose Environment.NewLine is not
		/// "\n", every bare "\n" is converted to the platform newline. For example, on Windows
		/// "a\r\nb\nc" becomes "a\r\nb\r\nc".
		/// </summary>
		private static string ReadString(XElement x) {
			string value = x == null ? null : x.Value;
			if (value != null && Environment.NewLine != "\n") {
				// Existing newline sequences are first swapped for a placeholder. Without this
				// step, the "\n" inside "\r\n" would be expanded again and produce "\r\r\n".
				value = value.Replace(Environment.NewLine, "__already_new_line__");
				value = value.Replace("\n", Environment.NewLine);
				value = value.Replace("__already_new_line__", Environment.NewLine);
			}
			return value;
		}

		/// <summary>
		/// This gives the attribute value as is or null. Unlike the element overload, it does no
		/// newline conversion.
		/// </summary>
		private static string ReadString(XAttribute x) {
			return x == null ? null : x.Value;
		}

		/// <summary>
		/// The "centrelines" entry is read only when the design has headings. Its layout is an
		/// Int32 version, one skipped Int32, then one record per heading: a skipped string, the
		/// location data, the geometry, an optional section id (version 4 and up), an optional
		/// direction flag (version 2 and up), a point count, and easting/northing/elevation doubles
		/// for each point.
		/// </summary>
		private void ReadHeadingCentrelines() {
			DevelopmentDesign design = _Scenario.ScheduleDefinition.DevelopmentSetup.Design;
			if (design.Headings.Length > 0) {
				progress.SubTask = Localizer.Format(() => Properties.Resources.LoadScenario_Progress_Reading_Heading_Centrelines);
				using (BinaryReader reader = new BinaryReader(new MemoryStream(_Archive.ReadBytes("centrelines")))) {
					int version = reader.ReadInt32();
					// The sign of the stored version is ignored. Note that Math.Abs throws
					// OverflowException for int.MinValue.
					version = Math.Abs(version);
					if (version <= 4) {
						reader.ReadInt32();
						foreach (Heading h in design.Headings) {
							reader.ReadString();
							string locationData = reader.ReadString();
							string geometry = reader.ReadString();
							int? sectionId = null;
							if (version >= 4) {
								// From version 4 on, both the flag and the Int32 are always
								// present. The integer is kept only when the flag is true.
								bool hasSectionId = reader.ReadBoolean();
								int sId = reader.ReadInt32();
								if (hasSectionId) {
									sectionId = sId;
								}
							}
							if (version >= 2) {
								// True means Forwards. In files older than version 2 the heading's
								// existing Direction is left unchanged.
								h.Direction = reader.ReadBoolean() ?
									LineDirection.Forwards :
									LineDirection.Backwards;
							}
							int npoints = reader.ReadInt32();
							long remainingBytes = reader.BaseStream.Length - reader.BaseStream.Position;
							// Each point takes 24 bytes, so the count is capped at the remaining
							// bytes divided by 24 before the array is allocated. For example, with
							// 240 bytes left, at most 10 points are accepted.
							if (npoints < 0 || npoints > remainingBytes / (3 * sizeof(double))) {
								throw new InvalidDataException("The scenario file is corrupt. Invalid centreline point count");
							}
							Vector3[] points = new Vector3[npoints];
							for (int i = 0; i < npoints; i++) {
								double easting = reader.ReadDouble();
								double northing = reader.ReadDouble();
								double elevation = reader.ReadDouble();
								points[i] = new Vector3(easting, northing, elevation);
							}
							h.Centreline = new Centreline(locationData, geometry, points, sectionId);
						}
					} else {
						throw new InvalidDataException("Unknown centreline file version");
					}
				}
			}
		}
		
		/// <summary>
		/// Prefers "workbook.xlsx" over "workbook.xls". If neither entry exists, only a warning is
		/// logged and Workbook is not assigned. Any sheet named "lists" is then deleted from
		/// whatever workbook is present.
		/// </summary>
		private void ReadWorkbook() {
			progress.SubTask = Localizer.Format(() => Properties.Resources.LoadScenario_Progress_Reading_Spreadsheets);
			if (_Archive.FileExists("workbook.xlsx")) {
				_Scenario.ScheduleDefinition.Workbook = _Scenario.ScheduleDefinition.WorkbookSet.Workbooks.OpenFromMemory(_Archive.ReadBytes("workbook.xlsx"));
			}
			else if (_Archive.FileExists("workbook.xls")) {
				_Scenario.ScheduleDefinition.Workbook = _Scenario.ScheduleDefinition.WorkbookSet.Workbooks.OpenFromMemory(_Archive.ReadBytes("workbook.xls"));
			}
			else {
				MSLog.Warning("No workbook file found in scenario.");
			}

			if (_Scenario.ScheduleDefinition.Workbook != null) {
				ISheet listSheet = _Scenario.ScheduleDefinition.Workbook.Sheets["lists"];
				if (listSheet != null) {
					listSheet.Delete();
				}
			}
		}

		internal static DateTime? ReadUTCDateTime(XAttribute x) {
			if (x != null) {
				return ReadUTCDateTime(x.Value);
			}
			return null;
		}

		/// <summary>
		/// Parses with the invariant culture and RoundtripKind, so no UTC conversion is done here.
		/// "2020-01-01T00:00:00Z" keeps Kind Utc, a value without an offset stays Unspecified, and
		/// a value with an explicit offset becomes Local. Null, empty or unparseable text gives
		/// null.
		/// </summary>
		internal static DateTime? ReadUTCDateTime(string datetime) {
			DateTime result;
			if (!string.IsNullOrEmpty(datetime) && DateTime.TryParse(datetime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result)) {
				return result;
			}
			return null;
		}

		/// <summary>
		/// True only when the element exists and has a path attribute. The attribute may still be
		/// empty.
		/// </summary>
		private bool IsFileReference(XElement x) {
			return x != null && x.Attribute("path") != null;
		}

		private FileReference ReadFileReference(XElement x) {
			return ReadFileReference(x, this);
		}

		/// <summary>
		/// Returns a new, empty FileReference when the element or its path attribute is missing.
		/// Otherwise the resolver's string result is explicitly converted to a FileReference.
		/// </summary>
		private static FileReference ReadFileReference(XElement x, IPathResolver resolver) {
			FileReference result = new FileReference();
			if (x != null) {
				XAttribute path = x.Attribute("path");
				if (path != null) {
					result = (FileReference)resolver.ResolvePath(path.Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike file references, the path is converted directly and is not passed through an
		/// IPathResolver.
		/// </summary>
		private static DirectoryReference ReadDirectoryReference(XElement x) {
			DirectoryReference result = new DirectoryReference();
			if (x != null) {
				XAttribute path = x.Attribute("path");
				if (path != null) {
					result = (DirectoryReference)path.Value;
				}

			}
			return result;
		}

		/// <summary>
		/// Resolves a path by giving it a project root path. Currently just 
		/// returns the path unchanged. This is a hack for backwards
		/// compatibility, and will be removed once scenario files with
		/// relative paths are being saved.
		/// </summary>
		/// <param name="path">The filepath</param>
		/// <returns>The filepath, unchanged</returns>
		public string ResolvePath(string path) {
			return path;
		}

		/// <summary>
		/// The progress subtask is shown only when a parameter list already holds rows.
		/// AdjustParameterStorage is called with the user-defined parameters before the archive is
		/// read.
		/// </summary>
		private void ReadHeadingParameters(IList<Profile> profiles) {
			ScheduleDefinition schedule = _Scenario.ScheduleDefinition;
			DevelopmentDesign design = schedule.DevelopmentSetup.Design;
			Heading[] headings = design.Headings;
			FixedBindingList<GeologicalModelSource> models = schedule.GeologicalModels;
			HeadingParametersBindingList parameters = design.Parameters;
			InitialHeadingParametersBindingList initialParameters = design.InitialParameters;

			if (initialParameters.Count > 0 || parameters.Count > 0) {
				progress.SubTask = Localizer.Format(() => Properties.Resources.LoadScenario_Progress_Reading_Heading_Parameters);
			}
			
			design.AdjustParameterStorage(schedule.UserDefinedParameters);

			ReadHeadingParametersFromArchive(_Archive, initialParameters, parameters, headings, profiles, models, schedule.UserDefinedParameters);
		}

		/// <summary>
		/// Numeric and text user parameters are split once, and their array order sets the order of
		/// the per-row values in the streams. The initial list is cleared and refilled inside an
		/// EnableUpdates scope, must end up with exactly one row per heading, and each row is then
		/// attached to its heading. The regular list is appended to without clearing, and it is
		/// read with an empty text array, so its rows carry no text values.
		/// </summary>
		internal static void ReadHeadingParametersFromArchive(IArchiveReader archive, InitialHeadingParametersBindingList initialParameters, HeadingParametersBindingList parameters, IEnumerable<Heading> headings, IEnumerable<Profile> profiles, IEnumerable<GeologicalModelSource> models, IEnumerable<UserDefinedParameterDefinition> userParams) {
			var numericUserParams = userParams.Where(p => p.Type == UserDefinedParameterType.Numeric).ToArray();
			var textUserParams = userParams.Where(p => p.Type == UserDefinedParameterType.Text).ToArray();

			byte[] initialParameterBytes = archive.ReadBytes("initialparameters");
			if (initialParameterBytes != null && initialParameterBytes.Length > 0) {
				using (initialParameters.EnableUpdates()) {
					initialParameters.Clear();
					using (MemoryStream stream = new MemoryStream(initialParameterBytes)) {
						ReadHeadingParametersFromStream(stream, initialParameters, numericUserParams, textUserParams, headings.ToArray(), profiles.ToArray(), models.ToArray());
					}
					if (initialParameters.Count != headings.Count()) {
						throw new InvalidOperationException("The scenario file is corrupt. The number of parameters should equal the number of headings");
					}
					foreach (var p in initialParameters) {
						p.Heading.SetInitialParameter(p);
					}
				}
			}
			byte[] parameterBytes = archive.ReadBytes("parameters");
			if (parameterBytes != null && parameterBytes.Length > 0) {
				using (MemoryStream stream = new MemoryStream(parameterBytes)) {
					ReadHeadingParametersFromStream(stream, parameters, numericUserParams, new UserDefinedParameterDefinition[0], headings.ToArray(), profiles.ToArray(), models.ToArray());
				}
			}
		}

		/// <summary>
		/// Reads the numeric column header: a count, then one name per column. For each name, one
		/// entry is appended per known numeric parameter, holding the definition when the name
		/// matches and null otherwise. For example, 2 names and 3 known parameters append 6
		/// entries.
		/// </summary>
		private static void ReadNumericParams(UserDefinedParameterDefinition[] numericUserParams, BinaryReader reader, List<UserDefinedParameterDefinition> numericParams) {
			int numUserNumericParams = reader.ReadInt32();
			for (int i = 0; i < numUserNumericParams; i++) {
				string columnName = reader.ReadString();
				foreach (var p in numericUserParams) {
					if (p.Name == columnName) {
						numericParams.Add(p);
					} else {
						numericParams.Add(null);
					}
				}
			}
		}

		/// <summary>
		/// Reads the text column header in the same way as ReadNumericParams, appending one entry
		/// per known text parameter for each stored name.
		/// </summary>
		private static void ReadTextParams(UserDefinedParameterDefinition[] textUserParams, BinaryReader reader, List<UserDefinedParameterDefinition> textParams) {
			int numUserTextParams = reader.ReadInt32();
			for (var i = 0; i < numUserTextParams; i++) {
				string columnName = reader.ReadString();
				foreach (var p in textUserParams) {
					if (p.Name == columnName) {
						textParams.Add(p);
					} else {
						textParams.Add(null);
					}
				}
			}
		}

		/// <summary>
		/// Only stream version 2 is accepted. After the version come the numeric and text column
		/// headers, a row count, and then the rows. Each row holds a heading index, a length along
		/// stored in thousandths, the base fields, one decimal per numeric parameter and one string
		/// per text parameter, in array order. Rows are collected first and then added in a single
		/// AddRange.
		/// </summary>
		private static void ReadHeadingParametersFromStream(MemoryStream stream, HeadingParametersBindingList parameters, UserDefinedParameterDefinition[] numericUserParams, UserDefinedParameterDefinition[] textUserParams, Heading[] headings, Profile[] profiles, GeologicalModelSource[] models) {
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			if (version == 2) {
				List<UserDefinedParameterDefinition> numericParams = new List<UserDefinedParameterDefinition>();
				List<UserDefinedParameterDefinition> textParams = new List<UserDefinedParameterDefinition>();

				ReadNumericParams(numericUserParams, reader, numericParams);
				ReadTextParams(textUserParams, reader, textParams);

				int rows = reader.ReadInt32();
				// Each row occupies at least one byte, so a count larger than the remaining bytes
				// is rejected before the array is allocated.
				if (rows < 0 || rows > stream.Length - stream.Position) {
					throw new InvalidDataException("The scenario file is corrupt. Invalid heading parameter row count");
				}
				var rowsArray = new HeadingParameter[rows];
				for (int irow = 0; irow < rows; irow++) {
					var row = new HeadingParameter();
					rowsArray[irow] = row;
					
					int headingIndex = reader.ReadInt32();
					// An out-of-range heading index leaves Heading unset instead of throwing,
					// unlike the profile and model indices.
					if (headingIndex >= 0 && headingIndex < headings.Length) {
						row.Heading = headings[headingIndex];
					}
					// Stored as an integer count of thousandths, so 12345 becomes 12.345.
					decimal lengthAlong = reader.ReadInt32();
					row.LengthAlong = lengthAlong / 1000;

					ReadBaseRow(profiles, models, reader, row);

					ReadNumericUserParams(numericUserParams, reader, row);
					ReadTextUserParams(textUserParams, reader, row);
				}
				parameters.AddRange(rowsArray);
			} else {
				throw new InvalidOperationException("Cannot read alpha versions of MineSched Scenario files.");
			}
		}

		/// <summary>
		/// All four fields are read before any of them is checked, so the stream position stays
		/// correct. A negative profile or model index means none, and an index past the end of its
		/// array throws. Density is stored multiplied by 100000, with int.MaxValue meaning no
		/// density; for example, 265000 becomes 2.65.
		/// </summary>
		private static void ReadBaseRow(Profile[] profiles, GeologicalModelSource[] models, BinaryReader reader, IHeadingParameter row) {
			int profileIndex = reader.ReadInt32();
			int modelIndex = reader.ReadInt32();
			int density = reader.ReadInt32();
			string comments = reader.ReadString();

			if (profileIndex >= 0) {
				if (profileIndex >= profiles.Length) {
					throw new InvalidDataException("The scenario file is corrupt. Invalid profile index");
				}
				row.Profile = profiles[profileIndex];
			} else {
				row.Profile = null;
			}

			if (modelIndex >= 0) {
				if (modelIndex >= models.Length) {
					throw new InvalidDataException("The scenario file is corrupt. Invalid geological model index");
				}
				row.Model = models[modelIndex];
			} else {
				row.Model = null;
			}

			if (density != int.MaxValue) {
				row.Density = (decimal)density / 100000;
			} else {
				row.Density = null;
			}

			row.Comments = comments;
		}

		/// <summary>
		/// Reads one string per text parameter, in array order.
		/// </summary>
		private static void ReadTextUserParams(UserDefinedParameterDefinition[] textUserParams, BinaryReader reader, IHeadingParameter row) {
			foreach (var p in textUserParams) {
				row[p] = reader.ReadString();
			}
		}

		/// <summary>
		/// Reads one decimal per numeric parameter. decimal.MaxValue marks a missing value, and in
		/// that case the row's entry is left untouched.
		/// </summary>
		private static void ReadNumericUserParams(UserDefinedParameterDefinition[] numericUserParams, BinaryReader reader, IHeadingParameter row) {
			foreach (var p in numericUserParams) {
				decimal value = reader.ReadDecimal();
				if (value != decimal.MaxValue) {
					row[p] = value;
				}
			}
		}

		/// <summary>
		/// Only the first child element is considered, and its name selects the source kind: file,
		/// gems or gemsprofile. A null element, no child, or any other name gives null. Missing
		/// attributes reach the constructors as null strings.
		/// </summary>
		private static IGeometrySource ReadGeometrySourceElement(XElement geometrySourceElement, string workingDirectory) {
			IGeometrySource result = null;
			IEnumerable<XElement> childElements = geometrySourceElement?.Elements() ?? Enumerable.Empty<XElement>();
			XElement childElement = childElements.FirstOrDefault();

			if (childElement != null) {
				switch (childElement.Name.LocalName) {
					case "file":
						string path = (string)childElement.Attribute("path");
						result = new FileGeometrySource(workingDirectory, path);
						break;
					case "gems":
						string project = (string)childElement.Attribute("project");
						string workspace = (string)childElement.Attribute("workspace");
						string workspaceType = (string)childElement.Attribute("workspacetype");
						IEnumerable<XElement> filterElements = childElement.Elements("filter");
						// Produces one filter per filter element; a missing object attribute gives
						// a null entry.
						string[] filters = filterElements.Select(e => (string)e.Attribute("object")).ToArray();

						result = new GemsGeometrySource(workingDirectory, project, workspace, workspaceType, filters);
						break;
					case "gemsprofile":
						string gemsprofileProject = (string)childElement.Attribute("project");
						string profilegroup = (string)childElement.Attribute("profilegroup");
						string profilename = (string)childElement.Attribute("profilename");

						result = new GemsProfileGeometrySource(workingDirectory, gemsprofileProject, profilegroup, profilename);
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// A geometry-source element takes priority. Otherwise the legacy element's text is used as
		/// the path; when that text is empty, the element's path attribute is resolved instead and
		/// legacyPathExtension is appended if it has no extension. For example, "pit/design" with
		/// ".dm" gives "pit/design.dm". A path that is still empty gives null.
		/// </summary>
		private static IGeometrySource ReadGeometrySourceElement(XElement geometrySourceElement, string workingDirectory, XElement legacyPathElement, IPathResolver pathResolver, string legacyPathExtension = "") {
			IGeometrySource result = null;
			if (geometrySourceElement != null) {
				result = ReadGeometrySourceElement(geometrySourceElement, workingDirectory);
			} else if (legacyPathElement != null) {
				string value = (string)legacyPathElement;
				if (String.IsNullOrEmpty(value)) {
					value = (string)ReadFileReference(legacyPathElement, pathResolver);
					if (!Path.HasExtension(value)) {
						value = value + legacyPathExtension;
					}
				}
				if (!string.IsNullOrEmpty(value)) {
					result = new FileGeometrySource(workingDirectory, value);
				}
			}

			return result;
		}

		/// <summary>
		/// T is an enum type whose names are matched case-insensitively against each key attribute.
		/// Mappings with an unparseable key or an empty targettype are skipped. Type.GetType
		/// returns null for a type name it cannot resolve, and such a mapping is still added.
		/// </summary>
		private static IList<GemsFieldMapping> ReadFieldMappingElement<T>(XElement x) where T : struct {
			List<GemsFieldMapping> result = new List<GemsFieldMapping>();
			if (x != null) {
				foreach (XElement field in x.Elements("fieldmapping")) {
					string keyString = (string)field.Attribute("key");
					T key;
					if (Enum.TryParse<T>(keyString, true, out key)) {
						string targettype = (string)field.Attribute("targettype");
						if (!string.IsNullOrEmpty(targettype)) {
							result.Add(new GemsFieldMapping(key, (string)field.Attribute("tablename"), (string)field.Attribute("columnname"), Type.GetType(targettype)));
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike ReadFieldMappingElement, parsing here is case-sensitive. Enum.TryParse also
		/// accepts numeric text such as "2". A missing element or attribute, or unparseable text,
		/// returns defaultValue.
		/// </summary>
		private static T ReadEnumElementAttribute<T>(XElement x, string attributeName, T defaultValue) where T : struct {
			T result = defaultValue;
			if (x != null) {
				string value = (string)x.Attribute(attributeName);
				if (!Enum.TryParse<T>(value, out result)) {
					result = defaultValue;
				}
			}
			return result;
		}
	}
}
