// Stand-in for SpreadsheetGear (not served here): a workbook in memory with its sheets, names, window
// settings and colour palette; saved through NPOI (WorkbookFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SpreadsheetGear
{
    internal sealed class Workbook : IWorkbook
    {
        private string fullName;

        public Workbook(WorkbookSet set, string name)
        {
            Set = set;
            Name = name;
            Sheets = new List<Worksheet>();
            NameList = new List<DefinedName>();
            worksheets = new Worksheets(this);
            windowInfo = new WorkbookWindowInfo();
            colors = new Colors();
        }

        internal WorkbookSet Set { get; private set; }
        internal List<Worksheet> Sheets { get; private set; }
        internal List<DefinedName> NameList { get; private set; }
        internal int ActiveSheetIndex { get; set; }
        /// <summary>Counts sheet additions, removals and renames, so views know to rebuild their tabs.</summary>
        internal int StructureVersion { get; set; }
        /// <summary>When this workbook was made; its saved .xlsx carries this time, so saving the same content gives the same bytes.</summary>
        internal DateTime Created { get; private set; } = DateTime.UtcNow;

        private readonly Worksheets worksheets;
        private readonly WorkbookWindowInfo windowInfo;
        private readonly Colors colors;

        public IWorkbookSet WorkbookSet { get { return Set; } }
        public string Name { get; private set; }

        /// <summary>The path the workbook was opened from or saved to; for a new workbook, its name.</summary>
        public string FullName
        {
            get { return fullName ?? Name; }
            set
            {
                fullName = value;
                Name = Path.GetFileName(value);
            }
        }

        public IWorksheets Worksheets { get { return worksheets; } }
        ISheets IWorkbook.Sheets { get { return worksheets; } }
        public IWorkbookWindowInfo WindowInfo { get { return windowInfo; } }
        internal WorkbookWindowInfo Window { get { return windowInfo; } }
        public IColors Colors { get { return colors; } }
        public bool SaveLinkValues { get; set; }

        internal Worksheet ActiveSheet
        {
            get { return Sheets.Count == 0 ? null : Sheets[Math.Max(0, Math.Min(ActiveSheetIndex, Sheets.Count - 1))]; }
        }

        internal Worksheet AddSheet()
        {
            int n = Sheets.Count + 1;
            while (FindSheet("Sheet" + n) != null) n++;
            var sheet = new Worksheet(this, "Sheet" + n);
            Sheets.Add(sheet);
            StructureVersion++;
            return sheet;
        }

        internal Worksheet FindSheet(string name)
        {
            return Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void Close()
        {
            Set.List.Remove(this);
            if (Set.Clipboard != null && Set.Clipboard.Sheet.Book == this) Set.Clipboard = null;
        }

        public void SaveAs(string filename, FileFormat fileFormat)
        {
            string full = Path.GetFullPath(filename);
            using (var stream = new MemoryStream())
            {
                WorkbookFile.Save(this, stream, fileFormat);
                File.WriteAllBytes(full, stream.ToArray());
            }
            FullName = full;
        }

        public byte[] SaveToMemory(FileFormat fileFormat)
        {
            using (var stream = new MemoryStream())
            {
                WorkbookFile.Save(this, stream, fileFormat);
                return stream.ToArray();
            }
        }

        public override string ToString() { return Name; }
    }

    internal sealed class Worksheets : IWorksheets, ISheets
    {
        private readonly Workbook book;

        public Worksheets(Workbook book) { this.book = book; }

        public int Count { get { return book.Sheets.Count; } }
        public IWorksheet this[int index] { get { return book.Sheets[index]; } }
        /// <summary>The sheet of that name, compared ignoring case; null when there is none.</summary>
        public IWorksheet this[string name] { get { return book.FindSheet(name); } }
        ISheet ISheets.this[string name] { get { return book.FindSheet(name); } }

        public IWorksheet Add() { return book.AddSheet(); }

        public IEnumerator GetEnumerator() { return book.Sheets.ToList().GetEnumerator(); }
    }

    internal sealed class WorkbookWindowInfo : IWorkbookWindowInfo
    {
        private bool displayWorkbookTabs = true;

        internal event EventHandler Changed;

        public bool DisplayWorkbookTabs
        {
            get { return displayWorkbookTabs; }
            set
            {
                displayWorkbookTabs = value;
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }
    }

    internal sealed class WorksheetWindowInfo : IWorksheetWindowInfo
    {
        private int zoom = 100;

        internal event EventHandler Changed;

        public int ScrollRow { get; set; }
        public int ScrollColumn { get; set; }
        public int SplitRows { get; set; }
        public int SplitColumns { get; set; }
        public bool FreezePanes { get; set; }

        public int Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(10, Math.Min(400, value));
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The workbook's palette of 56 colours, starting from the usual spreadsheet defaults.</summary>
    internal sealed class Colors : IColors
    {
        private static readonly int[] Defaults =
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF, 0x800000, 0x008000, 0x000080, 0x808000,
            0x800080, 0x008080, 0xC0C0C0, 0x808080, 0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF, 0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99,
            0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99, 0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
        };

        private readonly Color[] palette = Defaults.Select(rgb => Color.FromArgb(255, Color.FromArgb(rgb))).ToArray();

        public int Count { get { return palette.Length; } }

        /// <summary>
        /// Entries here can only be read, so the palette always keeps its default colours in this
        /// stub, unlike SpreadsheetGear, whose IColors indexer also lets a palette entry be set.
        /// </summary>
        public Color this[int index]
        {
            get { return palette[index]; }
        }
    }
}
