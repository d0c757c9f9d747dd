using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using MineSched.Model;
using MineSched.Util.Shared.Geometry;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    /// <summary>
    /// Cell value helpers shared by the sheet readers and writers, and the release of the workbook.
    /// </summary>
    internal partial class WorkbookImportExport : IDisposable
    {
        #region Cell values

        /// <summary>
        /// The text of a cell value or range, trimmed; empty for an empty cell.
        /// </summary>
        internal static string GetStringValue(object value)
        {
            if (value is IRange)
            {
                value = ((IRange)value).Value;
            }
            if (value == null)
            {
                return string.Empty;
            }
            if (value is double)
            {
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }
            return value.ToString().Trim();
        }

        /// <summary>
        /// yes/no as written by SetBooleanValue; true/false and 1/0 are read too. Anything else
        /// gives the default.
        /// </summary>
        internal static bool GetBooleanValue(object value, bool defaultValue)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            switch (GetStringValue(value).ToLowerInvariant())
            {
                case "yes":
                case "true":
                case "y":
                case "1":
                    return true;
                case "no":
                case "false":
                case "n":
                case "0":
                    return false;
                default:
                    return defaultValue;
            }
        }

        internal static decimal? GetNullableDecimalValue(object value)
        {
            if (value is double)
            {
                return (decimal)(double)value;
            }
            if (value is decimal)
            {
                return (decimal)value;
            }
            string s = GetStringValue(value);
            decimal d;
            // Numbers written by SetDecimalValue use the current culture; invariant text is read too.
            if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d) || decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            return null;
        }

        internal static decimal GetDecimalValue(object value, decimal defaultValue)
        {
            return GetNullableDecimalValue(value) ?? defaultValue;
        }

        internal static int? GetNullableIntValue(object value)
        {
            decimal? d = GetNullableDecimalValue(value);
            return d.HasValue ? (int)Math.Round(d.Value) : (int?)null;
        }

        internal static int GetIntValue(object value, int defaultValue)
        {
            return GetNullableIntValue(value) ?? defaultValue;
        }

        internal static object SetDecimalValue(decimal? d)
        {
            return d.HasValue ? string.Format("{0}", d.Value) : string.Empty;
        }

        internal static object SetDecimalValue(double d)
        {
            return SetDoubleValue(d);
        }

        internal static object SetIntValue(int? i)
        {
            return i.HasValue ? i.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// A date as SetDateValue and SetDateAndTimeValue write it ("date 05/03/2021 07:30"), with or
        /// without the "date" word, or as a spreadsheet date number; null when there is none.
        /// </summary>
        internal static DateTime? GetDateValue(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            string s = GetStringValue(value);
            if (s.StartsWith("date", StringComparison.OrdinalIgnoreCase))
            {
                s = s.Substring(4).Trim();
            }
            if (s.Length == 0)
            {
                return null;
            }

            DateTime date;
            string[] formats = { "dd'/'MM'/'yyyy", "dd'/'MM'/'yyyy HH':'mm", "dd'/'MM'/'yyyy HH':'mm':'ss", "d'/'M'/'yyyy", "d'/'M'/'yyyy H':'mm", "d'/'M'/'yyyy H':'mm':'ss" };
            if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            double serial;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out serial))
            {
                return DateTime.FromOADate(serial);
            }
            return null;
        }

        private static DateTime? ParseDate(string s)
        {
            return GetDateValue(s);
        }

        internal static DateTime GetDateValue(object value, DateTime defaultValue)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            if (value is double)
            {
                return DateTime.FromOADate((double)value);
            }
            return GetDateValue(value) ?? defaultValue;
        }

        /// <summary>
        /// A date with its time of day, as SetDateAndTimeValue writes it; null for an empty cell.
        /// </summary>
        internal DateTime? GetDateAndTimeValue(object value)
        {
            return GetDateValue(value);
        }

        internal double GetDoubleValue(object value, double defaultValue)
        {
            decimal? d = GetNullableDecimalValue(value);
            return d.HasValue ? (double)d.Value : defaultValue;
        }

        /// <summary>
        /// A time of day as SetTimeValue writes it (HH:mm:ss, or HH:mm), on no particular day.
        /// </summary>
        internal static DateTime? GetTimeValue(string s)
        {
            DateTime time;
            string[] formats = { "HH':'mm':'ss", "HH':'mm", "H':'mm':'ss", "H':'mm" };
            if (DateTime.TryParseExact((s ?? string.Empty).Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out time))
            {
                return time;
            }
            return null;
        }

        /// <summary>
        /// Dates and events as SetDateOrEventValue writes them; null for an empty cell.
        /// </summary>
        internal static EventList GetDateOrEventValue(object value)
        {
            string s = GetStringValue(value);
            if (s.Length == 0)
            {
                return null;
            }
            return EventList.Parse(s, ParseDate, ParseDate);
        }

        /// <summary>
        /// The repeat frequency of a calendar rule ("1/3" is once every three units); an empty cell
        /// leaves it as it is.
        /// </summary>
        internal static void GetRatio(object value, RepeatingDateDefinition definition)
        {
            string s = GetStringValue(value);
            if (s.Length > 0)
            {
                definition.Frequency = s;
            }
        }

        internal static FileReference GetFilenameValue(object value)
        {
            string s = GetStringValue(value);
            return s.Length == 0 ? null : (FileReference)s;
        }

        internal static object SetFilenameValue(FileReference filename)
        {
            return filename == null ? string.Empty : (string)filename;
        }

        internal static string SetGeometrySourceValue(IGeometrySource source)
        {
            return source == null ? string.Empty : GeometrySourceFactory.ToSerialized(source);
        }

        internal static string GetGeomertrySourceFinalAddress(IGeometrySource source)
        {
            return source == null ? string.Empty : source.FinalAddress;
        }

        internal static object SetWildcardValue(string wildcard)
        {
            return wildcard ?? string.Empty;
        }

        /// <summary>
        /// The filter as wildcard text; without writeInactiveItems the inactive items it names are
        /// left out.
        /// </summary>
        internal static object SetWildcardValue(ItemFilter filter, bool writeInactiveItems = true)
        {
            if (filter == null)
            {
                return string.Empty;
            }
            return writeInactiveItems ? filter.ToString() : string.Join(" ", filter.ExcludeInactiveItems().Select(f => f.ToString()).Where(f => f.Length > 0).ToArray());
        }

        /// <summary>
        /// A colour by its name in the colour table, or as "R G B" (or "R,G,B"); null for an empty
        /// or unknown value.
        /// </summary>
        internal static Color? GetColorValue(object value)
        {
            string s = GetStringValue(value);
            Color colour;
            if (HoopsColors.TryGetValue(s, out colour))
            {
                return colour;
            }
            string[] parts = s.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int r, g, b;
            if (parts.Length == 3 && int.TryParse(parts[0], out r) && int.TryParse(parts[1], out g) && int.TryParse(parts[2], out b))
            {
                return Color.FromArgb(Math.Min(255, Math.Max(0, r)), Math.Min(255, Math.Max(0, g)), Math.Min(255, Math.Max(0, b)));
            }
            return null;
        }

        /// <summary>
        /// The colour's name when the colour table has it, else "R G B"; empty for no colour.
        /// </summary>
        internal static object SetColorValue(Color? colour)
        {
            if (!colour.HasValue)
            {
                return string.Empty;
            }
            Color c = colour.Value;
            foreach (var named in HoopsColors)
            {
                if (named.Value.R == c.R && named.Value.G == c.G && named.Value.B == c.B)
                {
                    return named.Key;
                }
            }
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", c.R, c.G, c.B);
        }

        /// <summary>
        /// Writes the sheet's format version ("V5.1", "V6.0.2b") into its version cell.
        /// </summary>
        internal static void SetVersion(IWorksheet worksheet, WorkbookVersion version)
        {
            string text = version.Release != 0
                ? string.Format(CultureInfo.InvariantCulture, "V{0}.{1}.{2}", version.Major, version.Minor, version.Release)
                : string.Format(CultureInfo.InvariantCulture, "V{0}.{1}", version.Major, version.Minor);
            worksheet.Cells[WorksheetInfo.CurrentVersionCell].Value = text + version.Revision.ToString().Trim();
        }

        #endregion Cell values

        #region Named values

        /// <summary>
        /// The member of an enumeration a cell names, compared without regard to case, spaces or
        /// underscores ("bench polygons" is BenchPolygons); the default for anything else.
        /// </summary>
        private static T GetEnumValue<T>(object value, T defaultValue) where T : struct
        {
            string key = Simplify(GetStringValue(value));
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                if (Simplify(member.ToString()) == key)
                {
                    return member;
                }
            }
            return defaultValue;
        }

        private static string Simplify(string s)
        {
            return new string(s.Where(c => c != ' ' && c != '_').ToArray()).ToLowerInvariant();
        }

        private static object SetEnumValue<T>(T value) where T : struct
        {
            return value.ToString();
        }

        internal static LocationDefinition.MiningMethods ParseLocationDefinitionMiningMethodsValue(object value)
        {
            return GetEnumValue(value, LocationDefinition.MiningMethods.Benches);
        }

        internal static LocationDefinition.MiningMethods GetLocationDefinitionMiningMethodsValue(object value)
        {
            return ParseLocationDefinitionMiningMethodsValue(value);
        }

        internal static object SetLocationDefinitionMiningMethodsValue(LocationDefinition.MiningMethods value)
        {
            return SetEnumValue(value);
        }

        /// <summary>
        /// Null when the cell names no partial constraint type.
        /// </summary>
        internal static LocationDefinition.PartialConstraintType? GetLocationDefinitionPartialConstraintTypeValue(object value)
        {
            var none = (LocationDefinition.PartialConstraintType)(-1);
            var type = GetEnumValue(value, none);
            return type.Equals(none) ? (LocationDefinition.PartialConstraintType?)null : type;
        }

        internal static object SetLocationDefinitionPartialConstraintTypeValue(LocationDefinition.PartialConstraintType value)
        {
            return SetEnumValue(value);
        }

        internal static LocationDefinition.BenchElevations GetLocationDefinitionBenchElevationsValue(object value)
        {
            return GetEnumValue(value, default(LocationDefinition.BenchElevations));
        }

        internal static object SetLocationDefinitionBenchElevationsValue(LocationDefinition.BenchElevations value)
        {
            return SetEnumValue(value);
        }

        /// <summary>
        /// The location's type and configuration from the cell: "surface" mining (the legacy sheets'
        /// "mining"), "underground" mining, or another kind by name ("fill"); anything else leaves
        /// it as it is.
        /// </summary>
        internal static void GetLocationDefinitionLocationTypesValue(LocationDefinition location, object value)
        {
            string key = Simplify(GetStringValue(value));
            if (key == "surface" || key == "mining")
            {
                location.TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining;
            }
            else if (key == "underground")
            {
                location.TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining;
            }
            else
            {
                location.TypeAndConfiguration = GetEnumValue(value, location.TypeAndConfiguration);
            }
        }

        internal static object SetLocationDefinitionLocationTypesValue(LocationDefinition location)
        {
            switch (location.TypeAndConfiguration)
            {
                case LocationDefinition.LocationTypeAndConfig.SurfaceMining:
                    return "surface";
                case LocationDefinition.LocationTypeAndConfig.UndergroundMining:
                    return "underground";
                default:
                    return location.TypeAndConfiguration.ToString().ToLowerInvariant();
            }
        }

        /// <summary>
        /// A direction, followed for the directions that take one by its angle ("Azimuth 45") or
        /// its field ("DField D3").
        /// </summary>
        internal static LocationDefinition.Directions GetLocationDefinitionDirectionsValue(object value, out decimal directionNumber, out string directionDField)
        {
            string[] parts = GetStringValue(value).Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            var direction = GetEnumValue(parts.Length > 0 ? parts[0] : string.Empty, LocationDefinition.Directions.None);
            string argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            directionDField = direction == LocationDefinition.Directions.DField ? argument : null;
            directionNumber = direction != LocationDefinition.Directions.DField ? GetDecimalValue(argument, 0) : 0;
            return direction;
        }

        internal static object SetLocationDefinitionDirectionsValue(LocationDefinition.Directions direction, decimal directionNumber, string directionDField)
        {
            switch (direction)
            {
                case LocationDefinition.Directions.DField:
                    return string.Format("{0} {1}", direction, directionDField);
                case LocationDefinition.Directions.Azimuth:
                case LocationDefinition.Directions.FixedAngle:
                    return string.Format("{0} {1}", direction, SetDecimalValue(directionNumber));
                default:
                    return SetEnumValue(direction);
            }
        }

        internal static ValueWeighting GetMaterialQualityDefinitionWeightingTypeValue(string value)
        {
            return GetEnumValue(value, default(ValueWeighting));
        }

        internal static object SetMaterialQualityDefinitionWeightingTypeValue(ValueWeighting value)
        {
            return SetEnumValue(value);
        }

        internal static ValueAggregation GetMaterialQualityDefinitionReportingTypeValue(string value)
        {
            return GetEnumValue(value, default(ValueAggregation));
        }

        internal static object SetMaterialQualityDefinitionReportingTypeValue(ValueAggregation value)
        {
            return SetEnumValue(value);
        }

        internal static RepeatingDateDefinition.FrequencyUnitEnum GetFrequencyUnitValue(string value)
        {
            return GetEnumValue(value, RepeatingDateDefinition.FrequencyUnitEnum.Week);
        }

        internal static object SetFrequencyUnitValue(RepeatingDateDefinition.FrequencyUnitEnum value)
        {
            return SetEnumValue(value);
        }

        internal static CustomReportType GetCustomReportType(object value)
        {
            return GetEnumValue(value, default(CustomReportType));
        }

        internal static object SetCustomReportType(CustomReportType value)
        {
            return SetEnumValue(value);
        }

        internal static CustomReportPeriodOrder GetCustomReportPeriodOrder(object value)
        {
            return GetEnumValue(value, default(CustomReportPeriodOrder));
        }

        internal static object SetCustomReportPeriodOrder(CustomReportPeriodOrder value)
        {
            return SetEnumValue(value);
        }

        internal static CustomReportMaterialMovement GetCustomReportMaterialMovement(object value)
        {
            return GetEnumValue(value, default(CustomReportMaterialMovement));
        }

        internal static object SetCustomReportMaterialMovement(CustomReportMaterialMovement value)
        {
            return SetEnumValue(value);
        }

        internal static LocationGrouping GetCustomReportLocationGrouping(object value)
        {
            return GetEnumValue(value, default(LocationGrouping));
        }

        internal static object SetCustomReportLocationGrouping(LocationGrouping value)
        {
            return SetEnumValue(value);
        }

        #endregion Named values

        #region Dispose

        /// <summary>
        /// A workbook this object opened from a file is closed with its workbook set; a workbook
        /// handed in by the caller stays open.
        /// </summary>
        public void Dispose()
        {
            if (temporaryWorkbook && _WorkbookSet != null)
            {
                _WorkbookSet.Dispose();
                _WorkbookSet = null;
                _Workbook = null;
            }
        }

        #endregion Dispose
    }
}
