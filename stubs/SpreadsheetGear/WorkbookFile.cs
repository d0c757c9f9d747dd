// Stand-in for SpreadsheetGear (not served here): reading and writing .xls and .xlsx workbooks, handed on to
// NPOI. Sheets, values, formulas (with their last values; one naming another workbook links it), number formats,
// fonts, fills, borders, alignment, protection, column widths, row heights, merged cells, validation, frozen panes
// and defined names go both ways.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using NpoiWorkbook = NPOI.SS.UserModel.IWorkbook;
using NpoiSheet = NPOI.SS.UserModel.ISheet;
using NpoiName = NPOI.SS.UserModel.IName;
using NpoiFont = NPOI.SS.UserModel.IFont;
using NpoiColor = NPOI.SS.UserModel.IColor;

namespace SpreadsheetGear
{
    internal static class WorkbookFile
    {
        #region Reading

        /// <summary>
        /// Load goes through NPOI and brings over values, formulas, formats, sizes, merges,
        /// validation, freeze panes, names and sheet protection. Comments, hyperlinks, conditional
        /// formats, pictures, charts, page setup and sheet visibility are never read, unlike
        /// SpreadsheetGear, which loads all of these from a workbook file.
        /// </summary>
        public static void Load(Workbook book, Stream stream)
        {
            NpoiWorkbook wb = WorkbookFactory.Create(stream);
            var formats = new Dictionary<short, CellFormat>();
            Func<ICellStyle, CellFormat> formatOf = style =>
            {
                CellFormat f;
                if (!formats.TryGetValue(style.Index, out f)) formats[style.Index] = f = ReadFormat(wb, style);
                return f;
            };
            var defaultFormat = wb.NumCellStyles > 0 ? formatOf(wb.GetCellStyleAt(0)) : new CellFormat();

            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                NpoiSheet ns = wb.GetSheetAt(i);
                var sheet = new Worksheet(book, ns.SheetName);
                book.Sheets.Add(sheet);
                sheet.DefaultFormat = defaultFormat.Clone();
                int lastColumn = 0;

                foreach (IRow row in EnumerateRows(ns))
                {
                    if (row.ZeroHeight) sheet.HiddenRows.Add(row.RowNum);
                    if (row.Height != ns.DefaultRowHeight && row.Height > 0) sheet.RowHeights[row.RowNum] = row.Height / 20.0;
                    if (row.IsFormatted && row.RowStyle != null) sheet.RowFormats[row.RowNum] = formatOf(row.RowStyle).Clone();
                    foreach (ICell nc in row.Cells)
                    {
                        lastColumn = Math.Max(lastColumn, nc.ColumnIndex);
                        object value;
                        string formula = null;
                        var type = nc.CellType;
                        if (type == CellType.Formula)
                        {
                            formula = "=" + nc.CellFormula;
                            type = nc.CachedFormulaResultType;
                        }
                        value = ReadValue(nc, type);
                        var format = nc.CellStyle == null ? null : formatOf(nc.CellStyle);
                        if (value == null && formula == null && (format == null || format.Equals(defaultFormat))) continue;
                        var cell = sheet.GetOrAddCell(nc.RowIndex, nc.ColumnIndex);
                        cell.Value = value;
                        cell.Formula = formula;
                        if (format != null && !format.Equals(defaultFormat)) cell.Format = format.Clone();
                    }
                }

                // Column widths, hidden flags and column formats are read only up to 64 columns
                // past the last cell holding data. Settings on columns farther right are lost,
                // while SpreadsheetGear keeps the settings of every column.
                int columnLimit = Math.Min(lastColumn + 64, wb is HSSFWorkbook ? 255 : WorkbookSet.ColumnLimit - 1);
                double defaultWidth = ns.DefaultColumnWidth;
                for (int c = 0; c <= columnLimit; c++)
                {
                    double width = ns.GetColumnWidth(c) / 256.0;
                    if (Math.Abs(width - defaultWidth) > 0.01 && Math.Abs(width - Worksheet.DefaultColumnWidth) > 0.01) sheet.ColumnWidths[c] = width;
                    if (ns.IsColumnHidden(c)) sheet.HiddenColumns.Add(c);
                    var style = ns.GetColumnStyle(c);
                    if (style != null && style.Index != 0) sheet.ColumnFormats[c] = formatOf(style).Clone();
                }

                for (int m = 0; m < ns.NumMergedRegions; m++)
                {
                    var region = ns.GetMergedRegion(m);
                    sheet.Merged.Add(new Rect(region.FirstRow, region.FirstColumn, region.LastRow, region.LastColumn));
                }

                ReadValidations(ns, sheet);

                var pane = ns.PaneInformation;
                if (pane != null && pane.IsFreezePane())
                {
                    sheet.Window.FreezePanes = true;
                    sheet.Window.SplitRows = pane.HorizontalSplitPosition;
                    sheet.Window.SplitColumns = pane.VerticalSplitPosition;
                }
                sheet.ProtectContents = ns.Protect;
            }
            book.ActiveSheetIndex = wb.ActiveSheetIndex;

            for (int i = 0; i < wb.NumberOfNames; i++)
            {
                NpoiName nn = wb.GetNameAt(i);
                // Built-in names under the _xlnm. prefix, such as the print area, are skipped and
                // so lost on load. SpreadsheetGear carries the print area into its page setup
                // instead.
                if (nn.IsFunctionName || string.IsNullOrEmpty(nn.NameName) || nn.NameName.StartsWith("_xlnm.")) continue;
                Worksheet scope = nn.SheetIndex >= 0 && nn.SheetIndex < book.Sheets.Count ? book.Sheets[nn.SheetIndex] : null;
                string refersTo;
                try { refersTo = nn.RefersToFormula; }
                catch (Exception) { continue; }
                var name = new DefinedName(book, scope, nn.NameName);
                name.RefersTo = string.IsNullOrEmpty(refersTo) ? "" : "=" + refersTo;
                book.NameList.Add(name);
            }
            book.StructureVersion++;
        }

        private static IEnumerable<IRow> EnumerateRows(NpoiSheet sheet)
        {
            var rows = sheet.GetRowEnumerator();
            while (rows.MoveNext()) yield return (IRow)rows.Current;
        }

        private static object ReadValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                case CellType.String:
                    string s = cell.StringCellValue;
                    return string.IsNullOrEmpty(s) ? null : s;
                case CellType.Error:
                    return CellError.FromText(FormulaError.ForInt(cell.ErrorCellValue).String);
                default: return null;
            }
        }

        /// <summary>
        /// Only these parts of a style are read: number format, font name, size, bold, italic,
        /// underline and colour, a solid fill, the lock flag and the four edge borders. Vertical
        /// alignment, wrap, indent, rotation, strikethrough, patterned fills, diagonal borders and
        /// the hidden-formula flag are dropped, all of which SpreadsheetGear keeps.
        /// </summary>
        private static CellFormat ReadFormat(NpoiWorkbook wb, ICellStyle style)
        {
            var f = new CellFormat();
            string pattern = style.GetDataFormatString();
            f.NumberFormat = string.IsNullOrEmpty(pattern) || pattern.Equals("General", StringComparison.OrdinalIgnoreCase) ? CellFormat.General : pattern;
            NpoiFont font = style.GetFont(wb);
            if (font != null)
            {
                f.FontName = font.FontName;
                f.FontSize = font.FontHeightInPoints;
                f.Bold = font.IsBold;
                f.Italic = font.IsItalic;
                f.Underline = font.Underline == FontUnderlineType.None ? UnderlineStyle.None
                    : (font.Underline == FontUnderlineType.Double || font.Underline == FontUnderlineType.DoubleAccounting ? UnderlineStyle.Double : UnderlineStyle.Single);
                var xfont = font as XSSFFont;
                Color color = xfont != null ? ToColor(xfont.GetXSSFColor()) : IndexedColor(wb, font.Color);
                f.FontColor = color.IsEmpty ? Color.Black : color;
            }
            if (style.FillPattern == FillPattern.SolidForeground)
                f.Fill = ToColor(style.FillForegroundColorColor);
            // Any horizontal alignment other than Left, Center and Right leaves the new format's
            // default in place. This covers Justify, Fill and center across selection, which
            // SpreadsheetGear reads as they are.
            switch (style.Alignment)
            {
                case NPOI.SS.UserModel.HorizontalAlignment.Left: f.Alignment = HAlign.Left; break;
                case NPOI.SS.UserModel.HorizontalAlignment.Center: f.Alignment = HAlign.Center; break;
                case NPOI.SS.UserModel.HorizontalAlignment.Right: f.Alignment = HAlign.Right; break;
            }
            f.Locked = style.IsLocked;
            var xstyle = style as XSSFCellStyle;
            ReadBorder(f.Borders[(int)BordersIndex.EdgeLeft], style.BorderLeft, xstyle != null ? ToColor(xstyle.LeftBorderXSSFColor) : IndexedColor(wb, style.LeftBorderColor));
            ReadBorder(f.Borders[(int)BordersIndex.EdgeTop], style.BorderTop, xstyle != null ? ToColor(xstyle.TopBorderXSSFColor) : IndexedColor(wb, style.TopBorderColor));
            ReadBorder(f.Borders[(int)BordersIndex.EdgeBottom], style.BorderBottom, xstyle != null ? ToColor(xstyle.BottomBorderXSSFColor) : IndexedColor(wb, style.BottomBorderColor));
            ReadBorder(f.Borders[(int)BordersIndex.EdgeRight], style.BorderRight, xstyle != null ? ToColor(xstyle.RightBorderXSSFColor) : IndexedColor(wb, style.RightBorderColor));
            return f;
        }

        private static void ReadBorder(BorderLine line, BorderStyle style, Color color)
        {
            switch (style)
            {
                case BorderStyle.None: line.Style = LineStyle.None; return;
                case BorderStyle.Dashed: case BorderStyle.MediumDashed: case BorderStyle.DashDot: case BorderStyle.MediumDashDot:
                case BorderStyle.DashDotDot: case BorderStyle.MediumDashDotDot: case BorderStyle.SlantedDashDot:
                    line.Style = LineStyle.Dash; break;
                case BorderStyle.Dotted: line.Style = LineStyle.Dot; break;
                case BorderStyle.Double: line.Style = LineStyle.Double; break;
                default: line.Style = LineStyle.Continuous; break;
            }
            switch (style)
            {
                case BorderStyle.Hair: line.Weight = BorderWeight.Hairline; break;
                case BorderStyle.Medium: case BorderStyle.MediumDashed: case BorderStyle.MediumDashDot: case BorderStyle.MediumDashDotDot:
                    line.Weight = BorderWeight.Medium; break;
                case BorderStyle.Thick: line.Weight = BorderWeight.Thick; break;
                default: line.Weight = BorderWeight.Thin; break;
            }
            line.Color = color.IsEmpty ? Color.Black : color;
        }

        private static void ReadValidations(NpoiSheet ns, Worksheet sheet)
        {
            List<IDataValidation> validations;
            try { validations = ns.GetDataValidations(); }
            catch (Exception) { return; }
            foreach (var dv in validations)
            {
                var constraint = dv.ValidationConstraint;
                var rule = new ValidationRule
                {
                    Type = ToValidationType(constraint.GetValidationType()),
                    AlertStyle = dv.ErrorStyle == 1 ? ValidationAlertStyle.Warning : dv.ErrorStyle == 2 ? ValidationAlertStyle.Information : ValidationAlertStyle.Stop,
                    Operator = (ValidationOperator)Math.Max(0, Math.Min(7, constraint.Operator)),
                    ShowError = dv.ShowErrorBox,
                    IgnoreBlank = dv.EmptyCellAllowed,
                    InputMessage = dv.PromptBoxText ?? "",
                    InCellDropdown = ns is XSSFSheet ? dv.SuppressDropDownArrow : !dv.SuppressDropDownArrow
                };
                if (constraint.ExplicitListValues != null && constraint.ExplicitListValues.Length > 0)
                    rule.Formula1 = string.Join(",", constraint.ExplicitListValues);
                else
                    rule.Formula1 = Bound(constraint.Formula1, constraint is DVConstraint ? ((DVConstraint)constraint).Value1 : null);
                rule.Formula2 = Bound(constraint.Formula2, constraint is DVConstraint ? ((DVConstraint)constraint).Value2 : null);
                foreach (var area in dv.Regions.CellRangeAddresses)
                    rule.Areas.Add(new Rect(area.FirstRow, area.FirstColumn, area.LastRow < 0 ? WorkbookSet.RowLimit - 1 : area.LastRow, area.LastColumn < 0 ? WorkbookSet.ColumnLimit - 1 : area.LastColumn));
                if (rule.Areas.Count > 0) sheet.Validations.Add(rule);
            }
        }

        /// <summary>A validation bound as the rule keeps it: a formula with its '=', or a number (which .xls files hold apart).</summary>
        private static string Bound(string formula, double? number)
        {
            if (!string.IsNullOrEmpty(formula)) return "=" + formula;
            return number == null ? "" : number.Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static ValidationType ToValidationType(int type)
        {
            switch (type)
            {
                case 1: return ValidationType.WholeNumber;
                case 2: return ValidationType.Decimal;
                case 3: return ValidationType.List;
                case 4: return ValidationType.Date;
                case 5: return ValidationType.Time;
                case 6: return ValidationType.TextLength;
                case 7: return ValidationType.Custom;
                default: return ValidationType.InputOnly;
            }
        }

        private static Color ToColor(NpoiColor color)
        {
            if (color == null) return Color.Empty;
            var xcolor = color as XSSFColor;
            if (xcolor != null && xcolor.IsAuto) return Color.Empty;
            byte[] rgb = xcolor != null ? xcolor.RGB : ((HSSFColor)color).RGB;
            if (rgb == null || rgb.Length < 3) return Color.Empty;
            return Color.FromArgb(255, rgb[0], rgb[1], rgb[2]);
        }

        private static Color IndexedColor(NpoiWorkbook wb, short index)
        {
            var hwb = wb as HSSFWorkbook;
            if (hwb == null || index == HSSFColor.Automatic.Index || index == 0x40) return Color.Empty;
            var color = hwb.GetCustomPalette().GetColor(index);
            return color == null ? Color.Empty : ToColor(color);
        }

        #endregion

        #region Writing

        /// <summary>
        /// Only FileFormat.Excel8 produces an .xls file; every other format value, CSV and text
        /// included, is written as an .xlsx package. SpreadsheetGear writes CSV or text for those
        /// values. Save also writes none of the parts Load leaves out, such as comments,
        /// hyperlinks, conditional formats, pictures and charts.
        /// </summary>
        public static void Save(Workbook book, Stream stream, FileFormat fileFormat)
        {
            bool xls = fileFormat == FileFormat.Excel8;
            NpoiWorkbook wb = xls ? (NpoiWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            int maxRow = xls ? 65535 : WorkbookSet.RowLimit - 1, maxColumn = xls ? 255 : WorkbookSet.ColumnLimit - 1;
            var writer = new StyleWriter(wb);
            var linked = new List<KeyValuePair<string, string[]>>();

            // Every sheet exists before any is filled, so references to later sheets resolve.
            foreach (var sheet in book.Sheets) wb.CreateSheet(sheet.Name);
            foreach (var sheet in book.Sheets)
            {
                NpoiSheet ns = wb.GetSheet(sheet.Name);
                foreach (var pair in sheet.ColumnWidths.Where(p => p.Key <= maxColumn))
                    ns.SetColumnWidth(pair.Key, (int)Math.Round(Math.Min(255, pair.Value) * 256));
                foreach (int c in sheet.HiddenColumns.Where(c => c <= maxColumn)) ns.SetColumnHidden(c, true);
                foreach (var pair in sheet.ColumnFormats.Where(p => p.Key <= maxColumn)) ns.SetDefaultColumnStyle(pair.Key, writer.Style(pair.Value));

                var rows = new Dictionary<int, IRow>();
                Func<int, IRow> rowAt = r =>
                {
                    IRow row;
                    if (!rows.TryGetValue(r, out row)) rows[r] = row = ns.CreateRow(r);
                    return row;
                };
                foreach (var pair in sheet.RowFormats.Where(p => p.Key <= maxRow)) rowAt(pair.Key).RowStyle = writer.Style(pair.Value);
                foreach (var pair in sheet.RowHeights.Where(p => p.Key <= maxRow)) rowAt(pair.Key).Height = (short)Math.Round(Math.Min(409, pair.Value) * 20);
                foreach (int r in sheet.HiddenRows.Where(r => r <= maxRow)) rowAt(r).ZeroHeight = true;

                foreach (var item in sheet.StoredCells(new Rect(0, 0, maxRow, maxColumn)))
                {
                    var cell = item.Item3;
                    ICell nc = rowAt(item.Item1).CreateCell(item.Item2);
                    nc.CellStyle = writer.Style(sheet.GetFormat(item.Item1, item.Item2));
                    object value = sheet.GetValue(item.Item1, item.Item2);
                    // A formula NPOI cannot parse is left out, and only its last value is saved.
                    // SpreadsheetGear writes every formula it holds.
                    if (cell.Formula != null && !TrySetFormula(nc, cell.Formula.Substring(1), book, linked))
                        nc.SetCellType(CellType.Blank);
                    WriteValue(nc, value);
                }

                foreach (var m in sheet.Merged)
                    if (m.R1 <= maxRow && m.C1 <= maxColumn)
                        ns.AddMergedRegion(new CellRangeAddress(m.R1, Math.Min(m.R2, maxRow), m.C1, Math.Min(m.C2, maxColumn)));

                WriteValidations(ns, sheet, maxRow, maxColumn);

                if (sheet.Window.FreezePanes && (sheet.Window.SplitRows > 0 || sheet.Window.SplitColumns > 0))
                    ns.CreateFreezePane(sheet.Window.SplitColumns, sheet.Window.SplitRows);
                if (sheet.ProtectContents) ns.ProtectSheet(string.IsNullOrEmpty(sheet.Password) ? "" : sheet.Password);
            }
            if (book.Sheets.Count > 0) wb.SetActiveSheet(Math.Min(book.ActiveSheetIndex, book.Sheets.Count - 1));

            foreach (var name in book.NameList)
            {
                if (!name.RefersTo.StartsWith("=") || name.RefersTo.Length < 2) continue;
                NpoiName nn = wb.CreateName();
                try
                {
                    nn.NameName = name.NameText;
                    if (name.Scope != null) nn.SheetIndex = name.Scope.Index;
                    nn.RefersToFormula = name.RefersTo.Substring(1);
                }
                catch (Exception)
                {
                    wb.RemoveName(nn);
                }
            }
            var xwb = wb as XSSFWorkbook;
            if (xwb == null)
            {
                wb.Write(stream);
                return;
            }
            // NPOI stamps the package and each of its entries with the moment of writing; the workbook's own time
            // is written instead.
            xwb.GetProperties().CoreProperties.Created = book.Created;
            var written = new MemoryStream();
            xwb.Write(written);
            using (var zin = new ZipInputStream(new MemoryStream(written.ToArray())))
            using (var zout = new ZipOutputStream(stream) { IsStreamOwner = false })
            {
                ZipEntry entry;
                while ((entry = zin.GetNextEntry()) != null)
                {
                    zout.PutNextEntry(new ZipEntry(entry.Name) { DateTime = book.Created.ToLocalTime() });
                    var part = new MemoryStream();
                    zin.CopyTo(part);
                    byte[] bytes = LinkExternalBooks(entry.Name, part.ToArray(), linked);
                    zout.Write(bytes, 0, bytes.Length);
                }
                // Each workbook the formulas name is an external link part, with the sheets it holds and its file.
                for (int i = 1; i <= linked.Count; i++)
                {
                    string target = System.Security.SecurityElement.Escape(linked[i - 1].Key);
                    string sheets = string.Concat(linked[i - 1].Value.Select(n => "<sheetName val=\"" + System.Security.SecurityElement.Escape(n) + "\"/>"));
                    foreach (var link in new[]
                    {
                        new[] { "xl/externalLinks/externalLink" + i + ".xml", "<externalLink xmlns=\"" + MainNs + "\" xmlns:r=\"" + RelNs + "\"><externalBook r:id=\"rId1\"><sheetNames>" + sheets + "</sheetNames></externalBook></externalLink>" },
                        new[] { "xl/externalLinks/_rels/externalLink" + i + ".xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + RelNs + "/externalLinkPath\" Target=\"" + target + "\" TargetMode=\"External\"/></Relationships>" },
                    })
                    {
                        zout.PutNextEntry(new ZipEntry(link[0]) { DateTime = book.Created.ToLocalTime() });
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + link[1]);
                        zout.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }

        private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>The workbook's part, relationships and content types name the external link parts; other parts stay.</summary>
        private static byte[] LinkExternalBooks(string part, byte[] data, List<KeyValuePair<string, string[]>> linked)
        {
            var range = Enumerable.Range(1, linked.Count);
            string end, entries;
            switch (linked.Count == 0 ? null : part)
            {
                case "xl/workbook.xml":
                    end = "</sheets>";
                    entries = "<externalReferences>" + string.Concat(range.Select(i => "<externalReference r:id=\"rIdLink" + i + "\"/>")) + "</externalReferences>";
                    break;
                case "xl/_rels/workbook.xml.rels":
                    end = "</Relationships>";
                    entries = string.Concat(range.Select(i => "<Relationship Id=\"rIdLink" + i + "\" Type=\"" + RelNs + "/externalLink\" Target=\"externalLinks/externalLink" + i + ".xml\"/>"));
                    break;
                case "[Content_Types].xml":
                    end = "</Types>";
                    entries = string.Concat(range.Select(i => "<Override PartName=\"/xl/externalLinks/externalLink" + i + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.externalLink+xml\"/>"));
                    break;
                default:
                    return data;
            }
            string xml = System.Text.Encoding.UTF8.GetString(data);
            int at = end.StartsWith("</sheets") ? xml.IndexOf(end) + end.Length : xml.LastIndexOf(end);
            return System.Text.Encoding.UTF8.GetBytes(xml.Insert(at, entries));
        }

        private static readonly System.Text.RegularExpressions.Regex ExternalBook =
            new System.Text.RegularExpressions.Regex(@"'?\[([^\]]+)\]((?:[^'!]|'')+)'?!");

        /// <summary>
        /// Writes a formula; one naming another workbook ("[report.csv]report!$A$1") links that workbook first,
        /// which both formats hold (NPOI links it in .xls; in .xlsx the formula names the workbook by its place
        /// among the links Save adds). A formula the file can't hold is left out and its value kept.
        /// </summary>
        private static bool TrySetFormula(ICell cell, string formula, Workbook book, List<KeyValuePair<string, string[]>> linked)
        {
            try
            {
                cell.SetCellFormula(formula);
                return true;
            }
            catch (Exception)
            {
                var hwb = cell.Sheet.Workbook as HSSFWorkbook;
                var xcell = cell as XSSFCell;
                Func<string, int> place = name => linked.FindIndex(l => string.Equals(l.Key, name, StringComparison.OrdinalIgnoreCase)) + 1;
                var books = ExternalBook.Matches(formula).Cast<System.Text.RegularExpressions.Match>()
                    .GroupBy(m => m.Groups[1].Value, StringComparer.OrdinalIgnoreCase).Where(g => place(g.Key) == 0).ToList();
                if ((hwb == null && xcell == null) || !ExternalBook.IsMatch(formula)) return false;
                foreach (var g in books)
                {
                    var open = book.Set.FindWorkbook(g.Key);
                    var sheetNames = (open != null ? open.Sheets.Select(x => x.Name) : g.Select(m => m.Groups[2].Value.Replace("''", "'"))).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
                    if (hwb != null)
                    {
                        var external = new HSSFWorkbook();
                        foreach (string sheetName in sheetNames) external.CreateSheet(sheetName);
                        hwb.LinkExternalWorkbook(g.Key, external);
                    }
                    linked.Add(new KeyValuePair<string, string[]>(g.Key, sheetNames));
                }
                if (xcell != null)
                {
                    string at = new CellReference(xcell).FormatAsString();
                    ((XSSFRow)xcell.Row).GetCTRow().c.First(c => c.r == at).f = new NPOI.OpenXmlFormats.Spreadsheet.CT_CellFormula
                        { Value = ExternalBook.Replace(formula, m => m.Value.Replace("[" + m.Groups[1].Value + "]", "[" + place(m.Groups[1].Value) + "]")) };
                    return true;
                }
                try
                {
                    cell.SetCellFormula(formula);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private static void WriteValue(ICell cell, object value)
        {
            if (value is double) cell.SetCellValue((double)value);
            else if (value is bool) cell.SetCellValue((bool)value);
            else if (value is string) cell.SetCellValue((string)value);
            else if (value is CellError) cell.SetCellErrorValue(FormulaError.ForString(((CellError)value).Text).Code);
        }

        private static void WriteValidations(NpoiSheet ns, Worksheet sheet, int maxRow, int maxColumn)
        {
            var helper = ns.GetDataValidationHelper();
            foreach (var rule in sheet.Validations)
            {
                var regions = new CellRangeAddressList();
                foreach (var a in rule.Areas)
                    if (a.R1 <= maxRow && a.C1 <= maxColumn) regions.AddCellRangeAddress(a.R1, a.C1, Math.Min(a.R2, maxRow), Math.Min(a.C2, maxColumn));
                if (regions.CountRanges() == 0) continue;
                IDataValidationConstraint constraint;
                string f1 = rule.Formula1 ?? "", f2 = string.IsNullOrEmpty(rule.Formula2) ? null : rule.Formula2.TrimStart('=');
                try
                {
                    switch (rule.Type)
                    {
                        case ValidationType.List:
                            constraint = f1.StartsWith("=") ? helper.CreateFormulaListConstraint(ListFormula(sheet, f1.Substring(1)))
                                : helper.CreateExplicitListConstraint(f1.Split(',').Select(s => s.Trim()).ToArray());
                            break;
                        case ValidationType.Custom:
                            constraint = helper.CreateCustomConstraint(f1.TrimStart('='));
                            break;
                        case ValidationType.InputOnly:
                            constraint = ns is XSSFSheet ? new XSSFDataValidationConstraint(0, 0, null, null) : helper.CreateNumericConstraint(0, 0, null, null);
                            break;
                        default:
                            constraint = helper.CreateNumericConstraint((int)rule.Type, (int)rule.Operator, f1.TrimStart('='), f2);
                            break;
                    }
                    var dv = helper.CreateValidation(constraint, regions);
                    dv.ErrorStyle = rule.AlertStyle == ValidationAlertStyle.Warning ? 1 : rule.AlertStyle == ValidationAlertStyle.Information ? 2 : 0;
                    dv.ShowErrorBox = rule.ShowError;
                    dv.EmptyCellAllowed = rule.IgnoreBlank;
                    if (rule.Type == ValidationType.List)
                        dv.SuppressDropDownArrow = ns is XSSFSheet ? rule.InCellDropdown : !rule.InCellDropdown;
                    if (!string.IsNullOrEmpty(rule.InputMessage))
                    {
                        dv.CreatePromptBox("", rule.InputMessage);
                        dv.ShowPromptBox = true;
                    }
                    ns.AddValidationData(dv);
                }
                catch (Exception)
                {
                    // A rule the file format can't hold is left out of the file.
                }
            }
        }

        /// <summary>A list source naming a name of another sheet is written as the cells it refers to, which the file can resolve.</summary>
        private static string ListFormula(Worksheet sheet, string formula)
        {
            var name = Names.Find(sheet.Book, sheet, formula.Trim());
            if (name != null && name.Scope != null && name.Scope != sheet && name.RefersTo.StartsWith("="))
                return name.RefersTo.Substring(1);
            return formula;
        }

        /// <summary>Makes one file style per distinct cell format, with fonts and colours shared.</summary>
        private sealed class StyleWriter
        {
            private readonly NpoiWorkbook wb;
            private readonly Dictionary<CellFormat, ICellStyle> styles = new Dictionary<CellFormat, ICellStyle>();
            private readonly Dictionary<string, NpoiFont> fonts = new Dictionary<string, NpoiFont>();
            private readonly IDataFormat dataFormat;
            private short nextPaletteIndex = 0x08 + 8;

            public StyleWriter(NpoiWorkbook wb)
            {
                this.wb = wb;
                dataFormat = wb.CreateDataFormat();
            }

            public ICellStyle Style(CellFormat f)
            {
                ICellStyle style;
                if (styles.TryGetValue(f, out style)) return style;
                style = wb.CreateCellStyle();
                style.DataFormat = dataFormat.GetFormat(f.NumberFormat ?? CellFormat.General);
                style.SetFont(Font(f));
                if (!f.Fill.IsEmpty)
                {
                    style.FillPattern = FillPattern.SolidForeground;
                    var xstyle = style as XSSFCellStyle;
                    if (xstyle != null) xstyle.SetFillForegroundColor(XColor(f.Fill));
                    else style.FillForegroundColor = PaletteIndex(f.Fill);
                }
                style.Alignment = f.Alignment == HAlign.Left ? NPOI.SS.UserModel.HorizontalAlignment.Left
                    : f.Alignment == HAlign.Center ? NPOI.SS.UserModel.HorizontalAlignment.Center
                    : f.Alignment == HAlign.Right ? NPOI.SS.UserModel.HorizontalAlignment.Right : NPOI.SS.UserModel.HorizontalAlignment.General;
                style.IsLocked = f.Locked;
                WriteBorder(style, f.Borders[(int)BordersIndex.EdgeLeft], NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT);
                WriteBorder(style, f.Borders[(int)BordersIndex.EdgeTop], NPOI.XSSF.UserModel.Extensions.BorderSide.TOP);
                WriteBorder(style, f.Borders[(int)BordersIndex.EdgeBottom], NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM);
                WriteBorder(style, f.Borders[(int)BordersIndex.EdgeRight], NPOI.XSSF.UserModel.Extensions.BorderSide.RIGHT);
                styles[f.Clone()] = style;
                return style;
            }

            private void WriteBorder(ICellStyle style, BorderLine line, NPOI.XSSF.UserModel.Extensions.BorderSide side)
            {
                if (line.Style == LineStyle.None) return;
                BorderStyle b;
                switch (line.Style)
                {
                    case LineStyle.Dash: b = line.Weight >= BorderWeight.Medium ? BorderStyle.MediumDashed : BorderStyle.Dashed; break;
                    case LineStyle.Dot: b = BorderStyle.Dotted; break;
                    case LineStyle.Double: b = BorderStyle.Double; break;
                    default:
                        b = line.Weight == BorderWeight.Hairline ? BorderStyle.Hair : line.Weight == BorderWeight.Medium ? BorderStyle.Medium
                            : line.Weight == BorderWeight.Thick ? BorderStyle.Thick : BorderStyle.Thin;
                        break;
                }
                var xstyle = style as XSSFCellStyle;
                switch (side)
                {
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT: style.BorderLeft = b; break;
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.TOP: style.BorderTop = b; break;
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM: style.BorderBottom = b; break;
                    default: style.BorderRight = b; break;
                }
                if (xstyle != null)
                {
                    xstyle.SetBorderColor(side, XColor(line.Color));
                    return;
                }
                short index = PaletteIndex(line.Color);
                switch (side)
                {
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT: style.LeftBorderColor = index; break;
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.TOP: style.TopBorderColor = index; break;
                    case NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM: style.BottomBorderColor = index; break;
                    default: style.RightBorderColor = index; break;
                }
            }

            private NpoiFont Font(CellFormat f)
            {
                string key = string.Join("|", f.FontName, f.FontSize, f.Bold, f.Italic, f.Underline, f.FontColor.ToArgb());
                NpoiFont font;
                if (fonts.TryGetValue(key, out font)) return font;
                font = wb.CreateFont();
                font.FontName = f.FontName;
                font.FontHeightInPoints = f.FontSize;
                font.IsBold = f.Bold;
                font.IsItalic = f.Italic;
                font.Underline = f.Underline == UnderlineStyle.Single ? FontUnderlineType.Single : f.Underline == UnderlineStyle.Double ? FontUnderlineType.Double : FontUnderlineType.None;
                var xfont = font as XSSFFont;
                if (xfont != null) xfont.SetColor(XColor(f.FontColor));
                else if (f.FontColor.ToArgb() != Color.Black.ToArgb()) font.Color = PaletteIndex(f.FontColor);
                fonts[key] = font;
                return font;
            }

            private static XSSFColor XColor(Color c)
            {
                return new XSSFColor(new[] { c.R, c.G, c.B });
            }

            /// <summary>An .xls file holds colours in a palette: an exact match, else a free slot, else the closest.</summary>
            private short PaletteIndex(Color c)
            {
                var palette = ((HSSFWorkbook)wb).GetCustomPalette();
                var found = palette.FindColor(c.R, c.G, c.B);
                if (found != null) return found.Indexed;
                if (nextPaletteIndex <= 0x3F)
                {
                    palette.SetColorAtIndex(nextPaletteIndex, c.R, c.G, c.B);
                    return nextPaletteIndex++;
                }
                return palette.FindSimilarColor(c.R, c.G, c.B).Indexed;
            }
        }

        #endregion
    }
}
